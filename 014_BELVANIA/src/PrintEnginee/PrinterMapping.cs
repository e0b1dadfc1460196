/*
 * Wraps one Business.Printer (the logic printer) and answers questions about it from the local
 * print system. Most members query WMI classes (Win32_Printer, Win32_PrintJob) for printer status,
 * queued jobs and port address; others ping the printer's IP, delete jobs, or run a command script
 * through cmd.exe to restart printing. GetMappings is the main entry point: it builds one mapping
 * per stored printer, applies name overrides from a data file, and fills in each IP. TestStatus
 * needs GetIP to have set LogicPrinter.IP first, and then leaves its ping result in PringTime.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace BELVANIA.PrintEnginee
{
    public class PrinterMapping
    {
        /// <summary>
        /// PhysicalPrinter, ReservePrinter, GetIP, TestStatus and RestartSpooler all dereference
        /// this field. With the parameterless constructor, LogicPrinter must be assigned before any
        /// of them is used, as Clone does.
        /// </summary>
        private Business.Printer logicPrinter;

        /// <summary>
        /// Holds the round-trip time in milliseconds after a successful ping. Otherwise it holds -1
        /// (initial value or a failed ping), -2 (IP has no dotted address) or -3 (ping threw).
        /// </summary>
        private long _PringTime = -1;

        public PrinterMapping() { }

        public PrinterMapping(Business.Printer LogicPrinter)
        {
            logicPrinter = LogicPrinter;
        }

        public Business.Printer LogicPrinter
        {
            get { return logicPrinter; }
            set { logicPrinter = value; }
        }

        /// <summary>
        /// Reads and writes go straight to the wrapped Business.Printer object, so setting this
        /// changes that shared instance.
        /// </summary>
        public string PhysicalPrinter
        {
            get { return logicPrinter.PhysicalPrinter; }
            set { logicPrinter.PhysicalPrinter = value; }
        }

        public string ReservePrinter
        {
            get { return logicPrinter.ReservePrinter; }
            set { logicPrinter.ReservePrinter = value; }
        }

        public long PringTime
        {
            get
            {
                return _PringTime;
            }
            set { _PringTime = value; }
        }
        #region 打印机修正

        /// <summary>
        /// 获取本地打印机状态，获取失败则返回-1
        /// </summary>
        /// <returns></returns>
        public static int GetPrinterStatus(string PrinterName)
        {
            // Result codes: -1 when no printer has this name, -3 when anything throws. Otherwise
            // it is the Win32_Printer PrinterStatus value of the first printer whose name matches,
            // ignoring case.
            int status = -1;

            try
            {
                ManagementScope manageScope = new ManagementScope(@"\root\cimv2");
                manageScope.Connect();

                using (ManagementObjectSearcher ST = new ManagementObjectSearcher("Select * from Win32_Printer"))
                using (ManagementObjectCollection MOC = ST.Get())
                {
                    foreach (ManagementObject MO in MOC)
                    {
                        // A printer whose Name is null throws here and ends in the catch, giving
                        // -3.
                        string name = MO["Name"].ToString();
                        if (name.Equals(PrinterName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            status = Convert.ToInt32(MO["PrinterStatus"]);
                            break;
                        }
                    }
                    MOC.Dispose();
                    ST.Dispose();
                }
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "CheckPrinterStatus." + PrinterName);
                status = -3;
            }
            return status;
        }

        public static Dictionary<string, bool> GetPrinterStatus(List<PrinterMapping> Ps, Dictionary<string, string> Errs)
        {
            // Queries nothing: each distinct PhysicalPrinter name in Ps maps to true, and repeated
            // names keep their first entry.
            Dictionary<string, bool> status = new Dictionary<string, bool>();
            for (int i = 0; i < Ps.Count; i++)
            {
                if (!status.ContainsKey(Ps[i].PhysicalPrinter))
                {
                    status.Add(Ps[i].PhysicalPrinter, true);
                }
            }
            return status;
        }


        /// <summary>
        /// 重启本地打印机状态服务
        /// </summary>
        /// <returns></returns>
        public bool RestartSpooler()
        {
            try
            {
                // Returns false for three setup failures: the path is shorter than 4 characters,
                // the file is missing, or the file has no lines. Past those checks it returns
                // true, even when an exception is logged.
                string filePath = logicPrinter.RestartPrintServiceFilePath;
                if (filePath.Length < 4)
                {
                    Business.Utility.WriteLog(string.Format("({0}({1}))Not set the restart printer service file in printer table.", logicPrinter.Name, logicPrinter.PhysicalPrinter), "RestartSpooler");
                    return false;
                }

                // A path without a drive separator ":\" is read as relative to
                // CurrentDirectory\RestartPrinterService.
                if (logicPrinter.RestartPrintServiceFilePath.IndexOf(":\\") < 0)
                {
                    filePath = System.Environment.CurrentDirectory + "\\RestartPrinterService\\" + logicPrinter.RestartPrintServiceFilePath;
                }

                if (!File.Exists(filePath))
                {
                    Business.Utility.WriteErrorLog("Not found the file at:" + filePath, "RestartSpooler");
                    return false;
                }

                // Every non-empty line is sent as one command to a hidden cmd.exe through
                // redirected standard input, in file order.
                string[] cmds = File.ReadAllLines(filePath, Encoding.UTF8);
                if (cmds.Length < 1)
                {
                    Business.Utility.WriteErrorLog("The file " + filePath + " is empty.", "RestartSpooler");
                    return false;
                }
                Business.Utility.WriteLog("Restart the printer spooler service at " + DateTime.Now.ToLongTimeString(), "CheckPrinterStatus.RestartPrintileerService");
                Business.Utility.WriteLog("Restart the printer spooler service file path:" + filePath, "CheckPrinterStatus.RestartPrinterService");
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = "cmd.exe ";
                /* ------------------------重启 cmd 的属性设置---------------------------- */
                //重定向输入输出流 //即用程序的输入流 和 输出流 来获取 windows,dos命令窗口的输出并显示
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.RedirectStandardInput = true;
                myProcess.StartInfo.RedirectStandardOutput = true;
                myProcess.StartInfo.RedirectStandardError = true;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.Start();
                bool exited = false;
                //逐行写入文件中的windows命令行操作
                foreach (string item in cmds)
                {
                    if (item.Length > 0)
                    {
                        myProcess.StandardInput.WriteLine(item);
                        // A line that starts with the exit command in any case counts and
                        // suppresses the extra exit below.
                        if (Regex.IsMatch(item, @"^\s*@?exit\b", RegexOptions.IgnoreCase))
                        {
                            exited = true;
                        }
                    }
                }
                //如果执行的命令没有包含exit则加上    由于是读取流的输出 如果没有exit 则ReadToEnd不会返回内容
                if (!exited)
                {
                    // ReadToEnd below returns only once cmd closes its output, which happens when
                    // it runs exit. That exit comes from the script or from this line.
                    myProcess.StandardInput.WriteLine("exit");
                }
                string output = myProcess.StandardOutput.ReadToEnd();//读取进程的 输出
                // ReadToEnd has already blocked until output closed, so this wait is only a
                // bounded final check of up to 1000 ms.
                myProcess.WaitForExit(1000); //等待程序执行完退出进程 1000 毫秒
                myProcess.Close();
                myProcess.Dispose();
                Business.Utility.WriteLog(output, "CheckPrinterStatus.RestartPrinterService");
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog("Restart the printer spooler fail. ERROR:" + ex.Message, "CheckPrinterStatus.RestartPrinterService");
            }
            return true;
        }


        /// <summary>
        /// 检测打印机作业记录，如果发现作业记录异常则返回-1
        /// </summary>
        /// <param name="PrinterNames"></param>
        /// <returns>如果有打印中的且超过打印时限则返回-1，返回正整数则表示打印作业的数量 PrinterMapping.CheckPrintJob返回-4 则表示终止使用这个打印机进行打印</returns>
        public int CheckPrintJob(Dictionary<string, int> PrinterNames, ref Dictionary<string, string> Errors)
        {
            // Keeps the printer name of the most recent job processed. The error text below is
            // stored under that name.
            string pName = string.Empty;
            int printingJobCount = 0;
            try
            {
                // PrinterNames is both input and output. Printers already present are skipped, and
                // each newly seen printer is added with -1 (timed out) or 0. Return value: -1 if
                // any job was flagged, -4 if the query failed, otherwise the total number of jobs
                // on the machine, skipped printers included.
                ManagementScope manageScope = new ManagementScope(@"\root\cimv2");
                manageScope.Connect();

                ManagementObjectSearcher ST = new ManagementObjectSearcher("Select Name,TimeSubmitted,Document from Win32_PrintJob");

                ManagementObjectCollection MOC = ST.Get();

                if (MOC.Count > 0)
                {
                    System.Text.StringBuilder sb = new StringBuilder();

                    foreach (ManagementObject MO in MOC)
                    {
                        try
                        {
                            string name = Convert.ToString(MO["Name"]);
                            string docName = Convert.ToString(MO["Document"]);
                            string timeSubmitted = Convert.ToString(MO["TimeSubmitted"]);
                            // A Win32_PrintJob Name has the form "printer, jobId", so the text
                            // before the first comma is the printer name.
                            pName = name.Substring(0, name.IndexOf(','));

                            // A printer is judged only by its first job in the enumeration,
                            // because that job adds its name and later jobs for the same printer
                            // are skipped here.
                            if (PrinterNames.ContainsKey(pName)) continue;

                            // TimeSubmitted uses the WMI CIM DATETIME form (yyyymmddHHMMSS...),
                            // and only the first 14 characters are parsed as local time.
                            int year = Convert.ToInt32(timeSubmitted.Substring(0, 4));
                            int mm = Convert.ToInt32(timeSubmitted.Substring(4, 2));
                            int dd = Convert.ToInt32(timeSubmitted.Substring(6, 2));
                            int h = Convert.ToInt32(timeSubmitted.Substring(8, 2));
                            int m = Convert.ToInt32(timeSubmitted.Substring(10, 2));
                            int s = Convert.ToInt32(timeSubmitted.Substring(12, 2));

                            DateTime subTime = new DateTime(year, mm, dd, h, m, s, DateTimeKind.Local);
                            int tms = Math.Abs((int)(DateTime.Now - subTime).TotalSeconds);
                            // Age bands: up to 60 s is normal (0), 61 to 179 s is flagged (-1,
                            // with details appended), and 180 s or more counts as normal again.
                            // Example: a job submitted 90 s ago is flagged; one submitted 200 s
                            // ago is not.
                            if (tms < 180)
                            {
                                if (tms > 60)
                                {
                                    sb.Append(Language.Get("Printer", "Printer")).Append("：").AppendLine(name);
                                    sb.Append(Language.Get("Document", "Document")).Append("：").AppendLine(docName);
                                    sb.Append(Language.Get("TimeSubmitted", "TimeSubmitted")).Append("：").AppendLine(timeSubmitted);
                                    sb.Append(Language.Get("PrintTimeOut", "PrintTimeOut")).Append("：").AppendLine(tms.ToString());
                                    printingJobCount = -1;
                                    PrinterNames.Add(pName, -1);
                                }
                                else
                                {
                                    PrinterNames.Add(pName, 0);
                                }
                            }
                            else
                            {
                                PrinterNames.Add(pName, 0);
                            }
                        }
                        catch (Exception ex)
                        {
                            Business.Utility.WriteErrorLog(ex.Message, "CheckPrintJob.CheckPrintTimeOut");
                            // A job that fails to parse still marks its printer as 0. pName may
                            // still hold the previous job's name, and a duplicate Add then throws
                            // to the outer catch, giving -4.
                            PrinterNames.Add(pName, 0);
                        }
                    }

                    if (sb.Length > 0)
                    {
                        sb.AppendFormat(Language.Get("Pleasechecktheprinterpowerorconnectivity", "Please check the printer(s) power or connectivity."));
                        string s = sb.ToString();
                        // All flagged jobs share one message, stored under the printer name of the
                        // last job enumerated. If an entry already exists under that name, it is
                        // replaced.
                        if (!Errors.ContainsKey(pName))
                        {
                            Errors.Add(pName, s);
                        }
                        else
                        {
                            Errors[pName] = s;
                        }
                    }
                }

                // Flagging takes precedence: once -1 is set, the job count is not reported.
                if (printingJobCount != -1) printingJobCount = MOC.Count;

                ST.Dispose();
                MOC.Dispose();
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "PrinterMapping.CheckPrintJob");
                printingJobCount = -4;
            }
            return printingJobCount;
        }

        public static Dictionary<string, int> GetPrintingPrinters()
        {
            // Counts queued jobs per printer name, using the same text-before-comma rule as
            // CheckPrintJob. On an exception, the error is logged and the counts gathered so far
            // are returned.
            Dictionary<string, int> pns = new Dictionary<string, int>();
            try
            {
                ManagementScope manageScope = new ManagementScope(@"\root\cimv2");
                manageScope.Connect();

                ManagementObjectSearcher ST = new ManagementObjectSearcher("Select Name from Win32_PrintJob");

                ManagementObjectCollection MOC = ST.Get();

                if (MOC.Count > 0)
                {
                    foreach (ManagementObject MO in MOC)
                    {
                        string name = Convert.ToString(MO["Name"]);
                        string pName = name.Substring(0, name.IndexOf(','));

                        if (pns.ContainsKey(pName))
                        {
                            pns[pName]++;
                        }
                        else
                        {
                            pns.Add(pName, 1);
                        }
                    }
                }

                ST.Dispose();
                MOC.Dispose();
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "PrinterMapping.GetPrintingJob");
            }
            return pns;
        }

        /// <summary>
        /// clear printer jobs
        /// </summary>
        /// <param name="PrinterName">the printer name, null or '' means clear all jobs</param>
        public static bool ClearPrintJob(string PrinterName)
        {
            // Returns true only when matching jobs were still found in the tenth round. It returns
            // false when there were none to start with, none remained after deletion, or the query
            // threw.
            int jobsLength = 1;
            bool clear = false;
            try
            {
                ManagementScope manageScope = new ManagementScope(@"\root\cimv2");
                manageScope.Connect();
                ManagementObjectSearcher st = new ManagementObjectSearcher("Select Name from Win32_PrintJob");
                ManagementObjectCollection moc = st.Get();
                if (moc != null)
                {
                    jobsLength = moc.Count;
                    if (jobsLength > 0)
                    {
                        // Each round deletes the matching jobs, waits 3 s and queries again, for
                        // at most 10 rounds. Example: jobs are deleted in round 1 and round 2
                        // finds none, so jobsLength becomes 0 and the method returns false.
                        int loopCount = 10;
                        while (jobsLength > 0 && loopCount-- > 0)
                        {
                            List<ManagementObject> tobeDeleteJobs = new List<ManagementObject>();

                            if (moc != null)
                            {
                                if (string.IsNullOrEmpty(PrinterName))
                                {
                                    foreach (ManagementObject mo in moc)
                                    {
                                        tobeDeleteJobs.Add(mo);
                                    }
                                }
                                else
                                {
                                    foreach (ManagementObject mo in moc)
                                    {
                                        string name = Convert.ToString(mo["Name"]);
                                        string[] ns = name.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        // Matching compares the whole name before the first comma,
                                        // exactly and case-sensitively. Jobs on other printers
                                        // neither get deleted nor keep the loop going.
                                        if (PrinterName == ns[0])
                                            tobeDeleteJobs.Add(mo);
                                    }
                                }
                            }
                            jobsLength = tobeDeleteJobs.Count;
                            if (jobsLength > 0)
                            {
                                for (int i = 0; i < tobeDeleteJobs.Count; i++)
                                {
                                    try
                                    {
                                        (tobeDeleteJobs[i] as ManagementObject).Delete();
                                    }
                                    catch
                                    { }
                                }
                                // Individual Delete failures are ignored. The 3 s pause gives the
                                // spooler time before the next count.
                                System.Threading.Thread.Sleep(3000);
                                st.Dispose();
                                moc.Dispose();
                                st = new ManagementObjectSearcher("Select Name from Win32_PrintJob");
                                moc = st.Get();
                            }
                        }
                    }
                }

                st.Dispose();
                moc.Dispose();
                // jobsLength holds the number of jobs that were to be deleted in the last round.
                clear = jobsLength > 0;

            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "PrinterMapping.ClearPrintJob");
            }

            return clear;
        }

        public void SavePhysicalPrinter()
        {
            // Persisting the mapping is left entirely to Business.Printer.Update.
            logicPrinter.Update();
        }

        public void GetIP()
        {
            // WMI (System.Management) is not implemented on Mono and throws: there the printer's port is its
            // CUPS queue's device URI (lpstat -v), e.g. socket://192.168.1.50:9100, and the address is taken from it.
            try { GetIPFromWmi(); }
            catch (NotImplementedException)
            {
                // The lpstat fallback needs a physical printer name. Without one, the IP stays
                // unchanged.
                if (string.IsNullOrEmpty(this.PhysicalPrinter))
                    return;
                try
                {
                    ProcessStartInfo psi = new ProcessStartInfo("lpstat", "-v \"" + this.PhysicalPrinter + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                    using (Process p = Process.Start(psi))
                    {
                        Match m = Regex.Match(p.StandardOutput.ReadToEnd(), @"([1-9]|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])(\.(\d|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])){3}");
                        // Output is read before waiting, then the wait is capped at 5000 ms.
                        p.WaitForExit(5000);
                        if (m.Success)
                            this.LogicPrinter.IP = m.Value;
                    }
                }
                catch (System.ComponentModel.Win32Exception) { }
            }
        }

        private void GetIPFromWmi()
        {
            // Runs on the WMI path. Only a NotImplementedException lets GetIP fall back to lpstat;
            // any other exception propagates to GetIP's caller.
            ManagementScope manageScope = new ManagementScope(@"\root\cimv2");
            manageScope.Connect();

            using (ManagementObjectSearcher ST = new ManagementObjectSearcher("Select * from Win32_Printer"))
            using (ManagementObjectCollection MOC = ST.Get())
            {
                foreach (ManagementObject MO in MOC)
                {
                    string name = MO["Name"].ToString();
                    // Unlike GetPrinterStatus, the name must match exactly, including case. Only
                    // the first matching printer's port is examined.
                    if (name == this.PhysicalPrinter)
                    {
                        string port = MO["PortName"].ToString();
                        Match m = Regex.Match(port, @"([1-9]|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])(\.(\d|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])){3}");
                        if (m.Success)
                        {
                            // Takes just the matched address from the port name.
                            string ip = m.Value;
                            this.LogicPrinter.IP = ip;
                        }
                        break;
                    }
                }
                MOC.Dispose();
                ST.Dispose();
            }
        }

        public void TestStatus()
        {
            try
            {
                // The match is unanchored, so any text containing a dotted quad is pinged. A null
                // IP throws into the outer catch and leaves PringTime unchanged.
                if (Regex.IsMatch(this.LogicPrinter.IP, @"([1-9]|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])(\.(\d|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])){3}"))
                {
                    using (Ping pingSender = new Ping())
                    {
                        try
                        {
                            // The ping waits at most 1500 ms, so PringTime never reflects a slower
                            // reply.
                            PingReply reply = pingSender.Send(this.LogicPrinter.IP, 1500);
                            if (reply.Status == IPStatus.Success)
                            {
                                _PringTime = reply.RoundtripTime;
                            }
                            else
                            {
                                _PringTime = -1;
                            }
                        }
                        catch (Exception ex)
                        {
                            Business.Utility.WriteErrorLog(ex.Message, this.PhysicalPrinter + "." + this.LogicPrinter.IP + "PrinterMapping.Printer.Test.Status");
                            _PringTime = -3;
                        }
                    }
                }
                else
                    _PringTime = -2;
            }
            catch
            { }
        }

        /// <summary>
        /// Builds one mapping per Business.Printer.All entry. Where the Printers.dll data file has
        /// a line for that id, the physical and backup printer names from the file override the
        /// stored ones. A missing file means no overrides. Any exception is logged, and the mappings
        /// built so far are returned.
        /// </summary>
        public static List<PrinterMapping> GetMappings()
        {
            List<PrinterMapping> l = new List<PrinterMapping>();
            string[] lines = new string[] { };
            try
            {
                // Cache.GetDataDir resolves the data file path. A missing file leaves lines empty,
                // so no overrides are applied.
                string fileName = Cache.GetDataDir("Printers.dll");
                if (File.Exists(fileName))
                {
                    lines = System.IO.File.ReadAllLines(fileName, Encoding.UTF8);
                }
                //Format of the lines: id + "<|>" + PhysicalPrinter + "<|>" + ReservePrinter
                Dictionary<int, List<string>> mapings = new Dictionary<int, List<string>>();

                foreach (string line in lines)
                {
                    if (line.Length > 0)
                    {
                        string des;
                        try
                        {
                            // Each line goes through Data.DatabaseHelper.jiemi first. If that
                            // throws, the line is parsed as it stands.
                            des = Data.DatabaseHelper.jiemi(line);
                        }
                        catch
                        {
                            //for upgrade
                            des = line;
                        }
                        // Empty fields are dropped by the split, so a line with a blank physical
                        // or reserve name gives fewer than 3 parts and is ignored.
                        string[] ss = des.Split(new string[] { "<|>" }, StringSplitOptions.RemoveEmptyEntries);
                        if (ss.Length == 3)
                        {
                            List<string> list = new List<string>();
                            list.Add(ss[1]);
                            list.Add(ss[2]);
                            // A repeated or non-numeric id throws here. The outer catch then
                            // returns before any mapping is built, giving an empty list.
                            mapings.Add(Convert.ToInt32(ss[0]), list);
                        }
                    }
                }

                List<Business.Printer> ps = Business.Printer.All;
                foreach (Business.Printer p in ps)
                {
                    PrinterMapping map = new PrinterMapping(p);
                    // Overrides are written into the Business.Printer objects returned by
                    // Business.Printer.All, not into copies.
                    if (mapings.ContainsKey(map.LogicPrinter.Id))
                    {
                        map.PhysicalPrinter = mapings[map.LogicPrinter.Id][0];
                        map.ReservePrinter = mapings[map.LogicPrinter.Id][1];
                    }
                    // Runs one WMI query (or lpstat call) per printer to fill LogicPrinter.IP.
                    map.GetIP();
                    l.Add(map);
                }
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "PrintEnginee.PrinterMapping.GetMappings");
            }
            return l;
        }

        public PrinterMapping Clone()
        {
            PrinterMapping newMap = new PrinterMapping();
            newMap.PringTime = this.PringTime;
            // The clone gets its own Business.Printer, so changing it does not touch the original.
            // Properties not assigned below, such as IP, keep whatever the Business.Printer
            // constructor gives them.
            newMap.LogicPrinter = new Business.Printer();

            newMap.LogicPrinter.FlagBeDeleted = this.LogicPrinter.FlagBeDeleted;
            newMap.LogicPrinter.FlagDetail = this.LogicPrinter.FlagDetail;
            newMap.LogicPrinter.FlagIncrease = this.LogicPrinter.FlagIncrease;
            newMap.LogicPrinter.FlagKitchenMonitorEnable = this.LogicPrinter.FlagKitchenMonitorEnable;
            newMap.LogicPrinter.FlagPrintComboLine = this.LogicPrinter.FlagPrintComboLine;
            newMap.LogicPrinter.FlagPrintCustomerList = this.LogicPrinter.FlagPrintCustomerList;
            newMap.LogicPrinter.FlagPrintItemListByCustomerPrinter = this.LogicPrinter.FlagPrintItemListByCustomerPrinter;
            newMap.LogicPrinter.FlagPrintItemListByKitchenPrinter = this.LogicPrinter.FlagPrintItemListByKitchenPrinter;
            newMap.LogicPrinter.FlagPrintItemListByProductPrinter = this.LogicPrinter.FlagPrintItemListByProductPrinter;
            newMap.LogicPrinter.FlagPrintKitchenList = this.LogicPrinter.FlagPrintKitchenList;
            newMap.LogicPrinter.FlagSplitPrint = this.LogicPrinter.FlagSplitPrint;
            newMap.LogicPrinter.Id = this.LogicPrinter.Id;
            newMap.LogicPrinter.Name = this.LogicPrinter.Name;
            newMap.LogicPrinter.PagerSize = this.LogicPrinter.PagerSize;
            newMap.LogicPrinter.PhysicalPrinter = this.LogicPrinter.PhysicalPrinter;
            newMap.LogicPrinter.PrinterType = this.LogicPrinter.PrinterType;
            newMap.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter = this.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter;
            newMap.LogicPrinter.PrintMode = this.LogicPrinter.PrintMode;
            newMap.LogicPrinter.PrintReceiptInterval = this.LogicPrinter.PrintReceiptInterval;
            newMap.LogicPrinter.ReservePrinter = this.LogicPrinter.ReservePrinter;
            newMap.LogicPrinter.RestartPrintServiceFilePath = this.LogicPrinter.RestartPrintServiceFilePath;
            return newMap;
        }
        #endregion
    }
}
