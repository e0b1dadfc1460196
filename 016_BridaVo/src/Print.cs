/*
 * Runs a polling print service for orders placed on mobile devices. The constructor loads the
 * terminals, store, printer mappings and print engine, caches two price lists, and then loops
 * until the print engine reports a connection error. On each pass it can show pending notices,
 * process held-item, table-move and new-order queues from the local database, and drain the print
 * engine's batch queue. New orders are saved to both the console and the local database, printed
 * as confirmation lists and per-printer kitchen tickets, and then either settled against a gift
 * card or recorded as an open table. No more than once every two seconds, and only when no earlier
 * run is still active, a background thread runs Sync for sold-out flags, registration checks, data
 * sync, customer levels and SMS reminders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using BELVANIA.PrintEnginee;
using System.IO;
using System.Windows.Forms;

namespace BridaVo
{
    /// <summary>
    /// All state lives in this one instance. The constructor blocks its caller for as long as the
    /// service runs, so this object is meant to be created on the thread that hosts the service and
    /// nowhere else.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// Server object built in Print_Load from the local store and the register. It is used to
        /// check registration over the net, clear shop data, send SMS messages and send checkout
        /// messages, and it is passed to Sync.
        /// </summary>
        Velrebex.Server BridaVo;
        /// <summary>
        /// Sets every field to a known default, runs Print_Load, and when that succeeds enters the
        /// endless service loop. The constructor returns in only two cases: Print_Load returns
        /// false, or PrintByBatch returns "ConnError". An exception from Print_Load after its
        /// terminal checks is not caught here and reaches the caller.
        /// </summary>
        public Print()
        {
            // These references stay null if Print_Load returns false at the local or console
            // terminal check, so nothing may use them outside the loop that runs only after a
            // successful load.
            this.LocalTerminal = null;
            this.ConsoleTerminal = null;
            this.LocalStore = null;
            this.BridaVo = null;
            this.PrinterMappings = null;
            // Cursor passed as @ID to Mobile_SentToKitchen. CheckMobile resets it to 0 before each
            // batch and sets it to the processed row's ID after a successful one.
            this.ID = 0;

            // Default order style. Print_Load replaces it with the Mobile.OrderStyle setting. The
            // value 89 switches order lookup from table to customer session and settles the order
            // against the customer's gift card.
            this.OrderStyle = 2;
            this.stime = DateTime.Now;

            // Stays null until Print_Load creates it, which is why the loop checks for null before
            // writing the service status through it.
            sync = null;
            issyncing = false;


            // Seeding these timestamps with the start time delays the first time-gated actions.
            // CheckBridaVo first runs after 60 seconds, and a printer-error popup first appears
            // after 300 seconds.
            checktime = DateTime.Now;
            // Holds the last error text from printer checking or PrintByBatch. ShowInfo shows it
            // and then clears it.
            PrinterErrors = string.Empty;
            LastShowTime = DateTime.Now;
            // Queue of orders whose notice ShowInfo shows, oldest first, one per call.
            infos = new List<SalesOrder>();
            // A single notice form is created once and reused. ShowInfo and CheckOrderInfo only
            // re-activate it while it is visible, so at most one notice is on screen at a time.
            frminfo = new frmInfo();
            // Lead time in minutes used by CheckTakeOut. Print_Load may override it with the
            // PickupOrderPrintTime setting.
            PickupOrderPrintTime = 5;
            // Start value for the 15-second gate in SetSoldOut.
            SetSoldOutTime = DateTime.Now;

            // Sent as @Action to Get_WarningBySms. It is 0 for the first query and then switched
            // to 1.
            Action_WarningBySms = 0;
            WarnBySmsTime = DateTime.Now;
            // Start value for CalcCustomerLevel's interval, so the first level calculation waits a
            // full interval after startup.
            startime = DateTime.Now;

            // Nothing runs when the local or console terminal cannot be found. The constructor
            // then simply returns.
            if (Print_Load())
            {
                // Both price caches need LocalTerminal's connection string, so they can only load
                // after Print_Load has set it.
                InitMemberPrice();
                InitWingRoomPrice();

                // Both flags are read once before the loop, so changing MobileEnabled or
                // FlagIsServerNeedShowWarnMsg only takes effect after a restart.
                bool Enabled = AppConfiguration.GetValue("MobileEnabled", false);
                bool IsShowMsg = AppConfiguration.GetValue("FlagIsServerNeedShowWarnMsg", false);
                DateTime SyncTime = System.DateTime.Now;
                // A pass sleeps about 300 ms when mobile polling is enabled (two sleeps around
                // CheckMobile plus the one at the end) and about 100 ms otherwise.
                while (true)
                {
                    // Notice display failures are swallowed so that a broken form cannot stop
                    // printing.
                    if (IsShowMsg)
                    {
                        try { ShowInfo(); }
                        catch { }
                    }
                    try
                    {
                        if (Enabled)
                        {
                            // The short pauses space out the database polls that CheckMobile and
                            // CheckOrderInfo run on every pass.
                            System.Threading.Thread.Sleep(100);
                            CheckMobile();
                            System.Threading.Thread.Sleep(100);
                            if (IsShowMsg)
                            {
                                // Customer requests from Mobile_GetCommand are checked only when
                                // both mobile polling and warning display are switched on.
                                CheckOrderInfo();
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        string MessageToShow = string.Empty;
                        // PrintByBatch works through the engine's pending print jobs and returns
                        // an error text. That text becomes PrinterErrors, which ShowInfo later
                        // displays and clears.
                        PrinterErrors = PrintEnginee.PrintByBatch(out MessageToShow);

                        // A connection error from the print engine is the only condition that ends
                        // the loop, and with it the constructor.
                        if (PrinterErrors == "ConnError")
                        {
                            break;
                        }
                        if (sync != null)
                        {
                            // The status is written on every pass that reaches this point without
                            // an exception.
                            sync.SaveValueToConfig("PrintServiceStatus", "1");
                        }

                    }
                    catch { }

                    try
                    {
                        // SyncTime only moves forward when a thread actually starts. While a sync
                        // is still running, this check passes on every pass and waits for
                        // issyncing to clear.
                        if ((DateTime.Now - SyncTime).TotalSeconds > 2)
                        {
                            // issyncing is set here on the loop thread and cleared at the end of
                            // Sync on the worker thread. This keeps a second Sync from starting
                            // while one is still running.
                            if (issyncing == false)
                            {
                                issyncing = true;
                                // A new thread is created for each run. Sync therefore runs at the
                                // same time as the loop and shares fields with it, such as
                                // Register, sync and the timestamps.
                                System.Threading.Thread t = new System.Threading.Thread(Sync);
                                t.Start();
                                SyncTime = System.DateTime.Now;
                            }
                        }
                    }
                    catch { }
                    // Fixed pause at the end of every pass, whichever branches ran.
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Print engine that renders and queues all receipts and tickets. Print_Load gives it the
        /// printer mappings and the register before any printing starts.
        /// </summary>
        private BELVANIA.PrintEnginee.Print PrintEnginee;
        /// <summary>
        /// Registration object. Print_Load runs Check on it once. Its IsReg, FlagSms and
        /// CheckNetStatus values control syncing, SMS sending and the net-shop clearing.
        /// </summary>
        private BELVANIA.Business.GiftCardService.Register Register;
        /// <summary>
        /// The local terminal, whose connection string is used for the mobile queues, order
        /// lookups, product reads and UsedTable writes.
        /// </summary>
        private Terminal LocalTerminal;
        /// <summary>
        /// The console terminal, which holds gift cards and settlements and receives sold-out
        /// updates. Orders and items are saved to it as well as to the local database.
        /// </summary>
        private Terminal ConsoleTerminal;
        private Store LocalStore;
        /// <summary>
        /// Every printer lookup in this class matches LogicPrinter.Id against a product's
        /// PrinterID, PrinterID2 or PrinterID3, or against a table's ProductListPrinterID.
        /// </summary>
        private List<PrinterMapping> PrinterMappings;
        /// <summary>
        /// See the constructor. Its value only matters between two calls of CheckMobile.
        /// </summary>
        private int ID;

        private int OrderStyle;
        private DateTime stime;

        //Sync
        Sync sync;
        /// <summary>
        /// True while a Sync thread is running.
        /// </summary>
        bool issyncing;

        /// <summary>
        /// Time of the last CheckBridaVo run, used as a 60-second gate.
        /// </summary>
        DateTime checktime;
        string PrinterErrors;
        /// <summary>
        /// Time a printer error was last shown, used as a 300-second gate.
        /// </summary>
        DateTime LastShowTime;
        List<SalesOrder> infos;
        /// <summary>
        /// Notice form shared by ShowInfo and CheckOrderInfo.
        /// </summary>
        frmInfo frminfo;
        /// <summary>
        /// Minutes before pickup at which CheckTakeOut sends a takeout order's unsent items.
        /// </summary>
        int PickupOrderPrintTime;
        DateTime SetSoldOutTime;

        /// <summary>
        /// 0 until the first Get_WarningBySms query, then 1.
        /// </summary>
        int Action_WarningBySms;
        DateTime WarnBySmsTime;
        /// <summary>
        /// Time of the last customer level calculation. It is refreshed both before and after the
        /// calculation.
        /// </summary>
        DateTime startime;
        /// <summary>
        /// Loads the prices of the first price type whose name matches the LIKE pattern in the
        /// query. They go into the cache as a ProductID-to-price dictionary under "MemberPrice",
        /// with the type id under "MemberPriceTypeID". When no row matches, an empty dictionary and
        /// 0 are cached. When the database cannot be reached, the cache is left as it was.
        /// </summary>
        public void InitMemberPrice()
        {
            try
            {
                int ProductPriceTypeID = 0;
                Dictionary<int, decimal> MemberPrice = new Dictionary<int, decimal>();
                SqlServer db = new SqlServer();
                // LocalTerminal is not null here because the constructor only calls this after
                // Print_Load succeeded.
                if (db.IsConn(this.LocalTerminal.ConnectionString))
                {
                    db.CmdText = "select ProductID,Price,ProductPriceTypeID from ProductPrice where ProductPriceTypeID =(select top 1 ProductPriceTypeID from dbo.ProductPriceTypes where ProductPriceTypeName like N'%会员%')";
                    System.Data.DataRow[] rows = db.GetRows();
                    foreach (System.Data.DataRow row in rows)
                    {
                        // A bad row is logged and skipped without losing the rest. A duplicate
                        // ProductID makes Dictionary.Add throw, so the first price read for that
                        // product is kept.
                        try
                        {
                            // Every row comes from the same price type because of the subquery, so
                            // overwriting this on each row still leaves the right id.
                            ProductPriceTypeID = System.Convert.ToInt32(row["ProductPriceTypeID"]);
                            MemberPrice.Add(System.Convert.ToInt32(row["ProductID"]), System.Convert.ToDecimal(row["Price"]));
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message, "App.SetMemberPrices");
                        }
                    }
                    // Cached under fixed keys that other code reads. Renaming a key breaks those
                    // readers.
                    Cache.Set("MemberPrice", MemberPrice);
                    Cache.Set("MemberPriceTypeID", ProductPriceTypeID);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.InitMemberPrices");
            }
        }

        /// <summary>
        /// Same steps as InitMemberPrice, using a different name pattern and the cache keys
        /// "WingRoomPrice" and "WingRoomPriceTypeID". The subquery here has no top 1, so it depends
        /// on the pattern matching a single price type. Any SQL error is logged by the outer catch,
        /// and the cache is then left unset.
        /// </summary>
        public void InitWingRoomPrice()
        {
            try
            {
                int ProductPriceTypeID = 0;
                Dictionary<int, decimal> WingRoomPrice = new Dictionary<int, decimal>();
                SqlServer db = new SqlServer();
                if (db.IsConn(this.LocalTerminal.ConnectionString))
                {
                    db.CmdText = "select ProductID,Price,ProductPriceTypeID from ProductPrice where ProductPriceTypeID =(select ProductPriceTypeID from dbo.ProductPriceTypes where ProductPriceTypeName like N'%厢房%')";
                    System.Data.DataRow[] rows = db.GetRows();
                    foreach (System.Data.DataRow row in rows)
                    {
                        try
                        {
                            ProductPriceTypeID = System.Convert.ToInt32(row["ProductPriceTypeID"]);
                            WingRoomPrice.Add(System.Convert.ToInt32(row["ProductID"]), System.Convert.ToDecimal(row["Price"]));
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message, "App.SetWingRoomPrice");
                        }
                    }
                    // When the database was reachable, an empty dictionary and type id 0 are still
                    // cached if no rows match.
                    Cache.Set("WingRoomPrice", WingRoomPrice);
                    Cache.Set("WingRoomPriceTypeID", ProductPriceTypeID);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.InitWingRoomPrice");
            }
        }

        /// <summary>
        /// Returns false only when the local or console terminal cannot be found. Once past those
        /// checks it always returns true; an exception in a later step, other than the net-shop
        /// clearing, escapes to the constructor. The order matters: the connection pool must know
        /// both terminals before the store, price types, print engine and Sync are built.
        /// </summary>
        bool Print_Load()
        {
            #region Initialize

            {
                // GetLocalTerminal returns null when this machine is not a configured terminal,
                // which ends the start-up.
                this.LocalTerminal = Terminal.GetLocalTerminal();
                bool IsLocal = !(this.LocalTerminal == null);
                Utility.WriteLog("IsLocalTerminalNumber." + IsLocal, "MobilePrint.Print");
                if (!IsLocal) { return false; }

                // The console terminal is required because orders, settlements and gift cards are
                // written there.
                this.ConsoleTerminal = Terminal.GetConsoleTerminal();
                if (this.ConsoleTerminal == null)
                {
                    Utility.WriteLog("NOT FIND ConsoleTerminal." + IsLocal, "MobilePrint.Print");
                    return false;
                }

                // These static pool fields are written before anything else is built, so that
                // later components can resolve terminals by number. ConsoleTerminalNumner is the
                // field's actual name.
                BELVANIA.ConnectionPool.ConnectionPool.ConsoleTerminalNumner = this.ConsoleTerminal.TerminalNumber;
                BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber = this.LocalTerminal.TerminalNumber;

                // Both terminals are registered in the pool by terminal number.
                // SetICConnectionString below is given a terminal number, not a connection string.
                BELVANIA.ConnectionPool.ConnectionPool.Add(this.ConsoleTerminal.TerminalNumber, this.ConsoleTerminal.ConnectionString);
                BELVANIA.ConnectionPool.ConnectionPool.Add(this.LocalTerminal.TerminalNumber, this.LocalTerminal.ConnectionString);
                // The local store's Id and StoreCode are stamped on every order and item and
                // passed to the server and Sync objects.
                this.LocalStore = new Store().GetLocalStore();
                Dictionary<int, ProductPriceType> types = new ProductPriceItem().GetProductPriceTypes();
                // All price types go into the cache under "ProductPriceType" for other readers.
                Cache.Set("ProductPriceType", types);


                //Mobile OrderStyle
                this.OrderStyle = AppConfiguration.GetValue("Mobile.OrderStyle", 2);

                //Pickup Time
                this.PickupOrderPrintTime = AppConfiguration.GetValue("PickupOrderPrintTime", this.PickupOrderPrintTime);


                //Inital PrinterMappings
                List<string> installprinters = new List<string>();
                // Names of the printers installed in Windows, used below to check each mapping's
                // physical printer.
                for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
                {
                    installprinters.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
                }

                // Builds one mapping per logical printer from the saved printer file (see
                // GetMappings).
                this.PrinterMappings = GetMappings();

                foreach (BELVANIA.PrintEnginee.PrinterMapping pm in this.PrinterMappings)
                {
                    // A mapping whose physical printer is not installed only sets the warning text
                    // and writes a log entry. Start-up goes on, and that printer's jobs are still
                    // routed to it. Several bad mappings all write the same message.
                    if (!installprinters.Contains(pm.PhysicalPrinter))
                    {
                        this.PrinterErrors = "打印机配置不正确，移动设备点餐将无法打印！请重新配置打印机！";
                        Utility.WriteErrorLog(this.PrinterErrors, "MobilePrint.PrintEnginee.PrinterSettings");
                    }
                }


                //Register
                this.Register = new BELVANIA.Business.GiftCardService.Register();
                // The register must be checked before SetPrinters, which receives it.
                this.Register.Check();
                //Print Builder

                this.PrintEnginee = new BELVANIA.PrintEnginee.Print();
                // The engine gets the same mapping list this class uses for routing, so both sides
                // agree on logical printer ids.
                this.PrintEnginee.SetPrinters(this.PrinterMappings, this.Register);
                this.PrintEnginee.SetICConnectionString = this.ConsoleTerminal.TerminalNumber;

                // Start-up housekeeping on the print engine, done before the loop starts calling
                // PrintByBatch.
                this.PrintEnginee.CheckPrintingJobTimeout();
                this.PrintEnginee.ClearPrintTimeLog();

                this.PrintEnginee.IsStop = true;


                //Velrebex.Server
                this.BridaVo = new Velrebex.Server(this.LocalStore, this.Register);

                //Sync
                this.sync = new Sync(this.LocalStore.StoreCode, this.BridaVo, this.Register, this.ConsoleTerminal);

                //清除网上别的门店的销售信息
                try
                {
                    // Defaults to true, so the clearing step runs on first start until it succeeds
                    // once.
                    bool ClearNetShopData = AppConfiguration.GetValue("ClearNetShopData", true);
                    if (ClearNetShopData)
                    {
                        // CheckRegisterByNet runs first because CheckNetStatus is read right after
                        // it.
                        this.BridaVo.CheckRegisterByNet(this.Register.IsReg);
                        if (this.Register.CheckNetStatus == 1)
                        {
                            // With net status 1, other shops' sales data is cleared from the
                            // database, and the SQL in SetSyncToServerFlag.txt (next to the
                            // executable, read as UTF-8) is then executed.
                            this.BridaVo.ClearDataBase();
                            string file = Application.StartupPath + @"\SetSyncToServerFlag.txt";
                            string sql = System.IO.File.ReadAllText(file, System.Text.Encoding.UTF8);
                            SynchronizationDAL.ExecSql(sql);
                            // The setting is saved as false only after every step above succeeded.
                            // If the file is missing or the SQL fails, the catch skips this line
                            // and the clearing runs again on the next start.
                            new AppConfiguration().Save("ClearNetShopData", false);
                        }
                    }
                }
                catch { }
                // Reached even when the printer check or the net-shop clearing failed. Those
                // problems are only logged or swallowed.
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Runs once per loop pass. It first handles held-time items and table moves, then asks
        /// Mobile_SentToKitchen for the next order batch and turns it into a saved, printed order
        /// through doByDataSet. After a successful batch it stores that batch's ID and calls itself
        /// to fetch the next one, so a backlog is worked through in one pass. Each nested call runs
        /// CheckHoldTime and CheckMoveTable again.
        /// </summary>
        private void CheckMobile()
        {
            SqlServer db = new SqlServer();
            try
            {
                // When the local database is unreachable the whole pass is skipped silently, and
                // nothing is logged.
                if (!db.IsConn(this.LocalTerminal.ConnectionString)) { return; }

                // Held-item and table-move errors are logged separately, so either one failing
                // does not stop order processing.
                try
                {
                    CheckHoldTime(); //Check HoldTime
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message + " sqlErr:" + db.Error, "App.CheckHoldTime");
                }
                try
                {
                    CheckMoveTable(); //移台
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message + " sqlErr:" + db.Error, "App.CheckMoveTable");
                }

                #region CheckOrder
                // The stored procedure receives the last processed ID and the order style and
                // returns the order header, its details and its options as three tables.
                db.CmdText = "[Mobile_SentToKitchen]";
                db.Param("@ID", this.ID);
                db.Param("@OrderStyle", this.OrderStyle);

                #region 主从设置
                // The result holds three tables, in order: header, detail and option rows.
                System.Data.DataSet ds = db.GetDataSet();
                // The cursor is cleared before processing. If doByDataSet fails, the next call
                // sends 0 again.
                this.ID = 0;
                if (ds == null || ds.Tables.Count == 0) { return; }
                // On success the first header row's ID becomes the new cursor, and the recursion
                // fetches the next batch.
                if (this.doByDataSet(ds))
                {
                    int.TryParse(ds.Tables[0].Rows[0]["ID"].ToString(), out this.ID);
                    this.CheckMobile();
                }
                #endregion 主从设置

                #endregion CheckOrder
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " sqlErr:" + db.Error, "App.CheckMobile");
            }
        }

        /// <summary>
        /// Turns one mobile batch into order changes. Table 0 is the order header, table 1 the item
        /// rows, table 2 the option rows. True means the batch was handled: it was empty, a paid
        /// checkout, a reprint or a normal order. False means the table was missing, a new order
        /// could not be created, the gift card balance was too low, saving or printing kept
        /// failing, or an exception was caught.
        /// </summary>
        bool doByDataSet(System.Data.DataSet ds)
        {

            // Indexing three tables assumes the procedure always returns all three. A shorter
            // result throws before the try below and is caught in CheckMobile.
            System.Data.DataTable order = ds.Tables[0];
            System.Data.DataTable detail = ds.Tables[1];
            System.Data.DataTable options = ds.Tables[2];

            bool HasOrder = order.Rows.Count > 0;
            // A batch with neither a header nor item rows counts as handled.
            if (detail.Rows.Count <= 0 && !HasOrder)
            {
                return true;
            }

            try
            {
                bool HasOption = options.Rows.Count > 0;

                // Sub-items are detail rows whose ParentItemID is not the empty GUID. GetItemByRow
                // only searches for children when this is true.
                bool HasSubItem = (detail.Select("ParentItemID<>'00000000-0000-0000-0000-000000000000'").Length > 0);
                #region GET AND SET ORDER AND DETAIL
                //OrdeId
                System.Data.DataRow[] rows = order.Select();
                // Only the first header row is read. Every field below comes from rows[0].
                string OrderID = string.Format("{0}", rows[0]["OrderID"]);

                Guid CustomerID = Guid.Empty;
                // SessionID is parsed as the customer GUID. When it does not parse, CustomerID
                // stays Guid.Empty.
                Guid.TryParse(string.Format("{0}", rows[0]["SessionID"]), out CustomerID);

                //TableID
                int TableID = 0;
                // The leading "0" makes DBNull or an empty value parse as 0. For example "12"
                // becomes "012", which parses as 12, and an empty value becomes "0". A negative
                // value such as "-5" becomes "0-5", which fails to parse and leaves 0.
                int.TryParse(string.Format("0{0}", rows[0]["TableID"]), out TableID);
                // A missing or invalid table id falls back to table 1.
                if (TableID < 1) TableID = 1;
                // The same "0" prefix applies to these ids. Text that is not a number makes
                // Convert.ToInt32 throw, and the batch returns false through the outer catch.
                int UserID = System.Convert.ToInt32(string.Format("0{0}", rows[0]["UserID"]));
                int SalesUserID = System.Convert.ToInt32(string.Format("0{0}", rows[0]["SalesUserID"]));
                int OpenTableUserID = System.Convert.ToInt32(string.Format("0{0}", rows[0]["OpenTableUserID"]));
                int NumberOfPeople = System.Convert.ToInt32(string.Format("0{0}", rows[0]["NumberOfPeople"]));


                string DataTerminal = "移动设备";
                // OtherInfo is the free-text field that carries paid markers, reprint commands and
                // the "不打印" (no print) marker checked further down.
                string Priority = string.Format("{0}", rows[0]["OtherInfo"]);
                Table table = new Table();
                // A table id with no matching table ends the batch as failed, so nothing is saved.
                table = table.Get(TableID);
                if (table == null)
                {
                    Utility.WriteErrorLog("读取台信息错误", "App.CheckMobile.GetTable.ID." + TableID);
                    return false;
                }

                #region Check Paied

                SalesOrder paidOrder = null;
                // The paid marker has the form "<label>:<code>". For example "已支付:2" splits into
                // two parts and takes the paid path with code 2. Text without exactly one
                // colon-separated pair falls through to normal ordering.
                string[] items = Priority.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length == 2)
                {
                    // The paid path looks the order up by table even in style 89, and returns true
                    // even when no order is found, which consumes the batch.
                    if (items[0] == "已支付")
                    {
                        paidOrder = GetOrder(TableID);
                        if (paidOrder != null)
                        {
                            // The ids from the batch are copied onto the existing order in the
                            // same way as for new items further down.
                            if (SalesUserID > 0) paidOrder.SalesUserID = SalesUserID;
                            if (paidOrder.OpenTableUserID < 1)
                            {
                                if (OpenTableUserID > 0)
                                    paidOrder.OpenTableUserID = OpenTableUserID;
                                else
                                    paidOrder.OpenTableUserID = UserID;
                            }
                            paidOrder.CashierID = UserID;
                            paidOrder.ActionUserID = UserID;
                            // The settlement is made for the whole displayed received amount, and
                            // paid equals amount, so MakeSettlement records zero change.
                            decimal amount = paidOrder.ShowTotalReceived;

                            // Code 2 adds a settlement of type 15 and code 3 a settlement of type
                            // 2. Any other code adds no settlement, but the order is still checked
                            // out with whatever settlements it already has. A code that is not a
                            // number throws and fails the batch.
                            switch (System.Convert.ToInt32(items[1]))
                            {
                                case 2: //微信 
                                    Settlement s2 = MakeSettlement(15, paidOrder, amount, amount);
                                    if (paidOrder.Settlements == null) paidOrder.Settlements = new List<Settlement>();
                                    paidOrder.Settlements.Add(s2);
                                    break;
                                case 3: //支付宝
                                    Settlement s3 = MakeSettlement(2, paidOrder, amount, amount);
                                    if (paidOrder.Settlements == null) paidOrder.Settlements = new List<Settlement>();
                                    paidOrder.Settlements.Add(s3);
                                    break;
                                default:
                                    break;
                            }
                            // Settles the order on the console and local databases, and may add a
                            // rounding settlement (see SalesOrderCheckOut).
                            this.SalesOrderCheckOut(paidOrder, paidOrder.Settlements);
                            this.BridaVo.SendCheckoutMessageToCustomerByWx(paidOrder);
                            // The checkout receipt goes only to the first mapping whose logical
                            // printer type is 1. With no such mapping, nothing is printed.
                            foreach (PrinterMapping pm in this.PrinterMappings)
                            {
                                if (pm.LogicPrinter.PrinterType == 1)
                                {
                                    PrintEnginee.PrintByCheckOut(paidOrder, paidOrder.Settlements, pm);
                                    break;
                                }
                            }
                        }
                        // Paid batches stop here. Their items are not saved or sent to the
                        // kitchen.
                        return true;
                    }
                }
                #endregion Check Paied
                // PrintItems collects clones of everything added in this batch. They are saved as
                // sent and printed, while the order itself may already hold earlier items.
                bool IsNewOrder = true;
                List<SalesOrderItem> PrintItems = new List<SalesOrderItem>();
                SalesOrder newOrder1 = null;
                // Style 89 keeps one open order per customer session; every other style keeps one
                // per table.
                if (this.OrderStyle == 89)
                {
                    newOrder1 = GetOrder(CustomerID);
                }
                else
                {
                    newOrder1 = GetOrder(TableID);
                }
                // No open order means a new one is built for the table, with dine-in dispatch.
                if (newOrder1 == null)
                {
                    IsNewOrder = true;
                    Utility.WriteLog(string.Format("{0}是空台,下新单", table.Name), "App.CheckMobile.GetOrder");

                    // The new order's id is a millisecond timestamp, and its server and terminal
                    // are the local terminal.
                    newOrder1 = GetNewSalesOrderForMobile(table, UserID, OpenTableUserID, DispatchMode.DINING);
                    if (newOrder1 == null)
                    {
                        Utility.WriteErrorLog("创建新订单错误", "App.CheckMobile.GetNewSalesOrderForMobile.ID." + TableID);
                        return false;
                    }
                    // The mobile order id is only used when the generated id is shorter than seven
                    // characters.
                    if (newOrder1.Id.Length < 7)
                    {
                        newOrder1.Id = OrderID;
                    }
                    // In style 89 the session customer is always attached, even when it is
                    // Guid.Empty. Other styles attach it only when one was supplied.
                    if (this.OrderStyle == 89)
                    {
                        newOrder1.CustomerID = CustomerID;
                        newOrder1.Customer = new Customer().Get(CustomerID);
                    }
                    else
                    {
                        if (CustomerID != Guid.Empty)
                        {
                            newOrder1.CustomerID = CustomerID;
                            newOrder1.Customer = new Customer().Get(CustomerID);
                        }
                    }

                    //绑定默认产品
                    if (table.DefaultProductCount > 0)
                    {
                        Utility.WriteLog(string.Format("台：{0} 绑定了默认产品:{1}", table.Name, table.DefaultProductCount), "App.CheckMobile.NewSalesOrder.DefaultProduct");
                        try
                        {
                            // Each default product bound to the table is added at its list price
                            // with the quantity from the binding row and a fresh GUID. If
                            // GetProduct returns null for one product, the exception skips all
                            // remaining defaults.
                            rows = table.DefaultProduct.Select();
                            foreach (System.Data.DataRow row in rows)
                            {
                                int ProductID = System.Convert.ToInt32(row["ProductID"]);
                                Product product = this.GetProduct(ProductID);
                                DateTime dtn = DateTime.Now;
                                SalesOrderItem m = new SalesOrderItem(product);
                                // Default items get a new GUID because they do not come from a
                                // mobile detail row.
                                m.ChangeGuid(Guid.NewGuid());
                                m.ParentOrderItemGuid = Guid.Empty;
                                m.OpenItem = product.Name;
                                m.UserID = UserID;
                                m.ServerUserID = UserID;
                                m.StoreID = this.LocalStore.Id;
                                m.ShiftID = 1;
                                m.TerminalID = this.LocalTerminal.TerminalID;
                                m.OrderDate = dtn;
                                m.OrderTime = dtn;
                                m.Quantity = System.Convert.ToDecimal(row["Quantity"]);
                                m.UnitPrice = product.Price;
                                m.SalesCategoryID = 1;
                                m.DeletionReasonID = 0;
                                m.SeatNumber = 0;
                                m.FlagToGo = false;
                                m.SalesOrderID = newOrder1.Id;
                                m.RelatedSalesOrder = newOrder1;
                                m.Server = newOrder1.Server;
                                m.FlagMobile = true;

                                m.CalculateSelf();
                                decimal detailAmount = m.SalesAmount;
                                // The line number must be set to the current maximum before
                                // AddOrderItem, which uses it for the new item. Reversing the two
                                // calls numbers the item wrongly.
                                newOrder1.SetOrderLineNumber(newOrder1.GetMaxLineNumber());
                                newOrder1.AddOrderItem(m);
                                // A clone goes into PrintItems so later quantity changes to the
                                // order's copy do not change what is printed and saved.
                                PrintItems.Add(m.Clone());
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here skips the remaining default products but keeps the
                            // order going.
                            Utility.WriteErrorLog(ex.Message, "App.CheckMobile.doByDataSet.SetDefaultProduct");
                        }
                    }

                }
                else
                {
                    // An existing open order is extended. Default products are not added again.
                    IsNewOrder = false;
                    Utility.WriteLog(string.Format("{0} 下有订单:", newOrder1.Id), "App.CheckMobile.doByDataSet.GetOrder");

                }
                //绑定备注
                newOrder1.Priority = Priority;

                // The note is logged through the error log whenever it is present.
                if (newOrder1.Priority.Length > 0)
                {
                    Utility.WriteErrorLog(string.Format("台:{0} 此次下单:{1} 有特别信息:{2}", table.Name, newOrder1.Id, newOrder1.Priority), "App.CheckMobile.doByDataSet.CheckPriority");
                }

                //绑定人數
                if (NumberOfPeople > 0)
                {
                    // The people count sets the quantity of the table's location-fee products
                    // (FlagBeLocationFee 'True'). For example, 4 people and location-fee product
                    // 101 give quantity 4, in both the order and the print list. This also runs
                    // for existing orders.
                    Utility.WriteLog(string.Format("台:{0} 此次下单:{1} 有人数:{2}", table.Name, newOrder1.Id, NumberOfPeople), "App.CheckMobile.doByDataSet.CheckNumberOfPeople");
                    try
                    {
                        if (table.DefaultProductCount > 0)
                        {
                            Utility.WriteLog(string.Format("台:{0} 绑定有默认产品:{1} ", table.Name, table.DefaultProductCount), "App.CheckMobile.DefaultProductCount");
                            // Only default products flagged as location fees are matched. Other
                            // default products keep their bound quantity.
                            rows = table.DefaultProduct.Select("FlagBeLocationFee='True'");
                            Utility.WriteLog(string.Format("台:{0} 绑定的餐位费数:{1} ", table.Name, rows.Length), "App.CheckMobile.LocationFee");

                            if (rows.Length > 0)
                            {
                                foreach (System.Data.DataRow row in rows)
                                {
                                    int ProductID = System.Convert.ToInt32(row["ProductID"]);
                                    // Only the first item with that ProductID is changed in each
                                    // list.
                                    foreach (SalesOrderItem item in newOrder1.Items)
                                    {
                                        if (item.ProductID == ProductID)
                                        {
                                            item.Quantity = NumberOfPeople;
                                            item.CalculateSelf();
                                            decimal detailAmount = item.SalesAmount;
                                            break;
                                        }
                                    }
                                    foreach (SalesOrderItem item in PrintItems)
                                    {
                                        if (item.ProductID == ProductID)
                                        {
                                            item.Quantity = NumberOfPeople;
                                            item.CalculateSelf();
                                            decimal detailAmount = item.SalesAmount;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "App.Mobile.SetDefaultProduct.NumberOfPeople");
                    }
                }


                // The batch's people count is written even when it is 0, replacing any earlier
                // count.
                newOrder1.NumberOfPeople = NumberOfPeople;

                // Only top-level rows (empty ParentItemID) are read here, oldest first. Their
                // children are attached inside GetItemByRow.
                System.Data.DataRow[] NoParent = ds.Tables[1].Select("ParentItemID='00000000-0000-0000-0000-000000000000'", "CreateTime ASC");
                foreach (System.Data.DataRow row in NoParent)
                {
                    // Builds the item with its modifiers, combo selections and options, and its
                    // sales amount taken from the row.
                    SalesOrderItem item = GetItemByRow(newOrder1.Id, row, HasOption, HasSubItem, ds);
                    item.RelatedSalesOrder = newOrder1;

                    item.Server = newOrder1.Server;
                    item.Hold = false;
                    decimal detailAmount = item.SalesAmount;

                    newOrder1.SetOrderLineNumber(newOrder1.GetMaxLineNumber());
                    // An item whose GUID is already on the order is not added twice, for example
                    // when the same mobile row arrives again. It is still added to PrintItems, so
                    // it is saved and printed again.
                    if (!newOrder1.Items.Exists(delegate(SalesOrderItem o) { return o.GUID == item.GUID; }))
                    {
                        newOrder1.AddOrderItem(item);
                    }
                    PrintItems.Add(item.Clone());
                    // When the header gave no user, the first item with a user id supplies one. If
                    // none is found, user 1 is used.
                    if (UserID < 1)
                    {
                        if (item.UserID > 0) UserID = item.UserID;
                    }

                }
                if (UserID < 1)
                {
                    UserID = 1;
                }
                // A sales user is only set when the batch gives one. The opening user is filled in
                // only if the order has none yet.
                if (SalesUserID > 0) newOrder1.SalesUserID = SalesUserID;
                if (newOrder1.OpenTableUserID < 1)
                {
                    if (OpenTableUserID > 0)
                        newOrder1.OpenTableUserID = OpenTableUserID;
                    else
                        newOrder1.OpenTableUserID = UserID;
                }

                // The acting user and the cashier become the batch's user, which MakeSettlement
                // later records on settlements.
                newOrder1.ActionUserID = UserID;
                newOrder1.CashierID = UserID;
                // Counts how many times this order has been sent.
                newOrder1.PrintNumber = newOrder1.PrintNumber + 1;


                #region Check Customer

                // When no customer is attached yet, the customer linked to the table is looked up,
                // and that customer's discount is applied if it has one.
                if (newOrder1.CustomerID == Guid.Empty)
                {
                    // GetCustomer returns a Customer with an empty ID when there is none, so the
                    // ID check below is what matters, not the null check.
                    Customer customer = GetCustomer(TableID);
                    if (customer != null && customer.ID != Guid.Empty)
                    {
                        newOrder1.CustomerID = customer.ID;
                        newOrder1.Customer = customer;
                        // A discount id of 0 or less means the customer has no discount, and the
                        // order is left unchanged.
                        int Distid = newOrder1.Customer.GetDiscountID();
                        if (Distid > 0)
                        {
                            newOrder1.DiscountID = Distid;
                            newOrder1.OrderDiscount = new Discount().Get(Distid);
                            newOrder1.calculateDiscount();         //计算折扣率
                        }
                    }
                }
                #endregion Check Customer

                // Two note commands only reprint confirmation lists and return true without saving
                // anything. One reprints the whole order; the other reprints the most recent send.
                if (newOrder1.Priority.Length > 0)
                {
                    newOrder1.ReceiptDateTime = System.DateTime.Now;
                    // Reprints every item of the order, with kitchen lists turned off.
                    if (newOrder1.Priority.IndexOf("重印确认单整张订单产品", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        newOrder1.Priority = "手机重印";
                        PrintItemList(newOrder1, newOrder1.Items, false);
                        return true;
                    }
                    // The last send is the set of items sharing the highest OrderingNumber. For
                    // example, items numbered 1, 1, 2, 2 reprint the two items numbered 2.
                    if (newOrder1.Priority.IndexOf("重印确认单最近一次下的产品", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        newOrder1.Priority = "手机重印 最后下的产品";
                        int maxNumber = 0;
                        foreach (SalesOrderItem im in newOrder1.Items)
                        {
                            if (im.OrderingNumber > maxNumber)
                            {
                                maxNumber = im.OrderingNumber;
                            }
                        }
                        List<SalesOrderItem> lastItems = new List<SalesOrderItem>();
                        foreach (SalesOrderItem im in newOrder1.Items)
                        {
                            if (im.OrderingNumber == maxNumber)
                            {
                                // The clones get fresh GUIDs and are marked unsent, so the printed
                                // copies are not tied to the saved rows.
                                SalesOrderItem ttim = im.Clone();
                                ttim.ChangeGuid(Guid.NewGuid());
                                ttim.SetSentStatus(false);
                                lastItems.Add(ttim);
                            }
                        }
                        PrintItemList(newOrder1, lastItems, false);

                        return true;
                    }
                }

                // Outstanding amount equals the total received minus what is already settled. For
                // example, a total of 120 with 50 already settled leaves 70.
                decimal TotalReceivedAmount = newOrder1.TotalReceivedAmount;

                if (newOrder1.Settlements != null && newOrder1.Settlements.Count > 0)
                {
                    foreach (Settlement settlement in newOrder1.Settlements)
                    {
                        TotalReceivedAmount -= settlement.ReceivedAmount;
                    }
                }

                decimal GiftCardBalance = 0;
                decimal BonusBalance = 0;
                int GiftCardID = 0;
                // Style 89 pays from the customer's latest gift card. The bonus and card balances
                // together must cover the outstanding amount.
                if (this.OrderStyle == 89)//Gift by Member
                {
                    System.Data.DataRow row = GetGiftCardByCustomerID(newOrder1);
                    if (row != null)
                    {
                        int.TryParse(row["GiftCardID"].ToString(), out GiftCardID);
                        decimal.TryParse(row["GiftCardBalance"].ToString(), out GiftCardBalance);
                        decimal.TryParse(row["BonusBalance"].ToString(), out BonusBalance);
                    }
                    // For example, card 50 plus bonus 10 against 70 due returns false before
                    // anything is saved. The batch is then retried on a later pass, because the
                    // cursor was reset.
                    if ((GiftCardBalance + BonusBalance) < TotalReceivedAmount)
                    {
                        return false;
                    }
                }

                // The resolved table id is written back before saving, including the fallback to
                // table 1.
                newOrder1.TableID = TableID;
                // A separate copy with cloned items is saved, so the save cannot change the order
                // used for printing below.
                SalesOrder SaveOrder = newOrder1.Clone();
                foreach (SalesOrderItem im in newOrder1.Items)
                {
                    SaveOrder.Items.Add(im.Clone());
                }

                // Up to ten save attempts, one second apart. m1 counts 9 down to 0 across the
                // attempts, and the tenth failure leaves m1 at 0, so the method returns false.
                int m1 = 10;
                while (m1-- > 0 && this.SaveOrder(SaveOrder, PrintItems, IsNewOrder, false) == false)
                {
                    Utility.WriteErrorLog(m1.ToString(), "App.CheckMobile.SaveOrder.id:" + SaveOrder.Id);
                    if (m1 < 1) return false;
                    System.Threading.Thread.Sleep(1000);
                }

                // The label is set only after saving, so printouts show it while the saved order
                // keeps the local terminal number.
                newOrder1.TerminalNumber = DataTerminal;
                m1 = 10;
                // Retries only when PrintItemList throws. It catches its own errors inside, so
                // most print failures do not come back here.
                while (m1-- > 0)
                {
                    try
                    {
                        PrintItemList(newOrder1, PrintItems, true);
                        break;
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "App.CheckMobile.doByDataSet.PrintItemList.Count." + m1);
                        if (m1 < 1) return false;
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // Kitchen tickets are skipped when the note contains "不打印". Otherwise a clone
                // holding only this batch's items is printed, so earlier items are not sent again.
                if (newOrder1.Priority.IndexOf("不打印", StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    // newOrder2 carries the batch items; newOrder1 is passed alongside so that
                    // note-only reminders can use the full item list.
                    SalesOrder newOrder2 = newOrder1.Clone();
                    newOrder2.Items = PrintItems;
                    m1 = 10;
                    while (m1-- > 0)
                    {
                        try
                        {
                            this.PrintingForMobile(newOrder2, newOrder1);
                            break;
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message, "App.CheckMobile.doByDataSet.PrintingForMobile.Count." + m1);
                            if (m1 < 1) return false;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }

                // Style 89 settles immediately from the gift card. Other styles only mark the
                // table as in use.
                if (this.OrderStyle == 89)
                {
                    this.CheckOut(newOrder1, TotalReceivedAmount, GiftCardBalance, BonusBalance, GiftCardID);
                }
                else
                {
                    // The table is marked as an unfinished purchase for this order in the local
                    // UsedTable table.
                    UsedTable ut = new UsedTable(table.Id, TableStaus.BUY_NOT_FINISHED, this.LocalTerminal.TerminalNumber, newOrder1.Id);
                    ut.TableStatus = TableStaus.BUY_NOT_FINISHED;
                    this.SaveUsedTableForMobile(ut);
                }
                #endregion GET AND SET ORDER AND DETAIL
            }
            catch (Exception ex)
            {
                // Any unexpected error fails the batch. Items already saved or printed before the
                // error stay as they are.
                Utility.WriteErrorLog(ex.Message, "App.CheckMobile.doByDataSet.ERROR:");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns the customer's newest gift card row that is not deleted (highest GiftCardID),
        /// with its gift and bonus balances, from the console database. Returns null when there is
        /// no card or the console is unreachable.
        /// </summary>
        DataRow GetGiftCardByCustomerID(SalesOrder order)
        {
            DataRow row = null;
            SqlServer db = new SqlServer();
            if (db.IsConn(this.ConsoleTerminal.ConnectionString))
            {
                // The customer GUID is formatted straight into the query text.
                db.CmdText = string.Format("Select top 1 GiftCardBalance,BonusBalance,GiftCardID from IntelliConsole.dbo.GiftCard where FlagBeDeleted=0 and [CustomerID]=N'{0}' order by GiftCardID desc", order.CustomerID);
                DataRow[] rows = db.GetRows();

                if (rows != null && rows.Length > 0) row = rows[0];
            }
            return row;
        }

        /// <summary>
        /// Builds an unsaved settlement in currency 1 at rate 1. Change equals paid minus amount,
        /// rounded to two places away from zero; for example, paid 100 against 87.345 gives 12.655,
        /// which rounds to 12.66. The user comes from the order's CashierID, so callers must set
        /// the cashier before calling.
        /// </summary>
        Settlement MakeSettlement(int SettlementTypeID, SalesOrder order, decimal amount,decimal paidAmount)
        {
            Settlement settlement = new Settlement()
            {
                Id = Guid.NewGuid(),
                SettlementTypeID = SettlementTypeID,
                SalesOrderID = order.Id,
                ReceivedAmount = amount,
                CurrencyID = 1,
                ExchangeRate = new decimal(1.0),
                ChangeAmount = System.Convert.ToDecimal(System.Math.Round((decimal)(paidAmount-amount), 2, System.MidpointRounding.AwayFromZero)),
                UserID = order.CashierID,
                TerminalNumber = order.TerminalNumber,
                SettlementDateTime = DateTime.Now
            };
            return settlement;
        }

        /// <summary>
        /// Settles style 89 orders from bonus first and gift balance second. For example, with 70
        /// due, 10 bonus and 80 on the card, it records a type 12 settlement of 10 and then a type
        /// 9 settlement of min(80, 60), which is 60. Each settlement is saved on the console and
        /// paired with a negative card transaction. Any failed save or transaction returns false
        /// before the order is checked out, and a settlement saved earlier in the same call stays
        /// saved.
        /// </summary>
        bool CheckOut(SalesOrder order, decimal TotalReceivedAmount, decimal GiftCardBalance, decimal BonusBalance, int GiftCardID)
        {
            decimal BonusCost = 0;
            List<Settlement> settlements = new List<Settlement>();

            // With no bonus balance, the whole outstanding amount goes to the gift balance.
            if (BonusBalance > 0)
            {
                // Bonus covers as much of the outstanding amount as it can.
                BonusCost = System.Math.Min(BonusBalance, TotalReceivedAmount);
                Settlement s2 = MakeSettlement(12, order, BonusCost, BonusCost);
                s2.GiftCardID = GiftCardID;
                settlements.Add(s2);
                // The settlement is saved first; the card transaction is recorded only after the
                // save succeeds.
                if (s2.Save(ConsoleTerminal.TerminalNumber))
                {
                    // The transaction amount is negative because it is deducted from the card.
                    if (BELVANIA.Business.GiftCard.Function.AddTransaction(s2.GiftCardID, order.CashierID, order.CustomerID, 1, -BonusCost, order.Id))
                    {
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // When bonus already covers the whole amount, no gift card settlement is made.
            if ((TotalReceivedAmount > BonusCost))
            {
                // The gift balance pays the remainder, capped at the card balance. If the card
                // runs short, the order is settled for less than the full amount.
                decimal buy = System.Math.Min(GiftCardBalance, TotalReceivedAmount - BonusCost);
                Settlement s3 = MakeSettlement(9, order, buy, buy);
                s3.GiftCardID = GiftCardID;

                settlements.Add(s3);
                if (s3.Save(ConsoleTerminal.TerminalNumber))
                {
                    if (BELVANIA.Business.GiftCard.Function.AddTransaction(s3.GiftCardID, order.CashierID, order.CustomerID, 1, -buy, order.Id))
                    {
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // The new settlements are added after any that the order already had.
            if (order.Settlements != null)
            {
                order.Settlements.AddRange(settlements);
            }
            else
            {
                order.Settlements = settlements;
            }
            // The order is checked out before the SMS and customer message, so those go out only
            // once settlement is recorded.
            SalesOrderCheckOut(order, order.Settlements);


            // SMS is sent only when the register allows it and the customer has a mobile number.
            // Send failures are swallowed.
            if (this.Register.FlagSms)
            {
                try
                {
                    Customer customer = order.Customer;
                    if (customer != null && customer.ID != Guid.Empty)
                    {
                        string mobile = customer.GetMobile();
                        if (mobile.Length > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("顾客", order.Customer.FullName);
                            dic.Add("性别", order.Customer.SexNick);
                            dic.Add("卡号", order.Customer.CardNumber);
                            // Amount is the outstanding amount just paid.
                            dic.Add("金额", Convert.ToDouble(TotalReceivedAmount).ToString());
                            // Remaining balance is bonus plus gift minus amount due. For example,
                            // 10 + 80 - 70 gives 20.
                            dic.Add("余额", Convert.ToDouble(BonusBalance + GiftCardBalance - TotalReceivedAmount).ToString());
                            this.BridaVo.SendSms(mobile, "Customer.GiftCard.Expense", dic);
                        }
                    }
                }
                catch { }

            }

            // The customer message is sent even when the SMS part failed.
            this.BridaVo.SendCheckoutMessageToCustomerByWx(order);

            return true;
        }

        /// <summary>
        /// Marks an order settled and saves the checkout. When the order is fully settled, it adds
        /// a rounding settlement if needed and derives the people count from item names if none is
        /// set. Checkout is written to the console when it can be reached, and locally when the
        /// order's server is not the console terminal. FlagSynchronized ends true only when the
        /// console checkout succeeded and the order's server is not the console terminal.
        /// </summary>
        public void SalesOrderCheckOut(SalesOrder salesOrder, List<Settlement> settlements)
        {
            // The settlement list is taken as it is passed in. The rounding settlement below is
            // added to this same list, so callers see it too.
            salesOrder.Settlements = settlements;

            // A receipt time more than one day old is treated as stale and replaced with the
            // current time.
            if (salesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                salesOrder.ReceiptDateTime = DateTime.Now;
            }

            salesOrder.Status = SalesOrderStatus.Settled;

            // Split orders are not flagged as settled here, so the rounding and people-count steps
            // are skipped for them.
            if (!salesOrder.FlagSalesOrderSplitted)
            {
                salesOrder.FlagOrderSettled = true;
            }

            if (salesOrder.FlagOrderSettled)
            {
                // A nonzero rounding amount gets a type 14 settlement of its negated value, unless
                // a rounding settlement already exists. This keeps repeated checkouts from adding
                // it twice.
                if ((salesOrder.RoundAmount != decimal.Zero) && (settlements != null))
                {
                    bool flag = true;
                    foreach (Settlement settlement in settlements)
                    {
                        if (settlement.Type == SettlementTypeEnum.RoundAmount)
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        Settlement item = MakeSettlement(14, salesOrder, -salesOrder.RoundAmount, -salesOrder.RoundAmount);
                        settlements.Add(item);
                    }
                }

                // When no people count was given, quantities of items whose names contain one of
                // the configured seat or place product names are added up. For example, an item
                // matching "餐位" with quantity 3 adds 3.
                if (salesOrder.NumberOfPeople < 1)
                {
                    string peopleProduceName = AppConfiguration.GetValue("PeopleProductName", "餐位,餐具,茶位,床位").Trim();
                    // A configured value of two characters or fewer turns the name scan off.
                    if (peopleProduceName.Length > 2)
                    {
                        // Both the ASCII comma and the full-width comma separate names.
                        string[] peopleNames = peopleProduceName.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (SalesOrderItem im in salesOrder.Items)
                        {
                            foreach (string pn in peopleNames)
                            {
                                if (im.ProductName.IndexOf(pn) >= 0)
                                {
                                    // Quantities are truncated to whole people, so 2.5 adds 2.
                                    salesOrder.NumberOfPeople += (int)im.Quantity;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Starts as true and is lowered by the checks below.
            salesOrder.FlagSynchronized = true;
            if (ConsoleTerminal != null && ConsoleTerminal.Connectable == true)
            {
                // The console checkout result decides the flag; the point calculation runs only
                // after a console checkout.
                salesOrder.FlagSynchronized = salesOrder.CheckOut(ConsoleTerminal.TerminalNumber);

                //CALC CUSTOMER POINTS,
                if (AppConfiguration.GetValue("CustomerPointsEnabled", false))
                {
                    salesOrder.CalcCustomerPoints();
                }
            }
            else
            {
                salesOrder.FlagSynchronized = false;
            }
            // Orders served by the console terminal itself are not checked out a second time
            // locally, and their flag is cleared instead.
            if (!salesOrder.Server.Equals(this.ConsoleTerminal.TerminalNumber))
            {
                salesOrder.CheckOut();
            }
            else
            {
                salesOrder.FlagSynchronized = false;
            }
        }

        /// <summary>
        /// Shows the first pending customer request from Mobile_GetCommand in the notice form, with
        /// table, time and text, and puts the customer's name in front of the text when there is
        /// one. While the form is visible it only brings it to the front, so later requests wait.
        /// Every error is swallowed.
        /// </summary>
        private void CheckOrderInfo()
        {
            SqlServer db = new SqlServer();
            try
            {
                if (this.frminfo.Visible)
                {
                    this.frminfo.Activate();
                    return;
                }
                // No notice is shown when the local database is unreachable.
                if (!db.IsConn(this.LocalTerminal.ConnectionString)) { return; }
                db.CmdText = "[Mobile_GetCommand]";
                DataRow[] rows = db.GetRows();
                if (rows != null && rows.Length > 0)
                {
                    try
                    {
                        string Table = rows[0]["TableName"].ToString();
                        string Customer = rows[0]["CustomerName"].ToString();
                        string Info = rows[0]["Info"].ToString();
                        // The customer name is placed in front of the request text only when it is
                        // present.
                        if (Customer.Length > 0)
                        {
                            Info = "客人(" + Customer + ")请求 " + Info;
                        }

                        // CreatedTime must convert to a DateTime. Otherwise the inner catch drops
                        // this request for the current pass.
                        this.frminfo.SetText(Table, System.Convert.ToDateTime(rows[0]["CreatedTime"]).ToLongTimeString(), Info);
                        this.frminfo.Show();
                        this.frminfo.Visible = true;
                        this.frminfo.Activate();

                        this.infos.RemoveAt(0);
                    }
                    catch { }

                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the customer linked to a table through Mobile_GetCustomerIDByTableID, loaded
        /// from the console terminal. It never returns the placeholder null by itself: when there
        /// is no link, or the database is unreachable, it returns a Customer whose ID is
        /// Guid.Empty, and callers test that ID.
        /// </summary>
        BELVANIA.Business.Customer GetCustomer(int TableID)
        {
            SqlServer db = new SqlServer();
            Customer customer = new Customer();
            // The placeholder's empty ID is how callers tell that no customer was found.
            customer.ID = Guid.Empty;

            try
            {
                if (!db.IsConn(this.LocalTerminal.ConnectionString))
                {
                    return customer;
                }

                db.CmdText = "[Mobile_GetCustomerIDByTableID]";
                db.Param("@TableID", TableID);
                object CustomerID = db.GetValue();
                // Null, empty and all-zero GUID results are all treated as no customer.
                if (CustomerID != null && CustomerID.ToString().Length > 0 && CustomerID.ToString() != Guid.Empty.ToString())
                {
                    // The customer is loaded from the console terminal, which may return null.
                    // Callers check for null too.
                    customer = customer.Get(new Guid(CustomerID.ToString()), this.ConsoleTerminal.TerminalNumber);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " sqlErr:" + db.Error, "App.GetCustomer");
            }
            return customer;
        }

        /// <summary>
        /// Runs on a worker thread started by the loop. It refreshes sold-out flags, runs
        /// CheckBridaVo every 60 seconds, and then acts on the register's net status. It must end
        /// by clearing issyncing, or the loop never starts another sync.
        /// </summary>
        private void Sync()
        {
            // SetSoldOut has its own 15-second gate, so calling it on every sync is cheap.
            this.SetSoldOut();//Set Sold Out when Product.Count<1
            // Process checking runs at most once a minute.
            if ((DateTime.Now - this.checktime).TotalSeconds > 60)
            {
                this.checktime = DateTime.Now;
                try
                {
                    this.CheckBridaVo();
                }
                catch { }
            }
            switch (this.Register.CheckNetStatus)
            {
                // Status 1 with a valid registration runs data sync, customer levels and SMS
                // reminders, each guarded so one failure does not skip the others.
                case 1:
                    if (this.Register.IsReg)
                    {
                        try
                        {
                            this.sync.Start();
                        }
                        catch { }
                        try
                        {
                            this.CalcCustomerLevel();
                        }
                        catch { }
                        try
                        {
                            this.WarnBySms();
                        }
                        catch { }
                    }
                    break;
                // Statuses 0 and 2 retry the net registration check and write the registration
                // info once the status becomes 1.
                case 0:
                    try
                    {
                        this.BridaVo.CheckRegisterByNet(true);
                    }
                    catch { }
                    try
                    {
                        if (this.Register.CheckNetStatus == 1)
                        {
                            this.Register.WriteRegInfo();
                        }
                    }
                    catch { }
                    break;
                case 2:
                    try
                    {
                        this.BridaVo.CheckRegisterByNet(true);
                    }
                    catch { }

                    try
                    {
                        if (this.Register.CheckNetStatus == 1)
                        {
                            this.Register.WriteRegInfo();
                        }
                    }
                    catch { }
                    break;
                // Status 8 and any other value do nothing.
                case 8:
                    break;
                default:
                    break;
            }

            // Cleared last so the loop can start the next sync only after this one has finished.
            this.issyncing = false;
        }

        /// <summary>
        /// Shows at most one notice per call, in priority order: a visible form is only brought to
        /// the front, then the oldest queued order note is shown, then the printer error.
        /// Application.DoEvents lets the form paint, since the service loop never returns to a
        /// message loop.
        /// </summary>
        private void ShowInfo()
        {
            if (this.frminfo.Visible == true)
            {
                this.frminfo.Activate();
                Application.DoEvents();
                return;
            }

            // Queued notes go before printer errors.
            if (infos.Count > 0)
            {
                try
                {
                    this.frminfo.SetText(infos[0].RelatedTable.Name, infos[0].ReceiptDateTime.ToLongTimeString(), infos[0].Priority);
                    this.frminfo.Show();
                    this.frminfo.Visible = true;
                    this.frminfo.Activate();
                    Application.DoEvents();
                    // The entry is removed whether or not showing it worked, so a bad entry cannot
                    // block the queue.
                    infos.RemoveAt(0);
                }
                catch { infos.RemoveAt(0); }

            }
            else if (this.PrinterErrors.Length > 0)
            {
                // A printer error is shown at most once per 300 seconds.
                if ((DateTime.Now - this.LastShowTime).TotalSeconds > 300)
                {
                    try
                    {
                        this.frminfo.SetText(System.DateTime.Now.ToLongTimeString(), string.Format("{0} 错误，无法打印,请检查！", this.PrinterErrors));
                        this.frminfo.Show();
                        this.frminfo.Visible = true;
                        this.frminfo.Activate();
                        Application.DoEvents();
                    }
                    catch { }
                    this.LastShowTime = DateTime.Now;
                }
                // The error is cleared even when the 300-second window suppressed it. It only
                // comes back when PrintByBatch or Print_Load sets it again.
                this.PrinterErrors = string.Empty;
            }

        }

        /// <summary>
        /// Writes the order header (update, else insert) and then every print item with its whole
        /// sub-tree to the console database and then the local one. Returns false on the first
        /// exception, and doByDataSet then retries the whole save.
        /// </summary>
        private bool SaveOrder(SalesOrder saveorder, List<SalesOrderItem> Pitems, bool IsNew, bool Hold)
        {
            try
            {
                // Set before saving so the stored header shows the order as sent to the kitchen.
                saveorder.FlagSentToKitchen = true;
                // An update that changes nothing is taken to mean the order is not stored yet, and
                // it is inserted instead.
                if (!saveorder.UpdateForMobile(this.ConsoleTerminal.ConnectionString))
                {
                    saveorder.InsertForMobile(this.ConsoleTerminal.ConnectionString);
                }
                if (!saveorder.UpdateForMobile(this.LocalTerminal.ConnectionString))
                {
                    saveorder.InsertForMobile(this.LocalTerminal.ConnectionString);
                }
                // Only this batch's items are written; items already stored on an existing order
                // are not rewritten.
                foreach (SalesOrderItem im in Pitems)
                {
                    // The clone carries the hold and sent flags, leaving the caller's print copy
                    // unchanged.
                    SalesOrderItem tim = im.Clone();
                    tim.Hold = Hold;
                    tim.SetSentStatus(true);

                    // The console is written before the local database. A failure on the console
                    // means the local rows for that item are not written.
                    SaveItem(tim, this.ConsoleTerminal.ConnectionString);
                    SaveItem(tim, this.LocalTerminal.ConnectionString);

                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SaveOrder." + saveorder.Id);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts an item and its options, then recurses into combo selections and modifiers, so
        /// the whole item tree is stored with the same connection string. An exception at any level
        /// stops the rest of the tree and is passed up to SaveOrder.
        /// </summary>
        private void SaveItem(SalesOrderItem im, string connstring)
        {
            // Throws on failure (see AddNewItemForMobile), which is what makes SaveOrder return
            // false.
            this.AddNewItemForMobile(im, connstring);

            //option
            im.insertOptions(new System.Data.SqlClient.SqlConnection(connstring));

            //combo
            foreach (SalesOrderItem im1 in im.ComboSelectionItems)
            {
                SaveItem(im1, connstring);
            }

            //moifider
            foreach (SalesOrderItem im1 in im.ModifierItems)
            {
                SaveItem(im1, connstring);
            }
        }
        /// <summary>
        /// Creates an unsaved dine-in order for a table. Its id is the local time down to the
        /// millisecond as a 17-digit string. The order is served by the local terminal and targets
        /// the console terminal. People count starts at 1, and the order is attached to the table
        /// object.
        /// </summary>
        SalesOrder GetNewSalesOrderForMobile(Table t, int UserID, int OpenTableUserID, DispatchMode m)
        {
            // New orders start with the non-delivery customer. doByDataSet may replace it with the
            // session or table customer.
            Customer customer1 = new Customer().NonDeliveryCustomer;

            SalesOrder order = new SalesOrder(System.DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            order.PrintNumber = 0;
            order.SalesCategoryID = 1;
            order.GuestCount = 0;
            // Starts at 1. doByDataSet overwrites it with the batch's people count, even when that
            // is 0.
            order.NumberOfPeople = 1;
            order.StoreID = this.LocalStore.Id;
            order.ActionUserID = UserID;
            order.OpenTableUserID = OpenTableUserID;
            order.Server = this.LocalTerminal.TerminalNumber;
            order.Customer = customer1;
            order.OrderDispatchTypeID = (int)m;
            order.TerminalNumber = this.LocalTerminal.TerminalNumber;
            order.DataTerminal = this.LocalTerminal.TerminalNumber;
            order.TargetTerminal = this.ConsoleTerminal.TerminalNumber;
            order.OrderStartDateTime = System.DateTime.Now;
            order.TableID = t.Id;
            order.CostCentreID = t.RelatedCostCentre.Id;
            // The table keeps a reference to the new order.
            t.Order = order;
            return order;
        }

        /// <summary>
        /// Returns the first open order for a table on the local terminal, or null when there is
        /// none.
        /// </summary>
        SalesOrder GetOrder(int TableID)
        {
            SalesOrder order = null;
            List<SalesOrder> orders = new SalesOrder().GetSalesOrderAndDetailsByTableIDForMobile(this.LocalTerminal.TerminalNumber, TableID);
            if (orders != null && orders.Count > 0)
            {
                order = orders[0];
            }
            return order;
        }
        /// <summary>
        /// The customer-session lookup used by order style 89. It returns the first match or null.
        /// </summary>
        SalesOrder GetOrder(Guid CustomerID)
        {
            SalesOrder order = null;
            List<SalesOrder> orders = new SalesOrder().GetSalesOrderAndDetailsByTableIDForMobile(this.LocalTerminal.TerminalNumber, CustomerID);
            if (orders != null && orders.Count > 0)
            {
                order = orders[0];
            }
            return order;
        }
        /// <summary>
        /// Loads one order by its id from the local database: the header first, then its
        /// non-deleted detail rows in line-number order, on one connection. Errors in either query
        /// are logged, and whatever was loaded is returned.
        /// </summary>
        SalesOrder GetOrder(string OrderID)
        {
            SalesOrder order = null;
            try
            {
                SalesOrderDAO t2 = new SalesOrderDAO();
                StringBuilder builder = new StringBuilder();
                // The query uses a parameter for the order id, so the id text is never placed into
                // the query itself.
                builder.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
                builder.AppendFormat("{0}", t2.getfields());
                builder.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
                builder.AppendFormat("WHERE [SalesOrderID]=@SalesOrderID {0}", Environment.NewLine);
                builder.AppendFormat("Order by SalesOrderID Desc {0}", Environment.NewLine);
                string sql = builder.ToString();
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.LocalTerminal.ConnectionString))
                {
                    try
                    {
                        // One connection serves both queries. The first reader is closed before
                        // the second command runs, because a SqlConnection allows only one open
                        // reader at a time by default.
                        conn.Open();

                        System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(sql, conn);
                        com.CommandType = System.Data.CommandType.Text;
                        com.Parameters.AddWithValue("@SalesOrderID", string.Format("{0}", OrderID));
                        System.Data.SqlClient.SqlDataReader dr = com.ExecuteReader();
                        if (dr != null)
                        {
                            if (dr.Read())
                            {
                                // The DAO is only replaced when a row was read.
                                t2 = new SalesOrderDAO(dr);
                            }
                            dr.Close();
                            dr.Dispose();
                        }
                        com.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog("Sql:" + sql + " Error:" + ex.Message, "App.Mobile.GetOrder");
                    }
                    // The order object is built from the DAO, and its server is set to the local
                    // terminal.
                    if (t2 != null)
                    {
                        order = new SalesOrder(t2);
                        order.Server = this.LocalTerminal.TerminalNumber;
                        builder.Clear();
                        builder.AppendFormat("SELECT {0}", Environment.NewLine);
                        builder.AppendFormat("{0}", SalesOrderDetailDAL.FieldsString());
                        builder.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
                        builder.AppendFormat("WHERE [FlagBeDeleted] = '0' and SalesOrderID=@SalesOrderID {0}", Environment.NewLine);
                        builder.AppendFormat("Order By [OrderLineNumber]{0}", Environment.NewLine);
                        string sql2 = builder.ToString();
                        try
                        {
                            System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(sql2, conn);
                            com.CommandType = System.Data.CommandType.Text;
                            // Detail rows are matched by the id the order object reports.
                            com.Parameters.AddWithValue("@SalesOrderID", string.Format("{0}", order.Id));
                            System.Data.SqlClient.SqlDataReader dr = com.ExecuteReader();
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    SalesOrderDetailInfo detail = new SalesOrderDetailInfo(dr);
                                    order.Items.Add(new SalesOrderItem(detail));
                                }
                                dr.Close();
                                dr.Dispose();
                            }
                            com.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog("Sql:" + sql2 + " Error:" + ex.Message, "App.Mobile.GetOrderDetail");
                        }
                    }
                    // The using block would also close the connection; the explicit close and
                    // dispose here come first.
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.HoldTime.GetOrderAndDetail");
            }
            return order;
        }


        /// <summary>
        /// Reads one product that is not deleted from the local database. Returns null when it is
        /// missing or the query fails; callers that use the result right away then throw.
        /// </summary>
        BELVANIA.Business.Product GetProduct(int ProductID)
        {
            Product product = null;
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", System.Environment.NewLine);
            builder.AppendFormat("{0}", new ProductDAL().GetProductFields());
            builder.AppendFormat("FROM [dbo].[Product]{0}", System.Environment.NewLine);
            // The product id is an int formatted into the query, so only digits can reach the
            // query text.
            builder.AppendFormat("WHERE [FlagBeDeleted] = '{0}' AND ProductID='{1}' {2}", "0", ProductID, System.Environment.NewLine);
            string cmdText = builder.ToString();
            ProductInfo t = null;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.LocalTerminal.ConnectionString))
            {
                try
                {
                    conn.Open();
                    System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(cmdText, conn);
                    com.CommandType = System.Data.CommandType.Text;
                    System.Data.SqlClient.SqlDataReader dr = com.ExecuteReader();
                    if (dr != null)
                    {
                        if (dr.Read())
                        {
                            t = new ProductInfo(dr);
                        }
                        dr.Close();
                        dr.Dispose();
                    }
                    com.Dispose();
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog("Sql:" + cmdText + " Error:" + ex.Message, "App.Mobile.GetProduct");
                }
            }
            // ProductInfo stays null when no row was read or the query failed.
            if (t != null)
            {
                product = new Product(t);
            }
            return product;
        }



        /// <summary>
        /// Finds an order in a list by id, searching from the end. An empty list returns null.
        /// </summary>
        SalesOrder GetOrderByID(List<SalesOrder> orders, string ID)
        {
            SalesOrder order = null;
            int Conut = orders.Count;
            // Searching from the end finds the most recently added order first when ids repeat.
            while (Conut-- > 0)
            {
                order = orders[Conut];
                if (order.Id == ID)
                {
                    break;
                }
            }
            return order;
        }

        /// <summary>
        /// Builds one mobile item from a detail row, recursively. Child rows (ParentItemID equal to
        /// this ItemID) become combo selections when the product is a combo and modifiers
        /// otherwise. Option text is matched against the product's modifier names to create
        /// modifier items, and any leftover text becomes an option. Finally the sales amount is set
        /// from the row amount plus option amounts, unless a gift or refill option keeps the
        /// calculated amount.
        /// </summary>
        SalesOrderItem GetItemByRow(string OrderID, System.Data.DataRow row, bool HasOption, bool HasSubItem, System.Data.DataSet ds)
        {
            // The cast needs the column to arrive as a GUID value. A string or DBNull throws and
            // fails the whole batch.
            Guid itemGuid = (System.Guid)row["ItemID"];

            Guid itemParentGuid = (System.Guid)row["ParentItemID"];
            int productID = System.Convert.ToInt32(row["ProductID"]);
            bool FlagToGo = System.Convert.ToBoolean(row["FlagToGo"]);


            decimal Qty = System.Convert.ToDecimal(row["Qty"]);
            // Math.Round on a decimal rounds to even by default, so 12.345 becomes 12.34 and
            // 12.355 becomes 12.36.
            decimal Amount = System.Math.Round(System.Convert.ToDecimal(row["Amount"]), 2);
            decimal UnitPrice = System.Convert.ToDecimal(row["UnitPrice"]);

            int ProductPriceTypeID = System.Convert.ToInt32(row["ProductPriceTypeID"]);
            string ProductPriceTypeName = row["ProductPriceTypeName"].ToString();
            string ProductUnit = row["ProductUnit"].ToString();

            int UserID = System.Convert.ToInt32(row["UserID"]);
            // The session id is read here, but the item's OpenItem is later set from ItemName.
            string OpenItem = row["SessionID"].ToString();
            string WxID = System.Convert.ToString(row["WxID"]);

            DateTime CreateTime = System.Convert.ToDateTime(row["CreateTime"]);
            // A missing product gives null here, and the constructor below then fails.
            Product p1 = GetProduct(productID);
            SalesOrderItem im = new SalesOrderItem(p1);
            im.ChangeGuid(itemGuid);
            im.ParentOrderItemGuid = itemParentGuid;
            im.SalesOrderID = OrderID;
            im.WxID = WxID;

            //Mobile Item
            im.FlagMobile = true;
            im.OpenItem = row["ItemName"].ToString();
            im.Quantity = Qty;
            im.UserID = UserID;
            im.ServerUserID = UserID;
            im.StoreID = this.LocalStore.Id;
            im.ShiftID = 1;
            im.TerminalID = this.LocalTerminal.TerminalID;
            im.OrderDate = CreateTime;
            im.OrderTime = CreateTime;
            im.UnitPrice = UnitPrice;
            im.PriceTypeID = ProductPriceTypeID;
            im.SalesCategoryID = 1;
            im.DeletionReasonID = 0;
            im.SeatNumber = 0;
            im.FlagToGo = FlagToGo;

            // Children are only searched when the batch contains any sub-items at all.
            if (HasSubItem)
            {
                // Each child row is built by the same method, so grandchildren are handled too.
                // The child inherits the parent's takeaway flag.
                System.Data.DataRow[] rows = ds.Tables[1].Select(string.Format("ParentItemID='{0}'", itemGuid), "CreateTime ASC");
                if (rows.Length > 0)
                {
                    foreach (System.Data.DataRow r in rows)
                    {
                        SalesOrderItem im2 = GetItemByRow(OrderID, r, HasOption, HasSubItem, ds);
                        im2.FlagToGo = FlagToGo;
                        // The parent's product decides whether its children are combo selections
                        // or modifiers.
                        if (im.RelatedProduct.FlagIsCombo)
                        {
                            im2.Type = ProductType.ComboProduct;
                            im2.CalculateSelf();
                            im.AddComboSelectionItem(im2);
                        }
                        else
                        {
                            // A modifier that prints with its product, or that has no printer of
                            // its own, is sent to the parent item's printer.
                            if (im2.RelatedProduct.FlagPrintToProduct || im2.RelatedProduct.PrinterID < 1)
                            {
                                im2.RelatedProduct.PrinterID = im.PrinterID;
                            }
                            im2.Type = ProductType.Modifier;
                            im2.CalculateSelf();
                            im.AddModifierItem(im2);
                        }
                    }
                }
            }

            // options stays null when the options table cannot be searched. The option list is
            // then built from no rows.
            System.Data.DataRow[] options = null;
            string option = string.Empty;
            try
            {
                // Only the first option row's name is used for the text matching below; the later
                // branch reads all matched rows.
                options = ds.Tables[2].Select(string.Format("ItemID='{0}'", itemGuid));
                if (options != null && options.Length > 0)
                {
                    option = options[0]["OptionName"].ToString();
                }
            }
            catch { }
            // Modifier matching is by substring. Each matched name is removed from the option
            // text, and what remains becomes a free-text option. For example, option text "A B"
            // with a modifier named "A" adds modifier A and leaves " B".
            if (p1.ModifierGroups.Count > 0 && option.Length > 0)
            {
                foreach (ModifierGroup modifierGroup in p1.ModifierGroups)
                {
                    foreach (BELVANIA.Business.Product product in modifierGroup.Modifiers)
                    {
                        // Every modifier whose name appears is matched, including one whose name
                        // is part of another modifier's name.
                        if (option.IndexOf(product.Name) >= 0)
                        {
                            SalesOrderItem im2 = new SalesOrderItem(product);
                            im2.ChangeGuid(System.Guid.NewGuid());
                            im2.ParentOrderItemGuid = itemGuid;
                            im2.SalesOrderID = OrderID;
                            im2.WxID = WxID;

                            //Mobile Item
                            im2.FlagMobile = true;
                            im2.OpenItem = product.Name;
                            im2.UserID = UserID;
                            im2.ServerUserID = UserID;
                            im2.StoreID = this.LocalStore.Id;
                            im2.ShiftID = 1;
                            im2.TerminalID = this.LocalTerminal.TerminalID;
                            im2.OrderDate = CreateTime;
                            im2.OrderTime = CreateTime;
                            im2.UnitPrice = product.Price;
                            im2.PriceTypeID = ProductPriceTypeID;
                            im2.SalesCategoryID = 1;
                            im2.DeletionReasonID = 0;
                            im2.SeatNumber = 0;
                            im2.FlagToGo = FlagToGo;
                            im2.Type = ProductType.Modifier;
                            // With ModifierQtyIsOne on, a priced modifier counts once, while a
                            // free one follows the parent quantity. With the setting off, every
                            // modifier uses the parent quantity.
                            if (AppConfiguration.GetValue("ModifierQtyIsOne", false) && im2.UnitPrice > 0)
                            {
                                im2.Quantity = 1;
                            }
                            else
                            {
                                im2.Quantity = Qty;
                            }

                            im2.CalculateSelf();
                            im.AddModifierItem(im2);
                            // The matched name is removed so the same text is not turned into a
                            // free-text option as well.
                            option = option.Replace(product.Name, "");
                        }
                    }
                }
            }



            // Options are only added when the batch has option rows.
            if (HasOption)
            {
                // Leftover text becomes one option with id 0 and price 0, so it adds nothing to
                // Amount.
                if (option.Trim().Length > 0)
                {
                    if (im.Options == null) im.Options = new List<OptionItem>();
                    // The option is loaded by id 0 from the local terminal and then given the
                    // leftover text as its name.
                    OptionItem op = new OptionItem().Get(0, this.LocalTerminal.TerminalNumber);
                    op.OptionItemName = option;
                    op.Price = 0;
                    op.Quantity = im.Quantity;
                    op.Amount = im.Quantity * op.Price;
                    im.Options.Add(op);
                    Amount += op.Amount;
                }
                else if (im.ModifierItems.Count < 1 && options != null && options.Length > 0)
                {
                    // Without leftover text and without modifiers, each option row becomes a
                    // priced option. For example, quantity 2 and unit price 3 add 6 to Amount.
                    // Every such option carries the same name text, taken from the first row.
                    if (im.Options == null) im.Options = new List<OptionItem>();
                    foreach (System.Data.DataRow row2 in options)
                    {
                        OptionItem op = new OptionItem().Get(System.Convert.ToInt32(row2["OptionID"]), this.LocalTerminal.TerminalNumber);
                        op.OptionItemName = option;
                        op.Price = System.Convert.ToDecimal(row2["UnitPrice"]);
                        op.Quantity = im.Quantity;
                        op.Amount = im.Quantity * op.Price;
                        im.Options.Add(op);
                        Amount += op.Amount;
                    }

                }
            }
            // CalculateSelf sets the computed amount first; the row amount may then replace it
            // below.
            im.CalculateSelf();

            // An item with options keeps the computed amount when the first gift or refill option
            // marks it as exempt. Otherwise SalesAmount becomes the row amount plus option
            // amounts.
            if (im.Options != null && im.Options.Count > 0)
            {
                bool NoDiscount = false;
                foreach (OptionItem op in im.Options)
                {
                    // A gift option exempts the item only when its product allows gifts. Either
                    // way, the scan stops at the first gift option.
                    if (op.OptionItemName.IndexOf("赠送") >= 0)
                    {
                        if (im.RelatedProduct.FlagAllowGift == true)
                        {
                            NoDiscount = true;
                        }
                        break;
                    }
                    else if (op.OptionItemName.IndexOf("续杯") >= 0)
                    {
                        NoDiscount = true;
                        break;
                    }
                }
                // Without an exemption, the sales amount from the row (plus options) replaces the
                // calculated one.
                if (NoDiscount == false)
                {
                    im.SalesAmount = Amount;
                }
            }
            else
            {
                im.SalesAmount = Amount;

            }

            return im;
        }

        void AddNewItemForMobile(SalesOrderItem salesOrderDetailInfo, string Connstring)
        {
            #region SQL
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesOrderDetailGuid],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesOrderID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[OrderLineNumber],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[UserID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[StoreID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[ShiftID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[ProductID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TerminalID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[OrderDate],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[OrderTime],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[Quantity],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesAmount],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TaxAmount],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[UnitPrice],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[DiscountUserID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[DiscountID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[DiscountAmount],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[PromotionID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[PromotionDiscountAmount],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesCategoryID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[DeletedUserID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagDeletion],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagSentToKitchen],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[DeletionReasonID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagIsSubItem],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagToGo],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SeatNumber],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[Comment],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagBeDeleted],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[IsAyce],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[ParentOrderItemGuid],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[PriceTypeID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[ServerUserID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SplitBillComment],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[WxID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagMobile],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[OpenDiscountValue]{0}", System.Environment.NewLine);
            builder.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            // 37 values matched by position to the 37 columns above. FlagIsSubItem receives
            // FlagIsModifier, and Comment receives "OpenItem@Comment". Adding a column means
            // adding a value at the same position.
            object[] values = new object[]
            {
                salesOrderDetailInfo.GUID,
                salesOrderDetailInfo.SalesOrderID,
                salesOrderDetailInfo.OrderLineNumber,
                salesOrderDetailInfo.UserID,
                salesOrderDetailInfo.StoreID,
                salesOrderDetailInfo.ShiftID,
                salesOrderDetailInfo.ProductID,
                salesOrderDetailInfo.TerminalID,
                salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"),
                salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"),
                salesOrderDetailInfo.Quantity,
                salesOrderDetailInfo.SalesAmount,
                salesOrderDetailInfo.TaxAmount,
                salesOrderDetailInfo.UnitPrice,
                salesOrderDetailInfo.DiscountUserID,
                salesOrderDetailInfo.DiscountID,
                salesOrderDetailInfo.DiscountAmount,
                salesOrderDetailInfo.PromotionID,
                salesOrderDetailInfo.PromotionAmount,
                salesOrderDetailInfo.SalesCategoryID,
                salesOrderDetailInfo.DeletedUserID,
                salesOrderDetailInfo.FlagDeletion,
                salesOrderDetailInfo.FlagSentToKitchen,
                salesOrderDetailInfo.DeletionReasonID,
                salesOrderDetailInfo.FlagIsModifier,
                salesOrderDetailInfo.FlagToGo,
                salesOrderDetailInfo.SeatNumber,
                string.Format("{0}@{1}", salesOrderDetailInfo.OpenItem, salesOrderDetailInfo.Comment),
                salesOrderDetailInfo.FlagBeDeleted,
                salesOrderDetailInfo.IsAyce,
                salesOrderDetailInfo.ParentOrderItemGuid,
                salesOrderDetailInfo.PriceTypeID,
                salesOrderDetailInfo.ServerUserID,
                salesOrderDetailInfo.SplitBillComment,
                salesOrderDetailInfo.WxID,
                salesOrderDetailInfo.FlagMobile,
                salesOrderDetailInfo.OpenDiscountValue
            };
            // Writes one placeholder per value, with a comma after every one except the last.
            for (int i = 0; i < values.Length; i++)
            {
                builder.AppendFormat("		@P{0}{1}{2}", i, (i < values.Length - 1) ? "," : "", System.Environment.NewLine);
            }
            builder.AppendFormat("){0}", System.Environment.NewLine);
            #endregion
            string cmdText = builder.ToString();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Connstring))
                {
                    conn.Open();
                    try
                    {
                        using (System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                        {
                            com.CommandType = CommandType.Text;
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Values are passed as formatted strings: GUIDs and numbers as
                                // text, dates in the format given above. SQL Server converts each
                                // text back to its column type.
                                com.Parameters.AddWithValue("@P" + i, string.Format("{0}", values[i]));
                            }
                            com.ExecuteNonQuery();
                            com.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "AddNewItemForMobile.Cmd");
                        // Thrown again after logging so that the outer catch logs it once more and
                        // the caller sees the failure.
                        throw;
                    }
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "AddNewItemForMobile");
                throw;
            }
        }

        /// <summary>
        /// Sends kitchen tickets for a batch. The cloned order is split by printer using each
        /// printer's print mode, and each part goes to its mapping with an "n/m" ticket label. When
        /// nothing splits but there is a note, a reminder with the note goes once to each physical
        /// printer used by the full order's items. After printing, the print number is updated on
        /// the server and, when reachable, on the console.
        /// </summary>
        private void PrintingForMobile(SalesOrder PrintSalesOrder, SalesOrder _order)
        {
            // The engine's own clone is printed, so splitting does not change the caller's order.
            SalesOrder PrintSalesOrder2 = this.PrintEnginee.CloneOrder(PrintSalesOrder);
            Utility.WriteLog("start to print the order:" + PrintSalesOrder2.Id, "App.PrintingForMobile");

            // FlagPrintNumber can turn off the print number update; it defaults to on.
            bool UpdatePrintNumber = true;
            UpdatePrintNumber = AppConfiguration.GetValue("FlagPrintNumber", UpdatePrintNumber);

            // Split orders carry the logical printer id in PrinterId.
            List<SalesOrder> splitOrders = PrintSalesOrder2.SplitByPrinter(PrintMode());
            // With no item to print but a note present, only the note is sent as a reminder.
            if (splitOrders.Count < 1 && PrintSalesOrder2.Priority.Length > 0)
            {
                //列印备注
                List<string> Prs = new List<string>();
                foreach (SalesOrderItem im in _order.Items)
                {
                    if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; }))
                    {
                        BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; });
                        PrintInfo(Prs, pm, _order);
                    }

                    // A product's second and third printers are used only when they differ from
                    // the printers already tried, so the same logical printer is not hit twice for
                    // one item.
                    if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; }))
                    {
                        BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; });
                        PrintInfo(Prs, pm, _order);
                    }


                    if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; }))
                    {
                        BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; });
                        PrintInfo(Prs, pm, _order);
                    }
                }
            }
            else
            {
                // flag records whether any ticket was sent. The print number is only updated when
                // one was.
                bool flag = false;
                // First pass: count the non-empty split orders per printer id, giving the m in
                // "n/m".
                Dictionary<int, int> d1 = new Dictionary<int, int>();
                foreach (SalesOrder spo in splitOrders)
                {
                    if (spo.Items.Count == 0) { continue; }
                    int mappingID = spo.PrinterId;
                    if (d1.ContainsKey(mappingID))
                    {
                        d1[mappingID]++;
                    }
                    else
                    {
                        d1.Add(mappingID, 1);
                    }
                }

                // Second pass: running count per printer id, giving the n. For example, two split
                // orders for printer 5 are labelled "1/2" and "2/2".
                Dictionary<int, int> d2 = new Dictionary<int, int>();

                foreach (SalesOrder spo in splitOrders)
                {
                    if (spo.Items.Count == 0) { continue; }
                    BELVANIA.PrintEnginee.PrinterMapping pm;

                    int mappingID = spo.PrinterId;
                    if (d2.ContainsKey(mappingID))
                    {
                        d2[mappingID]++;
                    }
                    else
                    {
                        d2.Add(mappingID, 1);
                    }

                    if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == mappingID; }))
                    {
                        pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == mappingID; });
                        flag = true;
                        // Split orders whose printer id has no mapping are skipped and still
                        // counted in the totals.
                        this.PrintEnginee.PrintToKitchen(spo, pm, string.Format("{0}/{1}", d2[mappingID], d1[mappingID]));
                    }
                }
                // The update uses the order's server terminal first and then the console.
                if (UpdatePrintNumber && flag)
                {
                    PrintSalesOrder2.UpdatePrintNumber(PrintSalesOrder2.Server);
                    if (this.ConsoleTerminal != null && this.ConsoleTerminal.Connectable)
                    {
                        PrintSalesOrder2.UpdatePrintNumber(this.ConsoleTerminal.TerminalNumber);
                    }
                }
            }

        }

        /// <summary>
        /// Prints a note-only reminder to a mapping's physical printer, once per physical printer
        /// per call chain. Prs records the printers already used. The reminder is a copy of the
        /// order holding a single zero-value item named after the note.
        /// </summary>
        void PrintInfo(List<String> Prs, BELVANIA.PrintEnginee.PrinterMapping pm, SalesOrder Order)
        {
            // A physical printer already in Prs is skipped, even for a different logical printer.
            if (Prs.Contains(pm.LogicPrinter.PhysicalPrinter))
            {
            }
            else
            {
                Prs.Add(pm.LogicPrinter.PhysicalPrinter);
                BELVANIA.PrintEnginee.PrinterMapping pm2 = new BELVANIA.PrintEnginee.PrinterMapping();
                Printer p = new Printer();
                pm2.LogicPrinter = p;
                p.Id = pm.LogicPrinter.Id;
                p.Name = pm.LogicPrinter.Name;
                p.PhysicalPrinter = pm.LogicPrinter.PhysicalPrinter;

                // The placeholder item has product id 0 and zero quantity and price, so only its
                // name, the note text, appears on the ticket.
                SalesOrderItem idetail = new SalesOrderItem();
                Product imm = new Product();
                imm.Id = 0;
                imm.Name = Order.Priority;
                idetail.ProductID = 0;
                idetail.RelatedProduct = imm;
                idetail.Quantity = 0;
                idetail.UnitPrice = 0;
                idetail.SalesAmount = 0;
                idetail.ProductName = Order.Priority;
                idetail.OpenItem = Order.Priority;

                // The order is cloned and emptied so the reminder carries none of the real items.
                SalesOrder o = Order.Clone();
                o.Items.Clear();
                o.Items.Add(idetail);
                // The marker in front of the note makes the reminder stand out on the ticket.
                o.Priority = "<><>提醒<><> " + o.Priority;
                PrintEnginee.PrintToKitchen(o, pm2, "");
            }
        }

        /// <summary>
        /// Builds one mapping per logical printer in Printer.All, filling in physical and reserve
        /// printers from the Printers.dll file in the common application data folder, under
        /// velrebex\Printer. Each file line is passed through Cache.jiemi and then split on
        /// "&lt;|&gt;". Printers without a matching line still get a mapping. Any exception returns
        /// the mappings built so far.
        /// </summary>
        public static List<PrinterMapping> GetMappings()
        {
            List<PrinterMapping> mappings = new List<PrinterMapping>();
            string[] m = new string[] { };
            try
            {
                // CommonApplicationData is resolved without verifying that it exists; the folder
                // below is created when missing.
                string xmlfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData, System.Environment.SpecialFolderOption.DoNotVerify);
                xmlfile += "\\velrebex\\Printer\\";
                if (!System.IO.Directory.Exists(xmlfile))
                {
                    System.IO.Directory.CreateDirectory(xmlfile);
                }
                // The file is read as text lines even though its name ends in .dll.
                xmlfile += "Printers.dll";
                if (System.IO.File.Exists(xmlfile))
                {
                    // With no file, the line array stays empty and every mapping keeps its default
                    // physical printer.
                    m = System.IO.File.ReadAllLines(xmlfile, System.Text.Encoding.Default);
                }
                for (int i = 0; i < m.Length; i++)
                {
                    // Each line is converted by Cache.jiemi before it is parsed.
                    m[i] = Cache.jiemi(m[i]);
                }
                List<Printer> list = Printer.All;
                foreach (Printer n in list)
                {
                    PrinterMapping mapping = new PrinterMapping(n);
                    foreach (string line in m)
                    {
                        // Matching on the id plus the separator keeps id 1 from matching a line
                        // for id 12.
                        if (line.StartsWith(mapping.LogicPrinter.Id + "<|>"))
                        {
                            string[] tt = line.Split(new string[] { "<|>" }, StringSplitOptions.RemoveEmptyEntries);
                            // A line needs exactly three non-empty parts: id, physical printer and
                            // reserve printer. Because empty parts are removed, a blank reserve
                            // printer leaves two parts and the line is ignored.
                            if (tt.Length == 3)
                            {
                                mapping.PhysicalPrinter = tt[1];
                                mapping.ReservePrinter = tt[2];
                            }
                            break;
                        }
                    }
                    // GetIP runs for every mapping, including those left at their defaults.
                    mapping.GetIP();
                    mappings.Add(mapping);
                }
            }
            catch { }
            // On error, the mappings added before the failure are returned, so some printers may
            // be missing from routing.
            return mappings;
        }

        /// <summary>
        /// Maps each logical printer id to its print mode, for SplitByPrinter. Two mappings with
        /// the same logical id make Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, int> PrintMode()
        {
            Dictionary<int, int> Modes = new Dictionary<int, int>();
            foreach (PrinterMapping mapping in this.PrinterMappings)
            {
                Modes.Add(mapping.LogicPrinter.Id, mapping.LogicPrinter.PrintMode);
            }
            return Modes;
        }

        /// <summary>
        /// Prints confirmation lists for an order and some items. Customer lists go to the table's
        /// list printer or to every customer-list printer. When FlagPrintKitchenList is set, a copy
        /// titled per product printer and a full list go to each kitchen-list printer. Deleted
        /// orders print once per product printer. Each of these may also go to a second printer.
        /// Returns 0 when there is nothing to print or printing is turned off, and 1 otherwise,
        /// even when printing failed inside.
        /// </summary>
        private int PrintItemList(SalesOrder _Order, List<SalesOrderItem> _Items, bool FlagPrintKitchenList)
        {
            // An empty item list prints nothing. _Items must not be null.
            if (_Order == null || _Items.Count < 1) return 0;
            string key = "FlagPrintItemList.DineIn";
            // The FlagPrintItemList.DineIn setting can turn all list printing off; it defaults to
            // on.
            if (!AppConfiguration.GetValue(key, true)) return 0;

            // Both the order and the items are cloned, so the split below cannot change the
            // caller's objects.
            SalesOrder list_Order = this.PrintEnginee.CloneOrder(_Order);
            List<BELVANIA.Business.SalesOrderItem> list_SalesOrderItems2 = new List<SalesOrderItem>();
            foreach (BELVANIA.Business.SalesOrderItem im in _Items)
            {
                list_SalesOrderItems2.Add(im.Clone());
            }



            #region SubmitOrderItems

            try
            {

                List<BELVANIA.Business.SalesOrderItem> list_SalesOrderItems = new List<BELVANIA.Business.SalesOrderItem>();
                List<BELVANIA.Business.SalesOrderItem> list_CustomerOrderItems = new List<BELVANIA.Business.SalesOrderItem>();
                // Per logical printer: element 0 is its kitchen-list flag and element 1 its
                // customer-list flag. SplitItemList uses these to fill the two output lists.
                Dictionary<int, List<bool>> dic = new Dictionary<int, List<bool>>();
                foreach (PrinterMapping im in this.PrinterMappings)
                {
                    if (!dic.ContainsKey(im.LogicPrinter.Id))
                    {
                        List<bool> h = new List<bool>();

                        h.Add(im.LogicPrinter.FlagPrintKitchenList);
                        h.Add(im.LogicPrinter.FlagPrintCustomerList);
                        dic.Add(im.LogicPrinter.Id, h);
                    }
                }
                list_Order.Items = list_SalesOrderItems2;
                // Splits the items into those for kitchen lists and those for customer lists.
                list_Order.SplitItemList(dic, ref list_SalesOrderItems, ref list_CustomerOrderItems);

                // With no mappings at all, nothing prints and the method still returns 1.
                if (this.PrinterMappings.Count > 0)
                {
                    #region  列印
                    {

                        // Customer list: the table's own list printer wins when it is set and
                        // mapped. Otherwise every printer flagged for customer lists gets one.
                        if (list_CustomerOrderItems.Count > 0)
                        {
                            SalesOrder clist_order = list_Order.Clone();
                            clist_order.Items = list_CustomerOrderItems;
                            #region 本子列印单
                            // ProductListPrinterID on the table must point to a mapped logical
                            // printer; otherwise the flagged printers are used.
                            if (clist_order.RelatedTable != null && clist_order.RelatedTable.ProductListPrinterID > 0 && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == clist_order.RelatedTable.ProductListPrinterID; }))
                            {
                                BELVANIA.PrintEnginee.PrinterMapping Lp =
                                    this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == clist_order.RelatedTable.ProductListPrinterID; });
                                PrintEnginee.PrintByCustomerList(clist_order, Lp);
                                // A printer can name a second printer that receives the same list.
                                // It is used only if that id is mapped.
                                if (Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                {
                                    if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; }))
                                    {
                                        Lp = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; });
                                        PrintEnginee.PrintByCustomerList(clist_order, Lp);
                                    }
                                }
                            }
                            else
                            {
                                // When no table printer applies, every printer flagged as a
                                // customer-list printer prints its own copy.
                                List<PrinterMapping> ltprinters =
                                       this.PrinterMappings.FindAll(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.FlagPrintItemListByCustomerPrinter; });

                                foreach (BELVANIA.PrintEnginee.PrinterMapping Lprinter in ltprinters)
                                {
                                    PrintEnginee.PrintByCustomerList(clist_order, Lprinter);
                                    if (Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                    {
                                        if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; }))
                                        {
                                            BELVANIA.PrintEnginee.PrinterMapping Lp = this.PrinterMappings.Find(
                                                delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; });

                                            PrintEnginee.PrintByCustomerList(clist_order, Lp);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        // Kitchen lists are printed only when the caller asks. doByDataSet asks
                        // for them on new batches, and the reprint paths do not.
                        if (FlagPrintKitchenList)
                        {
                            //按产品区域打印单
                            if (list_SalesOrderItems.Count > 0)
                            {
                                // Product printers flagged for item lists each get a copy with
                                // only the items routed to them.
                                List<PrinterMapping> ltp = this.PrinterMappings.FindAll(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.FlagPrintItemListByProductPrinter; });
                                if (ltp.Count > 0)
                                {
                                    // Title for those copies, from configuration, with a fixed
                                    // default.
                                    string pjname = BELVANIA.Business.AppConfiguration.GetValue("ProductPrinter.KitchenList.Receipt.Title", "留底单");
                                    foreach (BELVANIA.PrintEnginee.PrinterMapping Lprinter in ltp)
                                    {
                                        // An item belongs to a printer when any of its three
                                        // product printers matches, or when any of its combo
                                        // selections does.
                                        List<SalesOrderItem> PItems = list_SalesOrderItems.FindAll(delegate(SalesOrderItem d)
                                        {
                                            return (d.PrinterID == Lprinter.LogicPrinter.Id
                                            || d.RelatedProduct.PrinterID2 == Lprinter.LogicPrinter.Id
                                            || d.RelatedProduct.PrinterID3 == Lprinter.LogicPrinter.Id)
                                            ||
                                            (d.ComboSelectionItems.Count > 0
                                            && d.ComboSelectionItems.Exists(delegate(SalesOrderItem b)
                                            {
                                                return (b.PrinterID == Lprinter.LogicPrinter.Id
                                                || b.RelatedProduct.PrinterID2 == Lprinter.LogicPrinter.Id
                                                || b.RelatedProduct.PrinterID3 == Lprinter.LogicPrinter.Id);
                                            }));
                                        });
                                        if (PItems.Count > 0)
                                        {
                                            // The mapping is cloned before its name is replaced by
                                            // the title, so the shared mapping keeps its real
                                            // name.
                                            BELVANIA.PrintEnginee.PrinterMapping Lp = Lprinter.Clone();
                                            Lp.LogicPrinter.Name = pjname;
                                            // list_Order.Items is swapped for each printer. It is
                                            // reset to the full kitchen list before the
                                            // kitchen-printer pass, and that pass depends on the
                                            // reset.
                                            list_Order.Items = PItems;
                                            PrintEnginee.PrintByKitchenList(list_Order, Lp);
                                            // The second printer's copy is also cloned and given
                                            // the same title.
                                            if (Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                            {
                                                if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; }))
                                                {
                                                    Lp = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; }).Clone();
                                                    Lp.LogicPrinter.Name = pjname;
                                                    PrintEnginee.PrintByKitchenList(list_Order, Lp);
                                                }
                                            }
                                        }
                                    }
                                }
                                //删掉单

                                list_Order.Items = list_SalesOrderItems;
                                {
                                    // Kitchen-list printers get the full kitchen list.
                                    // list_Order.Items was just set back from the last per-printer
                                    // subset.
                                    List<PrinterMapping> ltprinters =
                           this.PrinterMappings.FindAll(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.FlagPrintItemListByKitchenPrinter; });

                                    foreach (BELVANIA.PrintEnginee.PrinterMapping Lprinter in ltprinters)
                                    {
                                        PrintEnginee.PrintByKitchenList(list_Order, Lprinter);
                                        if (Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                        {
                                            if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; }))
                                            {
                                                BELVANIA.PrintEnginee.PrinterMapping Lp = this.PrinterMappings.Find(
                                                    delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter; });
                                                PrintEnginee.PrintByKitchenList(list_Order, Lp);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // For a deleted order, the list goes to each item's product printers, once
                        // per physical printer. PrintedForDeleted tracks the printers already
                        // used.
                        if (list_Order.FlagBeDeleted)
                        {
                            #region Print Del SubItemList
                            // Only printers one and two of each item are recorded here, so two
                            // items sharing a third printer each print to it.
                            List<string> PrintedForDeleted = new List<string>();
                            foreach (SalesOrderItem im in list_Order.Items)
                            {
                                if (im.RelatedProduct.PrinterID > 0 && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; }))
                                {
                                    BELVANIA.PrintEnginee.PrinterMapping pm =
                                                   this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; });
                                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                                    {
                                        PrintEnginee.PrintByKitchenList(list_Order, pm);
                                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                                    }
                                }
                                if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; }))
                                {
                                    BELVANIA.PrintEnginee.PrinterMapping pm =
                                                 this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; });
                                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                                    {
                                        PrintEnginee.PrintByKitchenList(list_Order, pm);
                                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                                    }
                                }
                                if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID && this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; }))
                                {
                                    BELVANIA.PrintEnginee.PrinterMapping pm =
                                                                     this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; });
                                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                                    {
                                        PrintEnginee.PrintByKitchenList(list_Order, pm);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                }
            }
            catch
            {
            }
            #endregion

            return 1;
        }

        /// <summary>
        /// Upserts the local UsedTable row for a table: the update sets status, order and time, and
        /// the insert also sets the terminal and printed flag. A last-update time more than one day
        /// old is reset to now first. Errors are logged and not thrown, so the caller does not know
        /// whether the write worked.
        /// </summary>
        private void SaveUsedTableForMobile(UsedTable u)
        {
            // A stale or default last-update time is replaced before saving.
            if (u.LastUpdateTime < DateTime.Now.AddDays(-1)) u.LastUpdateTime = DateTime.Now;
            StringBuilder builder = new StringBuilder();
            // A single batch updates the row when the table already has one and inserts it
            // otherwise, so each table keeps at most one row from this path.
            builder.AppendFormat("IF EXISTS(Select * from [dbo].[UsedTable] Where TableID=@TableID) {0}", System.Environment.NewLine);
            builder.AppendFormat("BEGIN{0}", System.Environment.NewLine);
            builder.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TableStausID] = @TableStausID,{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesOrderID] = @SalesOrderID,{0}", System.Environment.NewLine);
            builder.AppendFormat("		[LastUpdateTime] = @LastUpdateTime{0}", System.Environment.NewLine);
            builder.AppendFormat("WHERE{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TableID] = @TableID{0}", System.Environment.NewLine);
            builder.AppendFormat("END{0}", System.Environment.NewLine);
            builder.AppendFormat("ELSE{0}", System.Environment.NewLine);
            builder.AppendFormat("BEGIN{0}", System.Environment.NewLine);
            builder.AppendFormat("INSERT INTO [dbo].[UsedTable] ({0}", System.Environment.NewLine);
            builder.AppendFormat("		[TableID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TableStausID],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[TerminalNumber],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[FlagPrinted],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[LastUpdateTime],{0}", System.Environment.NewLine);
            builder.AppendFormat("		[SalesOrderID]{0}", System.Environment.NewLine);
            builder.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            builder.AppendFormat("		@TableID,{0}", System.Environment.NewLine);
            builder.AppendFormat("		@TableStausID,{0}", System.Environment.NewLine);
            builder.AppendFormat("		@TerminalNumber,{0}", System.Environment.NewLine);
            builder.AppendFormat("		@FlagPrinted,{0}", System.Environment.NewLine);
            builder.AppendFormat("		@LastUpdateTime,{0}", System.Environment.NewLine);
            builder.AppendFormat("		@SalesOrderID {0}", System.Environment.NewLine);
            builder.AppendFormat("){0}", System.Environment.NewLine);
            builder.AppendFormat("END{0}", System.Environment.NewLine);
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.LocalTerminal.ConnectionString))
                {
                    conn.Open();
                    try
                    {
                        using (System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(builder.ToString(), conn))
                        {
                            com.CommandType = CommandType.Text;
                            // Values are passed as text, with the time in the format given here.
                            com.Parameters.AddWithValue("@TableID", string.Format("{0}", u.TableID));
                            com.Parameters.AddWithValue("@TableStausID", string.Format("{0}", u.TableStausID));
                            com.Parameters.AddWithValue("@SalesOrderID", string.Format("{0}", u.SalesOrderID));
                            com.Parameters.AddWithValue("@LastUpdateTime", u.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            com.Parameters.AddWithValue("@TerminalNumber", string.Format("{0}", u.TerminalNumber));
                            com.Parameters.AddWithValue("@FlagPrinted", string.Format("{0}", u.FlagPrinted));
                            com.ExecuteNonQuery();
                            com.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The command error is logged together with the time that was sent.
                        Utility.WriteErrorLog(ex.Message + u.LastUpdateTime.ToString("yyyy-MM-dd HH:mm ss"), "SaveUsedTableForMobile.Cmd");
                    }
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SaveUsedTableForMobile");
            }
        }

        /// <summary>
        /// Prints a table-move notice for each row from Mobile_GetMoveTable. Each row's Txt is
        /// "orderId,oldTableId,newTableId"; for example "X,3,7" reports order X moving from table 3
        /// to table 7. A notice prints only when the order and both tables are found. A malformed
        /// row throws, and the catch stops the rows after it.
        /// </summary>
        void CheckMoveTable()
        { //Mobile_GetMoveTable
            SqlServer db = new SqlServer();
            try
            {
                if (!db.IsConn(this.LocalTerminal.ConnectionString)) { return; }
                db.CmdText = "[Mobile_GetMoveTable]";

                System.Data.DataRow[] rows = db.GetRows();
                if (rows != null && rows.Length > 0)
                {
                    foreach (System.Data.DataRow row in rows)
                    {
                        // Each move is written to the error log before processing.
                        string MoveStr = row["Txt"].ToString();
                        BELVANIA.Business.Utility.WriteErrorLog(MoveStr, "App.CeckMoveTable");
                        // Fewer than three parts, or table ids that are not numbers, throw below
                        // and end the loop.
                        string[] Moveitems = MoveStr.Split(new char[] { ',' });
                        // The order is loaded from the local terminal by the first field.
                        SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(this.LocalTerminal.TerminalNumber, Moveitems[0]);
                        if (order != null)
                        {
                            BELVANIA.Business.Utility.WriteErrorLog("order:" + order.Id, "App.CeckMoveTable");
                            int Old = System.Convert.ToInt32(Moveitems[1]);
                            int New = System.Convert.ToInt32(Moveitems[2]);
                            Table tt = new Table();
                            Table NoldTable = tt.Get(Old);
                            Table NnewTable = tt.Get(New);
                            // A missing old or new table skips the notice without logging.
                            if (NoldTable != null && NnewTable != null)
                            {
                                PrintChangeTableList(order, NoldTable.Name, NnewTable.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " sqlErr:" + db.Error, "App.CeckMoveTable");
            }
        }

        /// <summary>
        /// Sends a table-move notice to each physical printer touched by the order's items (any of
        /// the three product printers) and to every printer flagged for customer or kitchen lists.
        /// Each physical printer gets one notice. Returns 0 when the order has no items or there
        /// are no mappings, and 1 otherwise.
        /// </summary>
        private int PrintChangeTableList(SalesOrder Order, String fromTableName, String toTableName)
        {
            // A null order or an order without items prints nothing.
            if (Order == null || Order.Items.Count < 1) return 0;
            if (this.PrinterMappings.Count < 1)
            {
                return 0;
            }

            // The dictionary key is the physical printer name, so two logical printers on the same
            // device share one notice.
            Dictionary<string, PrinterMapping> fd = new Dictionary<string, PrinterMapping>();

            foreach (SalesOrderItem im in Order.Items)
            {
                if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; });
                    if (!fd.ContainsKey(pm.LogicPrinter.PhysicalPrinter))
                    {
                        fd.Add(pm.LogicPrinter.PhysicalPrinter, pm);
                    }
                }
                if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; });
                    if (!fd.ContainsKey(pm.LogicPrinter.PhysicalPrinter))
                    {
                        fd.Add(pm.LogicPrinter.PhysicalPrinter, pm);
                    }

                }
                if (this.PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm = this.PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; });
                    if (!fd.ContainsKey(pm.LogicPrinter.PhysicalPrinter))
                    {
                        fd.Add(pm.LogicPrinter.PhysicalPrinter, pm);
                    }

                }
            }
            // List printers that no item uses are added too, so the front desk and kitchen list
            // stations also see the move.
            foreach (BELVANIA.PrintEnginee.PrinterMapping im in this.PrinterMappings)
            {
                if (!fd.ContainsKey(im.LogicPrinter.PhysicalPrinter))
                {
                    if (im.LogicPrinter.FlagPrintCustomerList || im.LogicPrinter.FlagPrintKitchenList)
                    {
                        fd.Add(im.LogicPrinter.PhysicalPrinter, im);
                    }
                }

            }

            // Each notice goes to a copy of the mapping whose printer name is the move text, so
            // the printed title shows "from→to".
            foreach (BELVANIA.PrintEnginee.PrinterMapping im in fd.Values)
            {
                BELVANIA.PrintEnginee.PrinterMapping pm = im;
                BELVANIA.PrintEnginee.PrinterMapping pm2 = new BELVANIA.PrintEnginee.PrinterMapping();

                // The order's note is overwritten with the move text. The caller's order object
                // keeps this change.
                Order.Priority = string.Format("移台:{0},{1}", fromTableName, toTableName);
                Printer p = new Printer();
                try
                {
                    p.Name = string.Format("移台:{0}→{1}", fromTableName, toTableName);
                }
                catch
                {
                    p.Name = string.Format("移台:{0}→{1}", fromTableName, toTableName);
                }

                // Physical printer, second printer, print mode, interval and id are copied, so
                // routing and timing match the real printer.
                p.PhysicalPrinter = pm.LogicPrinter.PhysicalPrinter;
                p.PrintItemListByProductPrinterToSecondPrinter = pm.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter;
                p.PrintMode = pm.LogicPrinter.PrintMode;
                p.PrintReceiptInterval = pm.LogicPrinter.PrintReceiptInterval;
                p.Id = pm.LogicPrinter.Id;
                pm2.LogicPrinter = p;
                pm2.PhysicalPrinter = pm.PhysicalPrinter;
                pm2.ReservePrinter = pm.ReservePrinter;

                // Printed as a kitchen list that includes the order's items.
                PrintEnginee.PrintByKitchenList(Order, pm2);
            }

            return 1;
        }

        /// <summary>
        /// Processes due HoldTime rows. Type 3 prints a recall for one deleted item, type 4 cancels
        /// an order, and type 5 prints the final bill. The same batch that selects due rows deletes
        /// every due row, so each one is handled at most once, and due rows of other types are
        /// dropped without action. Each order is reloaded from the local database and updated on
        /// both the console and local databases.
        /// </summary>
        void CheckHoldTime()
        {

            try
            {
                SqlServer db = new SqlServer();
                if (db.IsConn(this.LocalTerminal.ConnectionString))
                {
                    // Rows whose PrintTime has passed are due. The select and the delete use the
                    // same @now, so only the selected moment's rows are removed.
                    db.CmdText = "declare @now DateTime;set @now=GetDate() ;Select [SalesOrderID],[ItemGuid],[HoldType] from [dbo].[HoldTime] where [HoldType] in(3,4,5) and DateDiff(s,[PrintTime],@now)>0;Delete from [dbo].[HoldTime] where DateDiff(s,[PrintTime],@now)>0;";
                    System.Data.DataSet ds = db.GetDataSet();
                    // An empty result means there is nothing due.
                    if (ds == null || ds.Tables == null || ds.Tables.Count < 1) { return; }
                    System.Data.DataRow[] rows = ds.Tables[0].Select();
                    if (rows == null || rows.Length == 0) { return; }
                    for (int i = 0; i < rows.Length; i++)
                    {
                        SalesOrder o = null;
                        string OrderID = System.Convert.ToString(rows[i]["SalesOrderID"]);
                        // HoldType chooses the action; only 3, 4 and 5 are selected.
                        int ht7 = System.Convert.ToInt32(rows[i]["HoldType"]);

                        // Type 3: recall print for one deleted item.
                        if (ht7 == 3)
                        {
                            #region 退品
                            // Recall printing is off unless FlagPrintRecallToKitchen is set. When
                            // off, the row is still deleted and simply skipped.
                            if (!AppConfiguration.GetValue("FlagPrintRecallToKitchen", false)) { continue; }

                            Guid GuidString = (System.Guid)rows[i]["ItemGuid"];
                            // A missing order is logged and the row is skipped.
                            o = GetOrder(OrderID);
                            if (o == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + OrderID, "App.CheckHoldTime.Mobile.DeleteItem.Item:" + GuidString);
                            }
                            else
                            {
                                // Totals are recalculated and saved to both databases before the
                                // recall prints.
                                o.calculate();
                                o.UpdateForMobile(ConsoleTerminal.ConnectionString);
                                o.UpdateForMobile(LocalTerminal.ConnectionString);
                                SalesOrder NewOrder = o.Clone();
                                SalesOrderItem oim = new SalesOrderItem();
                                // The recall uses the order's deleted items, narrowed to the item
                                // named by the row.
                                List<SalesOrderItem> OrderItems = oim.GetSalesOrderDeletedItems(NewOrder, this.LocalTerminal.TerminalNumber);
                                NewOrder.Items = OrderItems;
                                if (NewOrder.Items == null || NewOrder.Items.Count < 1)
                                {
                                    continue;
                                }

                                // If the deleted item is not found, nothing prints for this row.
                                SalesOrderItem selItem = NewOrder.Items.Find(delegate(SalesOrderItem d) { return d.GUID == GuidString; });
                                if (selItem == null)
                                {

                                    continue;
                                }
                                // The order copy is reduced to the one item, which is marked
                                // unsent so it prints as a new ticket line.
                                NewOrder.Items.Clear();
                                selItem.SetSentStatus(false);
                                NewOrder.Items.Add(selItem);

                                try
                                {
                                    if (this.PrinterMappings.Count == 0)
                                    {
                                        continue;
                                    }
                                    // The deletion reason text becomes the ticket note. A missing
                                    // reason gives an empty note.
                                    db.CmdText = "Select LogReason from [dbo].[LogReason] where LogReasonID=@LogReasonID";
                                    db.Param("@LogReasonID", selItem.DeletionReasonID);
                                    object reason = db.GetValue();
                                    NewOrder.Priority = System.Convert.ToString(reason);


                                    // Shared across the list and recall prints below, so each
                                    // physical printer gets at most one recall for this item.
                                    List<string> PrintedForDeleted = new List<string>();

                                    // Style 0 prints no list, 1 a customer list, 2 a kitchen list,
                                    // and 3 (the default) both.
                                    int RecallStyle = AppConfiguration.GetValue("RecallReceipt.Style", 3);
                                    Utility.WriteLog("单号:" + NewOrder.Id + " 退品：" + selItem.ProductName + " 通知厨房：" + PrintedForDeleted.Count.ToString(), "退品单");
                                    Utility.WriteLog("RecallReceipt.Style:" + RecallStyle.ToString(), "退品单");
                                    // Values outside 0 to 3 print no list; product-printer recalls
                                    // still print.
                                    switch (RecallStyle)
                                    {
                                        case 0:
                                            break;
                                        case 1:
                                            this.PrintCustomerList(PrintedForDeleted, NewOrder);
                                            break;
                                        case 2:
                                            this.PrintKitchenList(PrintedForDeleted, NewOrder);
                                            break;
                                        case 3:
                                            this.PrintCustomerList(PrintedForDeleted, NewOrder);
                                            this.PrintKitchenList(PrintedForDeleted, NewOrder);
                                            break;
                                    }
                                    // After the lists, each split order is marked deleted and sent
                                    // to its product printers, skipping physical printers already
                                    // used.
                                    List<SalesOrder> so = NewOrder.SplitByPrinter(this.PrintMode());
                                    foreach (SalesOrder o2 in so)
                                    {
                                        foreach (SalesOrderItem im in o2.Items)
                                        {
                                            // Items are marked deleted with the order's deleting
                                            // user before printing, so the tickets show them as
                                            // recalled.
                                            im.SetDeletedStatus(true, NewOrder.DeletedUserID, 1);
                                        }
                                        o2.FlagBeDeleted = true;
                                        this.PrintItemListForDeleteItem(PrintedForDeleted, this.PrinterMappings, o2, o2.Items);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime.PrintMobileRecallItem." + GuidString);
                                }
                            }
                            #endregion
                        }
                        else if (ht7 == 4)
                        {
                            //Cancel
                            o = GetOrder(OrderID);
                            if (o == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + OrderID, "App.CheckHoldTime.Mobile.DeleteOrder:" + OrderID);
                            }
                            else
                            {
                                // Type 4, cancel: the note keeps the stored deletion reason, read
                                // before DeletedReson is overwritten two lines below.
                                o.Priority = "此台订单取消 " + o.DeletedReson;
                                try
                                {
                                    // The deleting user becomes the acting user. A failed user
                                    // lookup is ignored.
                                    o.ActionUserID = o.DeletedUserID;
                                    o.ManageUser = BELVANIA.Business.User.Get(o.DeletedUserID);
                                }
                                catch { }

                                // The order is marked as coming from a mobile device and deleted,
                                // then saved to both databases.
                                o.TerminalNumber = "移动设备";
                                o.FlagBeDeleted = true;
                                o.DeletedReson = "Cancel Order by Mobile";
                                o.UpdateForMobile(ConsoleTerminal.ConnectionString);
                                o.UpdateForMobile(LocalTerminal.ConnectionString);

                                // Cancel tickets print unless FlagPrintCancellingOrder is turned
                                // off; it defaults to on.
                                if (AppConfiguration.GetValue("FlagPrintCancellingOrder", true))
                                {
                                    foreach (SalesOrderItem im in o.Items)
                                    {
                                        im.SetDeletedStatus(true, 1, 0);
                                    }
                                    List<string> PrintedForDeleted = this.PrintItemListForDeleteOrder(this.PrinterMappings, o);
                                }

                                // The table's usage row is deleted, which frees the table.
                                UsedTable ut = new UsedTable().Get(o.TableID);
                                if (ut != null)
                                {
                                    ut.TableStausID = 7;
                                    ut.Delete();
                                }
                            }
                        }
                        else if (ht7 == 5)
                        {
                            // Type 5, final bill: status PrintFinal is saved, the table status
                            // becomes 5, and the bill prints.
                            Table t = null;
                            o = GetOrder(OrderID);
                            if (o == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + OrderID, "App.CheckHoldTime.Mobile.DeleteOrder:" + OrderID);
                            }
                            else
                            {
                                o.TerminalNumber = "移动设备";
                                // The status is saved to both databases before the table row is
                                // updated.
                                o.Status = SalesOrderStatus.PrintFinal;
                                o.UpdateForMobile(ConsoleTerminal.ConnectionString);
                                o.UpdateForMobile(LocalTerminal.ConnectionString);
                                // A table with no usage row is left as it is.
                                UsedTable ut = new UsedTable().Get(o.TableID);
                                if (ut != null)
                                {
                                    ut.TableStausID = 5;
                                    ut.UpdateForMobile();
                                }

                                BELVANIA.PrintEnginee.PrinterMapping p = null;
                                t = new Table().Get(o.TableID);
                                // The table's own list printer is tried first.
                                if (t != null && t.ProductListPrinterID > 0)
                                {
                                    p = PrinterMappings.Find(delegate(PrinterMapping m)
                                    {
                                        return m.LogicPrinter.Id == t.ProductListPrinterID;
                                    });
                                }
                                // Otherwise the customer printer is used. With none, this row is
                                // skipped without a bill.
                                if (p == null)
                                {
                                    p = GetCustomerPrinter();
                                    if (p == null) { continue; }
                                }
                                // Prints the customer bill for the reloaded order.
                                PrintEnginee.PrintByCustomer(o, p);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime");
            }
        }

        /// <summary>
        /// Prints a recall list on the first printer flagged as a kitchen-list printer, unless its
        /// physical printer has already printed for this recall. It then records the printer in
        /// PrintedForDeleted.
        /// </summary>
        private void PrintKitchenList(List<String> PrintedForDeleted, SalesOrder delOrder)
        {
            BELVANIA.PrintEnginee.PrinterMapping KitchenList =
                           PrinterMappings.Find(delegate(PrinterMapping d) { return d.LogicPrinter.FlagPrintItemListByKitchenPrinter; });
            // With no kitchen-list printer configured, nothing is printed.
            if (KitchenList != null && KitchenList.LogicPrinter != null)
            {
                // A repeat on the same physical printer is only logged.
                if (PrintedForDeleted.Contains(KitchenList.LogicPrinter.PhysicalPrinter))
                {
                    Utility.WriteLog("出品单与地喱单 设置成了同一个打印机:" + KitchenList.LogicPrinter.PhysicalPrinter, "退品单");
                }
                else
                {
                    this.PrintEnginee.PrintByRecallForList(delOrder, KitchenList);
                    PrintedForDeleted.Add(KitchenList.PhysicalPrinter);
                }
            }
        }

        /// <summary>
        /// Prints a recall list on one customer-list printer. A type 3 printer flagged for customer
        /// lists is used when it is the only one. Otherwise the table's list printer is used, or
        /// the first flagged type 3 printer as a last choice. The chosen printer is skipped when it
        /// has already printed for this recall.
        /// </summary>
        private void PrintCustomerList(List<String> PrintedForDeleted, SalesOrder delOrder)
        {
            List<PrinterMapping> ltprinters =
                       this.PrinterMappings.FindAll(delegate(PrinterMapping d) { return (d.LogicPrinter.PrinterType == 3 && d.LogicPrinter.FlagPrintItemListByCustomerPrinter); });

            PrinterMapping newp = null;
            // Exactly one candidate is used directly, without looking at the table.
            if (ltprinters != null && ltprinters.Count == 1)
            {
                newp = ltprinters[0];
            }
            else
            {
                // With zero or several candidates, the table's list printer is preferred.
                if (delOrder.RelatedTable != null && delOrder.RelatedTable.ProductListPrinterID > 0)
                {
                    newp = this.PrinterMappings.Find(delegate(PrinterMapping d) { return d.LogicPrinter.Id == delOrder.RelatedTable.ProductListPrinterID; });
                }


                // The table printer may also be missing from the mappings, in which case the first
                // candidate is used.
                if (newp == null && ltprinters.Count > 0)
                {
                    newp = ltprinters[0];
                }
            }

            // With no printer found, nothing is printed.
            if (newp != null && newp.LogicPrinter != null)
            {
                if (PrintedForDeleted.Contains(newp.LogicPrinter.PhysicalPrinter))
                {
                    Utility.WriteLog("出品单与确认单 设置成了同一个打印机:" + newp.LogicPrinter.PhysicalPrinter, "退品单");
                }
                else
                {
                    this.PrintEnginee.PrintByRecallForList(delOrder, newp);
                    PrintedForDeleted.Add(newp.PhysicalPrinter);
                }
            }
        }

        /// <summary>
        /// Prints a recall ticket for each item on its product printers (first, second and third),
        /// skipping physical printers already in PrintedForDeleted and adding the ones used.
        /// Because the list is shared with the caller, a printer used for an earlier item or list
        /// print is not used again.
        /// </summary>
        public void PrintItemListForDeleteItem(List<String> PrintedForDeleted, List<PrinterMapping> PrinterMappings, SalesOrder Order, List<SalesOrderItem> Items)
        {
            // A null order, an empty item list or no mappings prints nothing. Items must not be
            // null.
            if (Order == null || Items.Count < 1) return;
            if (PrinterMappings.Count < 1) return;

            foreach (SalesOrderItem im in Items)
            {

                // Each item is printed on its own clone of the order, with that item added.
                SalesOrder o = Order.Clone();
                o.Items.Add(im);
                // Logical printer id 0 or below means the product has no first printer.
                if (im.RelatedProduct.PrinterID > 0 && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm =
                             PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; });
                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                    {
                        PrintEnginee.PrintByRecall(o, pm);
                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                    }
                }


                if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm =
                                 PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; });
                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                    {
                        PrintEnginee.PrintByRecall(o, pm);
                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                    }
                }

                if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; }))
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm =
                                     PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; });
                    if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                    {
                        PrintEnginee.PrintByRecall(o, pm);
                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                    }
                }
            }
        }

        /// <summary>
        /// Prints cancel tickets for a whole order and returns the physical printers used. Each
        /// item and its combo and modifier children are sent to their product printers, once per
        /// physical printer. The table list printer and the customer and kitchen list printers
        /// print only when cjs or ck is set.
        /// </summary>
        public List<string> PrintItemListForDeleteOrder(List<PrinterMapping> PrinterMappings, SalesOrder Order)
        {
            List<string> PrintedForDeleted = new List<string>();

            if (Order == null || Order.Items.Count < 1) return PrintedForDeleted;
            if (PrinterMappings.Count < 1) return PrintedForDeleted;

            // cjs gates the table and customer list printers, and ck gates the kitchen list
            // printers.
            bool ck = false;
            bool cjs = false;

            // Every item walks its whole sub-tree, sharing one PrintedForDeleted list.
            Order.Items.ForEach(
                delegate(SalesOrderItem im)
                {
                    PrintSubItem(PrinterMappings, Order, im, PrintedForDeleted);
                });

            // The table's list printer is considered first, and only when it is mapped and not yet
            // used.
            if (Order.RelatedTable != null && Order.RelatedTable.ProductListPrinterID > 0 && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Order.RelatedTable.ProductListPrinterID; }))
            {
                BELVANIA.PrintEnginee.PrinterMapping pm =
                PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == Order.RelatedTable.ProductListPrinterID; });
                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    if (cjs)
                    {
                        PrintEnginee.PrintByCancel(Order, pm);
                        PrintedForDeleted.Add(pm.PhysicalPrinter);
                    }
                }

            }
            // Each remaining mapping may print as a customer list printer and, if still unused, as
            // a kitchen list printer.
            foreach (BELVANIA.PrintEnginee.PrinterMapping pm in PrinterMappings)
            {
                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    if (cjs)
                    {
                        if (pm.LogicPrinter.FlagPrintItemListByCustomerPrinter)
                        {
                            PrintEnginee.PrintByCancel(Order, pm);
                            PrintedForDeleted.Add(pm.PhysicalPrinter);
                        }
                    }
                }

                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    if (ck)
                    {
                        if (pm.LogicPrinter.FlagPrintItemListByKitchenPrinter)
                        {
                            PrintEnginee.PrintByCancel(Order, pm);
                            PrintedForDeleted.Add(pm.PhysicalPrinter);
                        }
                    }

                }

            }

            return PrintedForDeleted;
        }

        /// <summary>
        /// Prints a cancel ticket for the whole order to each of an item's product printers (first,
        /// second and third) that is not in PrintedForDeleted yet, then recurses into combo
        /// selections and modifiers with the same list. A device prints at most once per order,
        /// however many items route to it.
        /// </summary>
        private void PrintSubItem(List<BELVANIA.PrintEnginee.PrinterMapping> PrinterMappings, SalesOrder _O, SalesOrderItem im, List<string> PrintedForDeleted)
        {
            // A product printer id of 0 or below means none is set.
            if (im.RelatedProduct.PrinterID > 0 && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; }))
            {
                BELVANIA.PrintEnginee.PrinterMapping pm =
                               PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID; });
                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    PrintEnginee.PrintByCancel(_O, pm);
                    PrintedForDeleted.Add(pm.PhysicalPrinter);
                }
            }
            if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; }))
            {
                BELVANIA.PrintEnginee.PrinterMapping pm =
                               PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID2; });
                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    PrintEnginee.PrintByCancel(_O, pm);
                    PrintedForDeleted.Add(pm.PhysicalPrinter);
                }
            }
            if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID && PrinterMappings.Exists(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; }))
            {
                BELVANIA.PrintEnginee.PrinterMapping pm =
                                 PrinterMappings.Find(delegate(BELVANIA.PrintEnginee.PrinterMapping d) { return d.LogicPrinter.Id == im.RelatedProduct.PrinterID3; });
                if (!PrintedForDeleted.Contains(pm.PhysicalPrinter))
                {
                    PrintEnginee.PrintByCancel(_O, pm);
                    PrintedForDeleted.Add(pm.PhysicalPrinter);
                }
            }

            // Combo selections and modifiers may route to other printers, so they are walked as
            // well.
            if (im.ComboSelectionItems.Count > 0)
            {
                foreach (SalesOrderItem sim in im.ComboSelectionItems)
                {
                    PrintSubItem(PrinterMappings, _O, sim, PrintedForDeleted);
                }
            }
            if (im.ModifierItems.Count > 0)
            {
                foreach (SalesOrderItem sim in im.ModifierItems)
                {
                    PrintSubItem(PrinterMappings, _O, sim, PrintedForDeleted);
                }
            }
        }

        /// <summary>
        /// Picks the printer used for customer bills when the table has none: the first mapping of
        /// printer type 2, otherwise the mapping whose logical printer id is 2. Returns null when
        /// there are no mappings or neither matches.
        /// </summary>
        public PrinterMapping GetCustomerPrinter()
        {
            if (this.PrinterMappings == null || this.PrinterMappings.Count == 0)
            {
                return null;
            }
            // Printer type is checked first across all mappings.
            foreach (PrinterMapping m in this.PrinterMappings)
            {
                if (m.LogicPrinter.PrinterType == 2)
                {
                    return m;
                }
            }
            // The id test only runs when no mapping has type 2.
            foreach (PrinterMapping m in this.PrinterMappings)
            {
                if (m.LogicPrinter.Id == 2)
                {
                    return m;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends kitchen tickets for takeout orders that still have unsent items and whose pickup
        /// time falls within the lead time. For example, with a lead of 5 minutes at 12:00, a
        /// pickup at 12:04 qualifies because 12:04 is not later than 12:05. Only the unsent items
        /// are printed.
        /// </summary>
        void CheckTakeOut()
        {
            try
            {
                SqlServer db = new SqlServer();
                if (db.IsConn(this.LocalTerminal.ConnectionString))
                {
                    // An order qualifies when it is not deleted, has at least one unsent item that
                    // is not deleted, and its pickup time is within the lead time.
                    db.CmdText = "Select [SalesOrderID] from [dbo].[TakeOut] where  [SalesOrderID] in (select [SalesOrderID] from [dbo].[SalesOrderDetail] where [FlagBeDeleted]=0 AND [FlagSentToKitchen]=0) AND [FlagBeDeleted]=0 AND [PickupTime]<=@PickupTime";
                    // The cutoff is now plus the lead time, so earlier pickup times also qualify.
                    db.Param("@PickupTime", System.DateTime.Now.AddMinutes(this.PickupOrderPrintTime));
                    System.Data.DataRow[] rows = db.GetRows();
                    if (rows.Length > 0)
                    {
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // A null result from GetOrder throws below, and the catch ends the
                            // rest of the loop.
                            SalesOrder o = GetOrder(System.Convert.ToString(rows[i]["SalesOrderID"]));

                            if (o.ReceiptDateTime < DateTime.Now.AddDays(-1))
                            {
                                o.ReceiptDateTime = DateTime.Now;
                            }


                            o.OrderEndDateTime = DateTime.Now;

                            SalesOrder o2 = o.Clone();

                            o2.Items.Clear();
                            // Only unsent items are copied into the print order. They are released
                            // from hold first.
                            foreach (SalesOrderItem im in o.Items)
                            {
                                if (!im.FlagSentToKitchen)
                                {
                                    im.SetHoldStatus(false);
                                    o2.Items.Add(im.Clone());
                                }
                            }
                            // The full order is passed too, so a note-only reminder can use all
                            // its items.
                            this.PrintingForMobile(o2, o);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CheckTakeOut");
            }
        }

        /// <summary>
        /// When more than one process named BridaVo is running, it kills every process of that
        /// name, re-reading the list after each round, for at most 10 rounds. A single instance is
        /// left alone.
        /// </summary>
        void CheckBridaVo()
        {
            try
            {
                System.Diagnostics.Process[] map = System.Diagnostics.Process.GetProcessesByName("BridaVo");
                // One running instance is expected; two or more start the kill rounds.
                if (map.Length > 1)
                {
                    int xx = 0;
                    // The loop stops when no such process is left or after ten rounds.
                    while (map.Length > 0 && xx++ < 10)
                    {
                        for (int i = 0; i < map.Length; i++)
                        {
                            map[i].Kill();
                            Application.DoEvents();
                        }

                        map = System.Diagnostics.Process.GetProcessesByName("BridaVo");
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// At most once every 15 seconds, runs SetSoldOutAuto on the console database. Errors are
        /// logged.
        /// </summary>
        void SetSoldOut()
        {
            try
            {
                // The timestamp is refreshed before and after the call, so a slow call still
                // counts its 15 seconds from when it finished.
                if ((System.DateTime.Now - this.SetSoldOutTime).TotalSeconds > 15)
                {
                    this.SetSoldOutTime = System.DateTime.Now;
                    BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();
                    if (db.IsConn(this.ConsoleTerminal.ConnectionString))
                    {
                        // The console procedure sets the sold-out flags itself; nothing is read
                        // back.
                        db.CmdText = "SetSoldOutAuto";
                        db.Execute();
                    }
                    this.SetSoldOutTime = System.DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SetSoldOut");
            }
        }

        /// <summary>
        /// Sends reminder SMS messages from Get_WarningBySms to registered shops with SMS turned
        /// on. Table 0 holds reservations, table 1 birthdays and table 2 top-ups. A message is sent
        /// only when the mobile number is longer than ten characters and the row has a parseable
        /// WarnDateTime. After a send returns an empty string, the source row is marked so it is
        /// not sent again and is queued for server sync.
        /// </summary>
        void WarnBySms()
        {
            try
            {
                SqlServer db = new SqlServer();
                // Runs only when at least one minute has passed since WarnBySmsTime.
                if ((System.DateTime.Now - WarnBySmsTime).TotalMinutes < 1) return;
                // Unregistered shops and shops without SMS send nothing.
                if (this.Register.IsReg == false || this.Register.FlagSms == false) return;
                if (db.IsConn(this.ConsoleTerminal.ConnectionString))
                {
                    // The procedure runs on the console database. Its result tables are read by
                    // position. @Action is sent as 0 the first time, and the field is switched to
                    // 1 right after this query.
                    db.CmdText = "Get_WarningBySms";
                    db.Param("@Action", this.Action_WarningBySms);
                    System.Data.DataSet ds = db.GetDataSet();

                    //Check
                    if (this.Action_WarningBySms == 0) this.Action_WarningBySms = 1;

                    //Customer Reserve
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        string mobile = string.Empty;
                        Customer customer = new Customer();
                        // Reservation reminders fill the customer, date, table names and time.
                        System.Data.DataRow[] rows = ds.Tables[0].Select();
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (System.Data.DataRow row in rows)
                            {
                                DateTime dt;
                                // A row whose WarnDateTime does not parse is skipped without being
                                // marked.
                                if (DateTime.TryParse(string.Format("{0}", row["WarnDateTime"]), out dt))
                                {
                                    mobile = customer.GetMobile(string.Format("{0}", row["Mobile"]));
                                    // GetMobile normalizes the stored number; anything ten
                                    // characters or shorter is treated as no number.
                                    if (mobile.Length > 10)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();
                                        dic.Add("顾客", string.Format("{0}", row["CustomerName"]));
                                        dic.Add("日期", string.Format("{0}", row["CreatedDate"]));
                                        dic.Add("房号", string.Format("{0}", row["TableNames"]));
                                        dic.Add("时间", dt.ToShortTimeString());
                                        string ret = this.BridaVo.SendSms(mobile, "Customer.Reserve", dic);
                                        // An empty return string means the send succeeded. Only
                                        // then is the reservation flagged as warned and queued for
                                        // sync.
                                        if (ret.Length < 1)
                                        {

                                            // The reservation row is updated in the IntelliConsole
                                            // database by its id.
                                            db.CmdText = "Update IntelliConsole.[dbo].[CustomerOrder] Set  [FlagSyncToServer]=0 ,FlagWarnBySms=1 Where CustomerOrderID=@CustomerOrderID";
                                            db.Param("@CustomerOrderID", Convert.ToInt32(string.Format("{0}", row["CustomerOrderID"])));
                                            db.Execute();
                                        }
                                    }
                                }
                            }
                        }
                        //Customer Birthday 
                        if (ds.Tables.Count > 1)
                        {
                            // Birthday reminders carry the customer name and the month-day of
                            // WarnDateTime.
                            rows = ds.Tables[1].Select();
                            if (rows != null && rows.Length > 0)
                            {
                                DateTime dt;
                                foreach (System.Data.DataRow row in rows)
                                {
                                    if (DateTime.TryParse(string.Format("{0}", row["WarnDateTime"]), out dt))
                                    {
                                        mobile = customer.GetMobile(string.Format("{0}", row["Mobile"]));
                                        if (mobile.Length > 10)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            dic.Add("顾客", string.Format("{0}", row["CustomerName"]));
                                            dic.Add("生日", dt.ToString("MM-dd"));
                                            string ret = this.BridaVo.SendSms(mobile, "Customer.Birthday", dic);
                                            // A successful send records the birthday SMS time on
                                            // the customer and queues the customer for sync.
                                            if (ret.Length < 1)
                                            {
                                                db.CmdText = "Update [dbo].[Customer] Set  [FlagSyncToServer]=0 ,BirthdaySmsWarnLastTime=getdate() Where ID=@CustomerID";
                                                db.Param("@CustomerID", new Guid(string.Format("{0}", row["CustomerID"])));
                                                db.Execute();
                                            }
                                        }
                                    }
                                }
                            }

                            //充值
                            if (ds.Tables.Count > 2)
                            {
                                // Top-up reminders carry only the customer name. A successful send
                                // records the top-up SMS time on the customer.
                                rows = ds.Tables[2].Select();
                                if (rows != null && rows.Length > 0)
                                {
                                    DateTime dt;
                                    foreach (System.Data.DataRow row in rows)
                                    {
                                        if (DateTime.TryParse(string.Format("{0}", row["WarnDateTime"]), out dt))
                                        {
                                            mobile = customer.GetMobile(string.Format("{0}", row["Mobile"]));
                                            if (mobile.Length > 10)
                                            {
                                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                                dic.Add("顾客", string.Format("{0}", row["CustomerName"]));
                                                string ret = this.BridaVo.SendSms(mobile, "Customer.Charge", dic);
                                                if (ret.Length < 1)
                                                {
                                                    db.CmdText = "Update [dbo].[Customer] Set  [FlagSyncToServer]=0 ,ChargeSmsWarnLastTime=getdate() Where ID=@CustomerID";
                                                    db.Param("@CustomerID", new Guid(string.Format("{0}", row["CustomerID"])));
                                                    db.Execute();
                                                }
                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "WarnBySms");
            }
        }

        /// <summary>
        /// Recalculates customer levels when customer points are turned on and at least
        /// CalcCustomerLevelInterval minutes (default 30) have passed. Errors are logged, and the
        /// interval counts from when the run finished.
        /// </summary>
        void CalcCustomerLevel()
        {
            /*
            * 是否开通积分 T
            */
            if (!AppConfiguration.GetValue("CustomerPointsEnabled", false))
            {
                return;
            }
            // The interval setting is read again on every call, so changes take effect without a
            // restart.
            if ((System.DateTime.Now - this.startime).TotalMinutes < AppConfiguration.GetValue("CalcCustomerLevelInterval", 30))
            {
                return;
            }
            // Set before the run so that a failure still waits a full interval before the next
            // try.
            startime = System.DateTime.Now;
            Utility.WriteLog("Start to calc customer level....", "CalcCustomerLevel");

            try
            {
                new Customer().CalcCustomerLevel();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "CalcCustomerLevel");
            }

            Utility.WriteLog("Calc customer level finished....", "CalcCustomerLevel");
            // Set again after the run, so a long calculation does not shorten the next wait.
            startime = DateTime.Now;

        }

    }
}
