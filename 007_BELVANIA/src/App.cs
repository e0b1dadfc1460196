/*
 * Holds the point-of-sale application's shared static state (store, users, terminals, print
 * engine, permissions) and the startup and housekeeping routines that fill it. loadTerminals
 * registers every terminal in the connection pool and picks the local and console terminals;
 * EnterPOS depends on that, because it refuses to start without a local terminal number. EnterPOS
 * then loads settings and user lists, starts building product quick-search keys on a background
 * thread, configures the print engine, hooks MultipleEngine events and creates the BridaVo server.
 * checkRemoteTerminals polls reachability and feeds the result back into the print engine and
 * MonkeyUsedTable. The remaining methods cover permission lookups, card lookups, dialogs, rounded
 * buttons and a cached per-printer print mode.
 */
using Velrebex;
using BELVANIA.Business;
using BELVANIA.Business.GiftCardService;
using BELVANIA.Business.MTermEngine;
using BELVANIA.Business.UDP;
using BELVANIA.Common;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using static BELVANIA.FloorPlan.Commom;
using BELVANIA.Forms;
using BELVANIA.POS;
using BELVANIA.PrintEnginee;
using BELVANIA.Properties;
using BELVANIA.Reservation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Business = BELVANIA.Business;

namespace BELVANIA
{
    /// <summary>
    /// Summary description for App.
    /// </summary>
    public partial class App
    {

        public const string AppName = "ValnoLor";

        /// <summary>
        /// Loaded lazily by EnterPOS from the local store record when still null, so later calls
        /// reuse the same instance.
        /// </summary>
        public static Business.Store CurrentStore;

        /// <summary>
        /// Assigned by GetPermissionInfo only after that user's POS permission groups have been
        /// loaded.
        /// </summary>
        public static Business.User CurrentUser;

        /// <summary>
        /// Copied from CurrentUser at the end of InitSetting, so it holds whichever user was
        /// current when settings were last loaded.
        /// </summary>
        public static Business.User ServerUser;

        public static Business.Table CurrentTable;

        public static Business.ProductCategory CurrentProductCategory;

        public static Business.Product CurrentProduct;

        /// <summary>
        /// Created at the end of EnterPOS from the current store and WebService_Register;
        /// PopPrinterConfigForm restarts it through Program after printers change.
        /// </summary>
        public static Velrebex.Server BridaVo;

        /// <summary>
        /// Built in EnterPOS from the assembly version string and handed to both the print engine
        /// and BridaVo, so it must exist before either is set up.
        /// </summary>
        public static Business.GiftCardService.Register WebService_Register;

        public static Reserve Reserve;



        /// <summary>
        /// Created and started in EnterPOS; checkRemoteTerminals later rewrites its
        /// SetICConnectionString according to whether the console terminal is reachable.
        /// </summary>
        public static PrintEnginee.Print PrintEnginee;

        /// <summary>
        /// Returns true only for an exact entry of the list, so null, an empty string or a unit
        /// with surrounding spaces such as " kg" all give false, because the list has no empty or
        /// padded entries.
        /// </summary>
        public static Boolean IsWeigthUnit(String unit)
        {
            String pattern = "公斤,千克,市斤,半斤,斤,两,克,kg,KG,G,g";

            // The unit must equal one whole entry of the comma-joined list. The match is
            // case-sensitive, which is why both kg and KG are listed.
            return Array.IndexOf(pattern.Split(','), unit) >= 0;
        }


        /// <summary>
        /// 进入POS
        /// </summary>
        public bool EnterPOS()
        {
            // loadTerminals sets LocalTerminalNumber when it finds a POS-type terminal. Without it
            // the method shows a confirm dialog and returns false before any setting, printer or
            // event handler is set up.
            if (string.IsNullOrEmpty(ConnectionPool.ConnectionPool.LocalTerminalNumber))
            {
                POSConfirm("未设置本地终端！[LocalTerminalNumber]");
                return false;
            }

            // The store is read only when none is cached yet; a second null check follows because
            // the lookup itself can return null when no store is flagged as local.
            if (CurrentStore == null)
                CurrentStore = new Store().GetLocalStore();

            if (CurrentStore == null)
            {
                POSConfirm("未设置店面标识！[Store].[FlagLocalStore]");
                return false;
            }


            InitMemberPrice();
            InitWingRoomPrice();
            InitSetting();
            // Key building runs on its own thread and is not joined, so Cache.dtProducts and its
            // key columns may still be missing when EnterPOS returns. That method retries itself
            // with sleeps, which is why it is kept off the calling thread.
            Thread thread = new Thread(InitProductQuickSearchKeys);
            thread.Start();
            // The mappings must be loaded before SetPrinters below, which receives them.
            POS.PrinterMappings = PrinterMapping.GetMappings();


            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string apmVersion = string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            WebService_Register = new Business.GiftCardService.Register(apmVersion);
            PrintEnginee = new BELVANIA.PrintEnginee.Print();
            // Starts with the console terminal's number; checkRemoteTerminals later replaces it
            // with an empty string whenever the console is not connectable.
            PrintEnginee.SetICConnectionString = ConsoleTerminal.TerminalNumber;
            PrintEnginee.SetPrinters(POS.PrinterMappings, WebService_Register);//设置多台收银机 每台一个 打印子程序
            PrintEnginee.IsStop = true;
            PrintEnginee.Start();
            // Each call adds these handlers again, so EnterPOS is meant to run once; a second call
            // would make every event run each handler twice.
            MultipleEngine.OnShow += MultipleEngine_OnShow;
            MultipleEngine.UDP.OnSendOrder += UDP_OnSendOrder;
            // Created last, after the store check and the register both exist, since it is
            // constructed from them.
            BridaVo = new Server(CurrentStore, WebService_Register);
            return true;
        }


        /// <summary>
        /// 初始化系统参数
        /// </summary>
        public static void InitSetting()
        {
            AppConfiguration appconfig = new AppConfiguration();
            // The leading comma makes index 0 an empty string, so seat numbers index the array
            // directly: with the default list there are 27 entries, seat 1 maps to "A" and seat 26
            // to "Z".
            Cache.SeatNumberShowChar = ("," + AppConfiguration.GetValue("ShowSeatNumber", "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z")).Split(',');
            DeliverySpanTime = AppConfiguration.GetValue("DeliveryTime", 60);
            IsRecordTips = AppConfiguration.GetValue("TipsStatistical", false);
            CanAddItemAfterPrinted = AppConfiguration.GetValue("CanAddItemAfterPrinted", true);
            // Calls that pass the field's own current value as the default leave that value
            // unchanged when the key is absent. Calls with a literal default, such as
            // DeliveryEnabled with false, reset the field on every reload.
            OptionDisplayMode = AppConfiguration.GetValue("OptionDisplayMode", OptionDisplayMode);
            FlagRememberLastProductCategory = AppConfiguration.GetValue("FlagRememberLastProductCategory", FlagRememberLastProductCategory);
            OrderingScreenSelectedItemListHeight = AppConfiguration.GetValue("OrderingScreenSelectedItemListHeight", OrderingScreenSelectedItemListHeight);
            OrderMode = AppConfiguration.GetValue("OrderMode", OrderMode);
            OrderStyle = Function.GetValue("OrderStyle", OrderStyle);
            Cache.OrderTipsIndex = AppConfiguration.GetValue("OrderTipsValue", Cache.OrderTipsIndex);
            Cache.OrderTipsStyle = AppConfiguration.GetValue("OrderTipsStyle", Cache.OrderTipsStyle);
            OrderingDisplayBackColor = AppConfiguration.GetValue("OrderingDisplayBackColor", OrderingDisplayBackColor);
            DeliveryEnabled = AppConfiguration.GetValue("DeliveryEnabled", false);
            ReserveEnabled = AppConfiguration.GetValue("ReserveEnabled", false);
            TakeOutEnabled = AppConfiguration.GetValue("TakeOutEnabled", false);

            Config_CustomCategoryLayout = AppConfiguration.CustomCategoryLayout;
            Config_CustomProductLayout = AppConfiguration.CustomProductLayout;

            PickupOrderPrintTime = AppConfiguration.GetValue("PickupOrderPrintTime", PickupOrderPrintTime);
            ExitFloorPlanTime = AppConfiguration.GetValue("ExitFloorPlanTime", ExitFloorPlanTime);
            FlagDisablePrintingErrorMessage = AppConfiguration.GetValue("FlagDisablePrintingErrorMessage", FlagDisablePrintingErrorMessage);
            FlagPrintRecallToKitchen = AppConfiguration.GetValue("FlagPrintRecallToKitchen", FlagPrintRecallToKitchen);
            FlagPrintCancellingOrder = AppConfiguration.GetValue("FlagPrintCancellingOrder", FlagPrintCancellingOrder);

            FlagShowProductCount = AppConfiguration.GetValue("FlagShowProductCount", FlagShowProductCount);
            FlagShowCategoryCount = AppConfiguration.GetValue("FlagShowCategoryCount", FlagShowCategoryCount);


            FlagRecallAllQuantity = AppConfiguration.GetValue("FlagRecallAllQuantity", FlagRecallAllQuantity);

            UserOnCustomerReceipt = AppConfiguration.GetValue("UserOnCustomerReceipt", UserOnCustomerReceipt);
            AuditlogEnabled = AppConfiguration.GetValue("AuditlogEnabled", AuditlogEnabled);
            DinningTime = AppConfiguration.GetValue("DinningTime", DinningTime);

            FlagPrintedIcon = AppConfiguration.GetValue("FlagPrintedIcon", FlagPrintedIcon);

            CheckOutByOrderUserEnabled = AppConfiguration.GetValue("CheckOutByOrderUserEnabled", CheckOutByOrderUserEnabled);
            CheckOutByOrderUserMessage = AppConfiguration.GetValue("CheckOutByOrderUserMessage", CheckOutByOrderUserMessage);

            SendButtonMode = AppConfiguration.GetValue("SendButtonMode", SendButtonMode);
            ExitButtonMode = AppConfiguration.GetValue("ExitButtonMode", ExitButtonMode);
            EnterQuantityAndExitEnabled = AppConfiguration.GetValue("EnterQuantityAndExitEnabled", EnterQuantityAndExitEnabled);
            ExitWithoutSaveOrderWarningMessageEnabled = AppConfiguration.GetValue("ExitWithoutSaveOrderWarningMessageEnabled", ExitWithoutSaveOrderWarningMessageEnabled);

            CustomerQuantityEnabled = AppConfiguration.GetValue("QuantityCustomerEnabled", false);
            Cache.MaxQuantityEnabled = AppConfiguration.GetValue("MaxQuantityEnabled", false);

            TakeOutOrderAndPrint = AppConfiguration.GetValue("TakeOutOrderAndPrint", TakeOutOrderAndPrint);

            FlagNumPadOrderQuantity = AppConfiguration.GetValue("FlagNumPadOrderQuantity", FlagNumPadOrderQuantity);

            FlagModifyComboForSentToKitchenEnabled = AppConfiguration.GetValue("FlagModifyComboForSentToKitchenEnabled", FlagModifyComboForSentToKitchenEnabled);

            Cache.RefreshFloorplanInterval = AppConfiguration.GetValue("RefreshFloorplanInterval", Cache.RefreshFloorplanInterval);
            Cache.PrintTimeOut = AppConfiguration.GetValue("PrintTimeOut", Cache.PrintTimeOut);

            // Enforces a lower bound of 30: a configured value of 10 becomes 30, while 45 is kept.
            if (Cache.PrintTimeOut < 30) Cache.PrintTimeOut = 30;

            // Any exception while reading or converting the colour is swallowed, leaving the field
            // with its earlier value.
            try
            {
                OrderingDisplayQuantityBackColor = Color.FromName(AppConfiguration.GetValue("OrderingDisplayQuantityBackColor", "Red"));
            }
            catch { }
            try
            {
                OrderingDisplayQuantityForeColor = Color.FromName(AppConfiguration.GetValue("OrderingDisplayQuantityForeColor", "White"));
            }
            catch { }

            // The user table is rebuilt from scratch on each call. Card numbers are normalised
            // with GiftCard.Function.Format before storing, so GetUserByCardNumber and
            // GetCardNumberLength work on formatted numbers.
            List<User> users = User.GetAll();
            Users.Clear();
            foreach (User user in users)
            {
                user.CardNumber = Business.GiftCard.Function.Format(user.CardNumber);
                Users.Add(user.Id, user);
            }
            // Price types are cached under the "ProductPriceType" key for lookup elsewhere by that
            // name.
            Dictionary<int, ProductPriceType> dic = new ProductPriceItem().GetProductPriceTypes();
            Cache.Set("ProductPriceType", dic);

            ServerUser = CurrentUser;
        }


        /// <summary>Attempts of InitProductQuickSearchKeys so far; it stops retrying after 10.</summary>
        private static int c = 0;

        /// <summary>
        /// 初始化产品快速查询键
        /// </summary>
        public static void InitProductQuickSearchKeys()
        {
            // Becomes true only when the query returns at least one row. A failed connection, an
            // empty result or an exception leaves it false, and that triggers the retry at the
            // end.
            bool loaded = false;
            try
            {
                SqlServer db = new SqlServer(LocalTerminal.ConnectionString);
                // When the connection test fails, the query is skipped and only Dispose runs, so
                // the attempt counts as not loaded.
                if (db.IsConn())
                {
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("select * from(");
                    // Besides the product data, the query returns empty ProductQuickSearchKey to
                    // ProductQuickSearchKey4 columns and a zero Count column so they can be filled
                    // in memory afterwards. A product with several price rows appears once per
                    // price type.
                    sql.AppendLine("Select distinct p.PinYin,p.ProductCategoryID,p.ProductID,c.CateNumber,isnull(cp.CateNumber,'') PCateNumber,p.ProductNumber,c.ProductCategoryName CateName,pr.Price,pr.ProductPriceTypeID,pt.ProductPriceTypeName, '' ProductQuickSearchKey,'' ProductQuickSearchKey2,'' ProductQuickSearchKey3,'' ProductQuickSearchKey4 ,p.ProductName,cr.ColorCode,0 [Count]  ");
                    sql.AppendLine("from dbo.[Product] p ");
                    sql.AppendLine("inner join dbo.ProductButton b on p.ProductID=b.ProductID ");
                    sql.AppendLine("inner join ProductCategory  c on c.FlagBeDeleted=0  and p.ProductCategoryID=c.ProductCategoryID ");
                    sql.AppendLine("left join ProductCategory  cp on cp.FlagBeDeleted=0  and cp.ProductCategoryID=c.ParentCategoryID ");
                    sql.AppendLine("left join ProductPrice pr on pr.ProductID=p.ProductID ");
                    sql.AppendLine("left join dbo.ProductPriceTypes pt on pr.ProductPriceTypeID=pt.ProductPriceTypeID ");
                    sql.AppendLine("left join dbo.Color cr on b.ColorID=cr.ColorID ");
                    // Keeps only products that are not deleted and not modifiers, have a button
                    // and a non-deleted category, and whose price row is not deleted.
                    sql.AppendLine("where p.FlagBeDeleted=0  and pr.FlagBeDeleted=0  and  p.FlagModifier=0) d");
                    sql.AppendLine("Order By ProductCategoryID,ProductName");
                    db.CmdText = sql.ToString();
                    // The table is published to the cache before its key columns are filled, so
                    // readers on other threads may briefly see empty keys.
                    Cache.dtProducts = db.GetTable();
                    DataRow[] rows = Cache.dtProducts.Select();
                    foreach (DataRow row in rows)
                    {
                        loaded = true;
                        string cateNumber = string.Format("{0}", row["CateNumber"]);
                        string parentCateNumber = string.Format("{0}", row["PCateNumber"]);
                        string pinyin = string.Format("{0}", row["PinYin"]);
                        // A stored PinYin is a comma-separated list of alternatives, and each one
                        // yields a key. With category "12", parent "3" and PinYin "hgr,hgl", the
                        // first key column gets "12hgr,3hgr" and ProductQuickSearchKey2 gets
                        // "12hgl,3hgl". Without a parent category the part after the comma is left
                        // off.
                        if (pinyin.Length > 0)
                        {
                            string[] pinyins = pinyin.Split(',');
                            string key = cateNumber + pinyins[0];
                            if (parentCateNumber.Length > 0)
                            {
                                key = key + "," + parentCateNumber + pinyins[0];
                            }
                            row["ProductQuickSearchKey"] = key;
                            for (int index = 1; index < pinyins.Length; index++)
                            {
                                key = cateNumber + pinyins[index];
                                if (parentCateNumber.Length > 0)
                                {
                                    key = key + "," + parentCateNumber + pinyins[index];
                                }
                                row["ProductQuickSearchKey" + (index + 1).ToString()] = key;
                                // Index 3 fills ProductQuickSearchKey4, the last column, so any
                                // alternatives beyond the fourth are ignored.
                                if (index >= 3) break;
                            }
                        }
                        else
                        {
                            // When no PinYin is stored, initials are derived from the product
                            // name, the same keys are built, and the alternatives used (at most
                            // four, because of the break) are written back to Product.PinYin. The
                            // next load then takes the stored branch.
                            string productName = string.Format("{0}", row["ProductName"]);
                            try
                            {
                                // An empty result makes firstPinyins[0] throw. The catch logs the
                                // product name and leaves that row's keys empty without stopping
                                // the other rows.
                                List<string> firstPinyins = Language.GetFirstPinyin2(productName);
                                string key = cateNumber + firstPinyins[0];
                                string savedPinyin = firstPinyins[0];
                                if (parentCateNumber.Length > 0)
                                {
                                    key = key + "," + parentCateNumber + firstPinyins[0];
                                }
                                row["ProductQuickSearchKey"] = key;
                                for (int index = 1; index < firstPinyins.Count; index++)
                                {
                                    savedPinyin = savedPinyin + "," + firstPinyins[index];
                                    key = cateNumber + firstPinyins[index];
                                    if (parentCateNumber.Length > 0)
                                    {
                                        key = key + "," + parentCateNumber + firstPinyins[index];
                                    }
                                    row["ProductQuickSearchKey" + (index + 1).ToString()] = key;
                                    if (index >= 3) break;
                                }
                                // The update reuses the same connection object. Setting
                                // FlagSyncToServer to 0 marks the changed product row for a later
                                // sync.
                                db.CmdText = "update dbo.Product set  [FlagSyncToServer]=0 ,PinYin=@PinYin where ProductID=@ProductID";
                                db.Param("@PinYin", savedPinyin, 1024);
                                db.Param("@ProductID", Convert.ToInt32(row["ProductID"]));
                                db.Execute();
                            }
                            catch (Exception ex)
                            {
                                Business.Utility.WriteErrorLog("拼音解析错误:" + productName + "  ERROR:" + ex.Message, "InitProductQuickSearchKeys");
                            }
                        }
                    }
                }
                db.Dispose();
            }
            catch (Exception exp)
            {
                Business.Utility.WriteErrorLog(exp.Message, "App.InitProductQuickSearchKeys");
            }

            // The counter is tested before it is incremented and is never reset, so across the
            // whole process there are at most ten retries after the first attempt. Each retry
            // waits six times 500 ms, about three seconds, pumping window messages, then calls the
            // method again on the same thread.
            if (c++ < 10 && !loaded)
            {
                for (int i = 0; i < 6; i++)
                {
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
                InitProductQuickSearchKeys();
            }
        }


        /// <summary>
        /// Records a table that has two concurrent orders, but only when at least one of them
        /// belongs to this terminal. The list is stored local order first, so index 0 is always the
        /// local order. Once a table has an entry, later conflicts for it are ignored until that
        /// entry is removed.
        /// </summary>
        private static void MultipleEngine_OnShow(UsedTable OrderOne, UsedTable OrderTwo)
        {
            try
            {
                if (OrderOne == null || OrderTwo == null) return;
                if (OneTableTwoOrder.ContainsKey(OrderOne.TableID)) return;
                if (OrderOne.TerminalNumber != LocalTerminal.TerminalNumber && OrderTwo.TerminalNumber != LocalTerminal.TerminalNumber) return;

                List<UsedTable> orders = new List<UsedTable>();
                if (OrderOne.TerminalNumber == LocalTerminal.TerminalNumber)
                {
                    orders.Add(OrderOne);
                    orders.Add(OrderTwo);
                    Business.Utility.WriteLog("Local order " + OrderOne.SalesOrderID + " conflicts with order " + OrderTwo.IDS + " in terminal " + OrderTwo.TerminalNumber + ".", "MultipleEngine_OnShow.OneTableTwoOrder");
                }
                else
                {
                    orders.Add(OrderTwo);
                    orders.Add(OrderOne);
                    Business.Utility.WriteLog("Local order " + OrderTwo.SalesOrderID + " conflicts with order " + OrderOne.IDS + " in terminal " + OrderOne.TerminalNumber + ".", "MultipleEngine_OnShow.OneTableTwoOrder");
                }
                OneTableTwoOrder.Add(OrderOne.TableID, orders);
            }
            catch (Exception exp)
            {
                Business.Utility.WriteErrorLog(exp.Message + " " + exp.InnerException?.ToString(), "MultipleEngine_OnShow.OneTableTwoOrder");
            }
        }


        /// <summary>
        /// Only event type 0 is handled. PartyInfo is split on '~' with empty parts dropped.
        /// Exactly three parts with a non-empty first part pass the first two as given and the
        /// third through DatabaseHelper.jiemi. For example "a~b~c" uses all three, while "a~~c" has
        /// two parts and falls to the empty-string call. Obj must be a SalesOrder, or the cast
        /// throws.
        /// </summary>
        private void UDP_OnSendOrder(int EventType, string PartyInfo, object Obj)
        {
            if (EventType != 0) return;

            string[] partyInfos = PartyInfo.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            SalesOrder order = (SalesOrder)Obj;
            if (partyInfos.Length == 3 && partyInfos[0].Length > 0)
            {
                new BELVANIA.POS.Commom().SaveAndPrintToKitchen(order, partyInfos[0], partyInfos[1], DatabaseHelper.jiemi(partyInfos[2]), true, true);
            }
            else
            {
                new BELVANIA.POS.Commom().SaveAndPrintToKitchen(order, string.Empty, string.Empty, string.Empty, true, true);
            }
        }


        #region Terminal
        /// <summary>
        /// 检查终端是否在线
        /// </summary>
        public static void CheckTerminalOnline()
        {
            // Copies FlagOnLine from the freshly read terminal list onto the matching
            // RemoteTerminals entry by terminal number; terminals that are not in RemoteTerminals
            // are ignored.
            List<BELVANIA.Business.Terminal> termlist = BELVANIA.Business.Terminal.GetAll();
            if (termlist.Count < 1) return;
            foreach (BELVANIA.Business.Terminal t in termlist)
            {
                foreach (BELVANIA.Business.Terminal t1 in RemoteTerminals)
                {
                    if (t.TerminalNumber == t1.TerminalNumber)
                    {
                        t1.FlagOnLine = t.FlagOnLine;
                        break;
                    }
                }
            }

        }


        /// <summary>
        /// 加载所有终端列表
        /// </summary>
        public static void loadTerminals()
        {
            // Holds terminal numbers, which MonkeyUsedTable receives at the end.
            List<string> connstings = new List<string>();
            List<BELVANIA.Business.Terminal> termlist = BELVANIA.Business.Terminal.GetAll();
            // With no terminals returned, the method exits early and keeps any previously loaded
            // local and console terminals.
            if (termlist.Count < 1) return;
            foreach (BELVANIA.Business.Terminal t in termlist)
            {
                connstings.Add(t.TerminalNumber);
                ConnectionPool.ConnectionPool.Add(t.TerminalNumber, t.ConnectionString);
                // Every POS-type terminal becomes the local and default terminal, and every other
                // type becomes the console terminal; if several of one kind exist, the last one in
                // the list wins.
                if (t.Type == TerminalType.POS)
                {
                    LocalTerminal = t;
                    ConnectionPool.ConnectionPool.LocalTerminalNumber = t.TerminalNumber;
                    ConnectionPool.ConnectionPool.DefaultTerminalNumber = t.TerminalNumber;
                }
                else
                {
                    ConsoleTerminal = t;
                    ConnectionPool.ConnectionPool.ConsoleTerminalNumner = t.TerminalNumber;
                }
            }
            // MultipleEngine gets the same two terminal objects, so connectivity flags set later
            // by checkRemoteTerminals are seen there as well.
            MultipleEngine.LocalTerminal = LocalTerminal;
            MultipleEngine.ConsoleTerminal = ConsoleTerminal;

            MonkeyUsedTable.AllTerminalConnectionString = connstings;
        }



        /// <summary>
        /// 启动远程终端检查计时器
        /// </summary>
        public static void startRemoteTerminalsCheck()
        {
            // Runs a single check synchronously on the calling thread.
            checkRemoteTerminals();
        }

        /// <summary>
        /// 检查远程终端
        /// </summary>
        public static void checkRemoteTerminals()
        {
            // checkIsRunning keeps overlapping calls from running the check twice at once; with no
            // remote terminals the method does nothing at all.
            if (checkIsRunning || RemoteTerminals.Count < 1) return;

            checkIsRunning = true;
            try
            {
                bool flag_current_as_console_connected;
                flag_current_as_console_connected = BELVANIA.Business.Terminal.IsConnect(ConsoleTerminal);

                // The console's previous Connectable value decides whether to synchronise.
                // Whenever it was false before this check, a Synchorize between the local and
                // console terminals is started after the new state is stored, even if the console
                // is still unreachable.
                if (!ConsoleTerminal.Connectable)// 保存之前的状态
                {
                    ConsoleTerminal.Connectable = flag_current_as_console_connected;
                    MultipleEngine.Synchorize sync = new MultipleEngine.Synchorize(LocalTerminal, ConsoleTerminal);
                    sync.Start();
                }
                else
                {
                    ConsoleTerminal.Connectable = flag_current_as_console_connected;
                }

                {
                    LocalTerminal.Connectable = BELVANIA.Business.Terminal.IsConnect(LocalTerminal);
                }

                if (RemoteTerminals.Count > 0)
                {
                    // Online flags are refreshed from the terminal table only when the local
                    // database answered the probe above.
                    if (LocalTerminal.Connectable)
                    {
                        List<Business.Terminal> termlist = BELVANIA.Business.Terminal.GetAll();
                        if (termlist.Count > 0)
                        {
                            foreach (BELVANIA.Business.Terminal t in termlist)
                            {
                                GetTerminalByNumber(t.TerminalNumber).FlagOnLine = t.FlagOnLine;
                            }
                        }
                    }
                    foreach (BELVANIA.Business.Terminal t in RemoteTerminals)
                    {
                        // Each remote terminal is probed once. A reachable terminal has its status
                        // recorded through UpdateStatus whatever its FlagOnLine value.
                        bool flag_current_as_pos_connected = BELVANIA.Business.Terminal.IsConnect(t);
                        if (flag_current_as_pos_connected)
                        {
                            BELVANIA.Business.Terminal.UpdateStatus(LocalTerminal, true, t);
                        }
                        if (t.FlagOnLine)
                        {
                            // The old state is read before Connectable is overwritten, so the
                            // comparison can log connect and disconnect transitions. A terminal
                            // not flagged online is always marked unconnectable, and no log line
                            // is written for it.
                            bool oldStatus = GetTerminalIsConn(t.TerminalNumber);
                            t.Connectable = flag_current_as_pos_connected;
                            if (flag_current_as_pos_connected && !oldStatus)
                            {
                                Business.Utility.WriteLog(string.Format("{0} was connected.", t.TerminalNumber), "CheckRemoteTerminal ");
                            }
                            else if (!flag_current_as_pos_connected & oldStatus)
                            {
                                Business.Utility.WriteLog(string.Format("{0}  was disconnected.", t.TerminalNumber), "CheckRemoteTerminal ");
                            }
                        }
                        else
                        {
                            t.Connectable = false;
                        }
                    }

                    MonkeyUsedTable.AllTerminalConnectionString = POS.GetTerminalNumbers(6);
                }

                // The print engine receives the console terminal number only while the console is
                // reachable, and an empty string otherwise.
                PrintEnginee.SetICConnectionString = ConsoleTerminal.Connectable ? ConsoleTerminal.TerminalNumber : string.Empty;
            }
            catch (Exception exp)
            {
                Business.Utility.WriteErrorLog(exp.Message, "checkRemoteTerminals:");
            }

            // Reset after the catch, so an exception inside the check does not leave the guard set
            // and block later checks.
            checkIsRunning = false;
        }

        /// <summary>
        /// 获取终端连接状态
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public static bool GetTerminalIsConn(string TerminalNumber)
        {
            // Lookup order is local, then remote, then console. A number that matches none of them
            // returns true, which callers treat as connected.
            if (TerminalNumber == LocalTerminal.TerminalNumber)
            {
                return LocalTerminal.Connectable;
            }
            else
            {
                foreach (BELVANIA.Business.Terminal t in RemoteTerminals)
                {
                    if (TerminalNumber == t.TerminalNumber)
                    {
                        return t.Connectable;
                    }
                }
                if(TerminalNumber == ConsoleTerminal.TerminalNumber)
                {
                    return ConsoleTerminal.Connectable;
                }    
            }
            return true;
        }
        /// <summary>
        /// 获取终端详细信息
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public static BELVANIA.Business.Terminal GetTerminalByNumber(string TerminalNumber)
        {
            // Same lookup order as GetTerminalIsConn, but an unknown number returns null, so
            // callers must check the result.
            if (TerminalNumber == LocalTerminal.TerminalNumber)
            {
                return LocalTerminal;
            }
            else
            {
                foreach (BELVANIA.Business.Terminal t in RemoteTerminals)
                {
                    if (TerminalNumber == t.TerminalNumber)
                    {
                        return t;
                    }
                }
                if (TerminalNumber == ConsoleTerminal.TerminalNumber)
                {
                    return ConsoleTerminal;
                }
            }
            return null;
        }




        #endregion


        #region NetSaleOrder


        public static List<string> GenerateNetSalesOrderMessage()
        {
            // Builds one display line per new order header, using the "g" format for a short date
            // and time. An order whose customer data throws is logged and skipped, and the other
            // orders are still listed.
            List<Business.NetSalesOrder> new_net_orders = NetSalesOrder.GetNewOrderHeaders();
            List<string> messages = new List<string>();
            foreach (Business.NetSalesOrder order in new_net_orders)
            {
                try
                {
                    messages.Add(string.Format("{0}: {1:g} {2}",
                        Language.Get("Annetsalesordercomesin", "An net sales order comes in"),
                        order.CommitDateTime,
                        order.NetCustomer.LastName));
                }
                catch
                {
                    Business.Utility.WriteErrorLog(order.SalesOrderID + " not found customer", "GenerateNetSalesOrderMessage");
                }
            }
            return messages;
        }


        #endregion


        #region  Get  Permission
        /// <summary>
        /// 得到授权信息
        /// </summary>
        /// <param name="user"></param>
        public static void GetPermissionInfo(User user)
        {
            // A null user leaves both the loaded permissions and CurrentUser untouched. Otherwise
            // the permission groups are replaced with the "POS" scope for each role before
            // CurrentUser is set.
            if (user == null) return;
            List<Role> roles = user.Roles;
            userRolesPermGroups.Clear();
            foreach (Role r in roles)
            {
                userRolesPermGroups.Add(new RolePermissionGroups(r, "POS"));
            }

            CurrentUser = user;
        }
        /// <summary>
        /// 得到超市管理中的授权信息
        /// </summary>
        /// <param name="user"></param>
        public static void GetICPermissionInfo(User user)
        {
            // Shares userRolesPermGroups with GetPermissionInfo but loads the "MC" scope and does
            // not change CurrentUser; whichever of the two ran last decides what HasPermission
            // sees.
            if (user == null) return;
            List<Role> roles = user.Roles;
            userRolesPermGroups.Clear();
            foreach (Role r in roles)
            {
                userRolesPermGroups.Add(new RolePermissionGroups(r, "MC"));
            }
        }
        /// <summary>
        /// 判断是否具有访问某个权限项目的权限
        /// </summary>
        /// <param name="permissionGroupName">权限项目名称</param>
        /// <param name="type">访问的类型</param>
        /// <returns>是否具有权限[true,false]</returns>
        public static bool HasPermission(string permissionGroupName, PermissionType type)
        {
            bool hasPer = false;
            // Spaces are removed before lookup, so "Printer Configuration" and
            // "PrinterConfiguration" find the same group.
            permissionGroupName = permissionGroupName.Replace(" ", "");
            foreach (RolePermissionGroups rpg in userRolesPermGroups)
            {
                RolePermissionGroup per = rpg[permissionGroupName];
                if (per != null)
                {
                    switch (type)
                    {
                        case PermissionType.Readable:
                            // Flags are combined with OR across roles, so one role granting the
                            // access is enough. Roles lacking the group add nothing, and with no
                            // roles the result is false.
                            hasPer = hasPer || per.Readable.Value;
                            break;
                        case PermissionType.Writable:
                            hasPer = hasPer || per.Writable.Value;
                            break;
                        case PermissionType.Deletable:
                            hasPer = hasPer || per.Deletable.Value;
                            break;
                        case PermissionType.Executable:
                            hasPer = hasPer || per.Executable.Value;
                            break;

                    }//END Switch
                }//End If
            }//End foreach

            return hasPer;
        }
        #endregion


        #region Card
        /// <summary>
        /// 获得卡长度
        /// </summary>
        /// <returns></returns>
        public static List<int> GetCardNumberLength()
        {
            // Collects each card number longer than 10 characters, keeping duplicates; for users
            // with card lengths 12, 12 and 8 the result is [12, 12].
            List<int> lengths = new List<int>();
            foreach (User u in Users.Values)
            {
                int len = u.CardNumber.Length;
                if (len > 10) lengths.Add(len);
            }
            return lengths;
        }

        public static User GetUserByCardNumber(string CardNumber)
        {
            User user = null;
            foreach (User u in Users.Values)
            {
                // Card numbers of zero or one character never match. Comparison ignores case under
                // the current culture, the first match in Values order is returned, and null means
                // no user has that card.
                if (u.CardNumber.Length > 1)
                {
                    if (u.CardNumber.Equals(CardNumber, StringComparison.CurrentCultureIgnoreCase))
                    {
                        user = u;
                        break;
                    }
                }
            }
            return user;
        }


        #endregion


        #region  Methods--KitchenMonitor
        /// <summary>
        /// 从厨房监控器中移去一个订单
        /// </summary>
        /// <param name="order"></param>
        public static void RemoveOrderFromKitchenMonitor(SalesOrder order)
        {
            // Nothing happens for a null order or when the KitchenMonitorEnable setting is off.
            if (order == null) return;
            if (!Settings.Default.KitchenMonitorEnable) return;
            List<Printer> printers = GetPrinter(order);
            foreach (Printer p in printers)
            {
                if (!p.FlagKitchenMonitorEnable)
                {
                    continue;
                }
            }
        }


        public static void RemoveItemFormKitchenMonitor(SalesOrderItem item)
        {
        }

        public static void SetPriority(SalesOrder order)
        {
        }


        /// <summary>
        /// 打印机
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Printer GetPrinter(SalesOrderItem item)
        {
            // Returns null when the item has no related product; otherwise the printer is looked
            // up by the product's PrinterID.
            if (item.RelatedProduct == null) return null;
            return Printer.Get(item.RelatedProduct.PrinterID);
        }


        /// <summary>
        /// 获取本地的打印机
        /// </summary>
        /// <param name="order"></param>
        public static List<Printer> GetPrinter(SalesOrder order)
        {
            List<Printer> printers = new List<Printer>();
            List<int> printerids = new List<int>();
            int printerid = 0;
            foreach (SalesOrderItem item in order.Items)
            {
                // Each distinct PrinterID is looked up only once, including ids that resolve to
                // null or to printers without the monitor flag. Items with printer ids 5, 5 and 7
                // therefore cause two lookups, and only monitor-enabled printers are returned.
                if (item.RelatedProduct == null) continue;
                printerid = item.RelatedProduct.PrinterID;
                if (!printerids.Contains(printerid))
                {
                    printerids.Add(printerid);
                    Printer p = Printer.Get(printerid);
                    if (p != null && p.FlagKitchenMonitorEnable) printers.Add(p);
                }
            }
            return printers;
        }
        #endregion


        #region  Message
        /// <summary>
        /// 信息窗口
        /// </summary>
        /// <param name="msg"></param>
        public static void Info(String msg)
        {
            // Uses a standard message box titled with the localised "Information" text, falling
            // back to the resource string.
            MessageBox.Show(msg, Language.Get("Information", Resources.Information), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// POS信息窗口
        /// </summary>
        /// <param name="msg"></param>
        public static void POSInfo(String msg)
        {
            // The POS variants show a modal InfoForm and dispose it once the dialog closes.
            InfoForm poware = new InfoForm(msg, InformationType.Information);
            poware.ShowDialog();
            poware.Dispose();
        }
        /// <summary>
        /// 对话框Yes和No
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool Confirm(String msg)
        {
            DialogResult drt = MessageBox.Show(msg, Language.Get("Confirm", Resources.Confirm), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only Yes counts as agreement, and closing the box any other way returns false.
            if (drt == DialogResult.Yes) return true; else return false;
        }
        /// <summary>
        /// POS授权适配
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool POSConfirm(String msg)
        {
            InfoForm poware = new InfoForm(msg, InformationType.Confirm);
            // Returns true only when the form closes with DialogResult.OK.
            bool ret = poware.ShowDialog() == DialogResult.OK;
            poware.Dispose();
            return ret;
        }
        /// <summary>
        /// POS授权适配，设置窗口高度
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="Height"></param>
        /// <returns></returns>
        public static bool POSConfirm(String msg, int Height)
        {
            InfoForm poware = new InfoForm(msg, InformationType.Confirm);
            // Same as the overload above except that WindowHeight is set before the form is shown.
            poware.WindowHeight = Height;
            bool ret = poware.ShowDialog() == DialogResult.OK;
            poware.Dispose();
            return ret;
        }
        /// <summary>
        /// POS错误适配
        /// </summary>
        /// <param name="msg"></param>
        public static void POSError(String msg)
        {
            InfoForm poware = new InfoForm(msg, InformationType.Error);
            poware.ShowDialog();
            poware.Dispose();
        }
        #endregion

        #region Decorate
        /// <summary>
        /// 自定义按钮的形状
        /// </summary>
        /// <param name="btn"></param>
        public static void DecorateButton(Button btn)
        {
            DecorateButton(btn, 4);
        }
        public static void DecorateButton(Button btn, Int32 roundsize)
        {
            DecorateButton(btn, roundsize, 2);
        }
        /// <summary>
        /// 自定义按钮的形状，让按扭变成圆，边缘变得圆滑些
        /// </summary>
        public static void DecorateButton(Button btn, Int32 roundsize, Int32 reduce)
        {
            GraphicsPath graph = new GraphicsPath();

            Int32 height = btn.Height, width = btn.Width;
            // The corner arc diameter is the height divided by roundsize, and reduce insets the
            // whole shape from every edge. For a 120x60 button with the defaults 4 and 2, the
            // diameter is 15 and the arcs start at (2,2), (103,2), (103,43) and (2,43). A
            // roundsize of zero throws DivideByZeroException.
            Int32 roundhigh = height / roundsize;
            graph.AddArc(reduce, reduce, roundhigh, roundhigh, 180, 90);
            graph.AddArc(width - roundhigh - reduce, reduce, roundhigh, roundhigh, 270, 90);
            graph.AddArc(width - roundhigh - reduce, height - roundhigh - reduce, roundhigh, roundhigh, 0, 90);
            graph.AddArc(reduce, height - roundhigh - reduce, roundhigh, roundhigh, 90, 90);
            // The four arcs are added clockwise from the top-left corner; closing the figure joins
            // them with straight edges, and the resulting region clips the button so that clicks
            // outside the shape are not received.
            graph.CloseFigure();

            btn.Region = new Region(graph);
        }
        #endregion


        #region Other method
        /// <summary>
        /// 打开打印机配置窗口
        /// </summary>
        public static void PopPrinterConfigForm()
        {
            // Without the Executable right, an operator authorisation prompt is shown instead; if
            // it fails, the form never opens.
            if (!HasPermission("Printer Configuration", PermissionType.Executable))
            {
                if (!FrmOperationAuth.Authenticate("Printer Configuration"))
                {
                    return;
                }
            }

            frmConfig config = new frmConfig();
            // Mappings, printers and the BridaVo service are refreshed only when the dialog
            // returns OK, and the form is disposed either way.
            if (config.ShowDialog() == DialogResult.OK)
            {
                // Mappings are reloaded before the print engine is reconfigured, and the Velrebex
                // service is restarted after both.
                POS.PrinterMappings = PrinterMapping.GetMappings();
                PrintEnginee.SetPrinters(POS.PrinterMappings, WebService_Register);//设置多台收银机  每台一个 打印子程序


                Program.StopBridaVo();
                Program.StartBridaVo();
            }
            config.Dispose();
        }


        public static void sendToKitchenMonitor(SalesOrder order, Printer printer)
        {
        }

        #endregion


        #region  厨房打印机

        public static Dictionary<int, int> PrintMode()
        {
            // The cache is filled only while empty, so mapping changes made later through
            // PopPrinterConfigForm do not reach it once built. With no mappings it stays empty and
            // the loop runs again on every call.
            if (mode.Count < 1)
            {
                foreach (PrinterMapping m in POS.PrinterMappings)
                {
                    // The first mapping for each logical printer id wins, and later mappings for
                    // the same id are skipped.
                    if (!mode.ContainsKey(m.LogicPrinter.Id))
                    {
                        // A logical printer whose name contains either of the two listed
                        // substrings has its PrintMode set to 4 on the printer object itself
                        // before being cached.
                        if (m.LogicPrinter.Name.IndexOf("标签") >= 0 || m.LogicPrinter.Name.IndexOf("条码") >= 0)
                        {
                            m.LogicPrinter.PrintMode = 4;
                        }
                        mode.Add(m.LogicPrinter.Id, m.LogicPrinter.PrintMode);
                    }
                }
            }
            return mode;
        }
        #endregion

    }
}
