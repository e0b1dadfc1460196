/*
 * Runs the floor-plan form that the tables and order dialogs are opened from, driven by a Windows
 * Forms timer whose tick handler uses the counter Scount to schedule work. Every tick can refresh
 * orders and table status from the UDP engine. Every 5th tick it repaints table flashing and net
 * sales. Every 10th tick it updates the connection letter, clock and idle countdown, and every
 * 30th tick it updates printer and registration status and per-floor order counts. ChangeTable,
 * called from its own timer tick, handles tables listed in App.OneTableTwoOrder by showing a
 * ChangeTable dialog and then waiting for the move to finish. StopBackgroundProcess and
 * StartBackgroundProcess pause and resume the main timer and the idle countdown that closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.ValnoLor.Control_Button;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// summary.
    /// </summary>
    public partial class frmValnoLor : Form
    {
        /// <summary>
        /// The tick handlers read its mode flags (IsMoveTable, IsMergeTable, IsAssociate, IsSearch)
        /// to skip status updates or to end a table-move wait, so it must be assigned before the
        /// timers run.
        /// </summary>
        public IntelliObject intelliObject;
        /// <summary>
        /// Its CmdRemove is called on every 10th tick of timer_Tick.
        /// </summary>
        public MainMenu MenuButtom;
        private Label[] LblOrderCount;
        private Label[] LblDinningTime;
        private Label[] LblTabeNumber;
        private Panel AllFloorPlans;
        private GroupBox gbControlPanel;
        private GroupBox groupBox2;
        private Button btn_Servers;
        private Button button_WaiterName;
        /// <summary>
        /// summary.
        /// </summary>
        public ImsFpDesigner.IntelliFloorPlanPanel pnlFloorPlan;
        private Button button_NetSales;
        private Button Delivery;
        public Button button_Reserve;
        private Button btn_Managment;
        private Label lblver;
        private Label lblT1;
        private Label lblC1;
        private Label lblT4;
        private Label lblTableInfo;
        private Label lblDateTime;
        private Label lblPrinterStatus;
        private ImageList imageListPrinterStatus;
        private Button btnInfo;
        private Panel pnlTableListSummary;
        private Button btnDown;
        private Button btnUp;
        private DataGridView dataGridViewTableListSummary;
        private DataGridViewTextBoxColumn ColumnTable;
        private DataGridViewTextBoxColumn ColumnOrder;
        private DataGridViewTextBoxColumn ColumnStartTime;
        private DataGridViewTextBoxColumn ColumnDinnerTime;
        private DataGridViewTextBoxColumn ColumnAmount;
        private DataGridViewTextBoxColumn ColumnGuestCount;
        private DataGridViewTextBoxColumn ColumnStatus;
        private Label LblPrinterError;
        private Button btnExit;
        private Panel pnlMenu;
        private Namtuk.MyCommandButtonNET btnSpiltBill;
        private Namtuk.MyCommandButtonNET btnCheckOut;
        private Namtuk.MyCommandButtonNET btnPrint;
        private Namtuk.MyCommandButtonNET btnClearTable;
        private Namtuk.MyCommandButtonNET btnOrder;
        private Namtuk.MyCommandButtonNET btnAssociate;
        public Namtuk.MyCommandButtonNET btnMoveTable;
        private Button TakeOut;
        private SalesOrder CurrentSalesOrder = null;
        private Namtuk.MyCommandButtonNET btnKT;
        private ToolTip toolTip1;
        public Panel pnlFloorDesigns;
        /// <summary>
        /// Replaced as a whole by GetItemsConfirmInfos, so it only ever holds the confirmations of
        /// the last order loaded.
        /// </summary>
        public DataTable ItemConfirm = new DataTable();
        private string curapp = string.Empty;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public frmValnoLor()
        {

            // Reads the table style from a per-user setting keyed by the current user's id,
            // defaulting to "HaoHua", and lowercases it so it compares equal to the field default
            // "haohua"; App.CurrentUser must already be set.
            FloorPlanTableStyle = BELVANIA.FloorPlan.Commom.Function.GetValue("FloorPlanTableStyle_UserID_" + App.CurrentUser.Id.ToString(), "HaoHua").ToLower();
            // The color is stored as an encoded string: the LightGreen default is encoded with
            // Utility.ColorDecode and converted back by GetColorFromCode, so an unset value still
            // yields LightGreen.
            this.FloorPlanTableBgColor = Utility.GetColorFromCode(BELVANIA.FloorPlan.Commom.Function.GetValue("FloorPlanTableBgColor_UserID_" + App.CurrentUser.Id.ToString(), Utility.ColorDecode(Color.LightGreen)));
            Utility.WriteLog("frmValnoLor.Init.Start", "frmValnoLor.Init");

            // Must run before the lines below, because gbControlPanel and the other designer
            // controls only exist after it.
            InitializeComponent();
            // The reservation object is created only when reservations are enabled, and it
            // receives this form as its owner.
            if (App.ReserveEnabled) App.Reserve = new Reservation.Reserve(this);
            // The table user control gets a reference to this form and is placed inside the
            // control panel group box.
            UC = new UserControl_Table(this);
            this.gbControlPanel.Controls.Add(UC);
            Utility.WriteLog("frmValnoLor.Init.End", "frmValnoLor.Init");
            Utility.WriteLog("frmValnoLor.Language.Start", "frmValnoLor.frmValnoLor.Language");
            // Runs only after UC has been added, so the language pass sees the full set of
            // controls.
            Language.Set(this);
            Utility.WriteLog("frmValnoLor.Language.End", "frmValnoLor.frmValnoLor.Language");
            // 強制取 Primary Screen Bounds
            this.Bounds = Screen.AllScreens[0].Bounds;
            this.Location = Screen.AllScreens[0].Bounds.Location;
        }
        /// <summary>
        /// Timer.
        /// </summary>
        public System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private void frmValnoLor_Disposed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public string Ver = string.Empty;

        /// <summary>
        /// Chains to the parameterless constructor, so all setup runs first; then it reapplies the
        /// screen bounds and stores the version, which ShowTerminalStauts later uses as the base
        /// text of lblver.
        /// </summary>
        public frmValnoLor(string ver)
            : this()
        {
            // 強制取 Primary Screen Bounds
            this.Bounds = Screen.AllScreens[0].Bounds;
            this.Location = Screen.AllScreens[0].Bounds.Location;

            this.Ver = ver;
            lblver.Text = ver;
        }
        /// <summary>
        /// UserControl_Table.
        /// </summary>
        public UserControl_Table UC = null;

        /// <summary>
        /// Loads the item confirmations of an order.
        /// </summary>
        public void GetItemsConfirmInfos(string OrderID)
        {
            ItemConfirm = new DataTable();
            // Runs a fresh query for the given order and keeps its result in ItemConfirm.
            ItemConfirm = GetItemConfirms(OrderID);
        }

        /// <summary>
        /// Selects the confirmation rows of every detail line belonging to the order. Quotes in the
        /// id are doubled before it is put into the SQL text, so an id containing O'B is sent as
        /// O''B.
        /// </summary>
        private DataTable GetItemConfirms(string OrderID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Select SalesOrderDetailID,ConfirmDateTime,UserID ");
            sb.AppendLine("from Mobile_ItemsConfirm ");
            sb.AppendFormat("Where SalesOrderDetailID in (Select SalesOrderDetailGuid from dbo.SalesOrderDetail where SalesOrderID='{0}') ", (OrderID ?? string.Empty).Replace("'", "''"));
            DataTable dt = new DataTable();

            // A pooled connection is taken for each call and the wrapper is disposed once the
            // table has been read.
            SqlServer DB = new SqlServer();
            DB.Connection = ConnectionPool.ConnectionPool.Get();
            dt = DB.GetTable(sb.ToString());
            DB.Dispose();

            return dt;
        }

        private void TerminalStatustimer_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public int ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        /// <summary>
        /// StopBackgroundProcess.
        /// </summary>
        public void StopBackgroundProcess(string app)
        {
                ExitFloorPlanStayDateTime = -1;
                timer.Stop();
        }
        /// <summary>
        /// StartBackgroundProcess.
        /// </summary>
        public void StartBackgroundProcess()
        {
            // Restarts the countdown from the full App.ExitFloorPlanTime rather than from where it
            // was stopped, then restarts the timer.
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            timer.Start();
        }
        /// <summary>
        /// Long.
        /// </summary>
        private long Scount = 0;
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public bool IsTimerRuning = false;
        /// <summary>
        /// Dict.
        /// </summary>
        private Dictionary<string, string> CurOrders = new Dictionary<string, string>();
        private Dictionary<string, DateTime> AlertTerminalOfflineShowTime = new Dictionary<string, DateTime>();

        private string TakeOutText = string.Empty;
        private int IsDisplayTakeOut = 0;
        /// <summary>
        /// A fresh label that is never in pnlFloorDesigns, so no floor label gets the orange
        /// highlight until this is assigned one of the panel's labels.
        /// </summary>
        private Label currentFloorplan = new Label();

        /// <summary>
        /// The conflict dialog currently shown by ChangeTable; it is closed and cleared when the
        /// wait phase ends.
        /// </summary>
        private ChangeTable frm = null;
        /// <summary>
        /// Id of the table whose double-order conflict is being handled; 0 means ChangeTable is
        /// looking for a new conflict instead of waiting.
        /// </summary>
        private int CurrentMoveTable = 0;
        /// <summary>
        /// Counts the ChangeTable calls spent waiting for the current table move.
        /// </summary>
        private int CurrentMoveTableCount = 0;

        /// <summary>
        /// The fixed seed 1 makes the sequence the same on every run.
        /// </summary>
        private Random rnd = new Random(1);

        /// <summary>
        /// Works in two phases. While CurrentMoveTable is nonzero it waits until the table move
        /// ends or the wait runs out, then removes that table from App.OneTableTwoOrder and resets
        /// the state. Otherwise it scans the conflicts and shows the dialog. The post-increment
        /// compares the old count, so if IsMoveTable stays true the wait ends on the 62nd call (61
        /// &gt; 60). If IsMoveTable is false the || short-circuits and the count is not raised.
        /// </summary>
        public void ChangeTable()
        {
            if (CurrentMoveTable != 0)
            {
                if (!intelliObject.IsMoveTable || CurrentMoveTableCount++ > 60)
                {

                    if (App.OneTableTwoOrder.ContainsKey(CurrentMoveTable))
                    {
                        App.OneTableTwoOrder.Remove(CurrentMoveTable);

                    }

                    intelliObject.IsMoveTable = false;
                    CurrentMoveTableCount = 0;
                    CurrentMoveTable = 0;
                    if (frm != null)
                    {
                        frm.Close();
                        frm = null;
                    }
                }

            }
            else
            {
                // Nothing is done when there are no conflicts, or when dispatch mode is Day or
                // Cloud.
                if (App.OneTableTwoOrder.Count == 0 || App.OrderDispatchMode == DispatchMode.Day || App.OrderDispatchMode == DispatchMode.Cloud) return;
                try
                {
                    // CurrentMoveTable is set for every table visited, even one skipped because a
                    // remote terminal holds the order. After the loop it keeps the last table
                    // seen, so the next call enters the wait phase for that table.
                    foreach (int TableID in App.OneTableTwoOrder.Keys)
                    {
                        CurrentMoveTable = TableID;
                        // Each conflict entry is indexed at [0] and [1], so it must hold at least
                        // two UsedTable items: [0] is treated as the local order and [1] as the
                        // remote one.
                        Utility.WriteLog("Trying to reslove the conflict between order " + App.OneTableTwoOrder[TableID][0].IDS + " and order " + App.OneTableTwoOrder[TableID][1].IDS + "...", "");
                        if (!CheckRemoteTerminal(App.OneTableTwoOrder[TableID][0], App.OneTableTwoOrder[TableID][1]))
                        {
                            Utility.WriteLog("Change Table form pops up ...", "");
                            frm = new ChangeTable(this, App.OneTableTwoOrder[TableID][0], App.OneTableTwoOrder[TableID][1]);
                            // The idle countdown is turned off while the modal dialog is open, so
                            // the form cannot close underneath it.
                            ExitFloorPlanStayDateTime = -1;
                            frm.TopMost = true;
                            // On OK the loop stops without restoring the countdown, which stays at
                            // -1 until StartBackgroundProcess or another path resets it. On any
                            // other result the countdown is restored and the next conflict is
                            // tried.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                frm.Dispose();
                                break;
                            }
                            frm.Dispose();
                            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        }
                    }
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Returns true as soon as any connectable remote terminal, other than the one that owns
        /// Remote, reports the local order as in use; an empty terminal list gives false.
        /// </summary>
        private bool CheckRemoteTerminal(UsedTable Local, UsedTable Remote)
        {
            foreach (Terminal t in App.RemoteTerminals)
            {
                //客戶端不啟用
                if (!t.Connectable) continue;

                //不是對方的終端機
                if (Remote.TerminalNumber == t.TerminalNumber) continue;

                if (CheckInTerminal(t, Local))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 检查客户端上面当前订单是否在线修改中
        /// </summary>
        /// <param name="Ter"></param>
        /// <param name="ut"></param>
        /// <returns></returns>
        private bool CheckInTerminal(Terminal Ter, UsedTable ut)
        {
            // A non-null result means that terminal currently has a used-table record for this
            // sales order.
            UsedTable tut = App.MonkeyUsedTable.GetBySalesOrderID(ut.SalesOrderID, Ter.TerminalNumber);
            if (tut != null)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Each tick of this timer runs one step of the ChangeTable state machine.
        /// </summary>
        private void ChangeTabletimer_Tick(object sender, EventArgs e)
        {
            ChangeTable();
        }
        /// <summary>
        /// Point.
        /// </summary>
        private LocationPoint FloorPlanPosition = LocationPoint.HorizontalPositionOne;
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public bool IsInit = true;
        /// <summary>
        /// Dictionary.
        /// </summary>
        private Dictionary<string, int> DictOrderCount = new Dictionary<string, int>();
        private Dictionary<string, int> DictDinningTime = new Dictionary<string, int>();
        private Dictionary<string, int> DictPrinted = new Dictionary<string, int>();


        /// <summary>
        /// Placeholder only; the constructor always overwrites it with the per-user color.
        /// </summary>
        private Color FloorPlanTableBgColor = Color.LightCyan;
        public string FloorPlanTableStyle = "haohua";
        // 取得各產品總花費經過時間
        private DataTable dtProductSpendTime = null;
        /// <summary>
        /// Captured when the form is created; Report does nothing if it is null.
        /// </summary>
        public User ManageUser = App.CurrentUser;
        /// <summary>
        /// Tick.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            IsTimerRuning = true;
            try
            {
                // Only when DoType is 1 does a pending printer configuration open its form.
                if (DoType == 1)
                {
                    if (App.PrintEnginee.IsConfig)
                    {
                        App.PopPrinterConfigForm();
                    }
                }
                // Each refresh step has its own try, so a failure fetching orders does not stop
                // the table status or today's info from being refreshed.
                if (App.MultipleEngine.UDP.IsRefresh)
                {
                    try
                    {
                        CurOrders = App.MultipleEngine.UDP.GetOrderInfos();
                    }
                    catch
                    { }
                    try
                    {
                        // Invoke runs CheckTableStatus on the UI thread and waits for it to
                        // finish.
                        this.Invoke(new CheckTableStatus(intelliObject.CheckTableStatus));
                    }
                    catch { }

                    try
                    {
                        ShowTodayInfo();
                    }
                    catch { }
                }
                Scount++;

                // Wraps the counter before it overflows; the reset value 0 passes every modulo
                // test, so all scheduled work runs on that tick.
                if (Scount == long.MaxValue)
                {
                    Scount = 0;
                }
                if (Scount % 5 == 0)
                {
                    try
                    {
                        // Table flashing depends on a config flag that defaults to true, while net
                        // sales are refreshed every 5th tick regardless.
                        if (AppConfiguration.GetValue("FlagTableFlashOnSelect", true))
                        {
                            intelliObject.SetTableBackgroundImageByStatus();
                        }
                        DisplayNetSales();
                    }
                    catch { }
                }
                if (Scount % 10 == 0)
                {
                    // Connection letter: blank when UDP is connected, otherwise "S" for a local
                    // terminal number, "D" when the console terminal is connectable, else "X".
                    lblC1.Text = Program.IsUDPConntion ? "" : Program.IsLocalTerminalNumber ? "S" : App.ConsoleTerminal.Connectable ? "D" : "X";
                    // The countdown is decremented first and then compared, so a value of 3 closes
                    // the form on the third 10-tick block, 30 ticks in total. Setting DialogResult
                    // ends the modal form.
                    if (ExitFloorPlanStayDateTime > 0 && (--ExitFloorPlanStayDateTime) == 0)
                    {
                        IsTimerRuning = false;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }

                    lblDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    MenuButtom.CmdRemove();
                    // Pumps pending window messages so the new label text is painted at once.
                    System.Windows.Forms.Application.DoEvents();
                }
                if (Scount % 30 == 0)
                {
                    // A sync message in config is shown once and then deleted. Because every 30th
                    // tick is also a 10th tick, the clock text written just above is replaced by
                    // the message, which stays until the clock is written again ten ticks later.
                    string ResultMsg = BELVANIA.FloorPlan.Commom.Function.GetValueFromConfig("SyncToServer");
                    if (ResultMsg.Length > 0)
                    {
                        BELVANIA.FloorPlan.Commom.Function.DelValueToConfig("SyncToServer");
                        lblDateTime.Text = ResultMsg;
                        System.Windows.Forms.Application.DoEvents();
                    }

                    ShowTerminalStauts();

                    try
                    {
                        DataTable dtQueueStatus = null;
                        try
                        {
                            // Per-floor queue counts come from a stored procedure on the local
                            // terminal database; on failure dtQueueStatus stays null and every
                            // floor count shows 0.
                            SqlServer DB = new SqlServer(App.LocalTerminal.ConnectionString);
                            if (DB.IsConn())
                            {
                                DB.CmdText = "[dbo].[Mobile_GetFloorPlanList]";
                                dtQueueStatus = DB.GetTable();
                            }
                            DB.Dispose();
                        }
                        catch
                        {

                        }

                        // Each control's name is used as the FloorPlan key, and the cast to Label
                        // below assumes every child of the panel is a Label.
                        foreach (Control c in pnlFloorDesigns.Controls)
                        {
                            string key = c.Name;
                            // When customer orders are known and the floor has a row, the label
                            // turns blue with text such as "(4)   Hall". Otherwise it shows name
                            // and queue count, such as "Hall-7".
                            if (Program.CheckCustomerOrders != null)
                            {
                                DataRow[] findrows = Program.CheckCustomerOrders.Select(string.Format("FloorPlan='{0}'", key));
                                if (findrows.Length > 0)
                                {
                                    c.Text = string.Format("({0})   {1}", findrows[0]["Count"], key);
                                    c.BackColor = Color.Blue;
                                    c.ForeColor = Color.White;
                                }
                                else
                                {

                                    int FloorPlanOrderCount = 0;
                                    if (dtQueueStatus != null)
                                    {
                                        DataRow[] drcls = dtQueueStatus.Select(string.Format("FloorPlan='{0}'", key));
                                        if (drcls.Length > 0)
                                        {
                                            int sentCount = 0;
                                            // Prefixing "0" lets an empty or DBNull value parse as
                                            // 0, and "7" parses as 07 = 7; a negative value such
                                            // as "-2" becomes "0-2", which fails and leaves 0.
                                            int.TryParse(string.Format("0{0}", drcls[0]["SentCount"]), out sentCount);


                                            int sendingCount = 0;
                                            int.TryParse(string.Format("0{0}", drcls[0]["SendingCount"]), out sendingCount);
                                            FloorPlanOrderCount = sentCount + sendingCount;
                                        }
                                    }

                                    c.Text = string.Format("{0}-{1}", key, FloorPlanOrderCount);

                                    // A reference comparison: only the exact label stored in
                                    // currentFloorplan gets the orange highlight.
                                    if (currentFloorplan == ((Label)c))
                                    {
                                        currentFloorplan.BackColor = Color.Orange;
                                        c.ForeColor = Color.White;
                                    }
                                    else
                                    {
                                        c.BackColor = Color.Empty;
                                        c.ForeColor = Color.Black;
                                    }

                                }

                            }
                            else if (c.BackColor == Color.Blue)
                            {

                                int FloorPlanOrderCount = 0;
                                if (dtQueueStatus != null)
                                {
                                    DataRow[] drcls = dtQueueStatus.Select(string.Format("FloorPlan='{0}'", key));
                                    if (drcls.Length > 0)
                                    {
                                        int sentCount = 0;
                                        int.TryParse(string.Format("0{0}", drcls[0]["SentCount"]), out sentCount);


                                        int sendingCount = 0;
                                        int.TryParse(string.Format("0{0}", drcls[0]["SendingCount"]), out sendingCount);
                                        FloorPlanOrderCount = sentCount + sendingCount;
                                    }
                                }

                                c.Text = string.Format("{0}-{1}", key, FloorPlanOrderCount);
                                if (currentFloorplan == ((Label)c))
                                {
                                    currentFloorplan.BackColor = Color.Orange;
                                    c.ForeColor = Color.White;
                                }
                                else
                                {
                                    c.BackColor = Color.Empty;
                                    c.ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // With RefreshFloorplanInterval 3 this runs every 30 ticks and makes the next tick
                // do a full refresh. An interval of 0 throws DivideByZeroException, which the
                // outer catch swallows.
                if (Scount % (Cache.RefreshFloorplanInterval * 10) == 0)
                {
                    App.MultipleEngine.UDP.IsRefresh = true;
                }
            }
            catch
            {
            }
            IsTimerRuning = false;
            Program.IsCurrentFloorplanRunning = false;
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        private void ShowTerminalStauts()
        {
            try
            {
                // Printer status is left untouched while the floor plan is in move, merge,
                // associate or search mode.
                if (intelliObject.IsMoveTable || intelliObject.IsMergeTable || intelliObject.IsAssociate || intelliObject.IsSearch)
                {
                }
                else
                {
                    int cond = 0;
                    // Maps the print job status to an image index: 0 gives 0 and clears the
                    // printer error, -1 gives 1, -2 to -4 give 2, and any other value gives 3.
                    switch (App.PrintEnginee.PrintJobStatus)
                    {
                        case 0:
                            cond = 0;
                            ShowPrinterError(string.Empty);
                            break;
                        case -1:
                            cond = 1;
                            break;
                        case -2:
                        case -3:
                        case -4:
                            cond = 2; //ErrorS

                            break;
                        default:
                            cond = 3;
                            break;
                    }
                    // Shows the two job counters as a fraction, such as "2/5", only when the
                    // second counter is positive.
                    if (App.PrintEnginee.PrintJobs[1] > 0)
                        lblPrinterStatus.Text = string.Format("{0}/{1}", App.PrintEnginee.PrintJobs[0], App.PrintEnginee.PrintJobs[1]);
                    else
                        lblPrinterStatus.Text = string.Empty;
                    // Flipping IsRun on every call alternates the icon between the status image
                    // and image 2, so the icon blinks from one status update to the next.
                    lblPrinterStatus.ImageIndex = App.PrintEnginee.IsRun ? cond : 2;
                    App.PrintEnginee.IsRun = !App.PrintEnginee.IsRun;
                }
            }
            catch
            { }
            // A registered copy turns the clock and version red and appends the store name, or a
            // fixed text when no name is set.
            if (App.WebService_Register.IsReg)
            {
                lblDateTime.ForeColor = Color.Red;
                lblver.ForeColor = Color.Red;
                if (App.WebService_Register.RegStoreName.Length > 0)
                {
                    lblver.Text = Ver + string.Format(" ({0})", App.WebService_Register.RegStoreName);
                }
                else
                {
                    lblver.Text = Ver + " (已激活)";
                }
            }
            else
            {
                lblver.Text = Ver;
            }
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void ShowPrinterError(string errs)
        {
            // A non-empty message toggles the label's visibility on each call so it blinks, but it
            // stays visible while any special table mode is active; an empty message hides it.
            if (errs.Length > 0)
            {
                LblPrinterError.Text = errs;
                LblPrinterError.Visible = intelliObject.IsMoveTable || intelliObject.IsMergeTable || intelliObject.IsSearch || intelliObject.IsAssociate ? true : !LblPrinterError.Visible;
            }
            else
                LblPrinterError.Visible = false;
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void CheckManagement()
        {
            // A user without View permission must pass an operator authentication; if that fails,
            // no dialog is shown.
            if (!App.HasPermission("Check Management", PermissionType.View))
            {
                if (!FrmOperationAuth.Authenticate("Check Management"))
                {
                    return;
                }
            }
            // The query dialog is modal and is disposed as soon as it closes.
            FormCheckQuery query = new FormCheckQuery(this);
            query.ShowDialog();
            query.Dispose();
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void NetSale()
        {
            // Same gate as CheckManagement, though the permission and authentication names passed
            // differ.
            if (!App.HasPermission("NetSale", PermissionType.View))
            {
                if (!FrmOperationAuth.Authenticate("Network Sale"))
                {
                    return;
                }
            }
            iSales sales = new iSales(this);
            sales.ShowDialog();
            sales.Dispose();
        }
        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void Report()
        {
            // The report panel receives the manager's id as a string.
            if (ManageUser == null) return;
            ReportPanel report = new ReportPanel(ManageUser.Id.ToString());
            report.ShowDialog();
            report.Dispose();
        }

        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void TerminalStatus()
        {
            // Without remote terminals no status dialog is shown.
            if (App.RemoteTerminals.Count == 0) return;
            BELVANIA.Forms.frmRemoteTerminalStatus obj = new BELVANIA.Forms.frmRemoteTerminalStatus(App.RemoteTerminals);
            obj.ShowDialog();
            obj.Dispose();
        }

        /// <summary>
        /// frmValnoLor.
        /// </summary>
        public void CheckOrder(SalesOrder CurrentSalesOrder, bool IsLock)
        {
            // Delegates to the three-argument overload with true as the extra flag.
            CheckOrder(CurrentSalesOrder, IsLock, true);
        }


        /// <summary>
        /// Only the value 1 has an effect in the shown code: it lets timer_Tick open the printer
        /// configuration form.
        /// </summary>
        private int DoType = 0;

        /// <summary>
        /// Number of rows per page of the table list summary.
        /// </summary>
        private int TableListSummaryPageSize = 6;

        /// <summary>
        /// Page counters start at 1 so the first page is valid before any data is loaded.
        /// </summary>
        private int TableListSummaryPageCount = 1;

        private int TableListSummaryCurrentPageNum = 1;

        /// <summary>
        /// 0--枱號升序;1--枱號降序;2--訂單號升序;3--訂單號降序;4--開枱時間升序;5--開枱時間降序;6--用餐時間升序;7--用餐時間降序;8--消費升序;9--消費降序;10--用餐人數升序;11--用餐人數降序;12--狀態升序;13--狀態降序; 枱號默認為升序.

        /// </summary>
        private Dictionary<int, int> SortMode = new Dictionary<int, int>();
        /// <summary>
        /// Returns App.CheckReg() unchanged.
        /// </summary>
        private bool CheckReg()
        {
            return App.CheckReg();
        }
    }
}
