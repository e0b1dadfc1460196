/*
 * Wraps a remote store service for a point-of-sale client: registration checks, table sync in both
 * directions, daily sales figures, images, SMS, and Wx share and checkout messages. Nearly every
 * public method first calls GetAccessToken, which caches a token in _Token for ten minutes
 * measured from _time. It then calls a BridaVo method that returns a JSON string whose ErrCode is
 * zero on success. On a nonzero ErrCode most methods log ErrMsg and set _time a day back, so the
 * next call fetches a new token. Failures are logged and become empty or sentinel results instead
 * of exceptions. The service address can switch to the backup host in the constructor or in
 * CheckRegisterByNet, and it stays switched for the instance.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;

using Newtonsoft.Json.Linq;

using BELVANIA.Business;
using BELVANIA.Business.GiftCardService;

using BELVANIA.Data;
using BELVANIA.Common;
using BridaVo.VelrebexServer;
using Utility = BELVANIA.Business.Utility;

namespace Velrebex
{
    public class Server
    {
        /// <summary>
        /// Every remote call in this class goes through this one instance, so a Url change made by
        /// the constructor or CheckRegisterByNet applies to all later calls, token requests
        /// included.
        /// </summary>
        BridaVo.VelrebexServer.BridaVo BridaVo = new BridaVo.VelrebexServer.BridaVo();
        Register _Reg = null;
        Store _Store = null;
        /// <summary>
        /// Holds the token from the last successful Get_Access_Token. GetAccessToken reuses it only
        /// while _time is under ten minutes old and its length is 36, the length of a Guid string.
        /// </summary>
        string _Token = string.Empty;
        /// <summary>
        /// Starts a day in the past so the first GetAccessToken call always takes the refresh
        /// branch. Methods set it back to a day ago after a rejected reply to force a refresh on
        /// the next call.
        /// </summary>
        DateTime _time = DateTime.Now.AddDays(-1);

        /// <summary>
        /// Names of templates already reported as missing or disabled, so SendSms logs and returns
        /// that error only the first time for each name during the life of this instance.
        /// </summary>
        List<string> SMSTemplateNames = new List<string>();
        /// <summary>
        /// Loaded once, on the first checkout message, as the enabled entries of
        /// SettlementType.GetAll, and reused afterwards to turn settlement type ids into names.
        /// </summary>
        List<SettlementType> SettlementTypes = null;

        /// <summary>
        /// Filled once from Get_WxApp_Settings while the ID is shorter than three characters; after
        /// that the checkout sender skips the remote lookup.
        /// </summary>
        String WxAppID = string.Empty;
        String WxAppSecret = string.Empty;

        /// <summary>
        /// Whether the cloud service answered the last CheckNet.
        /// </summary>
        public bool IsConnect { get; private set; }

        public void CheckNet()
        {
            // GetHtml returns an empty string on any failure, so any non-empty body from a plain
            // GET on the current service address counts as connected; the content itself is not
            // checked.
            IsConnect = !string.IsNullOrEmpty(GetHtml(BridaVo.Url, "GET"));
        }

        public DataSet GetDataSet(string TableName)
        {
            // Passes ServerID 0 to the remote table query. The result is an empty DataSet whenever
            // no token can be obtained or the service reports an error.
            return GetTable(TableName, 0);
        }

        /// <summary>
        /// Stores the store and register, then probes the primary address with GET. Only when that
        /// yields nothing does it probe the backup, and if the backup answers, BridaVo is pointed
        /// at it. A primary answer leaves BridaVo.Url as it was, and when both probes fail nothing
        /// is changed or reported to the caller.
        /// </summary>
        public Server(Store StoreInfo, Register Reg)
        {
            _Store = StoreInfo;
            _Reg = Reg;
            string url = GetHtml("http://server.primary.example/Service.asmx", "GET");
            if (string.IsNullOrEmpty(url))
            {
                url = GetHtml("http://server.backup.example/Service.asmx", "GET");
                if (!string.IsNullOrEmpty(url))
                {
                    BridaVo.Url = "http://server.backup.example/Service.asmx";
                }
            }
        }
        
        /// <summary>
        /// Returns whether _Token can be used. When _time is more than ten minutes old it requests
        /// a new token and, on ErrCode 0, stores Token together with the current time. Within the
        /// ten minutes it trusts the cached token only if the token's length matches a Guid string,
        /// so an empty token still yields false. Exceptions are logged and give false.
        /// </summary>
        private bool GetAccessToken()
        {
            try
            {
                // Example: a token fetched at 10:00 is reused until 10:10. The first call after
                // that asks for a new one, as does any call made after some method has moved _time
                // back one day.
                if ((DateTime.Now - _time).TotalMinutes > 10)
                {
                    // A store code of any length other than nine refuses without logging, while a
                    // register code of any length other than 25 is logged with its value before
                    // refusing.
                    if (_Store.StoreCode.Length != 9) return false;
                    if (_Reg != null)
                    {
                        if (25 != _Reg.RegCode.Length)
                        {
                            Utility.WriteErrorLog("注册信息不正确：" + _Reg.RegCode, "Get_Access_Token");
                            return false;
                        }
                    }
                    // The store code and register code are joined with a comma, for example nine
                    // plus 25 characters giving 35, and passed through DatabaseHelper.jiami before
                    // being sent.
                    String storeInfo = DatabaseHelper.jiami(String.Format("{0},{1}", _Store.StoreCode, _Reg.RegCode));
                    string jsonResult = BridaVo.Get_Access_Token(storeInfo);                    
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        if (json != null)
                        {
                            int ErrCode = json["ErrCode"].Value<int>();
                            if (ErrCode == 0)
                            {
                                _Token = json["Token"].Value<string>();
                                _time = DateTime.Now;
                                return true;
                            }
                            else
                            {
                                Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "Get_Access_Token");
                                // A rejected request moves _time back, so the next call asks again
                                // instead of waiting out the ten-minute window.
                                _time = DateTime.Now.AddDays(-1);
                            }
                        }
                    }
                }
                else
                {
                    // Within the window this length test is the only check. A token that later
                    // calls reject keeps being used here until one of those calls moves _time
                    // back.
                    if(_Token.Length == Guid.Empty.ToString().Length)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Get_Access_Token");
            }
            return false;
        }

        /// <summary>
        /// This machine's address: the console terminal's IP when it is written as an address, else the
        /// one IPv4 address of this host (empty when there are several).
        /// </summary>
        public string GetLocalIP(Terminal local)
        {
            string IP = string.Empty;
            if (Regex.IsMatch(local.IPAddress, "\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}.*?"))
            {
                int index = local.IPAddress.IndexOf('\\');
                if (index > 0)
                    IP = local.IPAddress.Substring(0, index);
                else
                    IP = local.IPAddress;
            }
            else
            {
                string hostname = Dns.GetHostName();
                IPAddress[] ips = Dns.GetHostAddresses(hostname);
                int i = 0;
                foreach (var ip in ips)
                {
                    if (Regex.IsMatch(ip.ToString(), "\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}"))
                    {
                        if (ip.ToString() != "127.0.0.1")
                        {
                            IP = ip.ToString();
                            i++;
                        }
                    }
                }
                // With two or more candidates the choice is ambiguous, so the result is empty.
                // With none it also stays empty.
                if (i > 1) IP = string.Empty;
            }
            return IP;
        }

        /// <summary>
        /// 服务器端连接时检测
        /// </summary>
        #region
        public void CheckRegisterByNet(bool IsServer)
        {
            // Status 8 is set before any network work. Before the method returns it is replaced by
            // 1 when accepted, 2 when rejected with ErrMsg, or 0 for no readable reply or an
            // exception, so 8 is visible only while the check is running.
            _Reg.CheckNetStatus = 8;           
            // Console terminal IP from GetLocalIP, sent with the hardware identifiers below. It is
            // empty when the host has several IPv4 addresses.
            string IP = GetLocalIP(Terminal.GetConsoleTerminal());
            try
            {
                string jsonResult = string.Empty;
                JObject json = null;
                try
                {
                    // The first argument is 1 for a server and 0 otherwise. An unreachable host
                    // and a reply that is not JSON both leave json null, which leads to the backup
                    // attempt.
                    jsonResult = BridaVo.CheckReg((IsServer ? 1 : 0), _Store.StoreCode, _Reg._Cpu, _Reg._Hid, _Reg._Mac1, _Reg._Mac2, IP, _Reg._Bios, _Reg._Board, _Reg.MacCode, _Reg.Ver);
                    try
                    {
                        json = JObject.Parse(jsonResult);
                    }
                    catch { json = null; }
                }
                catch
                {
                    //主服务器不能访问
                }
                if (json == null)
                {
                    //备用服务器
                    BridaVo.Url = "http://server.backup.example/Service.asmx";
                    try
                    {
                        jsonResult = BridaVo.CheckReg((IsServer ? 1 : 0), _Store.StoreCode, _Reg._Cpu, _Reg._Hid, _Reg._Mac1, _Reg._Mac2, IP, _Reg._Bios, _Reg._Board, _Reg.MacCode, _Reg.Ver);
                        try
                        {
                            json = JObject.Parse(jsonResult);
                        }
                        catch { json = null; }
                    }
                    catch
                    {
                        //备用服务器不能访问
                    }
                }
                if (json != null)
                {
                    // NowTime is read before ErrCode is checked, so the clock adjustment further
                    // down also runs when the service rejects the registration.
                    int ErrCode = json["ErrCode"].Value<int>();
                    DateTime NowTime = json["NowTime"].Value<DateTime>();
                    if (ErrCode == 0)
                    {
                        string regcode = json["RegCode"].Value<string>();
                        DateTime regDate = json["RegDate"].Value<DateTime>();
                        string StoreName = json["StoreName"].Value<string>();
                        string CompanyPhone = json["CompanyPhone"].Value<string>();
                        int FlagSms = json["FlagSms"].Value<int>();
                        // On success the register object receives the returned code, registration
                        // date, store name, company phone and SMS flag through CheckNet.
                        _Reg.CheckNet(IsServer, regcode, regDate, StoreName, CompanyPhone, FlagSms);
                        _Reg.CheckNetStatus = 1;
                    }
                    else
                    {
                        Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "CheckReg");
                        _Reg.CheckNetStatus = 2;
                    }

                    // The local clock is reset to the service time when the two differ by more
                    // than five minutes either way. A local 10:07 against a service 10:00 is 7
                    // minutes off and triggers SetNowTime, while 10:04 does not.
                    if (Math.Abs((DateTime.Now - Convert.ToDateTime(NowTime)).TotalMinutes) > 5)
                    {
                        ChangeSystemTime cst = new ChangeSystemTime();
                        cst.SetNowTime(Convert.ToDateTime(NowTime));
                    }
                }
                else
                {
                    _Reg.CheckNetStatus = 0;
                    // Logs the raw reply text, which is empty when both hosts were unreachable.
                    Utility.WriteErrorLog(jsonResult, "CheckRegisterByNet.Error");                    
                }
            }
            catch(Exception ex)
            {
                _Reg.CheckNetStatus = 0;
                Utility.WriteErrorLog(ex.Message, "CheckRegisterByNet.Error");     
            }
        }
        #endregion

        /// <summary>
        /// 获取Datas表格名称
        /// </summary>
        #region
        public string GetUploadToServerTables()
        {
            // Returns the Value string on success. An empty string covers no token, an empty
            // reply, a rejected request and an exception alike, so callers cannot tell these
            // apart.
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.GetUploadToServerTables(_Token);
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        if (json != null)
                        {
                            int ErrCode = json["ErrCode"].Value<int>();
                            if (ErrCode == 0)
                            {
                                returnValue = json["Value"].Value<string>();
                            }
                            else
                            {
                                Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "GetUploadToServerTables");
                                _time = DateTime.Now.AddDays(-1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "GetUploadToServerTables");
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 获取服务器最近同步日期
        /// </summary>
        #region
        public DateTime GetLastSyncDate()
        {
            // Sentinel returned whenever no date comes back: no token, a null or empty reply, a
            // nonzero ErrCode, or an exception.
            DateTime returnValue = new DateTime(1980, 4, 20);
            if (!GetAccessToken()) return returnValue;

            try
            {
                string jsonResult = BridaVo.GetLastSyncDate(_Token);
                if (jsonResult != null && jsonResult.Length > 0)
                {
                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            string strDate = json["Value"].Value<string>();
                            // TryParse overwrites its out argument, so an unparseable Value makes
                            // the method return DateTime.MinValue rather than the 1980 sentinel.
                            if (DateTime.TryParse(strDate, out returnValue))
                            {
                                return returnValue;
                            }
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "GetLastSyncDate");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "GetLastSyncDate");
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 获取微信分享设置
        /// </summary>
        #region
        public Dictionary<string, string> GetWxShareSetting()
        {
            Dictionary<string, string> returnValue = new Dictionary<string, string>();
            if (GetAccessToken())
            {
                try
                {
                    string jsonResult = BridaVo.GetWxShareSetting(_Token);

                    // There is no length check before parsing here. An empty reply fails in
                    // JObject.Parse and ends in the catch, which returns an empty dictionary.
                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            // Every row of every TableN is merged into one flat dictionary keyed
                            // by column name. When two rows or tables carry the same name, the
                            // first value is kept, so rows {Title:A} and {Title:B} give Title=A.
                            int Tables = json["Tables"].Value<int>();
                            for (int t = 0; t < Tables; t++)
                            {
                                JArray ja = json["Table" + t.ToString()].Value<JArray>();
                                for (int i = 0; i < ja.Count; i++)
                                {
                                    JObject jo = ja[i] as JObject;
                                    foreach (JProperty jp in jo.Properties())
                                    {
                                        if (!returnValue.ContainsKey(jp.Name))
                                        {
                                            returnValue.Add(jp.Name, jp.Value.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "GetWxShareSetting");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "GetWxShareSetting");
                }
            }
            return returnValue;
        }
        #endregion

        #region 短信SMS
        public DataSet GetSmsStatus()
        {
            DataSet returnValue = new DataSet();
            if (GetAccessToken())
            {
                try
                {
                    string jsonResult = BridaVo.GetSmsStatus(_Token);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            // The reply gives its table count in Tables and the tables themselves
                            // as Table0, Table1 and so on. Each becomes a DataTable of the same
                            // name in the returned set, in that order.
                            int Tables = json["Tables"].Value<int>();
                            for (int t = 0; t < Tables; t++)
                            {
                                String tName = "Table" + t.ToString();
                                JArray ja = json[tName].Value<JArray>();
                                DataTable dt = GetTable(tName, ja);
                                returnValue.Tables.Add(dt);
                            }
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "GetSmsStatus");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "GetSmsStatus");
                }
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 获取礼品卡余额
        /// </summary>
        #region
        public decimal GetGiftCardBalanceByNumber(string CardNumber)
        {
            // A result of -1 means no balance was obtained: no token, an empty reply, a nonzero
            // ErrCode (the whole reply is logged), or an exception. A real zero balance comes back
            // as 0.
            decimal returnValue = new decimal(-1);
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.GetGiftCardBalance(_Token, CardNumber);
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<decimal>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(jsonResult, "GetGiftCardBalanceByNumber");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "GetGiftCardBalanceByNumber");
            }
            return returnValue;
        }
        #endregion

        #region
        /// <summary>
        /// 清空所有数据库记录
        /// </summary>
        public void ClearDataBase()
        {
            // Sends the clear request and only logs the reply. No ErrCode is checked, nothing is
            // returned, and without a token nothing is sent.
            if (GetAccessToken())
            {
                string jsonResult = BridaVo.ClearDataBase(_Token);
                Utility.WriteLog(jsonResult, "BridaVo.ClearDataBase");
            }
        }


        /// <summary>
        /// Returns the service ErrCode, with 0 meaning success and Result holding Value, or -1 when
        /// no token was obtained or the reply was empty. There is no catch, so a reply that is not
        /// JSON throws from JObject.Parse to the caller. A nonzero ErrCode is logged under a name
        /// that includes the table but does not move _time back.
        /// </summary>
        public int ClearDataBase(string TableName, string ServerIDs, out string Result)
        {
            Result = string.Empty;
            int returnValue = -1;
            if (GetAccessToken())
            {
                string jsonResult = BridaVo.ClearDeletedDatas(_Token, TableName, ServerIDs);
                if (jsonResult.Length > 0)
                {
                    JObject json = JObject.Parse(jsonResult);
                    int ErrCode = json["ErrCode"].Value<int>();
                    returnValue = ErrCode;
                    if (ErrCode == 0)
                    {
                        Result = json["Value"].Value<string>();
                    }
                    else
                    {
                        Utility.WriteLog(json["ErrMsg"].Value<string>(), "ERROR:BridaVo.ClearDeletedDatas." + TableName);
                    }
                }
            }
            return returnValue;
        }
        #endregion
       
        #region
        /// <summary>
        /// 获取指定表指定客户编号的记录
        /// </summary>
        public DataSet GetTable(string TableName, long ServerID)
        {
            DataSet returnValue = new DataSet();
            if (GetAccessToken())
            {
                try
                {
                    // The literal second argument is passed through as given. The returned set is
                    // used only when its first table has no Error column; when it has one, the
                    // first cell of the first row is logged and an empty DataSet is returned.
                    DataSet ds = BridaVo.GetDatasByTable(_Token, "ValnoLor", TableName, ServerID);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Columns.Contains("Error"))
                        {
                            Utility.WriteErrorLog(ds.Tables[0].Rows[0][0].ToString(), "GetTable.Server." + TableName);
                        }
                        else
                        {
                            returnValue = ds;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "GetTable.Local." + TableName);
                }
            }
            return returnValue;
        }
        #endregion

        #region
        /// <summary>
        /// Converts a JSON array of flat objects into a DataTable named TableName. Columns come
        /// from the first object's property names as string columns, and each value is stored
        /// through JToken.ToString, so nested objects become their JSON text. An empty array gives
        /// a table with no columns or rows. A later object with a property the first lacked makes
        /// the DataRow indexer throw, while a missing property leaves that cell DBNull.
        /// </summary>
        private DataTable GetTable(string TableName, JArray ja)
        {
            DataTable returnValue = new DataTable();
            returnValue.TableName = TableName;
            if (ja.Count > 0)
            {
                JObject o0 = ja[0] as JObject;
                foreach (JProperty p in o0.Properties())
                {
                    returnValue.Columns.Add(p.Name);
                }

                JObject o;
                DataRow dr;
                for (int i = 0; i < ja.Count; i++)
                {
                    o = ja[i] as JObject;
                    dr = returnValue.NewRow();
                    foreach (JProperty p in o.Properties())
                    {
                        dr[p.Name] = p.Value.ToString();
                    }
                    returnValue.Rows.Add(dr);
                }
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 上传本地表到服务器
        /// </summary>
        #region
        public Dictionary<string,int> SyncTableToServer(DataSet ds)
        {
            Dictionary<string, int> returnValue = new Dictionary<string, int>();
            try
            {
                if (GetAccessToken())
                {
                    // The whole DataSet goes up in one call, but only the single Result entry of
                    // the reply is read. The dictionary therefore holds at most one table name
                    // with its Value count, and a table-level ErrCode is logged with the table
                    // name while the dictionary stays empty.
                    string jsonResult = BridaVo.SyncTableToServer(_Token, ds);
                    Utility.WriteLog(jsonResult, "SyncTableToServer.Result");
                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            if(json["Result"]["ErrCode"].Value<int>()==0)
                            {
                                returnValue.Add(json["Result"]["Table"].Value<string>(), json["Result"]["Value"].Value<int>());
                            }
                            else
                            {
                                Utility.WriteErrorLog(json["Result"]["ErrMsg"].Value<string>(), "SyncTableToServer." + json["Result"]["Table"].Value<string>());
                            }
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SyncTableToServer");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SyncTableToServer");
            }
            return returnValue;
        }
        #endregion

        #region 获取服务器CustomerOrder到门店
        public DataSet SyncCustomerOrderFromServer()
        {
            DataSet returnValue = new DataSet();
            if (GetAccessToken())
            {
                string jsonResult = "";
                try
                {
                    jsonResult = BridaVo.GetSyncToStoreData(_Token);
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            int Tables = json["Tables"].Value<int>();
                            // Table names come from position, not from the reply: Table0 becomes
                            // CustomerOrder, Table1 CustomerOrderItem and Table2
                            // CustomerOrderUser. An empty or missing array is skipped, so the set
                            // may lack any of them, and skipping one does not shift the names of
                            // the rest.
                            String[] tNames = { "CustomerOrder", "CustomerOrderItem", "CustomerOrderUser" };
                            for (int t = 0; t < Tables; t++)
                            {
                                JArray ja = json["Table" + t].Value<JArray>();
                                if (ja != null && ja.Count > 0)
                                {
                                    DataTable dt = GetTable(tNames[t], ja);
                                    returnValue.Tables.Add(dt);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The raw reply is appended to the log so a parse failure can be inspected. A
                    // nonzero ErrCode in this method is neither logged nor followed by a token
                    // reset.
                    Utility.WriteErrorLog(ex.Message + "  Datas:" + jsonResult, "SyncCustomerOrderFromServer");
                }
            }
            return returnValue;
        }
        #endregion

        #region
        /// <summary>
        /// 从服务器获取数据
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Count">数据记录数目</param>
        /// <param name="ServerIDs">ID列表字符串：id1|id2|id3...</param>
        /// <param name="Style">0:只选择未同步的，1:选择ID列表中的数据</param>
        public DataSet SyncTableFromServer(string TableName, int Count, string ServerIDs, int Style)
        {
            DataSet returnValue = new DataSet();
            if (GetAccessToken())
            {
                string jsonResult = "";
                try
                {
                    // Only Table0 of the reply is read, and it is named TableName in the result.
                    // The connection-name literal is passed through as given, and an empty array
                    // yields an empty DataSet.
                    jsonResult = BridaVo.GetDatas(_Token, "ValnoLorConnectionString", TableName,Count,ServerIDs, Style);
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            JArray ja = json["Table0"].Value<JArray>();
                            if (ja != null && ja.Count > 0)
                            {
                                DataTable dt = GetTable(TableName, ja);
                                returnValue.Tables.Add(dt);
                            }  
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message + "  Datas:" + jsonResult, "SyncTableFromServer." + TableName);
                }
            }
            return returnValue;
        }
        #endregion

        #region

        /// <summary>
        /// 在服务器端更新已同步记录
        /// </summary>
        public string UpdateSyncToStoreStatus(string TableName, long ServerID)
        {
            // Returns string.Empty on every path because the service reply is discarded. Success
            // cannot be told apart from a failure, except that an exception is logged.
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    BridaVo.UpdateSyncToStoreStatus(_Token, TableName, ServerID);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UpdateSyncToStoreStatus");
            }
            return returnValue;
        }

        /// <summary>
        /// 在服务器端更新已同步记录
        /// </summary>
        public string UpdateSyncToStoreStatus(string TableName, long ServerID, int StoreID)
        {
            // Same contract as the two-argument form, but calls the related-table variant with the
            // store id added.
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    BridaVo.UpdateSyncToStoreRelaTableStatus(_Token, TableName, ServerID, StoreID);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UpdateSyncToStoreStatus");
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 更新服务器数据
        /// </summary>
        #region
        public string SaveDataSet(DataSet ds)
        {
            // An empty string means either success or that nothing usable came back (no token, an
            // empty reply, or an exception); otherwise it is the service ErrMsg. When a token was
            // obtained, the reply is logged before parsing.
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.SaveDataSet(_Token, ds);
                    Utility.WriteLog(jsonResult, "SaveDataSet");
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        if (json != null)
                        {
                            int ErrCode = json["ErrCode"].Value<int>();
                            if (ErrCode == 0)
                            {
                            }
                            else
                            {
                                returnValue = json["ErrMsg"].Value<string>();
                                _time = DateTime.Now.AddDays(-1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SaveDataSet");
            }
            return returnValue;
        }

        /// <summary>
        /// Expects a reply shaped as ErrCode plus Table0 with its own ErrCode, ErrMsg, Table and
        /// Rows, each row again having ErrCode, ErrMsg and Value, and checks the three ErrCodes
        /// from the outside in. For example, all three zero with Value 42 gives ID 42 and an empty
        /// string. A failing level puts its ErrMsg in the return value, and ID stays 0 in every
        /// case except full success, which is what SendCheckoutMessageByWx tests.
        /// </summary>
        public string SaveDataSet(DataSet ds, out long ID)
        {
            ID = 0;
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.SaveDataSet(_Token, ds);
                    if (jsonResult.Length > 0)
                    {
                        JObject json = JObject.Parse(jsonResult);
                        if (json != null)
                        {
                            int ErrCode = json["ErrCode"].Value<int>();
                            if (ErrCode == 0)
                            {
                                if (0 == json["Table0"]["ErrCode"].Value<int>())
                                {
                                    if (0 == json["Table0"]["Rows"][0]["ErrCode"].Value<int>())
                                    {
                                        ID = json["Table0"]["Rows"][0]["Value"].Value<long>();
                                    }
                                    else
                                    {
                                        returnValue = json["Table0"]["Rows"][0]["ErrMsg"].Value<string>();
                                        Utility.WriteErrorLog(returnValue, "SaveDataSet." + json["Table0"]["Table"].Value<string>());
                                    }
                                }
                                else
                                {
                                    returnValue = json["Table0"]["ErrMsg"].Value<string>();
                                    Utility.WriteErrorLog(returnValue, "SaveDataSet." + json["Table0"]["Table"].Value<string>());
                                }
                            }
                            else
                            {
                                returnValue = json["ErrMsg"].Value<string>();
                                Utility.WriteErrorLog(returnValue, "SaveDataSet");
                                _time = DateTime.Now.AddDays(-1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SaveDataSet.ID");  
            }
            return returnValue;
        }
        #endregion

        #region
        public string SetSalesProductAndCategory(string CateName, string ProductName, double Quantity, double Amount, double Discount, int Year, int Month, int Day)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // Sends one product and category sales figure for the given day. The service
                    // Value string is returned on success and an empty string otherwise; an empty
                    // reply reaches JObject.Parse and is handled by the catch.
                    string jsonResult = BridaVo.SetSalesProductAndCategory(_Token, CateName, ProductName, Quantity, Amount, Discount, Year, Month, Day);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SetSalesProductAndCategory");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetSalesProductAndCategory");
            }
            return returnValue;
        }
        #endregion

        #region
        public string SetSettlement(int SettlementTypeID, double Amount, int Year, int Month, int Day)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // Same request and reply handling as SetSalesProductAndCategory, carrying a
                    // settlement type id and amount for one day.
                    string jsonResult = BridaVo.SetSettlement(_Token, SettlementTypeID, Amount, Year, Month, Day);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SetSettlement");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetSettlement");
            }
            return returnValue;
        }
        #endregion

        #region
        public string SetSalesUser(string UserName, double Quantity, double Amount, double Discount, int Year, int Month, int Day)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // Same handling, carrying one user's quantity, amount and discount for a day.
                    string jsonResult = BridaVo.SetSalesUser(_Token, UserName, Quantity, Amount, Discount, Year, Month, Day);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SetSalesUser");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetSalesUser");
            }
            return returnValue;
        }
        #endregion

        #region
        public string SetTableStatus(int TableID,string TableInfo)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // Same handling, sending the table id together with its TableInfo text.
                    string jsonResult = BridaVo.SetTableStatus(_Token, TableID, TableInfo);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SetTableStatus");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetTableStatus");
            }
            return returnValue;
        }
        #endregion


        #region

        public string SetStoreSalesInfo(int Year, int Month, int Day, string Txt)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // Same handling, sending free text for the given day.
                    string jsonResult = BridaVo.SetStoreSalesInfo(_Token, Year, Month, Day, Txt);

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "SetStoreSalesInfo");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetStoreSalesInfo");
            }
            return returnValue;
        }
        #endregion

        #region

        /// <summary>
        /// Uploads an image unless the service already holds one with the same content. The file's
        /// MD5 is written as 32 lowercase hex characters and sent as NameType, with the extension
        /// minus its dot, so photo.JPG gives JPG. ErrCode 0 from CheckImg means the image exists
        /// and returns true without uploading. Any other code uploads ImageHelper.ImageToBytes of
        /// the file and returns true only when the upload's ErrCode is 0.
        /// </summary>
        public bool UploadImg(string ActionType, string ID, string ImageName, string FileName)
        {
            string NameType = string.Empty;
            try
            {
                // The hash is taken before a token is requested, so a missing or locked file fails
                // here and is logged even when the service is unreachable.
                FileStream fs = new FileStream(FileName, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bytes = md5.ComputeHash(fs);
                fs.Close(); fs.Dispose(); fs = null;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("x2"));
                }
                NameType = sb.ToString();

                if (!GetAccessToken()) return false;
                string jsonResult = BridaVo.CheckImg(_Token, ActionType, ImageName, NameType, System.IO.Path.GetExtension(FileName).TrimStart(new char[] { '.' }));
                Utility.WriteLog("FileMD5:" + NameType + ":" + jsonResult, "UploadImg.CheckExists");
                // An empty CheckImg reply returns false without attempting an upload.
                if (jsonResult.Length > 0)
                {
                    JObject json = JObject.Parse(jsonResult);
                    int ErrCode = json["ErrCode"].Value<int>();
                    if (ErrCode == 0)
                    {
                        return true; //已经存在
                    }
                    else
                    {
                        byte[] buf = ImageHelper.ImageToBytes(FileName);
                        string jsonResult2 = BridaVo.UploadImg(_Token, ActionType, ID, NameType, buf);
                        Utility.WriteLog(jsonResult2, "UploadImg.Upload");
                        JObject json2 = JObject.Parse(jsonResult2);
                        ErrCode = json2["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UploadImg");
            }
            return false;
        }
        #endregion

        #region 分享显示图
        /// <summary>
        /// Unlike UploadImg there is no existence check: once a token is available the file is
        /// hashed and uploaded. ImageUrl is cleared first and set from the reply only on ErrCode 0,
        /// so an empty ImageUrl always comes with a false result.
        /// </summary>
        public bool UploadWxShareImg(string ActionType, string ID, string FileName, ref string ImageUrl)
        {
            ImageUrl = string.Empty;
            string NameType = string.Empty;
            try
            {
                // Opened with read access only, whereas UploadImg opens the file with default
                // access.
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bytes = md5.ComputeHash(fs);
                fs.Close(); fs.Dispose(); fs = null;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("x2"));
                }
                NameType = sb.ToString();

                if (!GetAccessToken()) return false;
                {
                    byte[] buf = ImageHelper.ImageToBytes(FileName);
                    string jsonResult2 = BridaVo.UploadImg(_Token, ActionType, ID, NameType, buf);
                    Utility.WriteLog(jsonResult2, "UploadImg.Upload");
                    JObject json2 = JObject.Parse(jsonResult2);
                    int ErrCode = json2["ErrCode"].Value<int>();
                    if (ErrCode == 0)
                    {
                        ImageUrl = json2["ImageUrl"].Value<string>();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UploadImg");
            }
            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Asks the service to delete FileName for the given action type and id. Returns true only
        /// for a non-empty reply whose ErrCode is 0, and the reply is logged either way.
        /// </summary>
        public bool DelImg(string ActionType, string ID, string FileName)
        {
            try
            {
                if (!GetAccessToken()) return false;
                string jsonResult = BridaVo.DelImg(_Token, ActionType, ID, FileName);
                Utility.WriteLog(jsonResult, "DelImg");
                if (jsonResult.Length > 0)
                {
                    JObject json = JObject.Parse(jsonResult);
                    int ErrCode = json["ErrCode"].Value<int>();
                    if (ErrCode == 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UploadImg");
            }
            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Resolves a named template and sends it. Returns an empty string once template text is
        /// found, even if sending fails, because the direct overload's result is discarded.
        /// </summary>
        public string SendSms(string Mobile, string TemplateName, Dictionary<string, string> Datas)
        {
            string returnValue = string.Empty;
            string TemplateInfo = string.Empty;
            // Templates are cached by name in BELVANIA.Cache after the first database read,
            // including an empty value, so a template enabled later is not seen while that cache
            // entry remains.
            if (BELVANIA.Cache.ContainsKey(TemplateName))
            {
                TemplateInfo = (string)BELVANIA.Cache.Get(TemplateName);
            }
            else
            {
                Terminal local = Terminal.GetConsoleTerminal();
                SqlServer DBHelper = new SqlServer();
                // The query runs against the console terminal's connection string. If that cannot
                // be opened, the error text is returned directly and nothing is cached.
                if (!DBHelper.IsConn(local.ConnectionString))
                {
                    Utility.WriteErrorLog("读取短信模板错误", "SendSms");
                    return "读取短信模板错误！";
                }
                // Only rows with FlagUsed set match, so a disabled template reads the same as a
                // missing one.
                DBHelper.CmdText = "select [TemplateInfo] from [dbo].[SmsTemplate] where [FlagUsed]=@FlagUsed and [TemplateName]=@TemplateName";
                DBHelper.Param("@FlagUsed", true);
                DBHelper.Param("@TemplateName", TemplateName, 64);
                TemplateInfo = DBHelper.GetValue();
                BELVANIA.Cache.Set(TemplateName, TemplateInfo);
            }
            string strTemp = TemplateInfo;
            if (strTemp.Length > 0)
            {
                // Caller values are replaced first, each as {key}, so they win over the built-in
                // placeholders below: with Datas {"Amount":"12.50"}, the text "Paid {Amount}"
                // becomes "Paid 12.50". A caller value that itself contains a later placeholder is
                // expanded again by the replacements that follow.
                foreach (string item in Datas.Keys)
                {
                    string key = "{" + item + "}";
                    strTemp = strTemp.Replace(key, Datas[item]);
                }

                Company comp = new Company().GetCurrentCompany();
                if (comp != null)
                {
                    strTemp = strTemp.Replace("{公司}", comp.Name);
                }

                // The store placeholders are filled only when a store was given; otherwise they
                // stay in the text as written.
                if (this._Store != null)
                {
                    strTemp = strTemp.Replace("{店名}", _Store.StoreName);
                    strTemp = strTemp.Replace("{地址}", _Store.Address);
                    strTemp = strTemp.Replace("{电话}", _Store.Phone);
                }

                // Each placeholder reads DateTime.Now separately. Two different keys both produce
                // MM-dd, and the time-with-seconds form is HH:mm ss, with a space before the
                // seconds.
                strTemp = strTemp.Replace("{日期}", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                strTemp = strTemp.Replace("{日子}", DateTime.Now.ToString("yyyy-MM-dd"));
                strTemp = strTemp.Replace("{日月}", DateTime.Now.ToString("MM-dd"));
                strTemp = strTemp.Replace("{月日}", DateTime.Now.ToString("MM-dd"));
                strTemp = strTemp.Replace("{时间}", DateTime.Now.ToString("HH:mm ss"));
                strTemp = strTemp.Replace("{时分}", DateTime.Now.ToString("HH:mm"));
                strTemp = strTemp.Replace("{年}", DateTime.Now.Year.ToString());
                strTemp = strTemp.Replace("{月}", DateTime.Now.Month.ToString());
                strTemp = strTemp.Replace("{日}", DateTime.Now.Day.ToString());
                strTemp = strTemp.Replace("{时}", DateTime.Now.Hour.ToString());
                strTemp = strTemp.Replace("{分}", DateTime.Now.Minute.ToString());
                strTemp = strTemp.Replace("{秒}", DateTime.Now.Second.ToString());

                SendSms(Mobile, strTemp);
            }
            else
            {
                // An empty template is reported only the first time for each name. Later calls
                // with the same name return an empty string and send nothing.
                if (!SMSTemplateNames.Contains(TemplateName))
                {
                    SMSTemplateNames.Add(TemplateName);
                    returnValue = "短信模板<" + TemplateName + ">错误或模板未启用！";
                    Utility.WriteErrorLog(returnValue, "SendSms");
                }
            }
            
            return returnValue;
        }
        #endregion

        #region 直接发送
        /// <summary>
        /// Sends the text as given, with both number and message passed through
        /// DatabaseHelper.jiami. Returns an empty string on success or when nothing was sent, and
        /// the service ErrMsg when the service rejects the request.
        /// </summary>
        public string SendSms(string Mobile, string Msg)
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.SendSms(_Token, DatabaseHelper.jiami(Mobile), DatabaseHelper.jiami(Msg));

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                        }
                        else
                        {
                            returnValue = json["ErrMsg"].Value<string>();
                            Utility.WriteErrorLog(returnValue, "SendSms");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SendSms");
            }
            return returnValue;
        }
        #endregion

        #region 微信分享领奖，检测ID，及返回优惠产品
        /// <summary>
        /// 获取中奖产品信息
        /// </summary>
        /// <param name="WxID">分享微信号</param>
        /// <param name="OrderID">分享退出账单ID</param>
        /// <returns>
        /// ShareID
        /// ProductID
        /// Price
        /// ItemName
        /// Quantity
        /// </returns>
        public Dictionary<string,string> GetSharePrize(string WxID, string OrderID)
        {
            Dictionary<string, string> returnValue = new Dictionary<string, string>();
            try
            {
                if (GetAccessToken())
                {
                    // Looks first in the local Mobile_Share table of the first POS terminal whose
                    // TerminalTypeID is 0. A hit returns that stored row without calling the
                    // service, so the service is asked only until a prize row has been saved for
                    // the OrderID.
                    List<Terminal> trms = Terminal.GetPOSTerminal();
                    if (trms.Count < 1)
                    {
                        Utility.WriteErrorLog("未读取到终端信息", "GetSharePrize.GetPOSTerminal");
                        return returnValue;
                    }
                    Terminal trm = trms.Find(t => t.TerminalTypeID == 0);
                    if (trm == null)
                    {
                        Utility.WriteErrorLog("未读取到终端信息", "GetSharePrize.Local.TerminalTypeID=0");
                        return returnValue;
                    }

                    SqlServer DBHelper = new SqlServer();
                    if (DBHelper.IsConn(trm.ConnectionString))
                    {
                        DBHelper.CmdText = "select OrderID ShareID,ProductID,Price,ProductName from  dbo.Mobile_Share where OrderID=@OrderID";
                        DBHelper.Param("@OrderID", OrderID, 20);
                        // The query aliases OrderID as ShareID, so a local hit carries the same
                        // four key names as a remote prize. The cast relies on DataList returning
                        // Dictionary rows.
                        IList<IDictionary<string, string>> dics = DBHelper.DataList();
                        if (dics.Count > 0)
                        {
                            returnValue = (Dictionary<string, string>)dics[0];
                            return returnValue;
                        }
                    }
                    // The remote reply is written to the error log even when the call succeeds.
                    string jsonResult = BridaVo.GetSharePrize(_Token, OrderID, WxID);
                    Utility.WriteErrorLog(jsonResult, "GetSharePrize");

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            int Tables = json["Tables"].Value<int>();
                            for (int t = 0; t < Tables; t++)
                            {
                                JArray ja = json["Table" + t.ToString()].Value<JArray>();
                                // Rows of all tables are merged into one dictionary with Add, so a
                                // name appearing twice throws, and the catch then returns whatever
                                // was collected up to that point.
                                for (int i = 0; i < ja.Count; i++)
                                {
                                    JObject jo = ja[i] as JObject;
                                    foreach (JProperty jp in jo.Properties())
                                    {
                                        returnValue.Add(jp.Name, jp.Value.ToString());
                                    }
                                }
                            }

                            // More than three entries is taken as a prize result. ShareID,
                            // ProductID, ProductName and Price are then read and saved locally, so
                            // the next call for this OrderID is served by the local query. A
                            // result with three or fewer entries is returned without being saved.
                            if (returnValue.Count > 3)
                            {
                                int PrizeID = Convert.ToInt32(returnValue["ShareID"]);
                                int ProductID = Convert.ToInt32(returnValue["ProductID"]);
                                string ItemName = returnValue["ProductName"];
                                decimal Price = Convert.ToDecimal(returnValue["Price"]);
                                if (DBHelper.IsConn(trm.ConnectionString))
                                {
                                    DBHelper.CmdText = "insert into dbo.Mobile_Share (PrizeID,WxID,OrderID,ProductID,Price,ProductName)" +
                                        "values(@PrizeID,@WxID,@OrderID,@ProductID,@Price,@ItemName)";
                                    DBHelper.Param("@PrizeID", PrizeID);
                                    DBHelper.Param("@WxID", WxID, 50);
                                    DBHelper.Param("@OrderID", OrderID, 20);
                                    DBHelper.Param("@ProductID", ProductID);
                                    DBHelper.Param("@Price", Price);
                                    DBHelper.Param("@ItemName", ItemName, 30);
                                    DBHelper.Execute();
                                }
                            }
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "GetSharePrize");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "GetSharePrize");
            }
            return returnValue;
        }
        #endregion

        #region
        public string GetWxIDByQR()
        {
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    // The token is required but not sent: the lookup is a plain GET on the Wx host
                    // keyed by this store's code. The WxID is returned only when the reply parses
                    // with ErrCode 0; parse errors are swallowed and give an empty string.
                    string jsonResult = GetHtml("http://wx.backup.example/GetWxID.aspx?q=Cache.WxID.Velrebex." +_Store.StoreCode, "GET");
                    if (jsonResult.Length > 0)
                    {
                        try
                        {
                            JObject json = JObject.Parse(jsonResult);
                            int ErrCode = json["ErrCode"].Value<int>();
                            if (ErrCode == 0)
                            {
                                return json["WxID"].ToString();
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "GetWxIDByQR");
            }
            return returnValue;
        }
        #endregion

        #region
        /// <summary>
        /// 更新微信分享优惠领取标志
        /// </summary>
        public string UpdateSharePrizeStatus(int PrizeID, string OrderID,decimal Price)
        {
            // Returns the service Value on success and an empty string otherwise. The raw reply is
            // written to the error log on every call that reaches the service.
            string returnValue = string.Empty;
            try
            {
                if (GetAccessToken())
                {
                    string jsonResult = BridaVo.UpdateSharePrizeStatus(_Token, PrizeID, OrderID,Price);
                    Utility.WriteErrorLog(jsonResult, "UpdateSharePrizeStatus");

                    JObject json = JObject.Parse(jsonResult);
                    if (json != null)
                    {
                        int ErrCode = json["ErrCode"].Value<int>();
                        if (ErrCode == 0)
                        {
                            returnValue = json["Value"].Value<string>();
                        }
                        else
                        {
                            Utility.WriteErrorLog(json["ErrMsg"].Value<string>(), "UpdateSharePrizeStatus");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "UpdateSharePrizeStatus");
            }
            return returnValue;
        }
        #endregion


        #region
        /// <summary>
        /// 异步
        /// </summary>
        public void SendCheckoutMessageToCustomerByWx(SalesOrder CurrentOrder)
        {
            // Runs SendCheckoutMessageByWx on a new thread so the caller returns immediately. The
            // thread works on the same instance fields as the caller (_Token, _time, WxAppID,
            // SettlementTypes), and because it is not a background thread it keeps the process
            // alive until it finishes.
            Thread th = new Thread(SendCheckoutMessageByWx);
            th.Name = "SendCheckoutMessageByWx";
            th.Start(CurrentOrder);
        }

        /// <summary>
        /// 同步
        /// </summary>
        public void SendCheckoutMessageByWx(object Order)
        {
            // Takes an object so it can serve as the thread start routine. Anything other than a
            // SalesOrder makes order null and ends in the catch.
            if (Order == null) return;
            if (!GetAccessToken()) return;

            try
            {
                SalesOrder order = Order as SalesOrder;

                // Recipients are the customer, the on-credit customer and each item's WxID, each
                // kept once and only when longer than five characters. With no recipients the
                // method returns before any further work.
                List<string> WxIDs = new List<string>();
                if (order.Customer != null && order.Customer.WxID.Length > 5)
                {
                    WxIDs.Add(order.Customer.WxID);
                }
                if (order.Customer_OnCredit != null && order.Customer_OnCredit.WxID.Length > 5)
                {
                    if (!WxIDs.Contains(order.Customer_OnCredit.WxID))
                    {
                        WxIDs.Add(order.Customer_OnCredit.WxID);
                    }
                }
                foreach (SalesOrderItem soi in order.Items)
                {
                    if (soi.WxID.Length > 5 && !WxIDs.Contains(soi.WxID))
                    {
                        WxIDs.Add(soi.WxID);
                    }
                }
                if (WxIDs.Count < 1) return;

                // SettlementTypes is loaded only while null, so types enabled later get no name in
                // messages sent by this instance.
                if (SettlementTypes == null)
                {
                    SettlementTypes = SettlementType.GetAll(string.Empty).FindAll(d => d.Enabled);
                }

                // App settings are fetched once per instance. A reply shorter than three
                // characters or a nonzero ErrCode stops the message without sending anything.
                if (WxAppID.Length < 3)
                {
                    string jsonResult = BridaVo.Get_WxApp_Settings(_Token);
                    if (jsonResult.Length < 3)
                    {
                        Utility.WriteErrorLog("Get_WxApp_Settings 失败！", "SendCheckoutMessageByWx");
                        return;
                    }
                    JObject json = JObject.Parse(jsonResult);
                    if (json["ErrCode"].Value<int>() == 0)
                    {
                        WxAppID = json["AppID"].ToString();
                        WxAppSecret = json["AppSecret"].ToString();
                    }
                    else
                    {
                        Utility.WriteErrorLog(jsonResult, "SendCheckoutMessageByWx");
                        return;
                    }
                    
                }
                string shareUrl = string.Empty;
                // Builds a ~-delimited list of distinct product names that starts and ends with ~,
                // so A and B give ~A~B~, and a repeated A is detected by searching for ~A~. Items
                // without a positive unit price, or whose name contains any of the three listed
                // characters, are left out.
                string strContain = "~";  //Contained
                foreach (SalesOrderItem s in order.Items)
                {
                    if (s.UnitPrice > 0 && s.ProductName.IndexOfAny(new char[] { '补', '费', '位' }) < 0)
                    {
                        if (strContain.IndexOf(string.Format("~{0}~", s.ProductName)) < 0)
                        {
                            strContain += string.Format("{0}~", s.ProductName);
                        }
                    }
                }

                if (strContain.Length > 0)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("StoreCode");
                    dt.Columns.Add("OrderID");
                    dt.Columns.Add("msg");
                    DataRow dr = dt.NewRow();
                    dr["StoreCode"] = _Store.StoreCode;
                    dr["OrderID"] = order.Id;
                    dr["msg"] = strContain;
                    dt.Rows.Add(dr);
                    DataSet dts = new DataSet();
                    dts.Tables.Add(dt);

                    // SaveDataSet sends this one-row table, and its ID output becomes the ShareID
                    // in the link built below.
                    dt.TableName = string.Format("{0}~{1}", "IntelliSales", "SaveShareData");

                    if (GetAccessToken())
                    {
                        long giID = 0;
                        string jsonResult = SaveDataSet(dts, out giID);
                        // A positive id produces the share link, built with the first recipient's
                        // WxID. Otherwise the link stays empty and the messages go out without a
                        // page, and a save error also moves _time back.
                        if (giID > 0)
                        {
                            shareUrl = string.Format("http://wx.backup.example/share.aspx?StoreCode={0}&OrderID={1}&Action=Share&ShareID={2}&WxID={3}", _Store.StoreCode, order.Id, giID, WxIDs[0]);
                        }
                        else if (jsonResult.Length > 0)
                        {
                            Utility.WriteErrorLog(jsonResult, "SaveWxShareData");
                            _time = DateTime.Now.AddDays(-1);
                        }
                    }
                }

                // The recipient, page, title and time entries are copied into the JSON below, and
                // the recipient entry is overwritten for each WxID.
                Dictionary<string, string> Datas = new Dictionary<string, string>();
                Datas.Add("公众帐号:", WxAppID);
                Datas.Add("接收用户:", "wxid");
                Datas.Add("信息页面:", shareUrl);
                Datas.Add("推送主题:", _Store.StoreName + "结帐信息");
                Datas.Add("信息标题:", _Store.StoreName + "结帐信息");
                Datas.Add("信息编号:", order.ShortID);
                Datas.Add("时段名称:", order.OrderEndDateTime.ToString("yyyy-MM-dd HH:mm"));
                Datas.Add("统计时间:", order.OrderEndDateTime.ToString("yyyy-MM-dd HH:mm"));

                StringBuilder sb = new StringBuilder();
                // Each line of the body ends with ~, and amounts use the current culture's C2
                // currency format. The first line adds ShowSubTotal and TotalAycePrice.
                sb.AppendFormat("消费总额:{0}~", (order.ShowSubTotal + order.TotalAycePrice).ToString("C2"));
                // A negative PrizeAmount is listed by its absolute value, so -5 shows as 5.00 in
                // currency form.
                if (order.PrizeAmount < 0)
                {
                    sb.AppendFormat("分享优惠:{0}~", Math.Abs(order.PrizeAmount).ToString("C2"));
                }
                if (order.ShowDiscTotal > new decimal(0))
                {
                    string orderDiscountName = string.Empty;
                    if (order.OrderDiscount != null && order.OrderDiscount.Id > 0)
                    {
                        orderDiscountName = "(" + order.OrderDiscount.Name + ")";
                    }

                    sb.AppendFormat("折扣总额:{0}{1}~", order.ShowDiscTotal.ToString("C2"), orderDiscountName);
                }
                decimal moneyless = new decimal(0);
                if (order.Settlements != null && order.Settlements.Count > 0)
                {
                    // The Moneyless settlement's received amount gets its own line, is subtracted
                    // from the amount due, and is skipped in the payment list below.
                    Settlement stl = order.Settlements.Find(d => d.Type == SettlementTypeEnum.Moneyless);
                    if (stl != null)
                    {
                        moneyless = stl.ReceivedAmount;
                    }
                }
                if(moneyless > 0)
                {
                    sb.AppendFormat("抹零金额:{0}~", moneyless.ToString("C2"));
                }
                if (order.TipsAmount > 0)
                {
                    sb.AppendFormat("服务小费:{0}~", order.TipsAmount.ToString("C2"));
                }
                // Due is ShowTotalReceived plus GiftCardDiscountValue minus the moneyless amount.
                // For example, 100 received, no gift card and 0.50 moneyless gives 99.50.
                decimal due = order.ShowTotalReceived + order.GiftCardDiscountValue - moneyless;
                sb.AppendFormat("应付金额:{0}~",due.ToString("C2"));

                if (order.Settlements != null && order.Settlements.Count > 0 && SettlementTypes != null)
                {
                    sb.Append("---------付款信息---------~");
                    decimal rv = new decimal(0);
                    // Sorts in place by SettlementTypeID, ascending, so payment lines come out in
                    // type order and the order's own list stays sorted afterwards.
                    order.Settlements.Sort(
                            delegate(Settlement stlB, Settlement stlA)
                            {
                                return (stlB.SettlementTypeID - stlA.SettlementTypeID);
                            });
                    foreach (Settlement stl in order.Settlements)
                    {
                        if (stl.Type == SettlementTypeEnum.Moneyless) continue;
                        // Each settlement counts its received plus change amounts. A type not
                        // found in SettlementTypes still adds to the paid sum but prints no line.
                        decimal v = stl.ChangeAmount + stl.ReceivedAmount;
                        rv = rv + v;
                        SettlementType st = SettlementTypes.Find(d => d.Id == stl.SettlementTypeID);
                        if (st != null)
                        {
                            sb.AppendFormat("{0}:{1}~",st.Name,  v.ToString("C2"));
                        }
                    }
                    try
                    {
                        // Change is printed only when something is due and the paid sum exceeds
                        // it. For example, 100 paid against 95.00 due prints 5.00.
                        if (due > 0)
                        {
                            decimal ec = rv - due;
                            if (ec > 0)
                            {
                                sb.AppendFormat("找零:{0}~", ec.ToString("C2"));
                            }
                        }
                    }
                    catch { }
                }
                Datas.Add("信息内容:", sb.ToString());

                // One request per recipient: the JSON text is built by string formatting, passed
                // through DatabaseHelper.jiami and placed in the query string of a GET to the Wx
                // host. The reply is only logged.
                foreach (string w in WxIDs)
                {
                    Datas["接收用户:"] = w;
                    sb = new StringBuilder();
                    sb.Append("{");
                    sb.AppendFormat("\"touser\":\"{0}\",", Datas["接收用户:"]);
                    sb.AppendFormat("\"url\":\"{0}\",", Datas["信息页面:"]);
                    sb.AppendFormat("\"title\":\"{0}\",", Datas["推送主题:"]);
                    sb.AppendFormat("\"DateTime\":\"{0}\",", Datas["统计时间:"]);
                    sb.AppendFormat("\"remark\":\"{0}\"", Datas["信息内容:"]);
                    sb.Append("}");
                    string msg = DatabaseHelper.jiami(sb.ToString());
                    string jsonResult2 = GetHtml(string.Format("http://wx.backup.example/sendtmlmsg.aspx?StoreCode={0}&MsgType=1&Msg={1}", _Store.StoreCode, msg), "GET");
                    Utility.WriteLog(jsonResult2, "SendCheckoutMessageByWx");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SendCheckoutMessageByWx");
            }
        }

        #endregion

        #region
        /// <summary>
        /// 获取URL返回字符串
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <param name="Method">POST或GET</param>
        /// <returns>返回字符串</returns>
        private string GetHtml(string url, string Method)
        {
            // Returns the response body read as UTF-8, or an empty string when the request or the
            // read fails; the exception message and the URL are logged as two entries. The reader
            // and response are closed in finally either way. Only the method is set, and no
            // request body is written.
            string returnValue = string.Empty;
            StreamReader stream = null;
            WebResponse responseson = null;
            try
            {
                HttpWebRequest Http = (HttpWebRequest)WebRequest.Create(url);
                Http.Method = Method;
                responseson = Http.GetResponse();
                stream = new StreamReader(responseson.GetResponseStream(), Encoding.UTF8);
                returnValue = stream.ReadToEnd();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Error:" + ex.Message, "GetHtml");
                Utility.WriteErrorLog(url, "GetHtml");
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (responseson != null)
                {
                    responseson.Close();
                }
            }
            return returnValue;
        }
        #endregion
    }
}
