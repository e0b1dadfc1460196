/*
 * Holds the application-wide static state of the partial App class: configuration switches,
 * ordering-screen colours, the current table, take-out and order context, terminal references and
 * cached lookup tables that other screens read and reassign. Its methods load member and wing-room
 * price lists into Cache, and record employee clock-in and clock-out punches through the console
 * terminal. Others pre-fill an order from a table's default products, run a phone take-out order
 * through the POS screen, check whether automatic completion is on for a table, show day-count
 * reminders, and grey out category buttons outside their supply-time windows. Because almost every
 * field is public static, assigning one changes it for every caller. PhoneOrder relies on this: it
 * overwrites CurrentTable, CurrentTakeOut and related fields for one order, then puts the saved
 * values back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using BELVANIA.ConnectionPool;
using BELVANIA.Business.MTermEngine;
using BridaVo;
using BELVANIA.Instruction;
using System.Data.SqlClient;
using BELVANIA.Model;
namespace BELVANIA
{
    public partial class App
    {
        #region Public Variables

        /// <summary>
        /// 就餐方式（0外卖，1堂吃，2预定）
        /// </summary>
        public static int DinningStyle = 0;

        /// <summary>
        /// 应用软件方式（默认0：收银台方式，1：服务员随身带方式）
        /// </summary>
        public static int ApplicationMode = 0;

        /// <summary>
        /// 应用全局控制，控制所有的后台进程是否继续运行（MOBILE程序在CASHIER机上取DATALOGIC蓝牙扫描器条码时变成TRUE）
        /// </summary>
        public static bool StopBackgroundProcess = false;

        /// <summary>
        /// 点单之后缓冲时间
        /// </summary>
        public static int PickupOrderPrintTime = 5;

        /// <summary>
        /// 外卖送餐时间(分钟)
        /// </summary>
        public static int DeliverySpanTime = 60;

        /// <summary>
        /// 是否小费记录在单里(默认是记录在单里）
        /// </summary>
        public static bool IsRecordTips = true;

        /// <summary>
        /// 打印后是否能加菜
        /// </summary>
        public static bool CanAddItemAfterPrinted = false;

        /// <summary>
        /// 选项的显示方式
        /// </summary>
        public static int OptionDisplayMode = 1;

        /// <summary>
        /// 厨房打印张数
        /// </summary>
        public static int PrintNumber = 1;

        /// <summary>
        /// 拷贝发送选中订单功能里选取的订单数，默认是0个
        /// </summary>
        public static int MultOrderNumber = 0;

        /// <summary>
        /// 商品选项显示方式
        /// </summary>
        public static bool IsGetPaySetting = true;

        /// <summary>
        /// 点菜界面已点商品区域高度
        /// </summary>
        public static int OrderingScreenSelectedItemListHeight = 25;

        /// <summary>
        /// Holds three colour names in one comma-separated string, not as Color values, so a reader
        /// has to split and convert it.
        /// </summary>
        public static string OrderingDisplayBackColor = "LightCyan,Linen,Azure";

        /// <summary>
        /// These two are fixed Color values, unlike the string above, so they can be used without
        /// any name lookup.
        /// </summary>
        public static Color OrderingDisplayQuantityBackColor = Color.Red;
        public static Color OrderingDisplayQuantityForeColor = Color.White;

        //produce product color                                      
        /// <summary>
        /// [0] means back color,[1] means fore color
        /// </summary>
        public static Color[] OrderingDisplayColor = new Color[]{
            Color.Gray,
            Color.FromName("Blue")
         };
        /// <summary>
        /// [0] means back color,[1] means fore color
        /// </summary>
        public static Color[] OrderingDisplaySentColor = new Color[]{
            Color.Gray,
            Color.FromName("Linen")
        };
        /// <summary>
        /// [0] means back color,[1] means fore color
        /// </summary>
        public static Color[] OrderingDisplayCheckOutColor = new Color[]{
            Color.OrangeRed,
            Color.White
         };

        /// <summary>
        /// [0] means normal back color,[1] means normal fore color,[2] means selected back color,[3] means selected fore color
        /// </summary>
        public static Color[] OrderingDisplayHoldColor = new Color[]{
            Color.FromName("LightCyan"),
            Color.LightPink,
            Color.FromName("LightCyan"),
            Color.LightPink
        };
        /// <summary>
        /// [0] means normal back color,[1] means normal fore color,[2] means selected back color,[3] means selected fore color
        /// </summary>
        public static Color[] OrderingDisplayTakeOutColor = new Color[]{
            Color.FromName("LightCyan"),
            Color.SkyBlue,
            Color.FromName("LightCyan"),
            Color.SkyBlue
        };

        /// <summary>
        /// [0] means normal back color,[1] means normal fore color,[2] means selected back color,[3] means selected fore color
        /// </summary>
        public static Color[] OrderingDisplayModifierColor = new Color[]{
            Color.FromName("LightCyan"),
            Color.SlateGray,
            Color.FromName("LightCyan"),
            Color.SlateGray
        };

        /// <summary>
        /// [0] means normal back color,[1] means normal fore color,[2] means selected back color,[3] means selected fore color
        /// </summary>
        public static Color[] OrderingDisplayOptionColor = new Color[]{
            Color.FromName("LightCyan"),
            Color.SteelBlue,
            Color.FromName("LightCyan"),
            Color.SteelBlue
        };

        /// <summary>
        /// Start with no remembered category, a free-table status and an empty user map keyed by
        /// int.
        /// </summary>
        public static ProductCategory LastProductCategory = null;
        public static TableStaus CurrentTableStatus = TableStaus.FreeTable;
        public static Dictionary<int, User> Users = new Dictionary<int, User>();
        /// <summary>
        /// 顾客级别
        /// </summary>
        public static System.Data.DataTable CustomerLevels = new DataTable();
        /// <summary>
        /// 顾客积分
        /// </summary>
        public static DataTable CustomerPoints = new DataTable();
        /// <summary>
        /// Five independent payment-type switches, all on by default; each can be turned off
        /// without touching the others.
        /// </summary>
        public static Boolean CheckOutVisaEnabled = true;
        public static Boolean CheckOutMasterEnabled = true;
        public static Boolean CheckOutDebitEnabled = true;
        public static Boolean CheckOutAmexEnabled = true;
        public static Boolean CheckOutGiftEnabled = true;
       

        /// <summary>
        /// 发送订单后订餐界面Button的显示方式(默认是1：直接返回订单区）
        /// </summary>
        public static int SendButtonMode = 1;
        /// <summary>
        /// 离开订单界面后订餐界面的Button的显示方式(默认是3：离开订单界面，返回订单区，但只能在订单区操作菜单）
        /// </summary>
        public static int ExitButtonMode = 3;
        /// <summary>
        /// 顾客点菜后在收款界面返回的时候是否能直接返回登录界面
        /// </summary>
        public static Boolean IsExitToLogin = false;

        /// <summary>
        /// 给用餐最大时间,120分钟
        /// </summary>
        public static int DinningTime = 120;
        /// <summary>
        /// 已打印的订单前是否显示小打印机的图标
        /// </summary>
        public static Boolean FlagPrintedIcon = true;
        /// <summary>
        /// 未发送金额时退出时是否提示保存订单
        /// </summary>
        public static Boolean ExitWithoutSaveOrderWarningMessageEnabled = true;

        /// <summary>
        /// 数量回车发送功能是否开启
        /// </summary>
        public static Boolean EnterQuantityAndExitEnabled = false;

        /// <summary>
        /// 功能是否开启 ：根据订单台号的点餐人员进行买单
        /// </summary>
        public static Boolean CheckOutByOrderUserEnabled = false;
        /// <summary>
        /// 收款{0}----台订单的收款员是{1}
        /// </summary>
        public static string CheckOutByOrderUserMessage = "This table by {0} to pay.";

        /// <summary>
        /// On by default.
        /// </summary>
        public static Boolean FlagRememberLastProductCategory = true;
        /// <summary>
        /// 自动退出FloorPlan的时间(分钟)
        /// </summary>
        public static int ExitFloorPlanTime = 20;
        /// <summary>
        /// 点单方式(1.table，2.quick，3.combo )
        /// </summary>
        public static int OrderMode = 1;
        /// <summary>
        /// 优先点单方式（1.table，2.quick，3.combo )
        /// </summary>
        public static int OrderStyle = 2;
       
        /// <summary>
        /// 是否启用外卖
        /// </summary>
        public static Boolean DeliveryEnabled = false;

        /// <summary>
        /// 预订是否可以使用
        /// </summary>
        public static Boolean ReserveEnabled = false;
        /// <summary>
        /// 是否启用线上订单功能
        /// </summary>
        public static Boolean NetSalesEnabled = false;
        /// <summary>
        /// 是否启用打包
        /// </summary>
        public static Boolean TakeOutEnabled = false;

        /// <summary>
        /// 自动创建打包单时是否直接打印信息Ticket
        /// </summary>
        public static Boolean TakeOutOrderAndPrint = false;

        /// <summary>
        /// 输入人数是否启用
        /// </summary>
        public static Boolean CustomerQuantityEnabled = true;
        /// <summary>
        /// 默认人数为0
        /// </summary>
        public static int CustomerQuantity = 0;
            
         
        
        /// <summary>
        /// 自定义分类界面可用
        /// </summary>
        public static bool Config_CustomCategoryLayout = true;
        /// <summary>
        /// 自定义商品界面可用
        /// </summary>
        public static bool Config_CustomProductLayout = true;

        /// <summary>
        /// 重新启动服务的时间
        /// </summary>
        public static DateTime RestartTime = DateTime.Now.AddHours(-1);

        /// <summary>
        /// 打包时间
        /// </summary>
        public static DateTime PickupTime = DateTime.Now.AddMinutes(10);

        /// <summary>
        /// 当前TakeOut单
        /// </summary>
        public static TakeOutModel CurrentTakeOut = new TakeOutModel();

        /// <summary>
        /// 记录当前正在操作的ORDER
        /// </summary>
        public static SalesOrder CurrentHandleSalesOrder = null;

        /// <summary>
        /// 是否屏蔽打印异常错误窗口显示（前厅机切换菜单时需要）
        /// </summary>
        public static Boolean FlagDisablePrintingErrorMessage = true;

        /// <summary>
        ///  撤单是否打印
        /// </summary>
        public static bool FlagPrintRecallToKitchen = false;

        /// <summary>
        /// 撤单是否打印
        /// </summary>
        public static bool FlagPrintCancellingOrder = false;
        /// <summary>
        ///  分类是否显示个数
        /// </summary>
        public static Boolean FlagShowProductCount = true;
        /// <summary>
        /// 菜单是否显示个数
        /// </summary>
        public static Boolean FlagShowCategoryCount = true;

        /// <summary>
        /// 是否启用AuditLog
        /// </summary>
        public static bool AuditlogEnabled = true;

        /// <summary>
        /// 顾客留单是否显示点菜用户
        /// </summary>
        public static bool UserOnCustomerReceipt = true;

        /// <summary>
        /// 出数量列表，删除订单是否退出全部一起退出
        /// </summary>
        public static bool FlagRecallAllQuantity = true;

        /// <summary>
        /// 是否点菜中使用数字键盘输入菜单数量
        /// </summary>
        public static bool FlagNumPadOrderQuantity = true;

        /// <summary>
        /// 发送后的CombMenu是否可修改
        /// </summary>
        public static bool FlagModifyComboForSentToKitchenEnabled = false;

        /// <summary>
        /// 配置文件里配置一个FloorPlanToggle包含多个FloorPlan
        /// </summary>
        public static Dictionary<int, List<UsedTable>> OneTableTwoOrder = new Dictionary<int, List<UsedTable>>();

        /// <summary>
        /// 每个菜单与包含的FloorPlans
        /// </summary>
        public static Dictionary<string, string[]> FloorPlans = new Dictionary<string, string[]>();

        /// <summary>
        /// 记录加入已使用的带附属表的主表
        /// </summary>
        public static List<BELVANIA.Business.Table> Tables = new List<Table>();

        /// <summary>
        /// 管理终端
        /// </summary>
        public static Terminal ConsoleTerminal = null;

        /// <summary>
        /// 当前终端
        /// </summary>
        public static Terminal LocalTerminal = null;

        /// <summary>
        /// 其他子终端列表
        /// </summary>
        public static List<Terminal> RemoteTerminals = new List<Terminal>();

        /// <summary>
        /// 打包配送方式，Default为未确定
        /// </summary>
        public static DispatchMode OrderDispatchMode = DispatchMode.Default;

        /// <summary>
        /// 送餐的顾客
        /// </summary>
        public static Customer CurrentDeliveryCustomer = null;

        /// <summary>
        /// 猴子多选桌管理，保存当前进程选择的桌子信息
        /// </summary>
        public static UsedTable.Monkey MonkeyUsedTable = new UsedTable.Monkey();

#region 定义为系统应用程序

        /// <summary>
        /// One shared engine, created when App's static fields initialise. ExitPOS stops its UDP
        /// part, CheckKaiTaiAutoEnabled queries through that part, and PhoneOrder uses it to find
        /// the take-out terminal and push the finished ticket.
        /// </summary>
        public static MultipleEngine MultipleEngine = new MultipleEngine();
        /// <summary>
        /// The POS instance whose ShowPOS call runs the ordering screen for PhoneOrder.
        /// </summary>
        public static BELVANIA.App.POS AppPos = new BELVANIA.App.POS();
        public static Pay pay = new Pay();

        #endregion

        private static int counter = 0;
        private static bool checkIsRunning = false;
        private static List<RolePermissionGroups> userRolesPermGroups = new List<RolePermissionGroups>();
        private static Dictionary<int, int> mode = new Dictionary<int, int>();
        private static int tIndex = 0;
        /// <summary>
        /// Starts one hour before startup, so an elapsed-time check against it sees at least an
        /// hour gone on the first comparison.
        /// </summary>
        private static DateTime _PrinterErrorShowTime = DateTime.Now.AddHours(-1);
        private static bool _PrinterErrorIsShow = false;
        public static bool IsRelatedProductGetDataInit = true;
        public static DataTable _ProductRestriction = null;
        public static DataTable _RestrictionDetail = null;
        public static DataTable _RestrictionProduct = null;
        public static bool IsOrderingForTakeoutOrDelivery = false;
        /// <summary>
        /// Set to startup time, so the periodic reminder in CheckReg cannot appear in the first
        /// hour after start. It is reset after each reminder.
        /// </summary>
        private static DateTime shotime = DateTime.Now;

        #endregion

        #region Init Price

        /// <summary>
        /// 初始化Product的会员价。以ID为KEY,PRICE
        /// </summary>
        public void InitMemberPrice()
        {
            // Outer guard: a failure to get a connection or run the query is logged under
            // App.InitMemberPrices. Cache.Set is then never reached, so any earlier cached values
            // stay as they were.
            try
            {
                // Receives the price-type id of each row read, so it ends as the id from the last
                // row. With no rows it stays 0 and 0 is cached as the type id.
                int i = 0;
                Dictionary<int, decimal> member_price = new Dictionary<int, decimal>();
                SqlServer SqlServer = new SqlServer();
                SqlServer.Connection = ConnectionPool.ConnectionPool.Get();
                // The subquery takes the first price type whose name matches the Unicode LIKE
                // pattern, and the outer query returns every product price of that type.
                SqlServer.CmdText = "select ProductID,Price,ProductPriceTypeID from ProductPrice where ProductPriceTypeID =(select top 1 ProductPriceTypeID from dbo.ProductPriceTypes where ProductPriceTypeName like N'%会员%')";
                DataRow[] rows = SqlServer.GetRows();
                // The server object is disposed right after the fetch; the loop below works only
                // on the returned rows.
                SqlServer.Dispose();
                foreach (DataRow r in rows)
                {
                    // Per-row guard: a row that fails to convert, or a repeated ProductID
                    // (Dictionary.Add throws), is logged and skipped. The first price for a
                    // product wins, e.g. rows (5, 9.50) then (5, 8.00) leave 5 → 9.50. The type id
                    // is still taken from the skipped row, because it is assigned before Add.
                    try
                    {
                        i = Convert.ToInt32(r["ProductPriceTypeID"]);
                        member_price.Add(Convert.ToInt32(r["ProductID"]), Convert.ToDecimal(r["Price"]));
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "App.SetMemberPrices");
                    }
                }

                // Publishes the ProductID → price map and the type id under fixed keys for other
                // code to read from Cache.
                Cache.Set("MemberPrice", member_price);
                Cache.Set("MemberPriceTypeID", i);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.InitMemberPrices");
            }
        }

        /// <summary>
        /// 初始化Product的包厢价。以ID为KEY,PRICE
        /// </summary>
        public void InitWingRoomPrice()
        {
            // Same steps as InitMemberPrice, with a different name pattern, different log tags and
            // the WingRoomPrice cache keys; bad or repeated rows are skipped in the same way.
            try
            {
                int i = 0;
                // Despite its name, this map holds ProductID → wing-room price.
                Dictionary<int, decimal> member_price = new Dictionary<int, decimal>();
                SqlServer SqlServer = new SqlServer();
                SqlServer.Connection = ConnectionPool.ConnectionPool.Get();
                SqlServer.CmdText = "select ProductID,Price,ProductPriceTypeID from ProductPrice where ProductPriceTypeID =(select ProductPriceTypeID from dbo.ProductPriceTypes where ProductPriceTypeName like N'%厢房%')";
                DataRow[] rows = SqlServer.GetRows();
                SqlServer.Dispose();
                foreach (DataRow r in rows)
                {
                    try
                    {
                        i = Convert.ToInt32(r["ProductPriceTypeID"]);
                        member_price.Add(Convert.ToInt32(r["ProductID"]), Convert.ToDecimal(r["Price"]));
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "App.SetWingRoomPrice");
                    }
                }

                // Both keys are written together, after the whole loop, so readers never see a
                // half-filled map from this call.
                Cache.Set("WingRoomPrice", member_price);
                Cache.Set("WingRoomPriceTypeID", i);
            }
            catch (Exception ex)
            {
                // Query or connection failures land here and leave the WingRoom cache entries
                // unchanged.
                Utility.WriteErrorLog(ex.Message, "App.InitWingRoomPrice");
            }
        }
#endregion

        public partial class POS
        {
            /// <summary>
            /// 当前选中的订单明细
            /// </summary>
            public static SalesOrderItem CurrentSelectedOrderDetailItem;

            /// <summary>
            /// 当前选中的订单打折项
            /// </summary>
            public static Discount CurrentSelectedOrderDiscountItem;

            /// <summary>
            /// 打印机MAPPING列表
            /// </summary>
            public static List<PrinterMapping> PrinterMappings;

            /// <summary>
            /// 退出POS，返回的登录界面
            /// </summary>
            public static void ExitPOS()
            {
                // Clears the current table, category and product so no selection carries over past
                // exit, then stops the shared engine's UDP part.
                CurrentTable = null;
                CurrentProductCategory = null;
                CurrentProduct = null;

                MultipleEngine.UDP.Stop();
            }

            /// <summary>
            /// 初始化POS界面中内容
            /// </summary>
            public static void POSFormLoaded()
            {
            }



            /// <summary>
            /// Toggles the user's time punch on the console terminal. An open last punch is closed
            /// (clock out); otherwise a new punch is opened (clock in). It returns the message to
            /// show, or an empty string when the user declines the confirmation.
            /// </summary>
            public static String EmployeeCheckIn(Business.User user)
            {
                #region 检查服务端是否可使用｛已经禁用＝“已经考过”｝

                // Every punch is read and written through the console terminal, so without a
                // connectable console nothing is recorded and only the warning text comes back.
                if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
                {
                    return Language.Get("PleaseOpenTheICServerFirst", "Please open the IC server first !");
                }

                #endregion

                // Stays empty on the decline paths below, which is how callers can tell that
                // nothing was recorded.
                String strMessage = String.Empty;
                if (user != null)
                {
                    WorkerTimePunchEntry LastWorkerTimePunchEntry = null;
                    WorkerTimePunchEntry newTimePunch = null;
                    if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                    {
                        LastWorkerTimePunchEntry =
                            WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(user.Id, App.ConsoleTerminal.TerminalNumber);
                    }

                    // With no earlier punch, the confirmation checks are skipped and a new
                    // clock-in is created.
                    if (LastWorkerTimePunchEntry != null)
                    {
                        //例如：您是否真要打卡．．．
                        if (LastWorkerTimePunchEntry.Closed)
                        {
                            // Last punch closed: if it ended within ClockTimeInterval minutes
                            // (default 5), ask before clocking in again. E.g. clocked out 10:00,
                            // now 10:03, 3 ≤ 5, so the question is shown.
                            if (((TimeSpan)(DateTime.Now - LastWorkerTimePunchEntry.EndTime)).TotalMinutes <= AppConfiguration.GetValue("ClockTimeInterval", 5))
                            {
                                if (
                                    !App.POSConfirm(
                                     string.Format
                                         (Language.Get("YoujustclockedoutatDoyoureallywanttoCLOCKINnow",
                                         "You just clocked out at {0}. Do you really want to CLOCK IN now?"), LastWorkerTimePunchEntry.EndTime)
                                        ))
                                {
                                    return strMessage;
                                }
                            }
                        }
                        else
                        {
                            // Last punch still open: if it started within the interval, ask before
                            // clocking out so soon.
                            if (((TimeSpan)(DateTime.Now - LastWorkerTimePunchEntry.StartTime)).TotalMinutes <= AppConfiguration.GetValue("ClockTimeInterval", 5))
                            {
                                if (
                                    !App.POSConfirm(
                                    string.Format(Language.Get("YoujustclockedinatDoyoureallywanttoCLOCKOUTnow",
                                    "You just clocked in at {0}. Do you really want to CLOCK OUT now?"),
                                    LastWorkerTimePunchEntry.StartTime)))
                                {
                                    return strMessage;
                                }
                            }
                        }
                    }

                    // An open punch is closed on the console and the method returns at once, so a
                    // clock-out never also creates a new clock-in.
                    if (LastWorkerTimePunchEntry != null && !LastWorkerTimePunchEntry.Closed)
                    {
                        DateTime endTime = System.DateTime.Now;
                        WorkerTimePunchEntry.SetEndTime
                                (LastWorkerTimePunchEntry.WorkerTimePunchEntryID, App.ConsoleTerminal.TerminalNumber);
                        // The time shown comes from the local clock captured just above, formatted
                        // as hours and minutes.
                        strMessage = string.Format(
                            "{0}, {1}  {2} {3}.", Language.Get("Hi", "Hi"),//"您",
                                                                            user.FullName, Language.Get("YourEndTimeIs", Properties.Resources.YourEndTimeIs),//"的下班时间是",
                                                                            endTime.ToString("HH:mm"));
                        return strMessage;

                    }

                    //如果已经签过到就不能再签了
                    if (strMessage == String.Empty)
                    {
                        // New punch starts and ends at the same moment, with job 1 and the current
                        // store's id, or store 1 when no store is set.
                        newTimePunch = WorkerTimePunchEntry.NewWorkerTimePunchEntry();
                        newTimePunch.UserID = user.Id;
                        newTimePunch.EndTime = newTimePunch.StartTime = System.DateTime.Now;
                        newTimePunch.JobID = 1;
                        newTimePunch.StoreID = App.CurrentStore != null ? App.CurrentStore.Id : 1;
                        if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                        {
                            // The insert goes to the console terminal; the message below is built
                            // from the local punch object.
                            WorkerTimePunchEntry.Insert(newTimePunch, App.ConsoleTerminal.TerminalNumber);
                        }
                        strMessage = string.Format(
                            "{0}, {1}  {2} {3}.", Language.Get("Hello", "Hello")//"您",
                                , user.FullName, Language.Get("YourStartTimeIs", Properties.Resources.YourStartTimeIs)//"的上班时间是",
                                , newTimePunch.StartTime.ToString("HH:mm"));
                    }
                }
                else
                    strMessage = Language.Get("TheUserObjectIsNull", Properties.Resources.TheUserObjectIsNull);//"User 对象为NULL";
                // A null user yields only the localized null-user message.
                return strMessage;
            }
            /// <summary>
            /// 地址记忆点单处理
            /// </summary>
            /// <param name="CurTable"></param>
            public void OrderDefaultProduct(Table CurTable, ref SalesOrder CurrentSalesOrder)
            {
                // Any failure is logged and stops the loop; items added before the failure stay on
                // the order.
                try
                {
                    // Only tables with default products get a new order. The order created here
                    // replaces whatever was passed in through the ref parameter.
                    if (CurTable.DefaultProductCount>0)
                    {
                        CurrentSalesOrder = SalesOrderCreate(CurTable);
                        // Select() with no filter returns all default-product rows in the table.
                        DataRow[] drs = CurTable.DefaultProduct.Select(); 
                        foreach (DataRow dr in drs)
                        {
                            int newProductID = Convert.ToInt32(dr["ProductID"]);
                            Product p = new Product();
                            // Loads the product by the id stored in the default row.
                            p = p.Get(newProductID);

                            // The item is built against the order by reference, so the helper may
                            // replace the order object itself.
                            SalesOrderItem soi = InitSalesOrderItem(ref  CurrentSalesOrder, p);
                            if (CurrentSalesOrder != null)
                            {
                                // Sets the order's line counter from its current highest line
                                // number before the next item is added.
                                CurrentSalesOrder.SetOrderLineNumber(CurrentSalesOrder.GetMaxLineNumber());
                            }
                            // Quantity comes from the default row; CalculateSelf then recomputes
                            // the item's own totals with that quantity.
                            soi.Quantity = Convert.ToDecimal(dr["Quantity"]);
                            soi.CalculateSelf();
                            // The item goes both into the sales order and into the Order item
                            // list, so both stay in step.
                            AddOrderItem(ref  CurrentSalesOrder, soi);
                            Order.AddItemList(soi);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "App.Mobile.SetDefaultProduct");
                }
            }   
           
        }
        /// <summary>
        /// 手机点餐
        /// </summary>
        /// <param name="CurrentSalesOrder"></param>
        /// <param name="_Customer"></param>
        /// <param name="_OrderType"></param>
        public void PhoneOrder(SalesOrder CurrentSalesOrder, Customer _Customer,int _OrderType)
        {
            // Without a take-out terminal, or without the main form, the method returns and no
            // shared field is changed.
            Terminal posT;
            posT = MultipleEngine.GetTakeOutTerminal();
            if (posT == null)
            {
                return;
            }
            if (Program.FrmMain == null)
                return;
            // Saves the five shared fields that the body overwrites. The lines after the catch put
            // them back whether the screen succeeded, was cancelled or threw.
            Customer CurrCustomer = CurrentDeliveryCustomer;
            TakeOutModel CurrTakeoutModel = CurrentTakeOut;
            Table CurrTable = CurrentTable;
            DispatchMode CurrDipatchMode = OrderDispatchMode;
            DateTime CurrPickupTime = PickupTime;
            try
            {
                // Pickup time defaults to now plus PickupTimeDefaultValue minutes, 10 when not
                // configured.
                int miutes = AppConfiguration.GetValue("PickupTimeDefaultValue", 10);
                CurrentDeliveryCustomer = _Customer; 
                // 取得可用订单号
                TakeOutBusiness takeoutbs = new TakeOutBusiness();
                // The business object is pointed at the take-out terminal, which supplies the next
                // ticket number for this order type.
                takeoutbs.ConnectString = posT.TerminalNumber;
                CurrentTakeOut = takeoutbs.GetTicketNumber(_OrderType);
                CurrentTakeOut.TerminalNumber = posT.TerminalNumber;

                if (CurrentDeliveryCustomer != null)
                {
                    CurrentTakeOut.CustomerID = _Customer.ID;
                }
                // The order note comes from Cache.OrderNote.
                CurrentTakeOut.Note = Cache.OrderNote;

                PickupTime = DateTime.Now.AddMinutes(miutes);
                CurrentTable = new Table();
                CurrentTable.Id = CurrentTakeOut.TicketNumber;
                CurrentTable.CostCentreID = _OrderType + 1;

                // Type 0 means pick-up on site; any other type means take-away.
                OrderDispatchMode = _OrderType == 0 ? DispatchMode.PickUpOnSite : DispatchMode.TakeAway;
                SalesOrder newSalesOrder = null;


                // The take-out record is updated only when the screen reports success and the
                // returned order holds at least one item.
                if (BELVANIA.App.AppPos.ShowPOS(Program.FrmMain, ref newSalesOrder))
                {
                    if (newSalesOrder != null && newSalesOrder.Items.Count > 0)
                    {
                        TakeOutModel tm = CurrentTakeOut;
                        // The ticket number is re-read from the saved order's TableID, and the
                        // record is completed with the order id, pickup time, type and terminal.
                        tm.TicketNumber = newSalesOrder.TableID;
                        tm.SalesOrderID = newSalesOrder.Id;
                        tm.PickupTime = PickupTime;
                        tm.OrderType = _OrderType;
                        tm.TerminalNumber = posT.TerminalNumber;
                        MultipleEngine.TakeOutUpdate(tm);
                    }

                }
            }
            catch
            {
            }
            // Runs after the empty catch, so the restore happens even when an exception was thrown
            // above.
            CurrentDeliveryCustomer = CurrCustomer;
            CurrentTakeOut = CurrTakeoutModel;
            CurrentTable = CurrTable;
            OrderDispatchMode = CurrDipatchMode;
            PickupTime = CurrPickupTime;
        }
        #region KaiTai

        /// <summary>
        /// 开泰是否可自动完成开台、点菜、支付、结账
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        static public bool CheckKaiTaiAutoEnabled(int TableID)
        {
            // False unless KaiTaiAutoEnabled is set in the configuration.
            bool result = false;
            if (AppConfiguration.GetValue("KaiTaiAutoEnabled", false))
            {
                string valueStr;
                // Asks the console over UDP first. A return of 0 makes it fall back to counting
                // this table's rows in Mobile_Orders directly.
                if (MultipleEngine.UDP.GetValue("Get", "KaiTaiAutoEnabled#TableID", TableID.ToString(), out valueStr) == 0)
                {
                    object valueObj = SqlHelper.ExecuteScalar(ConnectionPool.ConnectionPool.Get(), CommandType.Text,
                        string.Format("declare @c int;select @c=Isnull(count(*),0) from  dbo.Mobile_Orders where tableid='{0}';select @c as [Count];", TableID)
                        );
                    // A null scalar keeps whatever the UDP call wrote. Either way the string is
                    // compared afterwards, e.g. "2" gives true and "0" or "" gives false.
                    if (valueObj != null) valueStr = valueObj.ToString();
                }
                // True when a count above zero came back, from the console or the database.
                result = valueStr.Length>0 && valueStr != "0";
            }
            return result;
        }
        #endregion
        #region CheckReg

        public static bool CheckReg()
        {
            // Past 50 days the notice is shown on every call and the method returns true. At 50 or
            // fewer it returns false.
            if (WebService_Register.OverDay > 50)
            {
                string regExpired = "尊敬的用户，您好！你的授权使用期已到，暂时不能使用，请及时付清余款，以获取永久使用权！联系电话：400-000-0000";
                try
                {
                    // The notice text comes from a file in the startup folder if present.
                    // Otherwise the built-in text is written there. File errors are ignored, so
                    // the built-in text is shown instead.
                    string regFileName = string.Format(@"{0}\reginfo.dll", Application.StartupPath);
                    if (File.Exists(regFileName))
                    {
                        regExpired = File.ReadAllText(regFileName);
                    }
                    else
                    {
                        File.AppendAllText(regFileName, regExpired);
                    }
                }
                catch
                {
                }
                POSInfo(regExpired);
                return true;
            }
            else
            {
                // Between 26 and 50 days a softer notice appears at most once per hour, tracked by
                // shotime. E.g. OverDay 30 with the last notice 90 minutes ago shows it and resets
                // the timer.
                if (WebService_Register.OverDay > 25)
                {
                    if ((DateTime.Now - shotime).TotalHours > 1)
                    {
                        string regExpired = "尊敬的用户，您好！你的授权使用期已到，请及时付清余款，以获取永久使用权！联系电话：400-000-0000";
                        try
                        {
                            // Uses a separate file from the one above, so the two notices can be
                            // set independently.
                            string regFileName = string.Format(@"{0}\reginfotmp.dll", Application.StartupPath);
                            if (File.Exists(regFileName))
                            {
                                regExpired = File.ReadAllText(regFileName);
                            }
                            else
                            {
                                File.AppendAllText(regFileName, regExpired);
                            }
                        }
                        catch
                        {
                        }
                        POSInfo(regExpired);
                        // Restarts the one-hour wait only after a notice was actually shown.
                        shotime = DateTime.Now;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Esky
        /// <summary>
        /// 热成品餐餐厅 分类菜单可以下单的时间段
        /// </summary>
        /// <param name="CateID"></param>
        /// <param name="btn"></param>
        public static void SetSupplyTime(int CateID, Button btn)
        {
            // Starts true, so a category with no supply-time rows keeps its button as it is.
            bool flag = true;

            DataTable dt = null;
            // The SupplyTime table is loaded once and kept in Cache. The set below runs even when
            // the connection check fails, so a null table can be cached as well.
            if (Cache.ContainsKey("SupplyTime"))
            {
                dt = (DataTable)Cache.Get("SupplyTime");
            }
            else
            {
                // LocalTerminal must already be assigned, since its connection string is read on
                // the first call.
                SqlServer SqlServer=new SqlServer(LocalTerminal.ConnectionString);
                if (SqlServer.IsConn())
                {
                    SqlServer.CmdText = "select * from dbo.SupplyTime";
                    dt = SqlServer.GetTable();
                }
                SqlServer.Dispose();
                Cache.Set("SupplyTime", dt);
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // Matches rows for this category by comparing CateID as a quoted value in the
                // DataTable filter expression.
                DataRow[] drs = dt.Select(string.Format("CateID='{0}'", CateID));
                if (drs.Length > 0)
                {
                    // Once rows exist, the category counts as closed unless the current time falls
                    // inside at least one of its windows.
                    flag = false;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        int fromHour = Convert.ToInt32(drs[i]["FormHour"]);
                        int toHour = Convert.ToInt32(drs[i]["ToHour"]);
                        int fromMin = Convert.ToInt32(drs[i]["FormMinute"]);
                        int toMin = Convert.ToInt32(drs[i]["ToMinute"]);
                        // Each window is built on today's date, from the start minute at :00 to
                        // the end minute at :59. E.g. 11:30–14:00 covers 11:30:00 to 14:00:59. A
                        // row whose end is earlier than its start matches no time.
                        DateTime dateForm = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, fromHour, fromMin, 0);
                        DateTime dateTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, toHour, toMin, 59);
                        if (dateForm <= DateTime.Now && dateTo >= DateTime.Now)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        // Disables the button and strikes its text through. The method never sets
                        // Enabled back to true, so a button disabled earlier stays disabled.
                        btn.Enabled = false;
                        btn.Font = new Font(btn.Font.FontFamily, btn.Font.Size, FontStyle.Strikeout);
                    }
                }
            } 
        }
        #endregion

        #region 反打印

        /// <summary>
        /// Starts empty; together with the private flag below it is shared static state for
        /// hold-time printing.
        /// </summary>
        public static string PrintHoldTimeOrderID = string.Empty;
        private static bool IsCheckHoldTimeing = false;

        #endregion
    }
}
