/*
 * Drives receipt printing from the PrintReceipts queue table, whose Status column the code moves
 * from 0 (queued) to 1 (sent) to 3 (finished) or 4 (failed), with FlagUseReserve choosing between
 * each mapping's physical and reserve printer. Start launches a background loop that polls job
 * counts and network printer status about every two seconds. NewPrintStyle and PrintByBatch are
 * two separate dispatch passes: each claims queued rows, renders every row through a fresh Print
 * instance via PrintReceipt, and reads spooler snapshots from PrinterMapping.CheckPrintJob to
 * decide which sent jobs are done and which stuck ones move to the other printer. State shared
 * across calls lives in fields: PrintingDatas maps a printer to the receipt last sent to it,
 * PrintingPrintersPrintTime times how long a printer has reported -1, ptinttime blocks a receipt
 * from printing twice until ClearPrintTimeLog drops it, and _Errors collects printer errors that
 * Errors hands out one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Drawing.Printing;
using System.Data;
using System.IO.Ports;
using BELVANIA.Business.GiftCardService;
using System.Text.RegularExpressions;
using BELVANIA.Business;
using System.Windows.Forms;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;

namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {
        /// <summary>
        /// Returns at most one pending message per call and sets ErrorPrinter to the printer it
        /// belongs to, or returns an empty string with an empty ErrorPrinter. Errors on physical
        /// printers are reported before errors on reserve printers, and the reported entry is
        /// removed from _Errors so the next call moves on to the next one.
        /// </summary>
        public string Errors(out string ErrorPrinter)
        {
            string msg = string.Empty;
            ErrorPrinter = string.Empty;
            if (_Errors.Count > 0)
            {
                foreach (PrinterMapping P in _Printers)
                {
                    if (_Errors.ContainsKey(P.PhysicalPrinter))
                    {
                        ErrorPrinter = P.PhysicalPrinter;
                        msg = _Errors[P.PhysicalPrinter];
                        _Errors.Remove(P.PhysicalPrinter);
                        break;
                    }
                }

                // Reserve printers are searched only when no physical printer in _Printers had an
                // entry.
                if (msg.Length == 0)
                {
                    foreach (PrinterMapping P in _Printers)
                    {
                        if (_Errors.ContainsKey(P.ReservePrinter))
                        {
                            ErrorPrinter = P.ReservePrinter;
                            msg = _Errors[P.ReservePrinter];
                            _Errors.Remove(P.ReservePrinter);
                            break;
                        }
                    }
                }
            }
            // With no recorded spooler error, network printers are checked: a mapping whose IP is
            // longer than five characters and whose PringTime is -1 is reported with a message
            // asking to restart the router, switch and printer.
            if (msg.Length == 0)
            {
                foreach (PrinterMapping P in _Printers)
                {
                    if (P.LogicPrinter.IP.Length > 5)
                    {
                        if (P.PringTime == -1)
                        {
                            ErrorPrinter = P.LogicPrinter.Name;
                            msg =  "打印机线路堵塞,请重启路由器 交换机 打印机";
                            // Setting -5 marks this printer as already reported, so later calls
                            // skip it until PringTime is set to -1 again.
                            P.PringTime = -5;
                            break;
                        }
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Probes each distinct printer IP once per call and copies the result to every other
        /// mapping that shares that IP, so several logical printers on one device cost only one
        /// TestStatus.
        /// </summary>
        private void CheckPrinterSatatus()
        {
            // IsCheckingPrnterStatus prevents overlapping runs; it is cleared on every exit path
            // below, including the early return on stop and the path after a caught exception.
            if (IsCheckingPrnterStatus) return;

            IsCheckingPrnterStatus = true;
            string msg = string.Empty;
            try
            {
                Dictionary<string, long> allipstatus = new Dictionary<string, long>();
                foreach (PrinterMapping P in _Printers)
                {

                    if (IsStop)
                    {
                        IsCheckingPrnterStatus = false;
                        return;
                    }
                    // msg only supplies context for the error log in the catch block, naming the
                    // printer being handled when the exception occurred.
                    msg = P.LogicPrinter + "." + P.PhysicalPrinter + "::" + P.LogicPrinter.IP;
                    // The pattern is not anchored, so any IP string containing a dotted four-part
                    // number passes; mappings whose IP does not match keep their PringTime
                    // untouched.
                    if (Regex.IsMatch(P.LogicPrinter.IP, @"([1-9]|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])(\.(\d|[1-9]\d|1\d{2}|2[0-4]\d|25[0-5])){3}"))
                    {
                        if (!allipstatus.ContainsKey(P.LogicPrinter.IP))
                        {
                            P.TestStatus();
                            // The first mapping for an IP records the PringTime that TestStatus
                            // left on it; later mappings with the same IP take that value without
                            // a probe.
                            allipstatus.Add(P.LogicPrinter.IP, P.PringTime);
                        }
                        else
                        {
                            P.PringTime = allipstatus[P.LogicPrinter.IP];
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                Utility.WriteErrorLog(msg + "::" + Error.Message, "PrintEnginee.CheckPrinterSatatus");
            }
            IsCheckingPrnterStatus = false;
        }

       


        /// <summary>
        /// Does nothing unless the engine is stopped, so repeated calls cannot start a second
        /// polling thread; IsStop is cleared before the thread starts so the loop in print runs.
        /// </summary>
        public void Start()
        {
            if (this.IsStop)
            {
                this.IsStop = false;
                this.init();
                new Thread(this.print).Start();
            }
        }

        

        /// <summary>
        /// Stopping is cooperative: print and CheckPrinterSatatus only see IsStop at their next
        /// check, so the current cycle can still finish after this returns.
        /// </summary>
        public void Stop()
        {
            this.IsStop = true;
            Utility.WriteLog(string.Format("Stop print job..."), "PrintEnginee.Stop");
            // 删除 未打印的打印任务
            PrinterMapping.ClearPrintJob(string.Empty);
        }

        public void CheckRun()
        {


        }

        /// <summary>
        /// Background loop started by Start. It first clears spooler jobs and old receipt rows,
        /// then repeats until IsStop: four 500 ms pauses wrapped in DoEvents, a network status
        /// check in the middle, and a refresh of PrintJobs, so one cycle takes a little over two
        /// seconds.
        /// </summary>
        private void print()
        {
            ClearPrintingStatus();

            while (!this.IsStop)
            {
                this.IsRun = true;
                DoEvents();
                Thread.Sleep(500);
                DoEvents();
                Thread.Sleep(500);
                CheckPrinterSatatus();
                DoEvents();
                Thread.Sleep(500);
                DoEvents();
                Thread.Sleep(500);
                PrintJobs = GetPrintJobCount();
            }
        }

        /// <summary>
        /// One dispatch pass. GetPrintJobCount returns {in progress, in progress + queued}, so the
        /// second value is a total and readytoprint &gt; printing means queued rows exist; a count
        /// string of 2,3 gives {2,5}. A count failure returns {-1,-1}, which skips both branches
        /// and lands in the reset at the end.
        /// </summary>
        public void NewPrintStyle()
        {
            int[] printjobs = GetPrintJobCount();
            int printing = printjobs[0];
            int readytoprint = printjobs[1];

            if(printing > 0)
            {
                // At most once every 60 seconds while jobs are in progress, every Status=1 job
                // started over 60 seconds ago is put back to queued on its primary printer.
                if((DateTime.Now - foretime).TotalSeconds > 60)
                {
                    CheckPrintingJobTimeout();
                    foretime = DateTime.Now;
                }
            }
            if (readytoprint > 0)
            {
                // The printers reported by CheckPrintJob, which dispatch treats as busy; the
                // snapshot is fetched once and reused for the status update, the dispatch and the
                // spooler restart check.
                Dictionary<string, int> printers =  GetPrintingPrintersNewStyle();
                // 更新打印状态
                if (printing > 0) {
                    UpdatePrintedStatus(printers);
                }

                // 打印
                if (readytoprint > printing)// 还有未打印的打印任务
                {
                    PrintToReceiptNewStyle(printers);
                }
                // A printer reported with value -1 starts a timer in PrintingPrintersPrintTime the
                // first time it is seen; if it still reports -1 more than 90 seconds later (seen
                // at t=0, checked again at t=91 s), RestartSpooler is tried on each mapping in
                // turn until one returns true, and then every timer is cleared.
                if(printers != null && printers.Count > 0)
                {
                    foreach(string p in printers.Keys)
                    {
                        if(printers[p] == -1)
                        {
                            if(PrintingPrintersPrintTime.ContainsKey(p))
                            {
                                if((DateTime.Now - PrintingPrintersPrintTime[p]).TotalSeconds > 90)
                                {
                                    foreach(PrinterMapping pmp in _Printers)
                                    {
                                        if(pmp.RestartSpooler())
                                        {
                                            PrintingPrintersPrintTime.Clear();
                                            break;
                                        }
                                    }

                                   
                                }
                            }
                            else
                            {
                                PrintingPrintersPrintTime.Add(p, DateTime.Now);
                            }
                        }
                    }
                }

            }
            else
            {
                // Nothing is queued or in progress, or the count failed, so the status fields are
                // reset.
                _PrintJobStatus = 0;
                _PrinterStatus = -1;
            }

        }
        /// <summary>
        /// 获取打印任务数量  结果数组<打印中的任务，需要打印的任务>
        /// </summary>
        /// <returns>返回</returns>
        public int[] GetPrintJobCount()
        {
            // Reads the GetPrintReceiptCount procedure's single value, expected as
            // printing,queued. This connection only proves the pool can hand one out; the command
            // below takes its own from the pool. A missing connection is the only case that yields
            // -1.
            SqlConnection psqlConnection = ConnectionPool.ConnectionPool.Get();
            if (psqlConnection == null)
            {
                Utility.WriteErrorLog("Get SqlConnection error...", "CheckPrintQuery");
                return new int[] { -1, -1 };
            }
            BELVANIA.Data.SqlServer cmdGetPrintReceiptCount = new BELVANIA.Data.SqlServer() ;
            cmdGetPrintReceiptCount.Connection = ConnectionPool.ConnectionPool.Get();
            cmdGetPrintReceiptCount.CmdText = "[dbo].[GetPrintReceiptCount]";
            string count = cmdGetPrintReceiptCount.GetValue();
            cmdGetPrintReceiptCount.Dispose();

            string[] counts = count.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int readyToPrint = 0, printing = 0;
            // Anything other than exactly two comma-separated parts, or a part that fails to
            // parse, counts as 0, so a malformed value reads as an idle queue.
            if (counts.Length == 2)
            {
                int.TryParse(counts[0], out printing);
                int.TryParse(counts[1], out readyToPrint);
            }

            // The second element is the total, not the queued count alone: printing 1 and queued 4
            // return {1, 5}.
            return new int[] { printing, printing + readyToPrint };
        }

        /// <summary>
        /// Claims a receipt for a printer: Status 1 with StartingTime set to now, the point from
        /// which CheckPrintingJobTimeout and PrintByBatch measure stuck jobs. Returns true only
        /// when a row was updated, which is what lets PrintToReceiptNewStyle go ahead and print.
        /// </summary>
        bool UpdatePrintingStatus(int PrintReceiptID, string PrintedPrinter)
        {

            SqlConnection psqlConnection = ConnectionPool.ConnectionPool.Get();
            if (psqlConnection == null)
            {
                Utility.WriteErrorLog("Get SqlConnection error...", "UpdatePrintedStatus");
                return false;
            }
            BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();
            db.Connection = ConnectionPool.ConnectionPool.Get();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [dbo].[PrintReceipts] set [Status]=1,[PrintedPrinter]=@PrintedPrinter,[StartingTime]=GetDate()  where [PrintReceiptID]=@PrintReceiptID ");
            db.CmdText = strSql.ToString();
            db.Param("@PrintReceiptID", PrintReceiptID);
            db.Param("@PrintedPrinter", PrintedPrinter, BELVANIA.Data.SqlServer.DbType.NVarChar, 50);
            bool bret = db.Execute() > 0;
            db.Dispose();
            return bret;
        }

        /// <summary>
        /// Clears spooler jobs on all printers (the empty name) and deletes old receipt rows;
        /// returns without doing either when the pool has no connection.
        /// </summary>
        public void ClearPrintingStatus()
        {
            SqlConnection psqlConnection = ConnectionPool.ConnectionPool.Get();
            if (psqlConnection == null)
            {
                Utility.WriteErrorLog("Get SqlConnection error...", "initPrintDataStatus");
                return;
            }
            // 删除 未打印的打印任务
            PrinterMapping.ClearPrintJob(string.Empty);

            StringBuilder strSql = new StringBuilder();
            // datediff(hour) counts hour boundaries crossed, not elapsed time: a row created at
            // 10:59 has a value of 4 at 14:00, so it is deleted after only just over three hours.
            strSql.Append("Delete from [dbo].[PrintReceipts] where datediff(hour,[CreatedTime],getdate())>3;");
            BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();
            db.Connection = ConnectionPool.ConnectionPool.Get();
            db.CmdText = strSql.ToString();
            db.Execute();
            db.Dispose();
            return;
        }



        /// <summary>
        /// Settles sent jobs against the spooler snapshot in Printers. A printer tracked in
        /// PrintingDatas that no longer appears in Printers is taken to have finished, so its last
        /// receipt is marked Status 3 and its tracking is dropped. Then the first printer reporting
        /// -1 has its unfinished rows moved between primary and reserve.
        /// </summary>
        void UpdatePrintedStatus(Dictionary<string, int> Printers)
        {

            SqlConnection psqlConnection = ConnectionPool.ConnectionPool.Get();
            if (psqlConnection == null)
            {
                Utility.WriteErrorLog("Get SqlConnection error...", "UpdatePrintedStatus");
                return;
            }
            StringBuilder strSql = new StringBuilder();

            // Names are collected first and removed afterwards because PrintingDatas cannot change
            // while it is being enumerated.
            List<string> lstPrinting = new List<string>();
            foreach(string p in PrintingDatas.Keys)
            {
                if(!Printers.ContainsKey(p))
                {
                    lstPrinting.Add(p);
                    strSql.AppendFormat("Update [dbo].[PrintReceipts] set [Status]=3,[FinishedTime]=GetDate()  where [PrintReceiptID]='{0}' ;", PrintingDatas[p]);
                }
            }
            // Any appended statement exceeds ten characters, so this runs whenever at least one
            // printer finished; the builder is cleared so those updates are not sent again with
            // the reroute batch.
            if (strSql.Length > 10)
            {
                BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();
                db.Connection = ConnectionPool.ConnectionPool.Get();
                db.CmdText = strSql.ToString();
                db.Execute();
                db.Dispose();
                strSql.Clear();
            }
            foreach(string s in lstPrinting)
            {
                if (PrintingDatas.ContainsKey(s))
                {
                    PrintingDatas.Remove(s);
                    if(PrintingPrintersPrintTime.ContainsKey(s))
                    {
                        PrintingPrintersPrintTime.Remove(s);
                    }
                }
            }
            // Only the first printer with value -1 is considered per call because of the break
            // below, even when that printer is not tracked in PrintingDatas.
            foreach (string p in Printers.Keys)
            {
                if(Printers[p] == -1)
                {
                    if(PrintingDatas.ContainsKey(p))
                    {
                        // Quotes are doubled because the name is written into an N'...' literal
                        // rather than passed as a parameter.
                        string printerLiteral = p.Replace("'", "''");
                        // The first statement moves queued or sent rows off this printer to their
                        // reserve; the second moves rows that were on this printer as a reserve
                        // back to their primary. Both set Status 0 so the rows are queued again,
                        // and the PhysicalPrinter<>ReservePrinter condition keeps the second
                        // statement from undoing the first on the same row.
                        strSql.AppendFormat("Update [dbo].[PrintReceipts] set [Status]=0,[FlagUseReserve]=1  where [Status]<2 and [FlagUseReserve]=0 and [PhysicalPrinter]<>[ReservePrinter] and [PhysicalPrinter]=N'{0}' ; ", printerLiteral).AppendLine();
                        strSql.AppendFormat("Update [dbo].[PrintReceipts] set [Status]=0,[FlagUseReserve]=0  where [Status]<2 and [FlagUseReserve]=1 and [PhysicalPrinter]<>[ReservePrinter] and [ReservePrinter]=N'{0}' ; ", printerLiteral).AppendLine();
                        BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();
                        db.Connection = ConnectionPool.ConnectionPool.Get();
                        db.CmdText = strSql.ToString();
                        // The printer's tracking and spooler jobs are cleared only when at least
                        // one row was rerouted; otherwise it stays tracked and is tried again on a
                        // later pass.
                        if(db.Execute()>0)
                        {
                            PrintingDatas.Remove(p);
                            if(PrintingPrintersPrintTime.ContainsKey(p))
                            {
                                PrintingPrintersPrintTime.Remove(p);
                            }
                            // 删除 未打印的打印任务
                            PrinterMapping.ClearPrintJob(p);
                        }
                        db.Dispose();
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// 自动打印
        /// </summary>
        /// <param name="Printers"></param>
        private void PrintToReceiptNewStyle(Dictionary<string, int> Printers)
        {
            // Fetches queued rows from GetPrintReceipts in PrintNumber order and sends each one
            // whose printer is not busy. A row is claimed with UpdatePrintingStatus before
            // printing, and after a successful hand-off PrintingDatas records which receipt went
            // to the printer so UpdatePrintedStatus can later mark it finished. Everything runs
            // inside one try, so an exception on one row ends the pass and the remaining rows wait
            // for the next call.
            try
            {
                SqlConnection psqlConnection = ConnectionPool.ConnectionPool.Get();
                if (psqlConnection == null)
                {
                    Utility.WriteErrorLog("Get SqlConnection error...", "PrintToReceiptNewStyle");
                    return;
                }
                BELVANIA.Data.SqlServer cmd = new BELVANIA.Data.SqlServer();
                cmd.Connection = ConnectionPool.ConnectionPool.Get();
                cmd.CmdText = "[dbo].[GetPrintReceipts]";
                DataTable tb = cmd.GetTable();
                cmd.Dispose();

                DataRow[] rows = null;
                rows = tb.Select("", "PrintNumber ASC");
                if (rows == null || rows.Length == 0) return;

                foreach (DataRow row in rows)
                {
                    string pName = Convert.ToString(row["Printer"]);
                    // Busy is decided by the row's own Printer column; the name from the mapping
                    // replaces it only after this check.
                    if (Printers.ContainsKey(pName))// 实体打印机忙
                    {
                        continue;
                    }

                    int PrintReceiptID = Convert.ToInt32(row["PrintReceiptID"]);
                    int _ReceiptType = Convert.ToInt32(row["ReceiptType"]);
                    int _PrinterID = Convert.ToInt32(row["PrinterID"]);
                   
                    string _PrintCount = Convert.ToString(row["PrintCount"]);
                    bool _FlagUseReserve = Convert.ToBoolean(row["FlagUseReserve"]);
                    string _PrintNumber = Convert.ToString(row["PrintNumber"]);
                    string _OrderContext = string.Format("{0}", row["OrderContext"]);
                    string _DataContext = string.Format("{0}", row["DataContext"]);
                    ReceiptType _Type = (ReceiptType)_ReceiptType;
                    SalesOrder _Order = new SalesOrder();

                    List<string> _Cashinout = new List<string>();



                    // 查找打印机映射
                    PrinterMapping pMapping = _Printers.Find((d) => d.LogicPrinter.Id == _PrinterID);
                    // Rows whose PrinterID has no mapping are skipped, not failed, and stay
                    // queued.
                    if (pMapping == null)
                        continue;
                    // From here pName is the mapping's physical printer; it is written to the row,
                    // printed to, and used as the PrintingDatas key.
                    pName = pMapping.PhysicalPrinter;

                    // 检测是否到期 超过40分钟就不打印
                    if (_OrderContext.Length > 10)
                    {
                      
                        // Only the first item's OrderDate is tested: an order placed 41 minutes
                        // ago is logged and skipped without any Status change, so it stays queued
                        // until an age-based delete removes it.
                        _Order = Cache.Desrialize<SalesOrder>(_OrderContext);

                        if (_Order != null && _Order.Items.Count > 0)
                        {
                            double order = (DateTime.Now - _Order.Items[0].OrderDate).TotalMinutes;
                            if (order > 40)
                            {
                                Utility.WriteErrorLog(_Order.Items[0].ProductName + " 打印时间超时,下单时间:" + _Order.Items[0].OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), string.Format("PrintToReceiptNewStyle.{0}", _Order.Id));
                                continue;
                            }
                        }
                    }
                   
                   
                    // Contexts of ten characters or fewer are treated as absent, leaving the empty
                    // order or cash list created above.
                    if (_DataContext.Length > 10)
                    {
                        _Cashinout = Cache.Desrialize<List<string>>(_DataContext);
                    }

                    // Printing goes ahead only when the claim updated the row; if no row changed,
                    // nothing is printed for it.
                    if (UpdatePrintingStatus(PrintReceiptID, pName))
                    {
                        string msg = string.Empty;
                        // 检测打印机故障
                        if (_FlagUseReserve)
                        {
                            msg = string.Format("{0}打印机故障", pName);
                            Utility.WriteErrorLog(pMapping.PhysicalPrinter + "=>" + pMapping.ReservePrinter, "PrintToReceiptByBackUpPrinter");
                        }


                        // Each receipt renders through its own Print instance, so the fields set
                        // below belong to that receipt alone.
                        Print printe = new Print();
                        printe.init();
                        // Width scales PagerSize by 276/80 in integer arithmetic before
                        // subtracting PrintReceiptWidthBalance: PagerSize 80 gives 276, PagerSize
                        // 58 gives 16008 / 80 = 200.
                        printe.PageWidth = pMapping.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                        printe._BarCode = PrintReceiptID.ToString();
                        printe.BackupPrinterWarningMessage = msg;
                        printe.PrintCount = _PrintCount;
                        printe.PrintNumber = _PrintNumber.PadLeft(5, '0');
                        printe._Register = this._Register;
                        printe.receiptType = _Type;
                        printe.salesOrder = _Order;
                        if (_Order.Items != null && _Order.Items.Count > 0)
                        {
                            printe._Item = _Order.Items[0];
                        }
                        printe._settlement = _Order.Settlements;
                        printe._Cashinout = _Cashinout;
                        printe._ICConnstring = this._ICConnstring;
                        // If PrintReceipt fails, the row stays at Status 1 and is not tracked;
                        // CheckPrintingJobTimeout later puts it back to queued.
                        if (printe.PrintReceipt(pMapping, pName))
                        {
                            if (PrintingDatas.ContainsKey(pName))
                            {
                                PrintingDatas[pName] = PrintReceiptID;
                            }
                            else
                            {
                                PrintingDatas.Add(pName, PrintReceiptID);
                            }
                            DoEvents();
                            // A successful send clears this printer's -1 timer, so the 90-second
                            // spooler restart countdown starts over.
                            if (PrintingPrintersPrintTime.ContainsKey(pName))
                            {
                                PrintingPrintersPrintTime.Remove(pName);
                            }
                        }

                        // Pause between receipts of PrintReceiptSpeed steps of 50 ms, with
                        // DoEvents around each; the default of 2 gives about 100 ms.
                        int aa = 0;
                        while (aa < AppConfiguration.GetValue("PrintReceiptSpeed", 2))
                        {
                            DoEvents();
                            Thread.Sleep(50);
                            DoEvents();
                            aa++;
                        }
                    }

                }

            }
            catch (Exception Error)
            {
                Utility.WriteErrorLog(Error.Message, "print.PrintToReceiptNewStyle");
            }
        }

        Dictionary<string, int> GetPrintingPrintersNewStyle()
        {
            // CheckPrintJob fills this new dictionary with the printers it reports and updates
            // _Errors by reference, and its return value becomes the _PrintJobStatus field; the
            // local of the same name shadows that field, hence the explicit this. On an exception
            // the partly filled dictionary is still returned.
            Dictionary<string, int> Printers = new Dictionary<string, int>();
            try
            {
                PrinterMapping _PrintJobStatus = new PrinterMapping();
                this._PrintJobStatus = _PrintJobStatus.CheckPrintJob(Printers, ref _Errors);
                // 写错误记录
                foreach (string p in _Errors.Keys)
                {
                    Utility.WriteLog("Printer:" + p + "  Error:" + _Errors[p], "CheckPrintJob");
                }

            }
            catch (Exception Error)
            {
                Utility.WriteErrorLog(Error.Message, "print.GetPrintingPrinters");
            }
            return Printers;
        }
        /// <summary>
        /// 防止超时未关闭
        /// </summary>
        public void CheckPrintingJobTimeout()
        {
            // NewPrintStyle calls this at most once per 60 seconds, so a job can sit at Status 1
            // for up to about two minutes before it is requeued. A failure is only logged, and the
            // job waits for the next run.
            try
            {
                BELVANIA.Data.SqlServer cmd = new BELVANIA.Data.SqlServer();
                cmd.Connection = ConnectionPool.ConnectionPool.Get();

                // Every job in progress for over 60 seconds is reset to queued on its primary
                // printer, so it can be sent again.
                cmd.Execute("Update [dbo].[PrintReceipts] set [Status]=0,[FlagUseReserve]=0  where Status=1 and datediff(second,StartingTime,getdate())>60;");
                cmd.Dispose();
               
            }
            catch (Exception Error)
            {
                Utility.WriteErrorLog(Error.Message, "print.CheckPrintingJobTimeout");
            }
            
        }

        /// <summary>
        /// An alternative dispatch pass that does its bookkeeping in one SQL batch on a separately
        /// configured connection. It takes the spooler snapshot, works out which primary and
        /// reserve printers are idle, finishes sent jobs on idle printers, claims queued jobs for
        /// idle primaries, prints them, and swaps jobs stuck over 90 seconds to the other printer.
        /// It returns the name of a printer with a job stuck over 150 seconds, or an empty string;
        /// msg is set only when every printer is busy.
        /// </summary>
        public string PrintByBatch(out string msg)
        {
            ClearPrintTimeLog();
            // Once during the 5 o'clock hour, Printed, old rows and spooler jobs are cleared;
            // IsClearPrintJob stops later calls in that hour from repeating it, and only a call
            // during the 6 o'clock hour re-arms it, so a day with no call in that hour skips the
            // next clear.
            switch (DateTime.Now.Hour)
            {
                case 5:
                    if (!IsClearPrintJob)
                    {
                        Printed.Clear();
                        ClearPrintingStatus();
                       
                        IsClearPrintJob = true;
                    }
                    break;
                case 6:
                    IsClearPrintJob = false;
                    break;
            }

            msg = string.Empty;
            if (pmaping == null)
            {
                pmaping = new PrinterMapping();
            }
            string Msg = string.Empty;
            Dictionary<string, int> PrintingPrinters = new Dictionary<string, int>();
            // The snapshot fills PrintingPrinters and updates _Errors; the mapping used for it is
            // created once and reused across calls.
            pmaping.CheckPrintJob(PrintingPrinters, ref _Errors);

            // 缺纸 卡纸 等，
            List<PrinterMapping> _NotBusyPrinter = _Printers.FindAll(d => (!PrintingPrinters.ContainsKey(d.PhysicalPrinter)) );
            // Idle lists are built separately: a mapping is idle as a primary when its
            // PhysicalPrinter is absent from the snapshot, and idle as a reserve when its
            // ReservePrinter is.
            List<PrinterMapping> _NotBusyPrinter_Reserve = _Printers.FindAll(d => (!PrintingPrinters.ContainsKey(d.ReservePrinter)) );

            if (_NotBusyPrinter.Count < 1  && _NotBusyPrinter_Reserve.Count < 1)
            {
                msg = "所有打印机都有打印任务...";
            }
            else
            {   StringBuilder strB = new StringBuilder();
                StringBuilder strR = new StringBuilder();
                // Each list becomes an IN clause of logical printer ids, such as AND PrinterID
                // in(3,7) for ids 3 and 7; an empty list becomes in(NULL), which matches no row,
                // so statements using it change nothing.
                strB.AppendFormat(" AND PrinterID in({0}", _NotBusyPrinter.Count > 0 ? _NotBusyPrinter[0].LogicPrinter.Id.ToString() : "NULL");
                for (int i = 1; i < _NotBusyPrinter.Count; i++)
                {
                    strB.AppendFormat(",{0}", _NotBusyPrinter[i].LogicPrinter.Id);
                }
                strB.AppendFormat(")");

                strR.AppendFormat(" AND PrinterID in({0}", _NotBusyPrinter_Reserve.Count > 0 ? _NotBusyPrinter_Reserve[0].LogicPrinter.Id.ToString() : "NULL");
                for (int i = 1; i < _NotBusyPrinter_Reserve.Count; i++)
                {
                    strR.AppendFormat(",{0}", _NotBusyPrinter_Reserve[i].LogicPrinter.Id);
                }
                strR.AppendFormat(")");

                StringBuilder strSql = new StringBuilder();
                // The batch's DML statements return no result sets, so the three SELECTs arrive as
                // Tables 0, 1 and 2: the rows claimed here, one printer name with a job sent over
                // 150 seconds ago, and all jobs sent over 90 seconds ago.
                strSql.AppendLine("declare @t table(id int)");
                // Rows with more than eight hour boundaries since creation are removed first.
                strSql.AppendLine("Delete from [dbo].[PrintReceipts] where datediff(hour,[CreatedTime],getdate())>8;");
                // A sent job whose printer, primary or reserve as chosen by FlagUseReserve, is
                // idle in the snapshot is taken as printed and marked Status 3.
                strSql.AppendFormat("Update dbo.PrintReceipts set Status=3,FinishedTime=getdate() where Status=1 and FlagUseReserve=0 {0};", strB.ToString()).AppendLine();
                strSql.AppendFormat("Update dbo.PrintReceipts set Status=3,FinishedTime=getdate() where Status=1 and FlagUseReserve=1 {0};", strR.ToString()).AppendLine();

                // Queued rows are filtered by the idle primary list only; their ids are parked in
                // @t so the same set is marked sent and then returned.
                strSql.AppendFormat("Insert into @t select PrintReceiptID from dbo.PrintReceipts where Status=0 and datediff(mm,CreatedTime,getdate())<10 {0};", strB.ToString()).AppendLine();

                strSql.AppendLine("Update dbo.PrintReceipts set Status=1,StartingTime=getdate() where PrintReceiptID in (select id from @t);");
                strSql.AppendLine("select * from dbo.PrintReceipts where PrintReceiptID in (select id from @t);");

                strSql.AppendLine("select top 1 [PrinterName] from dbo.PrintReceipts where Status=1 and datediff(second,StartingTime,getdate())>150;");
                strSql.AppendLine("select * from dbo.PrintReceipts where Status=1 and datediff(second,StartingTime,getdate())>90;");


                // The connection is built lazily from the named connection string and reused; if
                // it cannot connect, the call returns an empty string with msg still empty.
                if (printser == null)
                {
                    printser = new BELVANIA.Data.SqlServer(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString("ValnoLor"));
                }
                if (!printser.IsConn())
                {
                    return "";
                }
                printser.CmdText = strSql.ToString();
                DataSet ds = printser.GetDataSet();
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {

                    DataTable tb0 = ds.Tables[0];
                    if (tb0 != null && tb0.Rows.Count > 0)
                    {

                        // Claimed rows print in PrintNumber order; Status 4 keeps a failed row out
                        // of both the Status=0 pick-up and the Status=1 updates.
                        DataRow[] rows0 = tb0.Select("", "PrintNumber ASC");
                       
                        foreach (DataRow row in rows0)
                        {
                            int PrintReceiptID = Convert.ToInt32(row["PrintReceiptID"]);
                            if (!PrintToReceipt(row))
                            {
                                // 更新为打印出错的状态
                                printser.Execute("Update dbo.PrintReceipts set Status=4 where PrintReceiptID=" + PrintReceiptID.ToString());

                            }
                        }

                    }
                    if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        // Msg takes the printer name of one job more than 150 seconds old, and is
                        // the value the method returns.
                        Msg = ds.Tables[1].Rows[0]["PrinterName"].ToString();
                    }

                    if (ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0)
                    {
                        // Each job sent more than 90 seconds ago is moved to the other printer of
                        // its mapping and printed again. PrintedPrinter makes sure each busy
                        // printer's spooler is cleared at most once per call, even when several
                        // stuck jobs share it.
                        DataRow[] rows0 = ds.Tables[2].Select("", "PrintNumber ASC");
                        List<string> PrintedPrinter = new List<string>();
                        foreach (DataRow row in rows0)
                        {
                            int PrintReceiptID = Convert.ToInt32(row["PrintReceiptID"]);
                            int _PrinterID = Convert.ToInt32(row["PrinterID"]);

                            bool _FlagUseReserve = Convert.ToBoolean(row["FlagUseReserve"]);


                            if (_FlagUseReserve)
                            {
                                // This list holds mappings whose reserve printer is busy in the
                                // snapshot; the first one with the job's PrinterID has its spooler
                                // jobs cleared.
                                List<PrinterMapping> _NotBusyPrinterr = _Printers.FindAll(d  => (PrintingPrinters.ContainsKey(d.ReservePrinter)));
                                foreach (PrinterMapping p in _NotBusyPrinterr)
                                {
                                    if (p.LogicPrinter.Id == _PrinterID && (!PrintedPrinter.Contains(p.ReservePrinter)))
                                    {
                                        PrintedPrinter.Add(p.ReservePrinter);
                                        PrinterMapping.ClearPrintJob(p.ReservePrinter);
                                        break;
                                    }
                                }

                                // After the flag flips back to primary and StartingTime restarts,
                                // the row copy is updated to match and its ptinttime key is
                                // removed, so the duplicate check in PrintToReceipt lets the
                                // reprint through.
                                if (printser.Execute("Update dbo.PrintReceipts set FlagUseReserve=0,StartingTime=getdate() where PrintReceiptID=" + PrintReceiptID.ToString()) > 0)
                                {
                                    row["FlagUseReserve"] = false;
                                    ptinttime.Remove(Convert.ToInt64(string.Format("{0}{1}", Convert.ToInt32(row["ReceiptType"]), PrintReceiptID)));
                                    PrintToReceipt(row);
                                }
                            }
                            else
                            {
                                List<PrinterMapping> _NotBusyPrinterr = _Printers.FindAll(d => (PrintingPrinters.ContainsKey(d.PhysicalPrinter)));
                                foreach (PrinterMapping p in _NotBusyPrinterr)
                                {
                                    if (p.LogicPrinter.Id == _PrinterID && (!PrintedPrinter.Contains(p.PhysicalPrinter)))
                                    {
                                        PrintedPrinter.Add(p.PhysicalPrinter);
                                        PrinterMapping.ClearPrintJob(p.PhysicalPrinter);
                                        break;
                                    }
                                }
                                // The same steps in reverse: a job stuck on its primary is
                                // switched to the reserve and printed there.
                                if (printser.Execute("Update dbo.PrintReceipts set FlagUseReserve=1,StartingTime=getdate() where PrintReceiptID=" + PrintReceiptID.ToString()) > 0)
                                {
                                    row["FlagUseReserve"] = true;
                                    ptinttime.Remove(Convert.ToInt64(string.Format("{0}{1}", Convert.ToInt32(row["ReceiptType"]), PrintReceiptID)));
                                    PrintToReceipt(row);
                                }
                            }


                        }
                    }
                }
                return Msg;
            }

            // Reached only when every printer was busy; msg already carries the reason.
            return string.Empty;
            
        }

        /// <summary>
        /// Drops ptinttime entries older than 600 seconds, which limits the duplicate-print guard
        /// in PrintToReceipt to ten minutes. Expired keys are collected first because the
        /// dictionary cannot be changed while it is enumerated; any exception is ignored.
        /// </summary>
        public void ClearPrintTimeLog()
        {
            try
            {
                List<long> lst = new List<long>();

                if(ptinttime.Count > 0)
                {
                    foreach (long p in ptinttime.Keys)
                    {
                        if ((DateTime.Now - ptinttime[p]).TotalSeconds > 600)
                        {
                            lst.Add(p);
                        }
                    }
                }
                if(lst.Count > 0)
                {
                    foreach(long l in lst)
                    {
                        ptinttime.Remove(l);
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 新的打印
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool PrintToReceipt(DataRow row)
        {
            // Prints one PrintReceipts row for PrintByBatch and returns whether it counts as done.
            // A missing mapping or an exception returns false, which the first call site in
            // PrintByBatch turns into Status 4; a mapping named 不打印 and a receipt already in
            // ptinttime both return true without printing.
            try
            {
                int PrintReceiptID = Convert.ToInt32(row["PrintReceiptID"]);
                int _PrinterID = Convert.ToInt32(row["PrinterID"]);
                string _PrinterName = string.Format("{0}", row["PrinterName"]);
                int _ReceiptType = Convert.ToInt32(row["ReceiptType"]);
                string _PrintCount = Convert.ToString(row["PrintCount"]);
                bool _FlagUseReserve = Convert.ToBoolean(row["FlagUseReserve"]);
                string _PrintNumber = Convert.ToString(row["PrintNumber"]);
                string _OrderContext = string.Format("{0}", row["OrderContext"]);
                string _DataContext = string.Format("{0}", row["DataContext"]);
                ReceiptType _Type = (ReceiptType)_ReceiptType;

                BELVANIA.Business.SalesOrder _Order = new SalesOrder();

                List<string> _Cashinout = new List<string>();

                PrinterMapping pMapping = _Printers.Find((d) => d.LogicPrinter.Id == _PrinterID);

                if (pMapping == null)
                {
                    this.PrintLog("PrintToReceipt:打印机配置错误:" + _PrinterID.ToString());
                    return false;
                }
                if (pMapping.PhysicalPrinter == "不打印" || pMapping.LogicPrinter.Name == "不打印")
                    return true;

                // Only item lists take their logical name from the row; that name feeds the fault
                // message and the log lines below.
                if (_Type == ReceiptType.ItemList)
                {
                    pMapping = pMapping.Clone();// 复制个新的给吧，要不打印出来的都是这个了
                    pMapping.LogicPrinter.Name = _PrinterName;
                }

                // _PrinterName is reused: from here it names the physical or reserve printer that
                // receives the job, as chosen by FlagUseReserve.
                if (_FlagUseReserve)
                {
                    _PrinterName = pMapping.ReservePrinter;
                }
                else
                {
                    _PrinterName = pMapping.PhysicalPrinter;
                }

                if (_OrderContext.Length > 10)
                {
                    _Order = Cache.Desrialize<SalesOrder>(_OrderContext);
                }
                if (_DataContext.Length > 10)
                {
                    _Cashinout = Cache.Desrialize<List<string>>(_DataContext);
                }

                string msg = string.Empty;
                // 检测打印机故障
                if (_FlagUseReserve)
                {
                    msg = string.Format("{0}打印机故障", pMapping.LogicPrinter.Name);
                    this.PrintLog("PrintToReceiptByBackUpPrinter " + pMapping.PhysicalPrinter + "=>" + pMapping.ReservePrinter);
                }

                // The duplicate key joins receipt type and id as digits, so type 2 and id 345 give
                // 2345. A key still in ptinttime means the receipt printed within the last 600
                // seconds, so it is only logged and reported as printed.
                long tmId = Convert.ToInt64(string.Format("{0}{1}", _ReceiptType, PrintReceiptID));
                if (ptinttime.ContainsKey(tmId))
                {
                    // The inner try keeps a failure while logging from turning this into a failed
                    // print.
                    try
                    {
                        this.PrintLog("PrintToReceipt:" + _Order.Id + ".出现重复打印 打印机：" + pMapping.LogicPrinter.Name + ":" + pMapping.PhysicalPrinter);
                        this.PrintLog("PrintToReceipt:ID号：" + PrintReceiptID.ToString());
                        this.PrintLog("PrintToReceipt:序号：" + _PrintNumber);
                        this.PrintLog("PrintToReceipt:类型：" + _Type.ToString());

                        if (_Order.Items.Count > 0)
                        {
                            this.PrintLog("PrintToReceipt:产品：" + _Order.Items[0].ProductName);
                        }
                        this.PrintLog("PrintToReceipt:上次打印时间：" + ptinttime[tmId].ToString("yyyy-MM-dd HH:mm ss"));
                    }
                    catch
                    { }
                    return true;
                }


                Print p = new Print();
                p.init();
                p.PageWidth = pMapping.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                p._BarCode = PrintReceiptID.ToString();
                p.BackupPrinterWarningMessage = msg;
                p.PrintCount = _PrintCount;
                p.PrintNumber = _PrintNumber.PadLeft(5, '0');
                p._Register = this._Register;
                p.receiptType = _Type;
                p.salesOrder = _Order;
                if (_Order.Items != null && _Order.Items.Count > 0)
                {
                    p._Item = _Order.Items[0];
                }
                p._settlement = _Order.Settlements;
                p._Cashinout = _Cashinout;
                p._ICConnstring = this._ICConnstring;
                bool bret = p.PrintReceipt(pMapping, _PrinterName);
                // Only a successful send starts or renews the duplicate window for this key.
                if (bret)
                {
                    if (ptinttime.ContainsKey(tmId))
                    {
                        ptinttime[tmId] = DateTime.Now;
                    }
                    else
                    {
                        ptinttime.Add(tmId, DateTime.Now);
                    }
                }
                return bret;

            }
            catch (Exception Error)
            {
                this.PrintLog("PrintToReceipt:打印出现错误:" + Error.Message);
                return false;
            }
        }

        public Print() { }

        /// <summary>
        /// Builds a printer for an order passed in directly rather than read from the queue. The
        /// order and each of its items are cloned, so MegraItem and later rendering work on copies;
        /// _Item is the first cloned item and stays unset when the order has no items, while
        /// _settlement comes from the passed order, not the clone.
        /// </summary>
        public Print(ReceiptType type, SalesOrder Order)
        {
            receiptType = type;
            salesOrder = Order.Clone();

            _settlement = Order.Settlements;//预结单打应收

            if (Order.Items.Count > 0)
            {
                List<SalesOrderItem> clonelist = new List<SalesOrderItem>();
                foreach (SalesOrderItem item in Order.Items)
                {
                    clonelist.Add(item.Clone());
                }

                salesOrder.Items = clonelist;
                
                salesOrder.MegraItem();

                _Item= clonelist[0];
            }

            // These three values are copied from the passed order onto the clone explicitly.
            salesOrder.NumberOfPeople = Order.NumberOfPeople;
            salesOrder.IsHasPeople = Order.IsHasPeople;
            salesOrder.AycePrice = Order.AycePrice;
        }

        /// <summary>
        /// Hands one receipt to a printer and returns true once it has been submitted;
        /// PrintDocument.Print returns after spooling, so callers learn completion from spooler
        /// snapshots. Kitchen receipts with no items in any of the three groups from
        /// devideItemsByFlagTogo, and other receipts on a logical printer whose name contains 标签 or
        /// 条码, return false without printing.
        /// </summary>
        public bool PrintReceipt(PrinterMapping printer, string Pname)
        {
            try
            {

                this.PrintLog(receiptType.ToString());
                this.PrintLog("PrintReceipt.Printer.LogicPrinter:" + printer.LogicPrinter.Name);
                this.PrintLog("PrintReceipt.Printer.PhysicalPrinter:" + printer.PhysicalPrinter);
                this.PrintLog("PrintReceipt.Printer.PrintingPrinter:" + Pname);

     


                if (receiptType == ReceiptType.Kitchen)
                {
                    List<SalesOrderItem> drinks = null, hotStove = null, crew = null;
                    devideItemsByFlagTogo(salesOrder, out drinks, out hotStove, out crew);
                    if (drinks.Count == 0 && hotStove.Count == 0 && crew.Count == 0)
                    {
                        this.PrintLog(string.Format("There is not any items in order# {0}.", salesOrder.Id) + "PrintToKitchen");
                        return false;
                    }
                }
                else
                {
                    if(printer.LogicPrinter.Name.IndexOf("标签") >=0 || printer.LogicPrinter.Name.IndexOf("条码") >= 0)
                    {
                        return false;
                    }
                }

                // Both names are stored on this instance before the document prints.
                logicPrinterName = printer.LogicPrinter.Name;
                physicalPrinterName = Pname;

                if (receiptType != ReceiptType.OpenCashdrawer)
                {
                    try
                    {
                        Utility.WriteLog(receiptType.ToString(), "PrintReceipt.PrintDocument."+Pname);
                        PrintDocument pd = new PrintDocument();


                        // StandardPrintController sends pages without the progress dialog that the
                        // default Windows Forms controller shows.
                        PrintController myPrintController = new StandardPrintController();  
                        pd.PrintController = myPrintController;  

                        pd.PrinterSettings.PrinterName = Pname;
                        this.PrintLog("pd.PrinterSettings.PrinterName " + "PrintReceipt.PrintDocument." + Pname);

                        // The document name shown in the spooler queue is the table name, followed
                        // by ShortID when the order Id is longer than ten characters.
                        if (salesOrder != null)
                        {
                            int fireLineNo = 0;
                            if (salesOrder.Id.Length > 10)
                            {
                                pd.DocumentName = string.Format("{0}-{1}", GetTableName(salesOrder, out fireLineNo), salesOrder.ShortID);
                            }
                            else
                            {
                                pd.DocumentName = string.Format("{0}", GetTableName(salesOrder, out fireLineNo));
                            }
                        }
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                        // Print raises PrintPage through pd_PrintPage for each page before
                        // returning; any exception in this block returns false.
                        pd.Print();
                        pd.Dispose();
                    }
                    catch (Exception Error)
                    {
                        string msg = " Errors:" + Error.Message;
                        this.PrintLog(msg + "PrintReceipt.Printer.PrintDocument." + Pname);
                        return false;
                    }

                }
                else
                {
                    try
                    {
                       // Cash-drawer requests bypass PrintDocument and go through RawPrinterHelper
                       // with _PrinterCode; a failure there returns false.
                       BELVANIA.PrintEnginee.Cashdrawer.RawPrinterHelper.OpenCashDrawer1(Pname, salesOrder.Id, _PrinterCode);
                    }
                    catch (Exception Error)
                    {
                        this.PrintLog(Error.Message + "PrintReceipt.Printer.OpenCashDrawer." + Pname);
                        return false;
                    }
                }
            }
            catch (Exception Error)
            {
                string msg = " Errors:" + Error.Message;
                this.PrintLog(msg + "PrintReceipt.Printer.Pname." + Pname);
                return false;
            }
          
            return true;
            
        }
    }
}
