/*
 * Formats receipts for orders and sends them to printers in two ways. Kitchen, recall, refund and
 * kitchen-list tickets are turned into a clone of the order, serialized, and written to a database
 * print spool through the AddPrintReceipt procedure by PushPrintSpool. The callers retry while it
 * returns -3. Customer, checkout, cancel, recall-list, cash-in/out and on-account receipts are
 * printed directly: a new Print instance is created, init is called, its page width, barcode,
 * receipt type, order, settlements and connection string are set, and then PrintReceipt runs.
 * SetPrinters must run before any path that looks for a second printer, because those paths search
 * _Printers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using BELVANIA.Business;
using BELVANIA.Data;
using System.IO;
using BELVANIA.PrintEnginee.Cashdrawer;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;
using BELVANIA.Business.GiftCardService;
namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {

        /// <summary>
        /// Every mapping passed to SetPrinters; searched by logic printer Id when a receipt must
        /// also go to a second printer.
        /// </summary>
        List<PrinterMapping> _Printers;


        /// <summary>
        /// Set in SetPrinters and copied into each child Print instance built for direct printing.
        /// </summary>
        BELVANIA.Business.GiftCardService.Register _Register;
        /// <summary>
        /// Chooses the layout of a child instance; each direct-print method sets it before calling
        /// PrintReceipt.
        /// </summary>
        ReceiptType receiptType;
        float printWidth;
        float leftMargin;
        float topMargin;
        float xPos;
        float yPos;
        string logicPrinterName;
        string physicalPrinterName;
        float qtyWidth;
        float priceWidth;
        float itemNameWidth;
        float xPosQty;
        float xPosItemName;
        float xPosPrice;
        /// <summary>
        /// 写入打印信息到Log文件，调试目的
        /// </summary>
        private bool WritePrintItemToLogFileEnabled = false;
        /// <summary>
        /// Logs one line for the item: its product name followed by " #" and each option name plus
        /// a space, or the bare name when there are no options. It then recurses into modifier and
        /// combo-selection items, so nested items get their own lines in depth-first order.
        /// </summary>
        private void PrintLog(BELVANIA.Business.SalesOrderItem item)
        {
            string str = string.Empty;
            if (item.Options != null && item.Options.Count > 0)
            {
                str = " #";
                foreach (var op in item.Options)
                {
                    str += op.OptionItemName + " ";
                }
            }
            PrintLog(item.ProductName + str);
            foreach (SalesOrderItem repeat in item.ModifierItems)
            {
                PrintLog(repeat);
            }
            foreach (SalesOrderItem repeat in item.ComboSelectionItems)
            {
                PrintLog(repeat);
            }
        }
        /// <summary>
        /// Appends a timestamped line, with milliseconds, to a daily file named
        /// IM_yyyy-MM-dd_printer.log in the log directory from Cache.GetLogDir. Any I/O exception
        /// is swallowed, so a logging failure never interrupts printing.
        /// </summary>
        private void PrintLog(string msg)
        {

            try
            {
                string filename = "IM_";
                var rpath = Cache.GetLogDir(filename + DateTime.Now.Date.ToString("yyyy-MM-dd") + "_printer.log");
                StreamWriter sw = File.AppendText(rpath);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " : " + msg);
                sw.Close();

            }
            catch { }
        }
        Dictionary<string, string> _Errors = new Dictionary<string, string>();
        private bool _IsConfig = false;
        /// <summary>
        /// One-shot flag: reading it returns the stored value and resets it to false, so a true set
        /// once is seen by only the first reader.
        /// </summary>
        public bool IsConfig
        {
            get
            {
                var b = _IsConfig;
                _IsConfig = false;
                return b;
            }
            set { _IsConfig = value; }
        }
        private bool _IsKitchecnTracking = false;
        /// <summary>
        /// Same read-and-reset behaviour as IsConfig: a second read after a set always yields
        /// false.
        /// </summary>
        public bool IsKitchecnTracking
        {
            get
            {
                var b = _IsKitchecnTracking;
                _IsKitchecnTracking = false;
                return b;
            }
            set { _IsKitchecnTracking = value; }
        }
        public bool IsStop = false;
        private int _PrinterStatus = -1;
        public bool IsRun = true;
        private int _PrintJobStatus = 0;
        public int PrinterStatus
        {
            get
            {
                return _PrinterStatus;
            }
        }
        private bool IsCheckingPrnterStatus = false;
        public int[] PrintJobs = new int[2];
        public int PrintJobStatus
        {
            get
            {
                return _PrintJobStatus;
            }
        }
        /// <summary>
        /// Control string passed unchanged to RawPrinterHelper.OpenCashDrawer1 by OpenCashdrawer.
        /// </summary>
        string _PrinterCode = "27,112,0,100,100";

        public string CurrentPrinter = string.Empty;
        Dictionary<string, System.DateTime> PrintingPrintersPrintTime = new Dictionary<string, System.DateTime>();
        DateTime foretime = DateTime.Now.AddHours(-1);
        Dictionary<string, int> PrintingDatas = new Dictionary<string, int>();
        List<string> CheckPrintingPrinters = new List<string>();
        Dictionary<string, PrinterMapping> PrinterNameToIDs = new Dictionary<string, PrinterMapping>();
        PrinterMapping pmaping = null;
        Dictionary<int, DateTime> Printed = new Dictionary<int, DateTime>();

        bool IsClearPrintJob = false;

        /// <summary>
        /// Read from configuration when the instance is created, defaulting to 5. It is subtracted
        /// from every computed page width.
        /// </summary>
        private int PrintReceiptWidthBalance = BELVANIA.Business.AppConfiguration.GetValue("ReceiptWidthBalance", 5);//系统配置小票打印误差参数
        /// <summary>
        /// Keeps both arguments and indexes the mappings by physical printer name. When several
        /// mappings share a physical printer, the first one seen wins. The index is never cleared,
        /// so a later call only adds names that are not already present.
        /// </summary>
        public void SetPrinters(List<PrinterMapping> PrinterMappings, BELVANIA.Business.GiftCardService.Register Register)
        {
            _Register = Register;
            _Printers = PrinterMappings;

            foreach (PrinterMapping pm in _Printers)
            {
                if (!PrinterNameToIDs.ContainsKey(pm.PhysicalPrinter))
                {
                    PrinterNameToIDs.Add(pm.PhysicalPrinter, pm);
                }
            }
        }
        BELVANIA.Data.SqlServer printser = null;
        /// <summary>
        /// Returns true for every input, so each caller guarded by it always proceeds to print.
        /// </summary>
        private bool CheckOrderTable(string Src, SalesOrder Order)
        {
            bool isok = true;
            return isok;
        }
        /// <summary>
        /// Builds the product part of the spool key. It starts with "." and the first item's
        /// OrderTime as yyyyMMddHHmmssfff, then appends "." plus each item's ProductID, its option
        /// item IDs, modifier product IDs and combo product IDs, in that order. It reads Items[0],
        /// so the order must have at least one item; PushPrintSpool checks this first. Example: one
        /// item with product 12 and option 3 yields "." + time + ".12.3".
        /// </summary>
        private string GetProductIdS(SalesOrder _Order)
        {
            string PrintProductString = "." + _Order.Items[0].OrderTime.ToString("yyyyMMddHHmmssfff");
            foreach (SalesOrderItem item in _Order.Items)
            {
                PrintProductString += "." + item.ProductID.ToString();
                foreach (var option in item.Options)
                {
                    PrintProductString += "." + option.OptionItemID.ToString();
                }

                foreach (var modifier in item.ModifierItems)
                {
                    PrintProductString += "." + modifier.ProductID.ToString();
                }
                foreach (var combo in item.ComboSelectionItems)
                {
                    PrintProductString += "." + combo.ProductID.ToString();
                }
            }
            return PrintProductString;
        }
        Dictionary<long, DateTime> ptinttime = new Dictionary<long, DateTime>();
        /// <summary>
        /// Writes one print job to the spool table. Return codes: 0 when the logic printer is named
        /// "不打印" or "NoPrint" (case-insensitive) and nothing is written; -1 when no pooled
        /// connection is available; -2 when serialization fails; -3 when building or running the
        /// command throws. Otherwise it returns the result of Execute, and a negative result is
        /// logged in detail. Callers retry only on -3.
        /// </summary>
        private int PushPrintSpool(SalesOrder Order, PrinterMapping Printer, string PrintCount, int ReceiptType, string ReceiptTypeDesc, int Priority)
        {
            if (Printer.LogicPrinter.Name.Equals("不打印", StringComparison.CurrentCultureIgnoreCase) || Printer.LogicPrinter.Name.Equals("NoPrint", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0;
            }
            else
            {
                // A null connection is reported as -1 rather than thrown, so retry loops that wait
                // for -3 stop at once.
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn == null)
                {
                    Utility.WriteErrorLog("Get SqlConnection error...", "PutintoPrintSpool");
                    Utility.WriteErrorLog(string.Format("Order: {0} ReceiptType:{1}", Order.Id, ReceiptType), "PutintoPrintSpool.GetSqlConnection");
                    return -1;
                }
                // The serialized order is a merged clone, so later changes to the caller's order
                // do not alter the queued job.
                SalesOrder cloneOrder = CloneOrder(Order);
                string SerializeOrder = "";
                try
                {
                    SerializeOrder = Cache.Serialize(cloneOrder);
                }
                catch (Exception e)
                {
                    Utility.WriteErrorLog("Serialize error..." + e.Message, "PutintoPrintSpool.Serialize");
                    Utility.WriteErrorLog(string.Format("Order: {0} ReceiptType:{1}", Order.Id, ReceiptType), "PutintoPrintSpool.Serialize");
                    return -2;
                }
                try
                {
                    // Key layout: description.priority.type.printerId.orderId, then product IDs,
                    // then .count. A non-empty Priority on the order replaces the numeric
                    // priority. Example: "退菜单", priority 99, type 3, printer 7, order "A1", no
                    // items and count "1" give "退菜单.99.3.7.A1.1".
                    string PrintProductString = ReceiptTypeDesc + "."
                        + (cloneOrder.Priority.Length > 0 ? cloneOrder.Priority : Priority.ToString()) + "."
                        + ReceiptType.ToString() + "."
                        + Printer.LogicPrinter.Id.ToString() + "."
                        + cloneOrder.Id;
                    if (cloneOrder.Items.Count > 0)
                        PrintProductString += GetProductIdS(cloneOrder);
                    PrintProductString += "." + PrintCount;
                    int ret = -1;


                    SqlServer sqlser = new SqlServer();
                    sqlser.Connection = conn;
                    sqlser.CmdText = "AddPrintReceipt";
                    sqlser.Param("@IP", PrintProductString, 100);
                    sqlser.Param("@TableID", Order.TableID);
                    // When the order has no related table, the table number is stored as the name
                    // instead.
                    sqlser.Param("@TableName", Order.RelatedTable != null ? Order.RelatedTable.Name : Order.TableID.ToString(), SqlServer.DbType.NVarChar, 60);
                    sqlser.Param("@SalesOrderID", (string)Order.Id, SqlServer.DbType.VarChar, 50);
                    sqlser.Param("@PrinterID", Printer.LogicPrinter.Id);
                    sqlser.Param("@PrinterName", Printer.LogicPrinter.Name, SqlServer.DbType.NVarChar, 50);
                    sqlser.Param("@PhysicalPrinter", Printer.PhysicalPrinter, SqlServer.DbType.NVarChar, 50);
                    sqlser.Param("@ReservePrinter", Printer.ReservePrinter, SqlServer.DbType.NVarChar, 50);
                    sqlser.Param("@ReceiptType", ReceiptType);
                    sqlser.Param("@ReceiptTypeDesc", ReceiptTypeDesc, SqlServer.DbType.NVarChar, 20);
                    sqlser.Param("@Priority", Priority);
                    sqlser.Param("@Terminal", Order.TerminalNumber, SqlServer.DbType.NVarChar, 20);
                    sqlser.Param("@PrintCount", PrintCount, SqlServer.DbType.VarChar, 20);
                    // The whole serialized clone travels as OrderContext; DataContext is always
                    // sent empty from here.
                    sqlser.Param("@OrderContext", SerializeOrder, SqlServer.DbType.Text);
                    sqlser.Param("@DataContext", "", SqlServer.DbType.Text);

                    ret = sqlser.Execute();
                    sqlser.Dispose();
                    // Only a negative result from the procedure is logged. The value is still
                    // returned as is, so callers do not retry on it.
                    if (ret < 0)
                    {
                        Utility.WriteErrorLog("写入打印产品出错:" + sqlser.Error, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("IP:" + PrintProductString, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("Order.TableID:" + Order.TableID.ToString(), "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("Order.Id:" + Order.Id, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("PrinterID:" + Printer.LogicPrinter.Id.ToString(), "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("PrinterName:" + Printer.LogicPrinter.Name, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("Printer.PhysicalPrinter:" + Printer.PhysicalPrinter, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("Printer.ReservePrinter:" + Printer.ReservePrinter, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("ReceiptType:" + ReceiptType.ToString(), "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("ReceiptTypeDesc:" + ReceiptTypeDesc, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("Priority:" + Priority.ToString(), "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                        Utility.WriteErrorLog("PrintCount:" + PrintCount, "PrintEnginess.PushPrintSpool.AddPrintReceipt");
                    }
                    return ret;
                }
                catch (Exception e)
                {
                    Utility.WriteErrorLog("Serialize error..." + e.Message, "PutintoPrintSpool.SaveData");
                    Utility.WriteErrorLog(string.Format("Order: {0} ReceiptType:{1}", Order.Id, ReceiptType), "PutintoPrintSpool.SaveData");
                    return -3;
                }
            }
        }

        /// <summary>
        /// Returns a full clone with its items merged by MegraItem. NumberOfPeople, IsHasPeople and
        /// AycePrice are then copied from the source, so these three always match the source order.
        /// </summary>
        public SalesOrder CloneOrder(SalesOrder value)
        {

            SalesOrder cloneOrder = value.CloneAll();
            cloneOrder.MegraItem();
            cloneOrder.NumberOfPeople = value.NumberOfPeople;
            cloneOrder.IsHasPeople = value.IsHasPeople;
            cloneOrder.AycePrice = value.AycePrice;
            return cloneOrder;
        }
        /// <summary>
        /// 打印厨房单
        /// </summary>
        /// <param name="Order">订单</param>
        /// <param name="Printer">物理打印机</param>
        /// <param name="PrintCount">打印数量</param>
        public void PrintToKitchen(SalesOrder Order, PrinterMapping Printer, string PrintCount)
        {

            if (!CheckOrderTable("PrintToKitchen", Order))
                return;
            // For label printers, a single-item order with quantity above 1 is split into one
            // single-unit order per unit. Each copy gets a new item Guid, so every unit prints its
            // own label.
            if (IsLabelPrinter(Printer.LogicPrinter.Name))
            {
                if (Order.Items.Count == 1)
                {
                    if (Order.Items[0].Quantity > 1.0m)
                    {
                        // Loops while i is below the decimal quantity, so a fractional quantity
                        // rounds up. For example, 2.5 gives three labels (i = 0, 1, 2).
                        for (int i = 0; i < Order.Items[0].Quantity; i++)
                        {
                            SalesOrder o = Order.Clone();
                            SalesOrderItem it = Order.Items[0].Clone();
                            o.Items.Clear();
                            it.ChangeGuid(Guid.NewGuid());
                            it.SetQuantity(1.0m);
                            o.Items.Add(it);
                            _PrintToKitchen(o, Printer, PrintCount);
                        }
                        return;
                    }
                }
            }

            // Orders with several items, or with a single item of quantity 1 or less, are spooled
            // unchanged even on a label printer.
            _PrintToKitchen(Order, Printer, PrintCount);


        }

        /// <summary>
        /// Spools a kitchen ticket (type 1, priority 0). The loop makes at most 11 attempts with a
        /// one-second pause after each -3, because k is checked before it is incremented: attempt
        /// 11 sees k = 10 and stops.
        /// </summary>
        private void _PrintToKitchen(SalesOrder Order, PrinterMapping Printer, string PrintCount)
        {
            int k = 0;
            while ((-3 == PushPrintSpool(Order, Printer, PrintCount, 1, "厨房单", 0)) && k++ < 10)
            {
                Thread.Sleep(1000);
            }
            // A positive PrintItemListByProductPrinterToSecondPrinter holds the logic printer Id
            // of a backup copy labelled "厨房单-备". When it equals the printer's own Id, the same
            // mapping gets the copy. When no mapping has that Id, pm stays null and the loop skips
            // the copy.
            if (Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
            {
                PrinterMapping pm = null;
                if (Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter != Printer.LogicPrinter.Id)
                {
                    pm = _Printers.Find(p => p.LogicPrinter.Id == Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                }
                else
                {
                    pm = Printer;
                }
                k = 0;
                // The pm null check comes first, so PushPrintSpool is never called for a missing
                // backup printer. Retries here wait 1.5 seconds.
                while (pm != null && (-3 == PushPrintSpool(Order, pm, PrintCount, 1, "厨房单-备", 0)) && k++ < 10)
                {
                    Thread.Sleep(1500);
                }

            }
        }

        #region Cancel
        /// <summary>
        /// 打印退菜单
        /// </summary>
        /// <param name="Order">订单</param>
        /// <param name="Printer">物理打印机</param>
        public void PrintByRecall(SalesOrder Order, PrinterMapping Printer)
        {
            if (!CheckOrderTable("PrintByRecall", Order))
                return;


            int k = 0;
            while ((-3 == PushPrintSpool(Order, Printer, "1", 3, "退菜单", 99)) && k++ < 10)
            {
                System.Threading.Thread.Sleep(1000);
            }

        }
        #endregion

        #region PrintByRecall
        /// <summary>
        /// 打印退菜单
        /// </summary>
        /// <param name="SreOrder">订单</param>
        /// <param name="Printer">物理打印机</param>

        public void PrintByRecallForList(SalesOrder SreOrder, PrinterMapping Printer)
        {
            if (!CheckOrderTable("PrintByRecall", SreOrder))
                return;
            SalesOrder _Order = CloneOrder(SreOrder);
            Print p = new Print();
            p.init();
            // Page width scales 276 by paper size over 80 and then subtracts the configured
            // balance. With PagerSize 80 and the default balance of 5 this gives 80 × 276 / 80 − 5
            // = 271.
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = _Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.RecallItem;
            p.salesOrder = _Order;
            if (_Order.Items != null && _Order.Items.Count > 0)
            {
                // _Item is set only when the order has at least one item; otherwise it keeps its
                // null default.
                p._Item = _Order.Items[0];
            }
            p._settlement = _Order.Settlements;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }
        #endregion
        #region PrintCancelOrder
        /// <summary>
        /// 打印取消单
        /// </summary>
        /// <param name="SreOrder">订单</param>
        /// <param name="Printer">物理打印机</param>

        public void PrintByCancel(SalesOrder SreOrder, PrinterMapping Printer)
        {

            if (!CheckOrderTable("PrintByCancel", SreOrder) || Printer.LogicPrinter.Name.IndexOf("标签") >= 0 || Printer.LogicPrinter.Name.IndexOf("条码") >= 0)
                return;
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = SreOrder.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.CancelOrder;
            p.salesOrder = SreOrder;
            p._settlement = SreOrder.Settlements;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }
        #endregion

        #region 收银台Z报表/X报表
        /// <summary>
        /// 打印Cashinout数据
        /// </summary>
        /// <param name="CashInOutData">数据信息</param>
        /// <param name="Printer">物理打印机</param>

        public void PrintByCashinout(List<string> CashInOutData, PrinterMapping Printer)
        {
            SalesOrder _Order = new SalesOrder();
            _Order.Id = "0000000000000000";
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = _Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.Cashinout;
            p.salesOrder = _Order;
            if (_Order.Items != null && _Order.Items.Count > 0)
            {
                p._Item = _Order.Items[0];
            }
            p._settlement = _Order.Settlements;
            p._Cashinout = CashInOutData;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }
        /// <summary>
        /// Same Cashinout layout as PrintByCashinout, but with a real order supplying the barcode,
        /// the settlements and the first item.
        /// </summary>
        public void PrintByDataList(List<string> CashInOutData, PrinterMapping Printer,SalesOrder Order)
        {
            
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.Cashinout;
            p.salesOrder = Order;
            if (Order.Items != null && Order.Items.Count > 0)
            {
                p._Item = Order.Items[0];
            }
            p._settlement = Order.Settlements;
            p._Cashinout = CashInOutData;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }
        /// <summary>
        /// 打印账务数据
        /// </summary>
        /// <param name="CashInOutData">账务数据信息</param>
        /// <param name="Printer">物理打印机</param>

        public void PrintByOnAccount(List<string> CashInOutData, PrinterMapping Printer)
        {
            SalesOrder _Order = new SalesOrder();
            _Order.Id = "0000000000000000";
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = _Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.OnAccount;
            p.salesOrder = _Order;
            if (_Order.Items != null && _Order.Items.Count > 0)
            {
                p._Item = _Order.Items[0];
            }
            p._settlement = _Order.Settlements;
            p._Cashinout = CashInOutData;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }

        #endregion

        /// <summary>
        /// 写入打印结账账单/发票产品
        /// </summary><param name="SreOrder">订单</param>
        /// <param name="Settlements">收银信息</param>
        /// <param name="Printer">物理打印机</param>
        public void PrintByCheckOut(SalesOrder SreOrder, List<Settlement> Settlements, PrinterMapping Printer)
        {
            SalesOrder _Order = CloneOrder(SreOrder);
            _Order.Settlements = Settlements;
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = _Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.Checkout;
            p.salesOrder = _Order;
            if (_Order.Items != null && _Order.Items.Count > 0)
            {
                p._Item = _Order.Items[0];
            }
            p._settlement = _Order.Settlements;
            p._ICConnstring = _ICConnstring;
            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
            // An optional second checkout copy goes to the printer chosen by
            // PrintItemListByProductPrinterToSecondPrinter, by the same lookup rule as kitchen
            // tickets.
            if (Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
            {
                PrinterMapping pm = null;
                if (Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter != Printer.LogicPrinter.Id)
                {
                    pm = _Printers.Find(m => m.LogicPrinter.Id == Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                }
                else
                {
                    pm = Printer;
                }
                // The title is written into the clone's Priority only after the first PrintReceipt
                // call has returned. Both Print instances hold the same _Order, so the change is
                // visible through either one from this point on.
                _Order.Priority = BELVANIA.Business.AppConfiguration.GetValue("SecondCheckOutReceiptTitleName", "收银台保留");
                Print p2 = new Print();
                p2.init();
                // The width comes from the original printer's paper size, not from the second
                // printer's.
                p2.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                p2._BarCode = _Order.Id.ToString();
                p2.PrintCount = "1";
                p2._Register = _Register;
                p2.receiptType = ReceiptType.Checkout;
                p2.salesOrder = _Order;
                if (_Order.Items != null && _Order.Items.Count > 0)
                {
                    p2._Item = _Order.Items[0];
                }
                p2._settlement = _Order.Settlements;
                p2._ICConnstring = _ICConnstring;
                // When no mapping matches the configured Id, the second instance is built but
                // never printed.
                if (pm != null)
                    p2.PrintReceipt(pm, pm.PhysicalPrinter);
            }

        }
        /// <summary>
        /// Prints the customer receipt directly from a clone of the order.
        /// </summary>
        public void PrintByCustomer(SalesOrder SreOrder, PrinterMapping Printer)
        {
            if (!CheckOrderTable("PrintByCustomer", SreOrder))
                return;
            SalesOrder _Order = CloneOrder(SreOrder);
            Print p = new Print();
            p.init();
            p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
            p._BarCode = _Order.Id.ToString();
            p.PrintCount = "1";
            p._Register = _Register;
            p.receiptType = ReceiptType.Customer;
            p.salesOrder = _Order;
            if (_Order.Items != null && _Order.Items.Count > 0)
            {
                p._Item = _Order.Items[0];
            }
            p._settlement = _Order.Settlements;
            p._ICConnstring = _ICConnstring;

            p.PrintReceipt(Printer, Printer.PhysicalPrinter);
        }
        #region ItemList Receipt/Header


        /// <summary>
        /// Defaults to the non-mobile path, which prints directly instead of spooling.
        /// </summary>
        public void PrintByCustomerList(SalesOrder SreOrder, PrinterMapping Printer)
        {
            PrintByCustomerList(SreOrder, Printer, false);
        }
        /// <summary>
        /// Builds item-list receipts from a clone, clearing each cloned item's sent status first.
        /// With FlagSeparateSummaryList on, items are split into dine-in and to-go groups, and each
        /// non-empty group gets its own cloned order and receipt. When IsMobile is true, the lists
        /// are spooled as type 10 with priority 97 and a single attempt, with no retry. Otherwise
        /// they are printed directly with the ItemList type.
        /// </summary>
        public void PrintByCustomerList(SalesOrder SreOrder, PrinterMapping Printer, bool IsMobile)
        {
            if (!CheckOrderTable("PrintByCustomerList", SreOrder))
                return;

            SalesOrder _Order = CloneOrder(SreOrder);
            bool FlagSeparateSummaryList = BELVANIA.Business.AppConfiguration.GetValue("FlagSeparateSummaryList", false);
            if (FlagSeparateSummaryList)
            {
                List<SalesOrderItem> ItemsToReceipt = new List<SalesOrderItem>();
                List<SalesOrderItem> TakeoutToReceipt = new List<SalesOrderItem>();
                foreach (SalesOrderItem item in _Order.Items)
                {
                    item.SetSentStatus(false);
                    if (item.FlagToGo)
                        TakeoutToReceipt.Add(item);
                    else
                        ItemsToReceipt.Add(item);
                }
                if (ItemsToReceipt.Count > 0)
                {
                    // Cloning the order and then replacing Items keeps the header data while
                    // limiting the receipt to one group.
                    SalesOrder _O = _Order.Clone();
                    _O.Items = ItemsToReceipt;
                    if (IsMobile)
                    {
                        // The dine-in group is spooled as "确认单". The to-go group and the unsplit
                        // list use "上菜确认单".
                        PushPrintSpool(_O, Printer, "1"
                        , 10
                        , "确认单"
                        , 97);
                    }
                    else
                    {
                        Print _p = new Print();
                        _p.init();
                        _p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                        _p._BarCode = _O.Id.ToString();
                        _p.PrintCount = "1";
                        _p._Register = _Register;
                        _p.receiptType = ReceiptType.ItemList;
                        _p.salesOrder = _O;
                        if (_O.Items != null && _O.Items.Count > 0)
                        {
                            _p._Item = _O.Items[0];
                        }
                        _p._settlement = _O.Settlements;
                        _p._ICConnstring = _ICConnstring;
                        _p.PrintReceipt(Printer, Printer.PhysicalPrinter);
                    }

                }
                if (TakeoutToReceipt.Count > 0)
                {
                    SalesOrder _O = _Order.Clone();
                    _O.Items = TakeoutToReceipt;
                    if (IsMobile)
                    {
                        PushPrintSpool(_O, Printer, "1"
                        , 10
                        , "上菜确认单"
                        , 97);
                    }
                    else
                    {
                        Print _p = new Print();
                        _p.init();
                        _p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                        _p._BarCode = _O.Id.ToString();
                        _p.PrintCount = "1";
                        _p._Register = _Register;
                        _p.receiptType = ReceiptType.ItemList;
                        _p.salesOrder = _O;
                        if (_O.Items != null && _O.Items.Count > 0)
                        {
                            _p._Item = _O.Items[0];
                        }
                        _p._settlement = _O.Settlements;
                        _p._ICConnstring = _ICConnstring;
                        _p.PrintReceipt(Printer, Printer.PhysicalPrinter);
                    }
                }
            }
            else
            {
                // Without the separation flag, the whole cloned order goes out as a single list
                // after its sent status is cleared.
                foreach (SalesOrderItem item in _Order.Items)
                {
                    item.SetSentStatus(false);
                }
                if (IsMobile)
                {
                    PushPrintSpool(_Order, Printer, "1"
                       , 10
                       , "上菜确认单"
                       , 97);
                }
                else
                {
                    Print _p = new Print();
                    _p.init();
                    _p.PageWidth = Printer.LogicPrinter.PagerSize * 276 / 80 - PrintReceiptWidthBalance;
                    _p._BarCode = _Order.Id.ToString();
                    _p.PrintCount = "1";
                    _p._Register = _Register;
                    _p.receiptType = ReceiptType.ItemList;
                    _p.salesOrder = _Order;
                    if (_Order.Items != null && _Order.Items.Count > 0)
                    {
                        _p._Item = _Order.Items[0];
                    }
                    _p._settlement = _Order.Settlements;
                    _p._ICConnstring = _ICConnstring;
                    _p.PrintReceipt(Printer, Printer.PhysicalPrinter);
                }
            }
        }
        /// <summary>
        /// Like PrintByCustomerList's grouping, but every list is always spooled as "地哩单", type 10
        /// with priority 97. Each spool call retries up to 11 times on -3.
        /// </summary>
        public void PrintByKitchenList(SalesOrder SreOrder, PrinterMapping Printer)
        {
            if (!CheckOrderTable("PrintByKitchenList", SreOrder))
                return;
            SalesOrder _Order = CloneOrder(SreOrder);
            bool FlagSeparateSummaryList = BELVANIA.Business.AppConfiguration.GetValue("FlagSeparateSummaryList", false);
            if (FlagSeparateSummaryList)
            {
                List<SalesOrderItem> ItemsToReceipt = new List<SalesOrderItem>();
                List<SalesOrderItem> TakeoutToReceipt = new List<SalesOrderItem>();
                foreach (SalesOrderItem item in _Order.Items)
                {
                    item.SetSentStatus(false);
                    if (item.FlagToGo)
                        TakeoutToReceipt.Add(item);
                    else
                        ItemsToReceipt.Add(item);
                }
                if (ItemsToReceipt.Count > 0)
                {
                    SalesOrder _O = _Order.Clone();
                    _O.Items = ItemsToReceipt;
                    int k = 0;
                    while ((-3 == PushPrintSpool(_O, Printer, "1"
                                , 10
                                , "地哩单"
                                , 97)) && k++ < 10)
                    {
                        Thread.Sleep(1000);
                    }
                }
                if (TakeoutToReceipt.Count > 0)
                {
                    SalesOrder _O = _Order.Clone();
                    _O.Items = TakeoutToReceipt;
                    int k = 0;
                    while ((-3 == PushPrintSpool(_O, Printer, "1"
                               , 10
                                , "地哩单"
                                , 97)) && k++ < 10)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            else
            {
                foreach (SalesOrderItem item in _Order.Items)
                {
                    item.SetSentStatus(false);
                }
                int k = 0;
                while ((-3 == PushPrintSpool(_Order, Printer, "1"
                               , 10
                                , "地哩单"
                                , 97)) && k++ < 10)
                {
                    Thread.Sleep(1000);
                }
            }
        }
        #endregion

        /// <summary>
        /// Spools a refund ticket as type 4 with priority 97, with the same retry on -3.
        /// </summary>
        public void PrintByRefund(SalesOrder Order, PrinterMapping Printer)
        {
            if (!CheckOrderTable("PrintByRefund", Order))
                return;

            int k = 0;
            while ((-3 == PushPrintSpool(Order, Printer, "1", 4, "退款单", 97)) && k++ < 10)
            {
                System.Threading.Thread.Sleep(1000);
            }

        }
        /// <summary>
        /// Sends _PrinterCode to the physical printer to open the cash drawer. Failures are logged
        /// under the printer's name and never rethrown, so checkout continues even when the drawer
        /// does not open.
        /// </summary>
        public void OpenCashdrawer(SalesOrder Order, PrinterMapping Printer)
        {
            try
            {
                BELVANIA.PrintEnginee.Cashdrawer.RawPrinterHelper.OpenCashDrawer1(Printer.PhysicalPrinter, Order.Id, _PrinterCode);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "PrintReceipt.Printer.OpenCashDrawer." + Printer.PhysicalPrinter);
            }

        }
        /// <summary>
        /// 打印内容是静态文字，起到警告作用
        /// </summary>
        public string BackupPrinterWarningMessage = string.Empty;
        /// <summary>
        /// Set from the order Id by each direct-print builder before PrintReceipt.
        /// </summary>
        public string _BarCode = string.Empty;
        private string PrintCount = string.Empty;
        private string PrintNumber = string.Empty;
        SalesOrder salesOrder = null;
        SalesOrderItem _Item = null;
        private int ReceiptStyle = 1;
        #region 厨房单报表
        /// <summary>
        /// Default width; each builder replaces it with the width scaled from the printer's paper
        /// size.
        /// </summary>
        float PageWidth = 276f;

        float LabelPageHeight = 500000f - 0;
        /// <summary>
        /// 收银记录
        /// </summary>
        List<string> _Cashinout = new List<string>();
        private string _PrintColor = "Black";
        private int _CustomerPrintingMode = 2;
        private int _CheckOutPrintingMode = 2;
        private bool _FlagPrintCheckOutCompanyLogo = false;
        private bool _FlagPrintCheckOutCompanyInfo = true;
        private bool _FlagPrintCheckOutOrderSummary = true;
        private bool _FlagPrintCheckOutWelcomeInfo = true;

        bool _FlagPrintProductName2 = true;
        bool _FlagKitchenReceiptHeader = true;
        private Dictionary<string, string> Holidays = new Dictionary<string, string>();
        private string TakeoutTerminalNumber = string.Empty;
        /// <summary>
        /// Read from configuration when the instance is created, defaulting to false.
        /// </summary>
        private bool FlagShowDiscountNameOnCheckOutReceipt = BELVANIA.Business.AppConfiguration.GetValue("FlagShowDiscountNameOnCheckOutReceipt", false);
        #endregion
        Company _Company = null;
        #region 底部问候语
        /// <summary>
        /// 付款方式
        /// </summary>
        List<Settlement> _settlement = null;

        private string _WelcomeInfo1 = string.Empty;
        private string _WelcomeInfo2 = string.Empty;
        #endregion



        private Font _FontTableNumber = new Font("Calibri", 14, FontStyle.Bold);//打印单头台号的字体
        private Font _FontBodyKitchen = new Font("Calibri", 11);//厨房单菜名，数量的字体内容
        private Font _FontBodyCustomer = new Font("Calibri", 11);//打印给用户的单产品信息正文
        private float ComboItemFontSize = 0.6f;//子项的字体大小
        private Font _FontItemList = new Font("Calibri", 11);//打印给用户的单产品信息正文
        private Font _FontBodyLabel = new Font("Calibri", 11);//打印给用户的单左侧，单头，备注等信息的字体
        private Font _FontFishTitle = new Font("Calibri", 14, FontStyle.Bold);
        private Font _FontFishBody = new Font("Calibri", 14);
        private string _SplitLine = "============================================";
        private string _RePrintSplitLine = "********************************************";
        private string _KitchenReceiptSplitLine = "============================================";
        private string _TakeoutStartSplitLine = "**************to go*************";
        private string _TakeoutEndSplitLine = "**************to go*************"; private string _RecallSplitLine = "---------------Cancelled------------------";
        private string _FishSummerySplitLine = "============================================";
        private string _PaymentChangeSplitLine = "---------------Payment Summary------------------";
        
        string _OrderLineNumberFiledName = "SequenceNumber";
        bool _FlagPrintOrderLineNumber = true;
        /// <summary>
        /// Copied from the parent into every child Print instance, so SetPrinters alone does not
        /// supply it.
        /// </summary>
        string _ICConnstring = string.Empty;
    }
}
