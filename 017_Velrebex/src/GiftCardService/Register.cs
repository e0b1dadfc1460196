using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BELVANIA.Business.GiftCardService
{
    /// <summary>
    /// The licence: this machine's hardware codes and the registration key, and what the
    /// registration service (RegisterService.asmx) and the cloud (Velrebex.Server.CheckRegisterByNet
    /// through CheckNet) answer about them. IsReg is true only when a service has said the key is
    /// registered. The service address comes from the appSettings key
    /// "BELVANIA_Business_Terminal_com_velrebex_reg_RegisterService" of the program's .config.
    /// </summary>
    [WebServiceBinding(Name = "RegisterServiceSoap", Namespace = "http://tempuri.org/")]
    public class Register : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public string _Cpu = string.Empty;
        public string _Hid = string.Empty;
        public string _Mac1 = string.Empty;
        public string _Mac2 = string.Empty;
        public string _Bios = string.Empty;
        public string _Board = string.Empty;

        /// <summary>0 not checked or no answer, 1 the cloud answered registered, 2 the cloud refused, 8 checking.</summary>
        public int CheckNetStatus = 0;

        public Register() : this(string.Empty)
        {
        }

        public Register(string ver)
        {
            this.Url = ConfigurationManager.AppSettings["BELVANIA_Business_Terminal_com_velrebex_reg_RegisterService"] ?? "http://reg.velrebex.example/WebService/RegisterService.asmx";
            this.Timeout = 30000;
            Ver = ver;
            RegCode = string.Empty;
            RegStoreName = string.Empty;
            ServicePhone = string.Empty;
            ServerIP = string.Empty;
            Error = string.Empty;
            NonRegShowChar = "***";
            ReadHardware();
            ReadRegInfo();
        }

        #region Properties
        public string Ver { get; private set; }
        public string MacCode { get; private set; }
        public string RegCode { get; private set; }
        public DateTime RegDate { get; private set; }
        public bool IsReg { get; private set; }
        /// <summary>Days past the paid-up date, as the registration service reports it.</summary>
        public int OverDay { get; private set; }
        public bool FlagSms { get; private set; }
        public string RegStoreName { get; private set; }
        public string ServicePhone { get; private set; }
        public string ServerIP { get; private set; }
        /// <summary>Printed instead of amounts and member data while unregistered.</summary>
        public string NonRegShowChar { get; set; }
        public string Error { get; private set; }
        #endregion

        #region Registration service calls
        [SoapDocumentMethod(Ns + "CheckRegister", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CheckRegister(string macCode, string regCode, string ver)
        {
            return (int)this.Invoke("CheckRegister", new object[] { macCode, regCode, ver })[0];
        }

        [SoapDocumentMethod(Ns + "RegType", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int RegType(string macCode, string regCode)
        {
            return (int)this.Invoke("RegType", new object[] { macCode, regCode })[0];
        }

        [SoapDocumentMethod(Ns + "SaveRegister", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveRegister(string macCode, string regCode, DateTime regDate)
        {
            return (bool)this.Invoke("SaveRegister", new object[] { macCode, regCode, regDate })[0];
        }
        #endregion

        /// <summary>
        /// Asks the registration service about the stored key. The answer is the number of days past
        /// the paid-up date (0 or more: registered), or below 0: not registered.
        /// </summary>
        public void Check()
        {
            IsReg = false;
            if (RegCode.Length != 25)
                return;
            try
            {
                int answer = CheckRegister(MacCode, RegCode, Ver);
                IsReg = answer >= 0;
                OverDay = answer >= 0 ? answer : 0;
                Error = string.Empty;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                Utility.WriteErrorLog(ex.Message, "Register.Check");
            }
        }

        /// <summary>
        /// The type the registration service gives the key; below 0 when it refuses it or cannot be reached.
        /// </summary>
        public int GetRegType(string regCode)
        {
            try
            {
                return RegType(MacCode, regCode);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                Utility.WriteErrorLog(ex.Message, "Register.GetRegType");
                return -1;
            }
        }

        /// <summary>
        /// Registers the key with the service; when it accepts, the key is kept and checked again.
        /// </summary>
        public void SaveReg(string regCode, DateTime regDate)
        {
            try
            {
                if (SaveRegister(MacCode, regCode, regDate))
                {
                    RegCode = regCode;
                    RegDate = regDate;
                    WriteRegInfo();
                    Check();
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                Utility.WriteErrorLog(ex.Message, "Register.SaveReg");
            }
        }

        public void RemoveReg()
        {
            RegCode = string.Empty;
            IsReg = false;
            OverDay = 0;
            try
            {
                File.Delete(RegInfoFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// What the cloud answered to CheckReg for this store and machine.
        /// </summary>
        public void CheckNet(bool isServer, string regCode, DateTime regDate, string storeName, string companyPhone, int flagSms)
        {
            RegCode = regCode ?? string.Empty;
            RegDate = regDate;
            RegStoreName = storeName ?? string.Empty;
            ServicePhone = companyPhone ?? string.Empty;
            FlagSms = flagSms == 1;
            IsReg = RegCode.Length == 25;
        }

        /// <summary>
        /// Keeps the registration details in the data folder, for the other programs of the store.
        /// </summary>
        public void WriteRegInfo()
        {
            try
            {
                File.WriteAllLines(RegInfoFile, new string[] {
                    "RegCode=" + RegCode, "RegDate=" + RegDate.ToString("yyyy-MM-dd"), "StoreName=" + RegStoreName,
                    "ServicePhone=" + ServicePhone, "ServerIP=" + ServerIP, "FlagSms=" + (FlagSms ? 1 : 0) }, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Register.WriteRegInfo");
            }
        }

        private static string RegInfoFile
        {
            get { return Cache.GetDataDir("register.txt"); }
        }

        private void ReadRegInfo()
        {
            try
            {
                if (!File.Exists(RegInfoFile))
                    return;
                foreach (string line in File.ReadAllLines(RegInfoFile, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    if (i < 0) continue;
                    string key = line.Substring(0, i), value = line.Substring(i + 1);
                    switch (key)
                    {
                        case "RegCode": RegCode = value; break;
                        case "RegDate": DateTime d; if (DateTime.TryParse(value, out d)) RegDate = d; break;
                        case "StoreName": RegStoreName = value; break;
                        case "ServicePhone": ServicePhone = value; break;
                        case "ServerIP": ServerIP = value; break;
                        case "FlagSms": FlagSms = value == "1"; break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Register.ReadRegInfo");
            }
        }

        /// <summary>
        /// The machine's codes: processor, machine id, the first two network addresses, BIOS and
        /// board; MacCode is the MD5 of them.
        /// </summary>
        private void ReadHardware()
        {
            _Cpu = ReadFirstLine("/proc/cpuinfo", "model name") + Environment.ProcessorCount;
            _Hid = ReadFirstLine("/etc/machine-id", null);
            string[] macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()).Where(m => m.Length > 0).ToArray();
            _Mac1 = macs.Length > 0 ? macs[0] : string.Empty;
            _Mac2 = macs.Length > 1 ? macs[1] : string.Empty;
            _Bios = ReadFirstLine("/sys/class/dmi/id/bios_version", null);
            _Board = ReadFirstLine("/sys/class/dmi/id/board_name", null);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(_Cpu + _Hid + _Mac1 + _Mac2 + _Bios + _Board));
                MacCode = BitConverter.ToString(hash, 0, 10).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// A card number made from a text (the POS passes a WeChat id and the key 520): the MD5 of
        /// the text and the key, its first eight bytes as a number, 16 digits. The same text always
        /// gives the same number.
        /// </summary>
        public string GetMd5(string text, int key)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text + key));
                return (BitConverter.ToUInt64(hash, 0) % 10000000000000000UL).ToString("D16");
            }
        }

        private static string ReadFirstLine(string path, string prefix)
        {
            try
            {
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                        if (prefix == null || line.StartsWith(prefix))
                            return line.Trim();
                }
            }
            catch
            {
            }
            return string.Empty;
        }
    }
}
