/*
 * Shows a restaurant floor plan of table buttons with dining-time, printed and order-count badges,
 * flags tables with overdue kitchen items, shows terminal and printer status, and runs check-out,
 * split-bill and receipt printing for the current order. Load calls init once. init wires two
 * WinForms timers, creates IntelliObject, fills the static TableList, builds one tab label per
 * floor plan and loads the first plan. The 100 ms timer counts ticks and, every 10 s, starts a
 * worker that replaces Warnings and WarningFloorPlans. The 500 ms timer reads those collections to
 * sound an alert and blink tabs. ExitFloorPlanStayDateTime is -1 during many modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Collections;
using System.Media;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Properties;
using static BELVANIA.Language;
using BELVANIA.KitchenTracking;
using BELVANIA.Business.MTermEngine;

namespace BELVANIA.KitchenTracking
{
    public partial class frmValnoLor : Form
    {
        /// <summary>
        /// Keyed by table Id and refilled by init from Table.NormalTables, skipping duplicate Ids.
        /// It is static, so every instance of this form shares it. GetDinningCount looks up the
        /// sixth '='-separated field of each floor-plan line against these keys, so TableList must
        /// be filled before the floor-plan tabs are built.
        /// </summary>
        public static Dictionary<int, Table> TableList = new Dictionary<int, Table>();
        public static Dictionary<int, Table> TableDelivery = new Dictionary<int, Table>();
        public static Dictionary<int, Table> TableTakeOut = new Dictionary<int, Table>();
        /// <summary>
        /// Floor-plan index to the number of "Dinning" and "Chair" entries in that plan's lines.
        /// GetDinningCount rebuilds it, numbering plans in the same order in which the tabs are
        /// created.
        /// </summary>
        public static Dictionary<int, int> DinningCount = new Dictionary<int, int>();
        /// <summary>
        /// Floor-plan index to the distinct table Ids placed on that plan. initTrackingProduct uses
        /// it to find which tab to blink when an overdue table is not on the plan being shown.
        /// </summary>
        public static Dictionary<int, List<int>> FloorplanUsedTable = new Dictionary<int, List<int>>();
        /// <summary>
        /// Set from the clicked tab label's Tag, which CreateStatusLabel fills with the tab's
        /// position in the floor-plan list.
        /// </summary>
        public static int CurrentFloorplanIndex = 0;
        /// <summary>
        /// Seven designer labels: slot 0 for the console terminal when there is one, then the
        /// remote terminals other than the local one. frmValnoLor_Load fills the slots and
        /// ShowTerminalStauts colours them, so both must walk the terminals in the same order.
        /// </summary>
        Label[] LblTer;
        /// <summary>
        /// Created in init. Nearly every handler here dereferences it, so none of them may run
        /// before init has run.
        /// </summary>
        public IntelliObject intelliObject;
        /// <summary>
        /// LblOrderCount, LblDinningTime and LblPrinted each hold one badge per control of the
        /// loaded floor plan, at the same index as that control. SetDinningTime rebuilds them on
        /// every plan load, and DictOrderCount, DictDinningTime and DictPrinted map button text to
        /// those indexes.
        /// </summary>
        Label[] LblOrderCount;
        Label[] LblDinningTime;
        Label[] LblPrinted;
        public void StopBackgroundProcess(string app)
        {
        }
        public void StartBackgroundProcess()
        {
        }

        /// <summary>
        /// The order that CheckOrder, SplitBills and Print act on. Those methods return early or
        /// show a message when it is null. Load, a floor-plan click and ShowScreen reset it to
        /// null.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        string curapp = String.Empty;
        /// <summary>
        /// The dialog that ChangeTable shows for a table conflict. ChangeTable closes it and sets
        /// it back to null once a pending move ends.
        /// </summary>
        ChangeTable frm = null;
        /// <summary>
        /// Key into App.OneTableTwoOrder for the conflict being resolved; 0 means no move is
        /// pending.
        /// </summary>
        int CurrentMoveTable = 0;
        /// <summary>
        /// Counts ChangeTable calls while a move is pending, so a move that never completes is
        /// given up after a bounded number of calls.
        /// </summary>
        int CurrentMoveTableCount = 0;
        /// <summary>
        /// Works in two modes. While a move is pending, each call checks whether it has finished or
        /// timed out and then clears the state. Otherwise it walks the tables that hold two orders
        /// and shows the change-table dialog for each conflict that no connectable remote terminal
        /// already accounts for.
        /// </summary>
        public void ChangeTable()
        {
            // A non-zero value means an earlier call showed or started a move that is still
            // unresolved.
            if (CurrentMoveTable != 0)
            {
                // The || short-circuits, so the counter grows only while IsMoveTable is still
                // true. It compares the value before the increment: calls 1 to 61 see 0 to 60 and
                // keep waiting, and the 62nd call sees 61 and ends the move.
                if (!intelliObject.IsMoveTable || (CurrentMoveTableCount++) > 60)
                {
                    // Dropping the entry keeps the same conflict from being picked up again on the
                    // next call.
                    if (App.OneTableTwoOrder.ContainsKey(CurrentMoveTable)) { App.OneTableTwoOrder.Remove(CurrentMoveTable); }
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
                // Take-out and delivery modes have no current table, so conflicts are not handled
                // in those modes.
                if (App.OneTableTwoOrder.Count == 0 || App.OrderDispatchMode == DispatchMode.DispatchOnline || App.OrderDispatchMode == DispatchMode.DispatchDelivery) { return; }

                // The 500 ms tick is paused while the modal dialog is open. It is restarted after
                // the loop even when an exception was swallowed.
                ChangeTabletimer.Stop();
                try
                {
                    // The loop reads the keys but never removes any, so the collection is not
                    // changed while it is being enumerated.
                    foreach (int i in App.OneTableTwoOrder.Keys)
                    {
                        CurrentMoveTable = i;
                        Utility.WriteLog("Trying to reslove the conflict between order " + App.OneTableTwoOrder[i][0].IDS + " and order " + App.OneTableTwoOrder[i][1].IDS + "...", "");
                        // The local entry is at index 0 and the remote one at index 1. If the
                        // local order already appears in another reachable terminal's used tables,
                        // no dialog is shown.
                        bool isFind = CheckRemoteTerminal(App.OneTableTwoOrder[i][0], App.OneTableTwoOrder[i][1]);
                        if (!isFind)
                        {
                            Utility.WriteLog("Change Table form pops up ...", "");
                            // While the dialog is open the stay time is -1, and it is put back to
                            // App.ExitFloorPlanTime after a dialog that was not confirmed.
                            ExitFloorPlanStayDateTime = -1;
                            frm.TopMost = true;
                            // After an OK the loop stops, so any remaining conflicts are left for
                            // a later call.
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
                // This runs whether or not the loop finished normally.
                ChangeTabletimer.Start();

            }
        }
        /// <summary>
        /// Returns true as soon as any connectable terminal, other than the one the remote entry
        /// came from, holds a used-table row for the local entry's SalesOrderID. With no remote
        /// terminals it returns false.
        /// </summary>
        bool CheckRemoteTerminal(UsedTable Local, UsedTable Remote)
        {
            foreach (Terminal ter in App.RemoteTerminals)
            {
                // The terminal that reported the competing order is skipped, since finding the
                // order there would prove nothing.
                if (ter.Connectable && Remote.TerminalNumber != ter.TerminalNumber)
                {
                    bool Value = CheckInTerminal(ter, Local);
                    if (Value) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when the terminal's used-table store has a row for the order's SalesOrderID; only
        /// the order Id is compared, not the table.
        /// </summary>
        bool CheckInTerminal(Terminal Ter, UsedTable ut)
        {
            UsedTable UT = App.MonkeyUsedTable.GetBySalesOrderID(ut.SalesOrderID, Ter.TerminalNumber);
            if (UT != null) return true;
            return false;
        }

        /// <summary>
        /// Main 100 ms tick, wired and enabled in init. Scount turns its ticks into the 3 s,
        /// refresh-interval and 10 s periods.
        /// </summary>
        public System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// 500 ms tick that refreshes table images, plays the warning sound and blinks floor-plan
        /// tabs. It is paused while ChangeTable shows its dialog.
        /// </summary>
        public System.Windows.Forms.Timer ChangeTabletimer = new System.Windows.Forms.Timer();
        public string Ver = String.Empty;
        /// <summary>
        /// True while the last warning pass may have left a tab coloured, so the colours are reset
        /// once after warnings clear.
        /// </summary>
        bool ischange = false;
        /// <summary>
        /// Blink phase: each warning tick flips it, so a warned tab is red for 500 ms and default
        /// for 500 ms.
        /// </summary>
        bool isred = false;
        /// <summary>
        /// Set to -1 while many modal dialogs here are open and back to App.ExitFloorPlanTime when
        /// they close.
        /// </summary>
        public int ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        /// <summary>
        /// Number of 100 ms ticks since the timer started; the periodic blocks in timer_Tick run
        /// when it is a multiple of their period.
        /// </summary>
        long Scount = 0;
        bool IsAlertTerminalOffline = false;
        /// <summary>
        /// Terminal number text mapped to the time its indicator first went from green to red. Each
        /// terminal is recorded at most once.
        /// </summary>
        private Dictionary<string, DateTime> AlertTerminalOfflineShowTime = new Dictionary<string, DateTime>();
        /// <summary>
        /// Selected floor-plan tab. It starts as a placeholder label and becomes the first real tab
        /// in SetFloorPlanLocation.
        /// </summary>
        Label currentFloorplan = new Label();
        /// <summary>
        /// States of the four-column row cycle used to lay out seven or more floor-plan tabs.
        /// </summary>
        enum LocationPoint : byte
        {
            HorizontalPositionOne = 1,
            HorizontalPositionTwo,
            HorizontalPositionThree,
            HorizontalPositionFour
        }
        Random rnd = new Random(1);
        /// <summary>
        /// Kept across calls of SetLocationPoint(ref Point, …) and never reset. The four-column
        /// cycle for large tab counts therefore continues from one tab to the next, and
        /// SetFloorPlanLocation runs only once because init runs only once.
        /// </summary>
        private LocationPoint FloorPlanPosition = LocationPoint.HorizontalPositionOne;
        /// <summary>
        /// Makes init's body run only once, so timer handlers and the panel click handler are never
        /// attached twice.
        /// </summary>
        public bool IsInit = true;
        /// <summary>
        /// Button text to badge index for the current plan. When two controls share a text, only
        /// the first one's index is stored.
        /// </summary>
        Dictionary<string, int> DictOrderCount = new Dictionary<string, int>();
        Dictionary<string, int> DictDinningTime = new Dictionary<string, int>();
        Dictionary<string, int> DictPrinted = new Dictionary<string, int>();
        /// <summary>
        /// Captured from App.CurrentUser when the form is built. Report opens the report panel for
        /// this user.
        /// </summary>
        public User ManageUser = App.CurrentUser;
        /// <summary>
        /// ShowWaiter runs after InitializeComponent because it writes to pnlFloorPlan and
        /// button_WaiterName, which only exist after that call.
        /// </summary>
        public frmValnoLor() : base()
        {
            InitializeComponent();
            ShowWaiter();
        }
        private void frmValnoLor_MinimumSizeChanged(object sender, EventArgs e)
        {
            this.Close();
        }
        private void frmValnoLor_Disposed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs the default constructor first, then stores the version. Load writes Ver into lblver
        /// again.
        /// </summary>
        public frmValnoLor(string ver) : this()
        {
            Ver = ver;
            lblver.Text = ver;
        }
        /// <summary>
        /// Each 500 ms tick does three things: it sounds an alert while warnings exist, asks
        /// IntelliObject to repaint tables by status, and blinks warned floor-plan tabs. Each step
        /// swallows its own exceptions, so one failing step does not stop the others.
        /// </summary>
        private void ChangeTabletimer_Tick(object sender, EventArgs e)
        {
            // With the setting at its default (true), the exclamation sound plays every 500 ms for
            // as long as either collection is non-empty.
            if (Warnings.Count > 0 || WarningFloorPlans.Count > 0)
            {
                if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                {
                    SystemSounds.Exclamation.Play();
                }
            }
            try
            {
                // Repaints every table button from its current status; failures are ignored so the
                // blinking below still runs.
                intelliObject.SetTableBackgroundImageByStatus();
            }
            catch
            {
            }
            try
            {
                // Tab k in pnlFloorDesigns is floor plan k, because SetFloorPlanLocation adds tabs
                // in the same order of App.FloorPlans keys that GetDinningCount used for its
                // indexes.
                if (WarningFloorPlans.Count > 0)
                {
                    // In the red phase, every tab is reset to the default colour, which makes
                    // warned tabs blink.
                    if (isred)
                    {
                        for (int k = 0; k < pnlFloorDesigns.Controls.Count; k++)
                        {
                            pnlFloorDesigns.Controls[k].ForeColor = Color.Empty;
                        }
                        isred = false;
                    }
                    else
                    {
                        // Only tabs whose index is in WarningFloorPlans turn red; a duplicate
                        // index in the list has no extra effect.
                        for (int k = 0; k < pnlFloorDesigns.Controls.Count; k++)
                        {
                            if (WarningFloorPlans.Contains(k))
                            {
                                pnlFloorDesigns.Controls[k].ForeColor = Color.Red;
                            }
                        }
                        isred = true;
                    }
                    ischange = true;
                }
                else
                {
                    // Clears colours once after the last warning goes away, instead of on every
                    // tick.
                    if (ischange)
                    {
                        for (int k = 0; k < pnlFloorDesigns.Controls.Count; k++)
                        {
                            pnlFloorDesigns.Controls[k].ForeColor = Color.Empty;
                        }
                        ischange = false;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Every 100 ms this refreshes table status when the UDP engine asks for it and then runs
        /// the periodic work keyed on Scount. Any exception ends the rest of the tick silently.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                #region Refresh
                // Load and ShowPos set this flag. While it stays set, table status is rechecked on
                // every tick.
                if (App.MultipleEngine.UDP.IsRefresh)
                {
                    try { this.Invoke(new CheckTableStatus(intelliObject.CheckTableStatus)); }
                    catch { }
                }
                #endregion

                #region Other
                // The counter wraps before overflow; at 100 ms per tick it never gets close in
                // practice.
                Scount++;
                if (Scount == long.MaxValue) { Scount = 0; }
                #endregion

                #region 3 second
                // 30 ticks of 100 ms each make 3 s.
                if (Scount % 30 == 0)
                {
                    try
                    {
                        ShowTerminalStauts();
                    }
                    catch { }
                }
                #endregion
                #region RefreshFloorplanInterval second
                // The interval is in seconds and there are 10 ticks per second; for example, 5
                // gives a refresh every 50 ticks. An interval of 0 makes the modulo throw, and the
                // outer catch then also skips the 10-second block on that tick.
                if (Scount % (Cache.RefreshFloorplanInterval * 10) == 0)
                {
                    try { this.Invoke(new CheckTableStatus(intelliObject.CheckTableStatus)); }
                    catch { }
                }
                #endregion

                #region 10 second
                // 100 ticks make 10 s. The query runs on its own thread so the UI thread does not
                // wait for the database.
                if (Scount % 100 == 0)
                {
                    // isgeting is also checked inside initTrackingProduct, so a run that is still
                    // in progress keeps a new one from doing any work.
                    if (!isgeting)
                    {
                        new Thread(new ThreadStart(initTrackingProduct)).Start();
                    }
                }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Runs every 3 s from timer_Tick. It colours the terminal indicators, handles
        /// printer-engine requests, updates the printer error label and stamps the clock. If a
        /// table move, merge, association or search is in progress, it returns before the error
        /// label and the clock.
        /// </summary>
        void ShowTerminalStauts()
        {
            string errMsg = default;
            #region 1.0 Terminal Status
            try
            {
                int index = 0;
                // Without a console terminal, slot 0 is used by the first remote terminal, which
                // matches how frmValnoLor_Load fills the slots.
                if (App.ConsoleTerminal != null)
                {
                    if (App.ConsoleTerminal.Connectable)
                    {
                        this.LblTer[index].BackColor = Color.Green;
                    }
                    else
                    {
                        // An offline time is recorded only on a change from green to red, so a
                        // terminal that was never green is not recorded.
                        if (this.LblTer[index].BackColor == Color.Green)
                        {
                            if (!IsAlertTerminalOffline)
                            {
                                if (!AlertTerminalOfflineShowTime.ContainsKey(LblTer[index].Text))
                                {
                                    AlertTerminalOfflineShowTime.Add(LblTer[index].Text, DateTime.Now);
                                }
                            }
                        }
                        // Red means connectable is false; gray, set below, means the remote
                        // terminal is not flagged online at all.
                        this.LblTer[index].BackColor = Color.Red;
                    }
                    index++;
                }
                // This walk must skip the same terminals and use the same order as
                // frmValnoLor_Load: console first, then remote terminals other than the
                // local one. Otherwise index would colour a label that shows another terminal's
                // number.
                foreach (Terminal remoteTerminal in App.RemoteTerminals)
                {
                    // The local terminal is skipped so the index matches the slot filled for it at
                    // load.
                    if (remoteTerminal.TerminalNumber != App.LocalTerminal.TerminalNumber)
                    {
                        // Green means online and connectable, red means online but not
                        // connectable, and gray means not online.
                        if (remoteTerminal.FlagOnLine)
                        {
                            if (remoteTerminal.Connectable)
                            {
                                this.LblTer[index].BackColor = Color.Green;
                            }
                            else
                            {
                                if (this.LblTer[index].BackColor == Color.Green)
                                {
                                    if (!IsAlertTerminalOffline)
                                    {
                                        if (!AlertTerminalOfflineShowTime.ContainsKey(LblTer[index].Text))
                                        {
                                            AlertTerminalOfflineShowTime.Add(LblTer[index].Text, DateTime.Now);
                                        }
                                    }
                                }
                                this.LblTer[index].BackColor = Color.Red;
                            }
                        }
                        else
                        {
                            this.LblTer[index].BackColor = Color.Gray;
                        }
                        index++;
                        // At most seven indicators exist; any further terminals are not shown.
                        if (index == this.LblTer.Length)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            #endregion
            #region 2.0 Printer Status

            try
            {
                // The printer engine can ask for configuration; the dialog opens from inside this
                // timer callback.
                if (App.PrintEnginee.IsConfig)
                {
                    App.PopPrinterConfigForm();
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
                // Opens the kitchen-tracking screen modally when the printer engine sets this
                // flag. The stay time is reset after the screen closes.
                if (App.PrintEnginee.IsKitchecnTracking)
                {
                    FrmKitchenTracking frm = new FrmKitchenTracking();
                    frm.ShowDialog();
                    frm.Dispose();
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
                #region Printer Error
                // Errors fills errMsg, and errMsg is what drives the error label below.
                string PrinterStatus = App.PrintEnginee.Errors(out errMsg);

                #endregion

                // This return leaves the whole method, so lblDateTime is not updated on ticks
                // where one of these modes is active.
                if (intelliObject.IsMoveTable ||
                    intelliObject.IsMergeTable ||
                    intelliObject.IsAssociate ||
                    intelliObject.IsSearch) return;
                ShowPrinterError(errMsg);
            }
            catch { }
            #endregion
            #region
            lblDateTime.Text = DateTime.Now.ToString();
            #endregion
        }
        /// <summary>
        /// Sets the text to the given errors. Reached from ShowTerminalStauts, where none of the
        /// three modes is active, it flips visibility on each call, so the red label blinks on a 3
        /// s on / 3 s off cycle. A caller in merge, move or search mode forces it visible. An empty
        /// string hides it.
        /// </summary>
        public void ShowPrinterError(string errs)
        {
            if (errs.Length > 0)
            {
                LblPrinterError.Text = errs;
                // Example: outside those modes, a visible label becomes hidden and a hidden one
                // becomes visible on each call.
                LblPrinterError.Visible = (intelliObject.IsMergeTable || intelliObject.IsMoveTable || intelliObject.IsSearch) || (!LblPrinterError.Visible);
            }
            else
            {
                  LblPrinterError.Visible = false;
            }
        }

        public void CheckManagement()
        {
            // Users without the Read permission can still go on if FrmOperationAuth authenticates
            // them for the named operation.
            if (!App.HasPermission("Check Management", PermissionType.Read))
            {
                if (!FrmOperationAuth.Authenticate("Check Management"))
                {
                    return;
                }
            }
        }
        public void NetSale()
        {
            if (!App.HasPermission("NetSale", PermissionType.Read))
            {
                if (!FrmOperationAuth.Authenticate("Network Sale"))
                {
                    return;
                }
            }
            return;
        }
        /// <summary>
        /// Does nothing when no user was captured at construction; the report panel gets the user
        /// Id as a string.
        /// </summary>
        public void Report()
        {
            if (ManageUser == null)
            {
                return;
            }
            // The dialog is disposed right after it closes, since ShowDialog does not dispose the
            // form.
            ReportPanel rp = new ReportPanel(ManageUser.Id.ToString());
            rp.ShowDialog();
            rp.Dispose();
        }

        /// <summary>
        /// With no remote terminals there is nothing to list, so the dialog is not shown.
        /// </summary>
        public void TerminalStatus()
        {
            if (App.RemoteTerminals.Count == 0)
            {
                return;
            }
            frmRemoteTerminalStatus frmRemoteTerminal = new frmRemoteTerminalStatus(App.RemoteTerminals);
            frmRemoteTerminal.ShowDialog();
            frmRemoteTerminal.Dispose();
        }
        /// <summary>
        /// Same as the two-argument overload with the back-order option shown.
        /// </summary>
        public void CheckOrder(bool IsLock)
        {
            CheckOrder(IsLock, true);
        }
        /// <summary>
        /// Check-out for the current order. Split orders go to SplitBills. For table orders, the
        /// table is first marked PaymentUnfinished; then permission, cash drawer, open register,
        /// empty order, order owner, missing weights and the check-out printer are checked in that
        /// order. A failed check restores the table: Occupied when IsLock is set, otherwise the
        /// previous status. When all checks pass, local orders are locked while frmCheckOut is
        /// shown.
        /// </summary>
        public void CheckOrder(bool IsLock, bool FlagShowBackOrder)
        {
            if (CurrentSalesOrder == null)
                return;

            if (CurrentSalesOrder != null)
            {
                // SplitBills does its own table-status handling, so it returns here before this
                // method changes anything.
                if (CurrentSalesOrder.FlagSalesOrderSplitted)
                {
                    SplitBills(IsLock);
                    return;
                }
            }


            UsedTable UT = null;
            TableStaus OldStatus = TableStaus.PaymentCompletedNoPrint;
            // Only table (offline) dispatch has a used-table row; for take-out and delivery, UT
            // stays null and every status restore below is skipped.
            if (App.OrderDispatchMode == DispatchMode.DispatchOffline)
            {
                if (App.CurrentTable == null) return;
                UT = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                if (UT != null)
                {
                    OldStatus = UT.TableStatus;
                    // Saved before the permission prompts, so the table shows as in payment while
                    // the user goes through the checks.
                    UT.TableStatus = TableStaus.PaymentUnfinished;
                    App.AppPos.SaveTableStatus(UT);
                }
            }
            // Authenticating here only lets this one check-out go on; it does not grant the
            // permission.
            if (!App.HasPermission("CheckOut", PermissionType.Read))
            {
                if (!FrmOperationAuth.Authenticate("Check out"))
                {
                    if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                    {
                        if (IsLock)
                        {
                            UT.TableStatus = TableStaus.Occupied;
                            App.AppPos.SaveTableStatus(UT);
                        }
                        else
                        {
                            UT.TableStatus = OldStatus;
                            App.AppPos.SaveTableStatus(UT);
                        }
                    }
                    return;
                }
            }
            // Without a cash drawer, the table status is restored and the else-if chain ends, so
            // no dialog is shown.
            if (!App.LocalTerminal.FlagCashDrawer)
            {
                App.POSInfo(Language.Get("TheTerminalIsnTWithCashDrawer", Resources.TheTerminalIsnTWithCashDrawer));
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
            }
            else if (!App.LocalTerminal.FlagOpening)
            {
                bool bl = App.POSConfirm(Language.Get("TheCurrentTerminalSRegisterIsClosedTheCheckOutOperationWillBeNotExecuted", Resources.TheCurrentTerminalSRegisterIsClosedTheCheckOutOperationWillBeNotExecuted)
                    + "\r\n" + Language.Get("DoYouWantToOpenIt", "Do you want to open it?"));
                if (bl)
                {
                    ExitFloorPlanStayDateTime = -1;
                    BELVANIA.ValnoLor.Control_Button.frmDailyProcess fdp = new BELVANIA.ValnoLor.Control_Button.frmDailyProcess(App.LocalTerminal);
                    fdp.ShowDialog();
                    fdp.Dispose();
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
            }
            else if (CurrentSalesOrder == null)
            {
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
            }
            else if (CurrentSalesOrder.Items.Count == 0)
            {
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
            }
            else if (App.CheckOutByOrderUserEnabled && App.CurrentUser != null && CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
            {
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
                App.POSInfo(String.Format(App.CheckOutByOrderUserMessage,
                    App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ?
                        App.Users[CurrentSalesOrder.Items[0].UserID].FirstName :
                        User.Get(CurrentSalesOrder.Items[0].UserID).FirstName));
            }
            else if (!isCheckOut())
            {
                if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
                ShowPos();
            }
            else
            {
                // With no check-out printer mapped, the table is restored and nothing is shown
                // here.
                BELVANIA.PrintEnginee.PrinterMapping printerMapping = App.GetCheckOutPrinter();
                if (printerMapping == null)
                {
                    if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                    {
                        if (IsLock)
                        {
                            UT.TableStatus = TableStaus.Occupied;
                            App.AppPos.SaveTableStatus(UT);
                        }
                        else
                        {
                            UT.TableStatus = OldStatus;
                            App.AppPos.SaveTableStatus(UT);
                        }
                    }
                    return;
                }

                try
                {
                    // The order is locked only when it is local.
                    if (CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.Local)
                    {
                        // A non-zero lock status means another terminal is using the order, so
                        // this check-out stops.
                        if (CurrentSalesOrder.LockStatus > 0)
                        {
                            App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
                            return;
                        }
                        // Status 3 holds the order while the dialog is open. It is set back to 0
                        // after the dialog closes, or in the catch if an exception escapes.
                        new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, 3);
                    }

                    Utility.WriteLog("Check out action is acquiring a lock", "Check out");
                    StopBackgroundProcess("Order.CheckOut");
                    Utility.WriteLog("Check out gets the lock", "Check out");
                    Utility.WriteLog("Check out action starts", "Check out");

                    frmCheckOut frmCheckOut = new frmCheckOut(CurrentSalesOrder);
                    // HiddenBackOrder is called only when the two-argument overload is called with
                    // false.
                    if (!FlagShowBackOrder) frmCheckOut.HiddenBackOrder();
                    if (frmCheckOut.ShowDialog() == DialogResult.OK)
                    {
                        // The order is stamped with the console's terminal number before any
                        // dispatch-specific handling.
                        CurrentSalesOrder.Server = App.ConsoleTerminal.TerminalNumber;
                        // Non-local orders were never locked above, so returning here skips only
                        // the local table cleanup.
                        if (CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.Local)
                        {
                            Utility.WriteLog("Check out action ends", "Check out");
                            StartBackgroundProcess();
                            frmCheckOut.Dispose();
                            return;
                        }
                        try
                        {
                            // The table is cleared only for table orders that have a used-table
                            // row.
                            if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                            {
                                // Passing null hides the dining-time and printed badges, and a
                                // count of 0 hides the order-count badge.
                                SetDinningTimeBackImg(intelliObject.CurrentSelectTable, null);
                                SetOrderCount(intelliObject.CurrentSelectTable, 0);
                                // SetReservation runs on its own thread and reads
                                // CurrentSalesOrder when it starts, not when this line runs.
                                new Thread(new ThreadStart(SetReservation)).Start();
                                intelliObject.ClearAssoniationByTable(App.CurrentTable);
                                // The table is cleared when the dialog asks for it, or when the
                                // order is still waiting for the kitchen and is already finished.
                                if (frmCheckOut.ToClearTable)
                                    App.AppPos.ClearCurrentTable(UT, CurrentSalesOrder);
                                else
                                {

                                    if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.WaitCooking)
                                        if (CurrentSalesOrder.IsFinished)
                                            App.AppPos.ClearCurrentTable(UT, CurrentSalesOrder);
                                }
                                // The saved row is marked closed while the button is shown as
                                // Free, and the selection is dropped so no later action reuses it.
                                UT.TableStatus = TableStaus.PaymentFinishedClosed;
                                App.AppPos.SaveTableStatus(UT);
                                intelliObject.CurrentSelectTable.Status = TableStaus.Free;
                                intelliObject.SetTableBackgroundImageByTable(intelliObject.CurrentSelectTable);
                                intelliObject.CurrentSelectTable = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // If the cleanup fails, the table goes back to the status it had
                            // before check-out began.
                            Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "CheckOut:");
                            if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                            {
                                UT.TableStatus = OldStatus;
                                App.AppPos.SaveTableStatus(UT);
                            }
                        }
                    }
                    else
                    {
                        // If check-out was cancelled, the table goes back to its earlier status;
                        // IsLock is not considered on this path.
                        if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                        {
                            UT.TableStatus = OldStatus;
                            App.AppPos.SaveTableStatus(UT);
                        }
                    }
                    frmCheckOut.Dispose();
                    frmCheckOut = null;
                    // The lock from above is released here on every path that reaches this line.
                    new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
                }
                catch (Exception ex)
                {
                    // An exception anywhere in the dialog step restores the table, releases the
                    // lock and shows the message.
                    Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "CheckOut:");
                    if (App.OrderDispatchMode == DispatchMode.DispatchOffline && UT != null)
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
                    App.POSError(ex.Message);
                }
                Utility.WriteLog("Check out action ends", "Check out");
                StartBackgroundProcess();
            }
        }
        /// <summary>
        /// Split-bill flow with the same pattern as CheckOrder. It marks the table
        /// PaymentUnfinished, checks the Split Bill permission and whether the order is complete,
        /// and then shows FrmSplitBills. After OK, local orders get their badges cleared and the
        /// table is closed; after Cancel, the table status is restored.
        /// </summary>
        public void SplitBills(bool IsLock)
        {
            // Both the current table and an order are required; without them, nothing is changed.
            if (App.CurrentTable == null || CurrentSalesOrder == null) return;
            UsedTable UT = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
            TableStaus OldStatus = TableStaus.PaymentCompletedNoPrint;
            if (UT != null)
            {
                OldStatus = UT.TableStatus;
                // Unlike CheckOrder, the status change here does not depend on dispatch mode; only
                // a missing used-table row skips it.
                UT.TableStatus = TableStaus.PaymentUnfinished;
                App.AppPos.SaveTableStatus(UT);
            }
            if (!App.HasPermission("Split Bill", PermissionType.Read))
            {
                if (!FrmOperationAuth.Authenticate("Split Bill"))
                {
                    if (UT != null)
                    {
                        if (IsLock)
                        {
                            UT.TableStatus = TableStaus.Occupied;
                            App.AppPos.SaveTableStatus(UT);
                        }
                        else
                        {
                            UT.TableStatus = OldStatus;
                            App.AppPos.SaveTableStatus(UT);
                        }
                    }

                    return;
                }
            }
            // An order that is not complete is sent to ordering instead, after the table status is
            // restored.
            if (!isCheckOut())
            {
                if (UT != null)
                {
                    if (IsLock)
                    {
                        UT.TableStatus = TableStaus.Occupied;
                        App.AppPos.SaveTableStatus(UT);
                    }
                    else
                    {
                        UT.TableStatus = OldStatus;
                        App.AppPos.SaveTableStatus(UT);
                    }
                }
                ShowPos();
            }
            else
            {
                try
                {
                    BELVANIA.PrintEnginee.PrinterMapping printerMapping = App.GetCheckOutPrinter();
                    if (printerMapping == null)
                    {
                        return;
                    }
                    try
                    {
                        Utility.WriteLog("Split bill action is acquiring a lock", "Split bill");
                        StopBackgroundProcess("Order.SplitBill");
                        Utility.WriteLog("Split bill gets the lock", "Split bill");
                        Utility.WriteLog("Split bill action starts", "Split bill");

                        // The split-bill dialog works directly on CurrentSalesOrder.
                        FrmSplitBills frmSplitBills = new FrmSplitBills(CurrentSalesOrder);
                        if (frmSplitBills.ShowDialog() == DialogResult.OK)
                        {
                            // Remote and online orders have no local table to clear, so the method
                            // returns after the dialog.
                            if (CurrentSalesOrder != null && (CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.Remote || CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.OnlineOrdering))
                            {
                                Utility.WriteLog("Check out action ends", "Check out");
                                StartBackgroundProcess();
                                frmSplitBills.Dispose();
                                return;
                            }

                            // Same cleanup as a local check-out: hide the badges, close the used
                            // table, clear associations, free the button and drop the selection.
                            SetDinningTimeBackImg(intelliObject.CurrentSelectTable, null);
                            SetOrderCount(intelliObject.CurrentSelectTable, 0);
                            if (UT != null)
                            {
                                UT.TableStatus = TableStaus.PaymentFinishedClosed;
                                App.AppPos.SaveTableStatus(UT);
                            }
                            intelliObject.ClearAssoniationByTable(App.CurrentTable);
                            intelliObject.CurrentSelectTable.Status = TableStaus.Free;
                            intelliObject.SetTableBackgroundImageByTable(intelliObject.CurrentSelectTable);
                            intelliObject.CurrentSelectTable = null;

                        }
                        else
                        {
                            if (UT != null)
                            {
                                if (IsLock)
                                {
                                    UT.TableStatus = TableStaus.Occupied;
                                    App.AppPos.SaveTableStatus(UT);
                                }
                                else
                                {
                                    UT.TableStatus = OldStatus;
                                    // For local orders, the status to restore is worked out from
                                    // CheckoutStatus instead of reusing the earlier one.
                                    if (CurrentSalesOrder != null)
                                        if (CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.Remote
                                            && CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.OnlineOrdering
                                            && !(CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.OnlineFinished))
                                        {


                                            // Print writes "1,3;" into an empty CheckoutStatus.
                                            // For that string IndexOf gives 1, so the table
                                            // becomes partly paid and printed. A string that
                                            // starts with ",3;" gives 0 and takes the else branch.
                                            if (CurrentSalesOrder.CheckoutStatus.IndexOf(",3;") > 0)
                                            {
                                                UT.TableStatus = TableStaus.PaymentPartialFinishedNotClosed;
                                                UT.FlagPrinted = true;
                                            }
                                            else
                                            {
                                                UT.TableStatus = TableStaus.PaymentCompletedNoPrint;
                                                UT.FlagPrinted = false;
                                            }
                                        }
                                    App.AppPos.SaveTableStatus(UT);
                                    intelliObject.SelectTable();
                                }
                            }
                        }
                        frmSplitBills.Dispose();
                        frmSplitBills = null;
                    }
                    catch
                    {
                        if (UT != null)
                        {
                            if (IsLock)
                            {
                                UT.TableStatus = TableStaus.Occupied;
                                App.AppPos.SaveTableStatus(UT);
                            }
                            else
                            {
                                UT.TableStatus = OldStatus;
                                App.AppPos.SaveTableStatus(UT);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "SplitBills:");
                }
                StartBackgroundProcess();
                Utility.WriteLog("Split bill action ends", "Split bill");

            }
        }
        /// <summary>
        /// Runs on a worker thread started after check-out. It reads CurrentSalesOrder at the
        /// moment it runs and only acts when reservations are enabled.
        /// </summary>
        void SetReservation()
        {
            // this function change the reservation status when a order status is completed
            if (App.ReserveEnabled)
            {
                // The order's own Id and a terminal-number list from App.POS are passed to the
                // reservation update.
                CurrentSalesOrder.SetReservationStatus(CurrentSalesOrder.Id, App.POS.GetTerminalNumbers(5));
            }
        }
        /// <summary>
        /// False without a message when there is no order. False with a message when the order
        /// reports that a weight or price is missing. True otherwise.
        /// </summary>
        public bool isCheckOut()
        {
            if (CurrentSalesOrder == null)
            {
                return false;
            }
            else if (!CurrentSalesOrder.IsCheckOut())
            {
                App.POSInfo(Language.Get("AtLeastOneOfTheProductIsMissingTheWeightPleaseInputTheWeightAndTryAgain", "At least one of the product(s) is missing the weight or price. Please input the weight or price and try again."));
                return false;
            }
            return true;
        }
        /// <summary>
        /// True only when both a current order and a current table are set; the argument is not
        /// read.
        /// </summary>
        public bool checkCurrentSalesOrder(bool remoteOrderAllowed)
        {
            if (CurrentSalesOrder == null) return false;
            else
            {
                if (App.CurrentTable == null)
                {
                    return false;
                }
            }
            return true;
        }
        public void Print()
        {
            Print(false);

        }

        /// <summary>
        /// Prints the customer receipt for the current order. It checks permission, printer setup,
        /// the check-out printer and order completeness; split orders go to SplitBills, and
        /// reprints need their own permission. It may apply a gift card, recalculates, prints,
        /// marks the order Printed, updates table status and saves the order. Errors are only
        /// logged.
        /// </summary>
        public void Print(bool IsLock)
        {
            try
            {
                if (!App.HasPermission("Print", PermissionType.Read))
                {
                    if (!FrmOperationAuth.Authenticate("Print Order"))
                    {
                        return;
                    }
                }
                // With no printer mappings at all, the printer configuration form opens and
                // nothing is printed.
                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                {
                    App.PopPrinterConfigForm();
                    return;
                }
                BELVANIA.PrintEnginee.PrinterMapping printerMapping = App.GetCheckOutPrinter();
                if (printerMapping == null)
                {
                    return;
                }
                // isCheckOut returns false for a null order, so the code after this point can
                // dereference CurrentSalesOrder.
                if (!isCheckOut())
                {
                    ShowPos();
                    return;
                }
                // Split orders are printed through the split-bill dialog.
                if (CurrentSalesOrder.FlagSalesOrderSplitted)
                {
                    SplitBills(IsLock);
                    return;
                }
                if (App.CurrentTable != null)
                {
                    UsedTable UT = new UsedTable();
                    // The row is read through UsedTable.Get here, not through App.MonkeyUsedTable
                    // as in CheckOrder.
                    UT = UT.Get(App.CurrentTable.Id);
                    if (UT != null)
                    {
                        // If the receipt was printed before, printing it again needs its own
                        // permission or authentication.
                        if (UT.FlagPrinted)
                        {
                            if (!App.HasPermission("ReprintCustomerReceipt", PermissionType.Read))
                            {
                                if (!FrmOperationAuth.Authenticate("ReprintCustomerReceipt"))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // A gift card is offered only when the order has no discount yet and the setting
                // is on; the setting defaults to off.
                if (CurrentSalesOrder.OrderDiscount == null)
                {
                    if (AppConfiguration.GetValue("FlagGiftCardSelectOnPrint", false))
                    {
                        if (App.POSConfirm(Language.Get("Doyouwanttouseagiftcard", "Do you want to use a gift card?")))
                        {
                            Dictionary<int, decimal> SelectedGiftsCards = new Dictionary<int, decimal>();
                            BELVANIA.Forms.POS.FormGiftCard fGiftCard = new BELVANIA.Forms.POS.FormGiftCard(CurrentSalesOrder, SelectedGiftsCards);
                            fGiftCard.Payment = CurrentSalesOrder.TotalReceivedAmount;
                            fGiftCard.Order = CurrentSalesOrder;
                            if (fGiftCard.ShowDialog() == DialogResult.OK)
                            {
                                // A DiscountID of 0 or less means the card dialog chose no
                                // discount, so the order is left unchanged.
                                if (fGiftCard.DiscountID > 0)
                                {
                                    Discount d = new Discount().Get(fGiftCard.DiscountID);
                                    if (d != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = App.CurrentUser.Id;
                                        CurrentSalesOrder.OrderDiscount = d;
                                        CurrentSalesOrder.GiftCardNumber = fGiftCard.CardNumber;
                                        CurrentSalesOrder.calculateDiscount();
                                        // The discounted order is saved before printing, so the
                                        // receipt and the stored order agree.
                                        new App.POS().SalesOrderSave(CurrentSalesOrder);
                                    }
                                }
                            }
                            fGiftCard.Dispose();
                        }
                    }
                }

                // Totals are recalculated just before printing, whether or not a discount was
                // applied.
                CurrentSalesOrder.calculate();
                // A receipt time more than 24 hours old is replaced; an order from two days ago
                // prints with the current time, and one from this morning keeps its own time.
                if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                {
                    CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                }
                CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                App.PrintEnginee.PrintByCustomer(CurrentSalesOrder, printerMapping);

                CurrentSalesOrder.Status = SalesOrderStatus.Printed;
                // IsLock keeps the table Occupied; otherwise the table becomes partly paid.
                // App.CurrentTableStatus is set to partly paid either way.
                if (IsLock)
                {
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Occupied, CurrentSalesOrder.Id, true);
                }
                else
                {
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.PaymentPartialFinishedNotClosed, CurrentSalesOrder.Id, true);
                }
                App.CurrentTableStatus = TableStaus.PaymentPartialFinishedNotClosed;
                // An empty status becomes "1,3;", which SplitBills later reads as partly paid and
                // printed.
                if (CurrentSalesOrder.CheckoutStatus.Length == 0)
                {
                    CurrentSalesOrder.CheckoutStatus = "1,3;";
                }
                // The order is saved locally and, when the console can be reached, also on the
                // console terminal.
                CurrentSalesOrder.Update();
                if (App.ConsoleTerminal.Connectable)
                {
                    CurrentSalesOrder.Update(App.ConsoleTerminal.TerminalNumber);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "Print:");
            }
        }
        public void GetTableData()
        {
        }
        /// <summary>
        /// Runs after the constructor. If no connection to the console terminal can be obtained, it
        /// reports that and closes. Otherwise it clears the info label, runs init, resets dispatch
        /// mode, order and table, labels the terminal indicators and starts the timers. Exceptions
        /// in that part are logged, and the lines after the try still run.
        /// </summary>
        private void frmValnoLor_Load(object sender, EventArgs e)
        {
            #region SQL 
            try
            {
                // The connection is only tested for null here; the tracking query asks the pool
                // again later.
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "FrmKitchenTracking.SetStatus");

                #region Check DB

                if (conn == null)
                {
                    App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                    this.Close();
                    return;
                }
                Language.Set(this);
                #endregion

                App.MultipleEngine.UDP.IsRefresh = true;// Refresh since creation at first
                #region 2.0 init
                try
                {
                    // Passing three nulls clears the table info label.
                    ShowTableInfo(null, null, null);
                }
                catch { }
                init();
                #endregion

                #region 3.0 Initial Values
                // The form starts in table (offline) mode with no order or table chosen.
                App.OrderDispatchMode = DispatchMode.DispatchOffline;
                CurrentSalesOrder = null;
                App.CurrentTable = null;
                #endregion
                lblver.Text = Ver;

                #region create terminal icon
                // Slot 0 goes to the console when there is one; ShowTerminalStauts depends on this
                // exact order and on the local terminal being skipped.
                LblTer = new Label[] { lblC1, lblT1, lblT2, lblT3, lblT4, lblT5, lblT6 };
                int index = 0;
                // Labels are laid out left to right from lblC1's designer position, each 1 px
                // after the previous one. For example, if lblC1 is at X 10 with width 30, the next
                // label goes at X 41.
                int locationX = this.LblTer[index].Location.X;
                int locationY = this.LblTer[index].Location.Y;
                if (App.ConsoleTerminal != null)
                {
                    LblTer[index].ForeColor = Color.White;
                    LblTer[index].Text = App.ConsoleTerminal.TerminalNumber;
                    LblTer[index].Visible = true;
                    this.LblTer[index].Location = new Point(locationX, locationY);
                    locationX = locationX + this.LblTer[index].Width + 1;
                    index++;
                }
                foreach (Terminal remoteTerminal in App.RemoteTerminals)
                {
                    // The local terminal is not shown, because its indicator would describe this
                    // terminal itself.
                    if (remoteTerminal.TerminalNumber != App.LocalTerminal.TerminalNumber)
                    {
                        LblTer[index].ForeColor = Color.White;
                        LblTer[index].Text = remoteTerminal.TerminalNumber;
                        LblTer[index].Visible = true;
                        this.LblTer[index].Location = new Point(locationX, locationY);
                        locationX = locationX + this.LblTer[index].Width + 1;
                        index++;
                        // Only seven slots exist; later terminals get no label.
                        if (index == this.LblTer.Length)
                        {
                            break;
                        }
                    }
                }
                #endregion

                // init already enabled both timers; starting them here keeps them running after
                // the setup above.
                timer.Start();
                ChangeTabletimer.Start();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ValnoLor_LoadData");
            }
            #endregion

            // These lines run even when the block above failed and logged an exception.
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            intelliObject.RemoveUsedTable();
            button_WaiterName.Text = App.CurrentUser.FirstName.ToString();
        }
        /// <summary>
        /// Runs its body once per form. It sets the timers (500 ms and 100 ms) with their handlers,
        /// creates IntelliObject, fills TableList, builds the floor-plan tabs and loads the first
        /// plan. WinForms timer ticks only arrive once the message loop runs again, so no tick can
        /// see a half-built form during this call.
        /// </summary>
        private void init()
        {
            if (IsInit)
            {
                #region Old Events
                // The flag is cleared first, so a second call does nothing even if this one throws
                // later.
                this.IsInit = false;

                // Handlers are attached with +=; the IsInit guard is what keeps them from being
                // attached twice.
                ChangeTabletimer.Interval = 500;
                ChangeTabletimer.Tick += ChangeTabletimer_Tick;
                ChangeTabletimer.Enabled = true;
                this.Disposed += frmValnoLor_Disposed;
                pnlFloorPlan.Click += pnlFloorPlan_Click;
                #endregion
                timer.Tick += timer_Tick;
                timer.Interval = 100;
                timer.Enabled = true;

                GetTableData();
                // Must exist before pnlFloorPlan_Click below, which calls RemoveUsedTable on it.
                intelliObject = new IntelliObject(this);
                TableList.Clear();
                // TableList has to be filled before FloorPlansMenuInitialization, because
                // GetDinningCount looks tables up in it.
                List<Table> tlist = new Table().NormalTables;
                foreach (Table t in tlist)
                {
                    if (!TableList.ContainsKey(t.Id))
                    {
                        TableList.Add(t.Id, t);
                    }
                }

                Utility.WriteLog("Table Count=" + TableList.Count.ToString(), "ValnoLor.Init");

                // Change to Floor Plan Pane
                FloorPlansMenuInitialization();
                this.lblTableInfo.BackColor = Color.Empty;
                // Clears any table selection and the info line before the first plan is loaded.
                pnlFloorPlan_Click(null, null);
                // Loads the plan of currentFloorplan, which SetFloorPlanLocation set to the first
                // tab.
                FloorPlanClick();
            }

        }
        /// <summary>
        /// Clicking empty floor space drops the selected table, clears the info line and resets the
        /// stay time.
        /// </summary>
        private void pnlFloorPlan_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("enter...", "pnlFloorPlan_Click");
            intelliObject.RemoveUsedTable();
            ShowTableInfo(null, null, null);
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            Utility.WriteLog("exit...", "pnlFloorPlan_Click");
        }
        /// <summary>
        /// Setting FloorPlanMenu By FloorPlan path 
        /// </summary>
        private void FloorPlansMenuInitialization()
        {
            // The floor plans are loaded from the database only when App.FloorPlans is still
            // empty; after that the cached plans are reused.
            if (App.FloorPlans.Count < 1)
            {
                SqlServer hlp = new SqlServer(DatabaseHelper.GetDatabaseConnectionString());
                if (hlp.IsConn())
                {
                    // Each row gives a plan name and its text; the text is split into lines below.
                    hlp.CmdText = "select [Name],[Value] from dbo.[FloorPlan] Order By Sort Desc";
                    DataRow[] drs = hlp.GetRows();
                    foreach (DataRow dr in drs)
                    {
                        string Name = string.Format("{0}", dr["Name"]);
                        string value = string.Format("{0}", dr["Value"]);
                        // Both CR and LF are separators and empty pieces are dropped, so "a\r\nb"
                        // gives two lines, "a" and "b".
                        string[] content = value.Split(new char[2] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        App.FloorPlans.Add(Name, content);
                    }
                }
                hlp.Dispose();
            }
            // Allows scrolling when the tabs do not fit in the panel.
            pnlFloorDesigns.AutoScroll = true;

            Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount");
            // Both calls take the keys in the same order, so counts, table lists and tabs share
            // the same indexes.
            GetDinningCount(App.FloorPlans.Keys.ToList());
            Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount");

            Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation");
            SetFloorPlanLocation(App.FloorPlans.Keys.ToList());
            Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation");

        }
        /// <summary>
        /// For each floor plan, in the given order, it counts lines whose second '='-separated
        /// field starts with "Dinning" or "Chair". It also collects the table Ids found from the
        /// sixth field, and stores both under the plan's index.
        /// </summary>
        void GetDinningCount(List<string> fileInfo)
        {
            DinningCount.Clear();
            char splitchar = '=';
            int Index = 0;
            FloorplanUsedTable.Clear();
            foreach (string f in fileInfo)
            {
                int count = 0;
                List<int> lst = new List<int>();
                foreach (string f1 in App.FloorPlans[f])
                {
                    // A line with no '=' makes GetValue(1) throw; the exception leaves this method
                    // and is caught in frmValnoLor_Load.
                    string[] N = f1.Split(splitchar);
                    string Name = N.GetValue(1).ToString().Trim();
                    // Only these prefixes count as seats; any other element of the plan is
                    // ignored.
                    if (Name.StartsWith("Dinning") || Name.StartsWith("Chair"))
                    {
                        count++;
                        // Example: "x=Dinning01=a=b=c=12" gives the name "Dinning01" and the
                        // number 12, and 12 is looked up as a table Id key.
                        int TableSort = Convert.ToInt32(N.GetValue(5).ToString().Trim());
                        // Numbers with no matching table are still counted but add no Id; an Id
                        // that appears twice is added once.
                        if (TableList.ContainsKey(TableSort))
                        {
                            if (!lst.Contains(TableList[TableSort].Id))
                            {
                                lst.Add(TableList[TableSort].Id);
                            }
                        }
                    }
                }
                // The index goes up once per plan, matching the order in which the tabs are added.
                FloorplanUsedTable.Add(Index, lst);
                DinningCount.Add(Index++, count);
            }
        }

        /// <summary>
        /// Lays out one tab label per floor plan according to how many plans there are. One plan
        /// gets a 120×90 tab. Two plans stack vertically. Three or four plans form a two-column
        /// grid, and five or six a three-column grid. Seven or more use 30×22 tabs, four to a row.
        /// </summary>
        private void SetFloorPlanLocation(List<string> FloorPlans)
        {
            this.pnlFloorDesigns.SuspendLayout();
            #region 动态确定控件布局
            Point p = new Point();
            Size s = new Size();
            int count = 0;
            // These defaults (120×45 at 20,9) are what cases 2 and default start from; the other
            // cases set their own values.
            s.Height = 45;
            s.Width = 120;
            p.X = 20;
            p.Y = 9;
            // With zero plans the default case runs with no items, so no tab is created.
            switch (FloorPlans.Count)
            {
                // A single plan gets one tall 120×90 tab.
                case 1:
                    s.Width = 120;
                    s.Height = 90;
                    p.X = 20;
                    p.Y = 9;
                    foreach (string f in FloorPlans)
                    {
                        Label lblFloorPlan = SetLocationPoint(f, ref p, s, 0, 120, 20, 60, count);
                        this.pnlFloorDesigns.Controls.Add(lblFloorPlan);
                        count++;
                    }
                    break;
                // Col 0 wraps after the first tab: tab 0 goes at (20,9), then p becomes (20,60),
                // and tab 1 goes at (20,60). The two tabs are stacked.
                case 2:
                    s.Width = 120;
                    p.X = 20;
                    p.Y = 9;
                    foreach (string f in FloorPlans)
                    {
                        Label lblFloorPlan = SetLocationPoint(f, ref p, s, 0, 120, 20, 60, count);
                        this.pnlFloorDesigns.Controls.Add(lblFloorPlan);
                        count++;
                    }
                    break;
                // Col 1 with a 74 px step gives a 2×2 grid: (3,9), (77,9), then (3,60) and
                // (77,60).
                case 3:
                case 4:
                    s.Width = 70;
                    p.X = 3;
                    p.Y = 9;
                    foreach (string f in FloorPlans)
                    {
                        Label lblFloorPlan = SetLocationPoint(f, ref p, s, 1, 74, 3, 60, count);
                        this.pnlFloorDesigns.Controls.Add(lblFloorPlan);
                        count++;
                    }
                    break;
                // Col 2 with a 50 px step gives three columns: (3,9), (53,9), (103,9), then
                // (3,60), (53,60) and (103,60).
                case 5:
                case 6:
                    s.Width = 45;
                    p.X = 3;
                    p.Y = 9;
                    foreach (string f in FloorPlans)
                    {
                        Label lblFloorPlan = SetLocationPoint(f, ref p, s, 2, 50, 3, 60, count);
                        this.pnlFloorDesigns.Controls.Add(lblFloorPlan);
                        count++;
                    }
                    break;
                // Seven or more plans are placed four to a row with a 32 px pitch, starting at
                // (15,5).
                default:
                    p.X = 15;
                    p.Y = 5;
                    foreach (string f in FloorPlans)
                    {
                        // Moves p for this index before the label is created. Index 0 keeps the
                        // start point.
                        SetLocationPoint(ref p, FloorPlans.Count, count);
                        Label lblFloorPlan = CreateStatusLabel(f, p, new Size(30, 22), count);
                        this.pnlFloorDesigns.Controls.Add(lblFloorPlan);
                        // The first tab becomes the selected one; SetLocationPoint does this for
                        // the other cases.
                        if (count == 0)
                        {
                            currentFloorplan = lblFloorPlan;
                        }
                        count++;
                    }
                    break;
            }
            #endregion
            this.pnlFloorDesigns.ResumeLayout();
            Utility.WriteLog("FloorPlans Count=" + FloorPlans.Count.ToString(), "SetFloorPlanLocation");
        }

        /// <summary>
        /// Moves p for the tab at the given index. For seven or more plans, indexes 1 to 3 step
        /// right by 32. From index 4 on, the FloorPlanPosition cycle either starts a new row at X
        /// 15, 32 px lower, or steps right by 32. Example with eight plans: (15,5), (47,5), (79,5),
        /// (111,5), (15,37), (47,37), (79,37), (111,37).
        /// </summary>
        private void SetLocationPoint(ref Point p, int totalCount, int index)
        {
            switch (index)
            {
                case 0:
                    return;
                case 1:
                    if (totalCount <= 6)
                        p.X = p.X + 45;
                    else
                        p.X = p.X + 32;
                    return;
                case 2:
                    if (totalCount <= 6)
                    {
                        p.X = 42;
                        p.Y = p.Y + 28;
                    }
                    else
                        p.X = p.X + 32;
                    return;
                case 3:
                    if (totalCount <= 6)
                    {
                        p.X = p.X + 45;
                        return;
                    }
                    else
                    {
                        p.X = p.X + 32;
                        return;
                    }
                case 4:
                    if (totalCount <= 6)
                    {
                        p.X = 42;
                        p.Y = p.Y + 28;
                        return;
                    }
                    break;
                case 5:
                    if (totalCount <= 6)
                    {
                        p.X = p.X + 45;
                        return;
                    }
                    break;
            }
            // Indexes that fall out of the switch reach this four-state cycle: state One wraps to
            // a new row and the other states step right.
            if (FloorPlanPosition == LocationPoint.HorizontalPositionOne)
            {
                p.X = 15;
                p.Y = p.Y + 32;
                FloorPlanPosition = LocationPoint.HorizontalPositionTwo;
            }
            else if (FloorPlanPosition == LocationPoint.HorizontalPositionTwo)
            {
                p.X = p.X + 32;
                FloorPlanPosition = LocationPoint.HorizontalPositionThree;
            }
            else if (FloorPlanPosition == LocationPoint.HorizontalPositionThree)
            {
                p.X = p.X + 32;
                FloorPlanPosition = LocationPoint.HorizontalPositionFour;
            }
            else if (FloorPlanPosition == LocationPoint.HorizontalPositionFour)
            {
                p.X = p.X + 32;
                FloorPlanPosition = LocationPoint.HorizontalPositionOne;
            }
        }

        /// <summary>
        /// Creates the tab at p and then moves p. Col is the index of the last tab in the first
        /// row. Before it, p steps right by ColNext; at it, p moves to (Row, RowNext) to start the
        /// second row; after it, p steps right again. The first tab becomes currentFloorplan.
        /// </summary>
        private Label SetLocationPoint(string FloorPlan, ref Point p, Size s, int Col, int ColNext, int Row, int RowNext, int count)
        {
            Label lableFloorPlan;
            // All three branches create the label the same way; they differ only in how p moves
            // afterwards.
            if (count < Col)
            {
                lableFloorPlan = CreateStatusLabel(FloorPlan, p, s, count);
                p.X += ColNext;
            }
            else if (count == Col)
            {
                // After the last tab of the first row, p.X is set to the second row's left edge
                // and p.Y to that row's top.
                lableFloorPlan = CreateStatusLabel(FloorPlan, p, s, count);
                p.X = Row;
                p.Y = RowNext;
            }
            else
            {
                lableFloorPlan = CreateStatusLabel(FloorPlan, p, s, count);
                p.X += ColNext;
            }

            // Index 0 is selected, so FloorPlanClick in init loads the first plan.
            if (count == 0)
            {
                currentFloorplan = lableFloorPlan;
            }

            return lableFloorPlan;
        }
        /// <summary>
        /// Uses a default size of 70×35.
        /// </summary>
        private Label CreateStatusLabel(string FloorPlan, Point locationPoint, int Index)
        {
            return CreateStatusLabel(FloorPlan, locationPoint, new Size(70, 35), Index);
        }
        /// <summary>
        /// Builds one floor-plan tab. Name keeps the full plan name, which FloorPlanClick passes to
        /// LoadSavedFloorPlan. Text shows at most three characters. Tag holds the plan index that
        /// lblFloorplan_Click reads.
        /// </summary>
        private Label CreateStatusLabel(string FloorPlan, Point locationPoint, Size size, int Index)
        {
            string name = FloorPlan;
            string txt = FloorPlan;
            // Example: "Patio" is shown as "Pat", while Name keeps "Patio".
            if (txt.Length > 3)
            {
                txt = name.Substring(0, 3);
            }
            Label aLabel = new Label();
            aLabel.Name = name;
            aLabel.Text = txt;
            // The index is stored as an int and read back with Convert.ToInt32 when the tab is
            // clicked.
            aLabel.Tag = Index;
            aLabel.AutoSize = false;
            aLabel.FlatStyle = FlatStyle.Flat;
            aLabel.BorderStyle = BorderStyle.FixedSingle;
            aLabel.TextAlign = ContentAlignment.MiddleCenter;
            aLabel.ForeColor = Color.Black;
            aLabel.Font = new Font(Font.FontFamily, 9, FontStyle.Bold);
            aLabel.Size = size;
            aLabel.Location = locationPoint;
            aLabel.Click += new EventHandler(lblFloorplan_Click);
            return aLabel;
        }
        /// <summary>
        /// Switching plans puts the form back in table mode with no order or table chosen, then
        /// loads the clicked plan and clears the info line.
        /// </summary>
        private void lblFloorplan_Click(object sender, EventArgs e)
        {
            #region Check
            // Take-out or delivery mode from ShowScreen ends here.
            App.OrderDispatchMode = DispatchMode.DispatchOffline;
            CurrentSalesOrder = null;
            App.CurrentTable = null;
            #endregion
            currentFloorplan = (Label)sender;
            // The plan index comes from the tab's Tag, not from its text.
            CurrentFloorplanIndex = Convert.ToInt32(currentFloorplan.Tag);
            FloorPlanClick();
            ShowTableInfo(null, null, null);
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }
        /// <summary>
        /// Restyles every tab, highlights the selected one in white on orange without an image,
        /// turns off association mode and loads the selected plan's controls.
        /// </summary>
        public void FloorPlanClick()
        {
            Utility.WriteLog("enter...", "FloorPlanClick");

            //reset all the button,lable position and size
            #region Clear Floor Plan
            IEnumerator ie = pnlFloorDesigns.Controls.GetEnumerator();
            // Every control in pnlFloorDesigns is cast to Label; in this class only labels are
            // added to that panel.
            while (ie.MoveNext())
            {
                ((Label)ie.Current).Image = Properties.Resources.Intelli_background_brown_leaf_button;
                ((Label)ie.Current).ForeColor = Color.Black;
            }
            #endregion
            // Set after the loop so that the selected tab is the only one not reset to the default
            // look.
            currentFloorplan.ForeColor = Color.White;
            currentFloorplan.BackColor = Color.Orange;
            currentFloorplan.Image = null;
            intelliObject.IsAssociate = false;
            Utility.WriteLog("load floorplan..." + currentFloorplan.Name, "FloorPlanClick");
            LoadSavedFloorPlan(intelliObject, currentFloorplan.Name);
            Utility.WriteLog("load floorplan..." + currentFloorplan.Name + " End..", "FloorPlanClick");
        }

        /// <summary>
        /// Loads the named plan's controls into pnlFloorPlan, retrying up to three times with a 1 s
        /// pause after each failure. Each try starts by clearing the panel. The pause blocks the UI
        /// thread. After three failures it stops without a message.
        /// </summary>
        private void LoadSavedFloorPlan(IntelliObject intelliObject, string fileName)
        {
            // The post-decrement makes the body see 2, 1 and 0, which is the count written to the
            // failure log.
            int count = 3;
            while (count-- > 0)
            {
                try
                {
                    // Each attempt starts from an empty panel, so a failed attempt leaves nothing
                    // behind for the next one.
                    ClearFloorPlanAndVariables();
                    this.pnlFloorPlan.SuspendLayout();
                    Control[] tempControls = intelliObject.GetControls(fileName);
                    Utility.WriteLog("fileName:" + fileName + "   Controls.Count=" + tempControls.Length.ToString(), "LoadSavedFloorPlan");
                    // The badge labels are made before the buttons are added.
                    SetDinningTime(tempControls);
                    // WinForms draws earlier entries of a Controls collection in front, so the
                    // info label, error label and badges added in SetDinningTime stay above the
                    // table buttons added here.
                    this.pnlFloorPlan.Controls.AddRange(tempControls);
                    Utility.WriteLog("pnlFloorPlan.Controls.Count=" + pnlFloorPlan.Controls.Count.ToString(), "LoadSavedFloorPlan");
                    Utility.WriteLog("intelliObject.InitTableStatus.Start.....", "LoadSavedFloorPlan");
                    intelliObject.InitTableStatus();
                    Utility.WriteLog("intelliObject.InitTableStatus.end.....", "LoadSavedFloorPlan");
                    this.pnlFloorPlan.ResumeLayout();
                    Utility.WriteLog("Successfully.....", "LoadSavedFloorPlan");
                    // The kitchen-tracking query is started again once the plan is loaded, so
                    // warnings are matched against the new AllIBs.
                    if (!isgeting)
                    {
                        new Thread(new ThreadStart(initTrackingProduct)).Start();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, the thread sleeps, and the next attempt follows while
                    // count is still above zero.
                    Utility.WriteLog("Fail Count=" + count.ToString() + "   Error=" + ex.Message, "LoadSavedFloorPlan");
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }
        }
        /// <summary>
        /// Controls.Clear also removes lblTableInfo and LblPrinterError, which is why
        /// SetDinningTime adds them back.
        /// </summary>
        private void ClearFloorPlanAndVariables()
        {
            this.pnlFloorPlan.SuspendLayout();
            this.pnlFloorPlan.Controls.Clear();
            this.pnlFloorPlan.ResumeLayout();
        }

        /// <summary>
        /// Positions the info button from settings, adds the info and error labels back, and builds
        /// one invisible badge of each kind per plan control. Only controls with text get a name,
        /// position, click handlers and an entry in the lookup dictionaries. Those controls must be
        /// IntelliButtons tagged with a Table, because they are cast to those types.
        /// </summary>
        private void SetDinningTime(Control[] tempControls)
        {
            Utility.WriteLog("Starting.....", "LoadSavedFloorPlan.SetDinningTime");
            Utility.WriteLog("TableListSummaryEnabled=" + AppConfiguration.GetValue("TableListSummaryEnabled", true).ToString(), "LoadSavedFloorPlan.SetDinningTime");
            // When the summary is turned off, only the button is hidden; lblTableInfo is still
            // added and cleared.
            if (AppConfiguration.GetValue("TableListSummaryEnabled", true))
            {
                Utility.WriteLog("TableListSummaryButtonLocation=" + AppConfiguration.GetValue("TableListSummaryButtonLocation", "LeftTop"), "LoadSavedFloorPlan.SetDinningTime");
                // The setting can be a number or a name, in any case; an unknown value is treated
                // as "lefttop".
                switch (AppConfiguration.GetValue("TableListSummaryButtonLocation", "LeftTop").ToLower())
                {
                    case "1":
                    case "lefttop":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Location.X + 3, pnlFloorPlan.Location.Y + 3);
                        break;
                    // At the bottom left, the info label starts just to the right of the button.
                    case "2":
                    case "leftbottom":
                        btnInfo.Location = new Point(pnlFloorPlan.Location.X + 3, pnlFloorPlan.Height - btnInfo.Height - 3);
                        lblTableInfo.Left = btnInfo.Width + 3;
                        break;
                    case "3":
                    case "righttop":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Width - btnInfo.Width - 6, pnlFloorPlan.Location.Y + 3);
                        break;
                    case "4":
                    case "rightbottom":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Width - btnInfo.Width - 6, pnlFloorPlan.Height - btnInfo.Height - 3);
                        break;
                    default:
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Location.X + 3, pnlFloorPlan.Location.Y + 3);
                        break;
                }
            }
            else
            {
                // Only the button is hidden; the info label still works.
                btnInfo.Visible = false;
            }
            // The info text is cleared on every plan load.
            lblTableInfo.Text = String.Empty;
            // Adds the label back after Controls.Clear so it is in front of the plan's buttons.
            pnlFloorPlan.Controls.Add(lblTableInfo);
            pnlFloorPlan.Controls.Add(LblPrinterError);
            Utility.WriteLog("App.DinningTime=" + App.DinningTime.ToString(), "LoadSavedFloorPlan.SetDinningTime");
            // AllIBs is rebuilt from the current plan only, so warnings for tables on other plans
            // go to WarningFloorPlans instead.
            AllIBs.Clear();
            DictDinningTime.Clear();
            // The badge arrays have the same length as the plan's controls, so badge i always
            // belongs to control i.
            LblDinningTime = new Label[tempControls.Length];
            for (int i = 0; i < tempControls.Length; i++)
            {
                LblDinningTime[i] = new Label();
                LblDinningTime[i].Visible = false;
                LblDinningTime[i].Tag = tempControls[i];
                // Controls with empty text get a bare, invisible label with no handlers.
                if (tempControls[i].Text.Length > 0)
                {
                    // The first button found for a table Id is kept.
                    if (!AllIBs.ContainsKey(((Table)tempControls[i].Tag).Id))
                    {
                        AllIBs.Add((((Table)tempControls[i].Tag).Id), (IntelliButton)tempControls[i]);
                    }
                    LblDinningTime[i].Name = "DinningTime" + tempControls[i].Text;
                    LblDinningTime[i].Location = new Point(tempControls[i].Location.X, tempControls[i].Location.Y);
                    LblDinningTime[i].Size = new Size(24, 24);
                    LblDinningTime[i].Click += new EventHandler(LblPrinted_Click);
                    LblDinningTime[i].DoubleClick += new EventHandler(LblPrinted_DoubleClick);

                    // With a dining-time limit, the badge is an image shown once the limit is
                    // passed; with 0 or less, it is a red text label showing start time and
                    // minutes.
                    if (App.DinningTime > 0)
                    {
                         SetDinningTimeBackImg(LblDinningTime[i]);
                    }
                    else
                    {
                        // AutoSize lets the text badge grow to fit "HH:mm  minutes".
                        LblDinningTime[i].BackColor = Color.Red;
                        LblDinningTime[i].ForeColor = Color.White;
                        LblDinningTime[i].AutoSize = true;
                    }
                    // When two buttons share a text, only the first one's badges are reached
                    // through the dictionary.
                    if (!DictDinningTime.ContainsKey(tempControls[i].Text))
                    {
                        DictDinningTime.Add(tempControls[i].Text, i);
                    }
                }
            }
            pnlFloorPlan.Controls.AddRange(LblDinningTime);

            Utility.WriteLog("App.FlagPrintedIcon=" + App.FlagPrintedIcon.ToString(), "LoadSavedFloorPlan.SetDinningTime");
            // The printed badges exist only when the printed icon is enabled;
            // SetDinningTimeBackImg checks the same flag before using them.
            if (App.FlagPrintedIcon)
            {
                DictPrinted.Clear();
                LblPrinted = new Label[tempControls.Length];
                for (int i = 0; i < tempControls.Length; i++)
                {
                    LblPrinted[i] = new Label();
                    LblPrinted[i].Visible = false;
                    LblPrinted[i].Tag = tempControls[i];
                    if (tempControls[i].Text.Length > 0)
                    {
                        LblPrinted[i].Name = "Printed" + tempControls[i].Text;
                        // Placed in the button's top-right corner: the button's X plus its width
                        // minus 24.
                        LblPrinted[i].Location = new Point(tempControls[i].Location.X + tempControls[i].Width - 24, tempControls[i].Location.Y);
                        LblPrinted[i].Size = new Size(24, 24);
                        LblPrinted[i].Click += LblPrinted_Click;
                        LblPrinted[i].DoubleClick += LblPrinted_DoubleClick;
                        SetPrintedBackImg(LblPrinted[i]);
                        if (!DictPrinted.ContainsKey(tempControls[i].Text))
                        {
                            DictPrinted.Add(tempControls[i].Text, i);
                        }
                    }
                }
                pnlFloorPlan.Controls.AddRange(LblPrinted);
            }

            // The order-count badge is an 18 px square in the button's bottom-right corner.
            int item_button_order_count_diameter = 18;
            DictOrderCount.Clear();
            LblOrderCount = new Label[tempControls.Length];
            for (int i = 0; i < tempControls.Length; i++)
            {
                LblOrderCount[i] = new Label();
                LblOrderCount[i].Visible = false;
                LblOrderCount[i].Tag = tempControls[i];
                if (tempControls[i].Text.Length > 0)
                {
                    LblOrderCount[i].BackColor = Color.Red;
                    LblOrderCount[i].ForeColor = Color.White;
                    LblOrderCount[i].Font = new Font(Font.FontFamily, 14, FontStyle.Bold);
                    LblOrderCount[i].Name = "OrderCount" + tempControls[i].Text;
                    // Example: a button at (100,50) of size 80×60 puts the badge at (162,92).
                    LblOrderCount[i].Location = new Point(tempControls[i].Location.X + tempControls[i].Width - item_button_order_count_diameter, tempControls[i].Location.Y + tempControls[i].Height - item_button_order_count_diameter);
                    LblOrderCount[i].Size = new Size(item_button_order_count_diameter, item_button_order_count_diameter);
                    LblOrderCount[i].Click += LblPrinted_Click;
                    LblOrderCount[i].DoubleClick += LblPrinted_DoubleClick;
                    if (!DictOrderCount.ContainsKey(tempControls[i].Text))
                    {
                        DictOrderCount.Add(tempControls[i].Text, i);
                    }
                }
            }
            pnlFloorPlan.Controls.AddRange(LblOrderCount);
            Utility.WriteLog("pnlFloorPlan.Controls.Count=" + pnlFloorPlan.Controls.Count.ToString(), "LoadSavedFloorPlan.SetDinningTime");
            Utility.WriteLog("end...", "LoadSavedFloorPlan.SetDinningTime");
        }


        /// <summary>
        /// Shared by all three badge kinds. A click on a badge is passed on to the table button
        /// stored in its Tag, so the badge does not block a click on the table.
        /// </summary>
        private void LblPrinted_Click(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            IntelliButton c = (IntelliButton)l.Tag;
            intelliObject.Dinning_Clicked(c, e);
        }
        private void LblPrinted_DoubleClick(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            IntelliButton c = (IntelliButton)l.Tag;
            intelliObject.Dinning_DoubleClick(c, e);
        }
        /// <summary>
        /// Uses the dining-time GIF under the program folder; if the file is missing, the badge is
        /// just a red square.
        /// </summary>
        private void SetDinningTimeBackImg(Label LblDinning)
        {
            string image = String.Format("{0}\\Image\\DinningTime\\DinningTime.gif", Application.StartupPath);
            if (System.IO.File.Exists(image))
            {
                // Separators are changed to the platform's before the file is opened.
                LblDinning.Image = Image.FromFile(image.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                LblDinning.BackColor = Color.White;
            }
            else
            {
                // Without the image the badge has no text, so red is all that shows.
                LblDinning.BackColor = Color.Red;
            }
        }
        private void SetPrintedBackImg(Label LblDinning)
        {
            string image = String.Format("{0}\\Image\\DinningTime\\Printed.gif", Application.StartupPath);
            if (System.IO.File.Exists(image))
            {
                LblDinning.Image = Image.FromFile(image.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                LblDinning.BackColor = Color.White;
            }
            else
            {
                LblDinning.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Updates one table's dining-time and printed badges. Nothing happens for a null button or
        /// a button text with no badge. A null usedTable hides both badges.
        /// </summary>
        public void SetDinningTimeBackImg(IntelliButton btn, UsedTable usedTable)
        {
            // CheckOrder and SplitBills call this with the selected button, which may be null.
            if (btn == null) return;
            string txt = btn.Text;
            // Buttons with no badge, because their text was empty or not the first with that text,
            // are ignored.
            if (DictDinningTime.ContainsKey(txt))
            {

                if (usedTable != null)
                {
                    // With a positive limit, the badge shows only after it is passed; for example,
                    // a limit of 90 and a table seated 95 minutes ago shows the badge.
                    if (App.DinningTime > 0)
                    {
                        // The cast drops the fraction, so 95.8 minutes counts as 95.
                        int CurrentDinningTime = (int)(DateTime.Now - usedTable.CreatedDate).TotalMinutes;
                        LblDinningTime[DictDinningTime[txt]].Visible = (CurrentDinningTime > App.DinningTime);

                    }
                    else
                    {
                        // With no limit, the badge always shows start time and minutes, for
                        // example "18:40  25".
                        int CurrentDinningTime = (int)(DateTime.Now - usedTable.CreatedDate).TotalMinutes;
                        LblDinningTime[DictDinningTime[txt]].Visible = true;
                        LblDinningTime[DictDinningTime[txt]].Text = usedTable.CreatedDate.ToString("HH:mm") + "  " + CurrentDinningTime;
                    }
                    // The printed badge follows the used table's FlagPrinted.
                    if (App.FlagPrintedIcon)
                    {
                        LblPrinted[DictPrinted[txt]].Visible = usedTable.FlagPrinted;
                    }
                }
                else
                {
                    // No used table means the table is free, so both badges are hidden.
                    LblDinningTime[DictDinningTime[txt]].Visible = false;
                    if (App.FlagPrintedIcon)
                    {
                        LblPrinted[DictPrinted[txt]].Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the one-line table summary: table name, order number, dining time, order time,
        /// and totals and people summed over all orders on the table or taken from the given order.
        /// Both ut and order null clears the label. Any exception, such as a null table, also
        /// leaves the label empty.
        /// </summary>
        public void ShowTableInfo(UsedTable ut, Table t, SalesOrder order)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // This is the clearing call used by Load, init and the floor-plan clicks.
                if (order == null && ut == null)
                {
                    lblTableInfo.Text = sb.ToString();
                    return;
                }
                // Fields are separated by three spaces.
                sb.AppendFormat("{0}{1}   ", Language.Get("TableNumberName", "Table#:"), t.Name);

                if (order != null)
                {
                    sb.AppendFormat("{0}:{1}   ", Language.Get("Order", "Order#"), order.ShortID);
                }

                if (ut != null)
                {
                    // Dining time is measured from when the used-table row was created.
                    TimeSpan ts = DateTime.Now - ut.CreatedDate;
                    int D = ts.Days;
                    int H = ts.Hours;
                    int M = ts.Minutes;
                    sb.AppendFormat("{0}:", Language.Get("Dinning time", "Dinning time"));
                    // Days are shown only when non-zero: 1 day 2 h 5 min gives "1:2:05", and 45
                    // minutes gives "0:45".
                    if (D > 0)
                    {
                        sb.AppendFormat("{0}:", D);
                    }
                    // Minutes are padded to two digits; hours are not.
                    sb.AppendFormat("{0}:{1}   ", H, M.ToString().PadLeft(2, '0'));
                    // Order time uses a 12-hour clock with AM/PM.
                    sb.AppendFormat("{0}:{1}   ", Language.Get("Order time", "Order time"), ut.CreatedDate.ToString("hh:mm tt"));
                    // With several orders on a table, each one is loaded from the used table's
                    // terminal, and their totals and people are added up; orders that cannot be
                    // found are skipped.
                    if (ut.SalesOrderIDs.Count > 1)
                    {
                        sb.AppendFormat("{0}:{1}   ", Language.Get("Order Count","Order Count"), ut.SalesOrderIDs.Count);
                        decimal Total = 0;
                        int NumberOfPeople = 0;
                        foreach (string SalesOrderId in ut.SalesOrderIDs)
                        {
                            // This runs one lookup per order every time the summary is built.
                            SalesOrder so = new SalesOrder().GetSalesOrderNonDetailsByID(ut.TerminalNumber, SalesOrderId);
                            if (so != null)
                            {
                                Total += so.ShowTotalReceived;
                                NumberOfPeople += so.NumberOfPeople;
                            }
                        }
                        // Formatted as currency in the current culture with two decimals.
                        sb.AppendFormat("{0}:{1}   ", Language.Get("Total","Total"), Total.ToString("C2"));
                        if (NumberOfPeople > 0)
                        {
                            sb.AppendFormat("{0}:{1}   ", Language.Get("Customer","Customer"), NumberOfPeople);
                        }
                    }
                }
                if (order != null)
                {
                    // The order's start time is aligned with the table's creation time and saved.
                    // With an order but no used table, this throws and the label ends up empty.
                    if (order.OrderStartDateTime != ut.CreatedDate)
                    {
                        order.OrderStartDateTime = ut.CreatedDate;
                        new BELVANIA.Instruction.Order().Update(order);
                    }
                    sb.AppendFormat("{0}:{1}   ", Language.Get("Total","Total"), order.ShowTotalReceived.ToString("C2"));
                    if (order.NumberOfPeople > 0)
                    {
                        sb.AppendFormat("{0}:{1}   ", Language.Get("Customer","Customer"), order.NumberOfPeople);
                    }
                }
                lblTableInfo.Text = sb.ToString();
            }
            catch
            {
                // Any failure blanks the line instead of showing part of it.
                lblTableInfo.Text = String.Empty;
            }
        }

        /// <summary>
        /// Shows the badge only for two or more orders; one or zero hides it. From 10 on, the badge
        /// widens from 18 to 33 px and moves 17 px left; it goes back when the count drops below
        /// 10. A button text missing from DictOrderCount makes the lookup throw.
        /// </summary>
        public void SetOrderCount(IntelliButton btn, int Count)
        {
            if (btn != null)
            {
                Label lblOrderCount = LblOrderCount[DictOrderCount[btn.Text]];
                // One order is the normal case and gets no badge.
                if (Count > 1)
                {
                    lblOrderCount.Visible = true;
                    lblOrderCount.Text = Count.ToString();
                    // Two-digit counts need the wider badge.
                    if (Count > 9)
                    {
                        // The width check makes this run only once, so repeated calls do not keep
                        // shifting the badge left.
                        if (lblOrderCount.Width == 18)
                        {
                            lblOrderCount.Left = lblOrderCount.Left - 17;
                            lblOrderCount.Width = 33;
                        }
                    }
                    else
                    {
                        // Reverses the widening exactly: width back to 18 and Left back by 17.
                        if (lblOrderCount.Width == 33)
                        {
                            lblOrderCount.Width = 18;
                            lblOrderCount.Left = lblOrderCount.Left + 17;
                        }
                    }
                }
                else
                {
                    // Count 0 is how check-out and split bill hide the badge.
                    lblOrderCount.Visible = false;
                }
            }
        }
        public void SetVer()
        {
            this.lblver.Text = Ver;
        }
        private void btn_Servers_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Both timers are stopped before Close so no tick runs against the closing form.
        /// </summary>
        private void btn_Managment_Click(object sender, EventArgs e)
        {
            timer.Stop();
            ChangeTabletimer.Stop();
            Close();
        }
        /// <summary>
        /// Opens the reservation screen only when reservations are enabled and a reservation object
        /// exists; errors are logged and the stay time is restored afterwards.
        /// </summary>
        public void button_Reserve_Click(object sender, EventArgs e)
        {
            if (App.ReserveEnabled && App.Reserve != null)
            {
                // -1 while the reservation screen is open.
                ExitFloorPlanStayDateTime = -1;
                StopBackgroundProcess("button.Reserve");
                try
                {
                    App.Reserve.Open();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "button_Reserve:");
                }
                StartBackgroundProcess();
                ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
        }
        public void button_Delivery_Click(object sender, EventArgs e)
        {
            ShowScreen(1);
        }
        private void button_Takeout_Click(object sender, EventArgs e)
        {
            ShowScreen(0);
        }
        /// <summary>
        /// 0 means take-out and any other value means delivery. In search mode it searches with a
        /// placeholder table. Otherwise it checks printer setup and the take-out terminal, then
        /// switches the dispatch mode and clears the current order and table.
        /// </summary>
        public void ShowScreen(int OrderType)
        {
            try
            {
                ExitFloorPlanStayDateTime = -1;
                // Search mode does not start an order; it passes a placeholder table to
                // SearchTable and returns.
                if (intelliObject.IsSearch)
                {
                    try
                    {
                        // The placeholder has Id 0, and its name and cost centre come from the
                        // order type: 1 for take-out, 2 for delivery.
                        Table t = new Table();
                        t.Id = 0;
                        if (OrderType == 0)
                        {
                            t.Name = "Take Out";
                            t.CostCentreID = 1;
                        }
                        else
                        {
                            t.Name = "Delivery";
                            t.CostCentreID = 2;
                        }
                        intelliObject.CurrentSelectTable = new IntelliButton();
                        intelliObject.SearchTable(t);
                    }
                    catch { }
                    return;
                }
                // Without printer mappings, the configuration form opens instead.
                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                {
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    App.PopPrinterConfigForm();

                    return;
                }
                // A missing or unreachable take-out terminal stops the switch with an error
                // message.
                Terminal ter = App.MultipleEngine.GetTakeOutTerminal();
                if (ter == null)
                {
                    App.POSError(String.Format(Language.Get("IMfailedToCompleteTheTakeOutOrderThereIsConnectivityProblemToTheCashierTerminalPleaseTryAgainOrUseTheCashierTerminalToPlaceTakeOutOrder", "IM failed to complete the TakeOut order. There is connectivity problem to the Cashier Terminal. Please try again or use the Cashier Terminal to place TakeOut order."), new object[] { }));
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    return;
                }
                // The message includes the terminal number that could not be reached.
                if (!ter.Connectable)
                {
                    App.POSError(String.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), ter.TerminalNumber));
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    return;
                }
                // Switches to online (take-out) or delivery mode; ChangeTable skips conflicts
                // while either mode is active.
                App.OrderDispatchMode = OrderType == 0 ? DispatchMode.DispatchOnline : DispatchMode.DispatchDelivery; 
                CurrentSalesOrder = null;
                App.CurrentTable = null;

                ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "TakeOut");
            }
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void button_NetSales_Click(object sender, EventArgs e)
        {
            ExitFloorPlanStayDateTime = -1;
            NetSale();
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }
        private void button_WaiterName_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Chooses the floor background: first the current user's BackImage file, then 0.jpg, then
        /// the highest-numbered image from 8 down to 1. It also shows the user's first name. Errors
        /// leave the designer background.
        /// </summary>
        private void ShowWaiter()
        {
            try
            {
                // Both paths use the program folder and Image\BackImage, with the user's image
                // number or 0.
                string image = String.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, App.CurrentUser.BackImage);
                string image1 = String.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, 0);
                if (System.IO.File.Exists(image))
                {
                    this.pnlFloorPlan.BackgroundImage = Image.FromFile(image.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                else if (System.IO.File.Exists(image1))
                {
                    this.pnlFloorPlan.BackgroundImage = Image.FromFile(image1.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                else
                {
                    // The pre-decrement tries 8, 7, … 1 and stops before 0, which was already
                    // tried above.
                    int i = 9;
                    // The first file found wins, so 8.jpg is chosen over 1.jpg.
                    while ((i -= 1) > 0)
                    {
                        image1 = string.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, i);
                        if (System.IO.File.Exists(image1))
                        {
                            this.pnlFloorPlan.BackgroundImage = Image.FromFile(image1.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            break;
                        }
                    }
                }
                button_WaiterName.Text = App.CurrentUser.FirstName.ToString();
            }
            catch
            {
            }
        }

        private void gbControlPanel_Enter(object sender, EventArgs e)
        {

        }

        public void ShowPos()
        {
            ShowPos(null);
        }
        /// <summary>
        /// Prepares the current table for ordering. It marks the table Occupied unless a used table
        /// was passed in, requests a table refresh and repaints the button in table mode. Early
        /// returns happen when printers are not set up or no table is chosen.
        /// StartBackgroundProcess runs in the finally on every exit.
        /// </summary>
        public void ShowPos(UsedTable ut)
        {
            ExitFloorPlanStayDateTime = -1;
            Utility.WriteLog("Order action is acquiring a lock", "Take Order");
            StopBackgroundProcess("Place Order . Screen");
            Utility.WriteLog("Take order gets the lock", "Take order");
            Utility.WriteLog("Take order action starts", "Take order");
            // Captured before any change so the catch can put it back. It keeps the button's
            // status when it is at least Occupied in the enum order, and uses Free otherwise.
            TableStaus tablestatus = intelliObject.CurrentSelectTable != null && intelliObject.CurrentSelectTable.Status >= TableStaus.Occupied ? intelliObject.CurrentSelectTable.Status : TableStaus.Free;
            try
            {
                try
                {
                    if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                    {
                        App.PopPrinterConfigForm();
                        StartBackgroundProcess();
                        ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        return;
                    }
                    if (App.CurrentTable == null)
                    {
                        ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        StartBackgroundProcess();
                        return;
                    }
                    string orderid = CurrentSalesOrder != null ? CurrentSalesOrder.Id : "<NoId>";
                    Utility.WriteLog("Order " + orderid + "; table " + App.CurrentTable.Id + " starts ordering.", "Starting POS");

                    #region add sales order to sqlserver for multi terminal
                    // A caller that passes the used table keeps its existing status; otherwise the
                    // table is marked Occupied for the current order.
                    if (ut == null)
                    {
                        App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Occupied, CurrentSalesOrder);
                    }
                    try
                    {
                        UsedTable TempUT = new UsedTable();
                        TempUT = TempUT.Get(App.CurrentTable.Id);
                        // If no used-table row exists after the save, the button is shown as free.
                        if (TempUT == null)
                        {
                            intelliObject.CurrentSelectTable.Status = TableStaus.Free;
                        }
                    }
                    catch
                    {
                    }
                    // The next 100 ms tick rechecks table status because of this flag.
                    App.MultipleEngine.UDP.IsRefresh = true;
                    #endregion

                    // Setting DialogResult closes the form if it was shown with ShowDialog; the
                    // rest of this method still runs.
                    if (App.IsExitToLogin)
                    {
                        StartBackgroundProcess();
                        this.DialogResult = DialogResult.OK;
                    }

                    // Only table mode has a table button to repaint.
                    if (!(App.OrderDispatchMode == DispatchMode.DispatchOnline || App.OrderDispatchMode == DispatchMode.DispatchDelivery || App.OrderDispatchMode == DispatchMode.DispatchMixed))
                    {
                        intelliObject.SetTableBackgroundImageByTable(intelliObject.CurrentSelectTable);
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(String.Format("{0} {1}", ex.Message, ex.InnerException?.ToString()), "ShowPos:");
                    // On error, the table goes back to the status captured at the start.
                    if (App.CurrentTable != null)
                    {
                        App.AppPos.SaveTableStatus(App.CurrentTable, tablestatus, CurrentSalesOrder);
                    }
                }
            }
            finally
            {
                // On paths that already called StartBackgroundProcess before returning, it is
                // called a second time here.
                StartBackgroundProcess();
                Utility.WriteLog("Order action ends", "Order");
            }
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Opens the check-out list for the current order, which may be null.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            ExitFloorPlanStayDateTime = -1;
            BELVANIA.Other.FrmCheckOutList f = new BELVANIA.Other.FrmCheckOutList(CurrentSalesOrder);
            f.ShowDialog();
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            f.Dispose();
        }
        /// <summary>
        /// Opens the print job list for the printer engine and the current mappings; the stay time
        /// is -1 while it is open.
        /// </summary>
        private void lblPrinterStatus_Click(object sender, EventArgs e)
        {
            ExitFloorPlanStayDateTime = -1;
            BELVANIA.PrintEnginee.FrmPrintJob fpj = new BELVANIA.PrintEnginee.FrmPrintJob(App.PrintEnginee, App.POS.PrinterMappings);
            fpj.ShowDialog();
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            fpj.Dispose();
        }

        private void lblTableInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on a worker thread. It reads all product tracking rows from the console and, for
        /// each table with an overdue item, adds that table's button to Warnings when it is on the
        /// current plan. Otherwise it adds the indexes of the plans that hold the table to
        /// WarningFloorPlans. The flag allows only one run at a time.
        /// </summary>
        private void initTrackingProduct()
        {
            // A second thread started while one is running returns here without querying.
            if (isgeting) return;
            isgeting = true;
            try
            {
                List<int> wfs = new List<int>();
                Dictionary<int, IntelliButton> warnings = new Dictionary<int, IntelliButton>();
                #region
                // Both parameters are 0.
                SqlParameter[] sqlParams = new SqlParameter[]{
					new SqlParameter("@TrackingType", SqlDbType.Int, 4),
					new SqlParameter("@TableID", SqlDbType.Int, 4)};
                sqlParams[0].Value = 0;
                sqlParams[1].Value = 0;
                // A fresh connection is taken from the pool for each query.
                DataSet ds = SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "FrmKitchenTracking.initProduct"), CommandType.StoredProcedure, "[dbo].[SPGetProductTracking]", sqlParams);
                #endregion

                if (ds != null)
                {
                    DataTable dt = ds.Tables[0];
                    foreach (DataRow row in dt.Rows)
                    {
                        int TableID = Convert.ToInt32(row["TableID"]);
                        // Once a table is in warnings, its later rows are skipped; tables not on
                        // the current plan are never added there, so their rows are all checked.
                        if (warnings.ContainsKey(TableID)) { continue; }
                        // Only rows that SetStatus reports as newly overdue count as warnings.
                        if (SetStatus(row))
                        {
                            // A table on the loaded plan is warned on its button.
                            if (AllIBs.ContainsKey(TableID))
                            {
                                warnings.Add(TableID, AllIBs[TableID]);
                            }
                            else
                            {
                                // A table on another plan makes every plan that lists it blink;
                                // the same index may be added more than once, and the tick code
                                // only tests whether it is present.
                                foreach (int k in FloorplanUsedTable.Keys)
                                {
                                    bool b = false;
                                    foreach (int t in FloorplanUsedTable[k])
                                    {
                                        if (t == TableID)
                                        {
                                            b = true;
                                            break;
                                        }
                                    }
                                    if (b)
                                    {
                                        wfs.Add(k);
                                    }
                                }
                            }
                        }
                    }
                }
                // Both collections are replaced by new objects at the end, so the 500 ms tick
                // never sees a half-filled list. If an exception occurs, the previous warnings
                // stay.
                Warnings = warnings;
                WarningFloorPlans = wfs;
            }
            catch { }
            // Cleared even after a failure, so the next 10-second run can query again.
            isgeting = false;
        }
        /// <summary>
        /// Returns true when the row's current stage is older than its configured limit and
        /// SortOrder is 0. Each stage uses its own timestamp column and limit: 6 DeliveryTime 10
        /// min, 5 CookedTime 5, 4 CookingTime 15, 3 PrintedTime 5, 2 PrintingTime 1, 1 SendTime 3.
        /// Any other status gives false.
        /// </summary>
        bool SetStatus(DataRow row)
        {
            bool isShowFloorPlanWarning = false;

            int Status = Convert.ToInt32(row["Status"]);

            // Example: status 4 with CookingTime 20 minutes ago and the default limit of 15 is
            // overdue; with SortOrder 0 it returns true.
            if (Status == 6)
            {
                DateTime DeliveryTime = Convert.ToDateTime(row["DeliveryTime"]);
                // The limits are whole minutes from configuration, and the elapsed time must be
                // strictly greater than the limit.
                if ((DateTime.Now - DeliveryTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Pass-through", 10))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    // The increment changes only the fetched DataRow; nothing here writes it back,
                    // so the next query starts from the stored value again.
                    row["SortOrder"] = SortOrder + 1;
                }
            }
            else if (Status == 5)
            {
                DateTime CookedTime = Convert.ToDateTime(row["CookedTime"]);
                if ((DateTime.Now - CookedTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooked", 5))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    row["SortOrder"] = SortOrder + 1;
                }
            }
            else if (Status == 4)
            {
                DateTime CookingTime = Convert.ToDateTime(row["CookingTime"]);
                if ((DateTime.Now - CookingTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooking", 15))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    row["SortOrder"] = SortOrder + 1;
                }
            }
            else if (Status == 3)
            {
                DateTime PrintedTime = Convert.ToDateTime(row["PrintedTime"]);
                if ((DateTime.Now - PrintedTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printed", 5))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    row["SortOrder"] = SortOrder + 1;
                }
            }
            else if (Status == 2)
            {
                DateTime PrintingTime = Convert.ToDateTime(row["PrintingTime"]);
                if ((DateTime.Now - PrintingTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printing", 1))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    row["SortOrder"] = SortOrder + 1;
                }
            }
            else if (Status == 1)
            {
                DateTime SendTime = Convert.ToDateTime(row["SendTime"]);
                if ((DateTime.Now - SendTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Sent", 3))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isShowFloorPlanWarning = true;
                    row["SortOrder"] = SortOrder + 1;
                }
            }

            return isShowFloorPlanWarning;
        }

        /// <summary>
        /// Indexes of floor plans holding overdue tables that are not on the current plan. The
        /// tracking thread replaces the list, and the 500 ms tick reads it.
        /// </summary>
        public List<int> WarningFloorPlans = new List<int>();
        /// <summary>
        /// Overdue tables on the current plan, by table Id. The tracking thread replaces it, and a
        /// non-empty dictionary keeps the alert sound going.
        /// </summary>
        public Dictionary<int, IntelliButton> Warnings = new Dictionary<int, IntelliButton>();
        /// <summary>
        /// Table Id to button for the current plan, rebuilt by SetDinningTime on every plan load.
        /// </summary>
        public Dictionary<int, IntelliButton> AllIBs = new Dictionary<int, IntelliButton>();
        /// <summary>
        /// True while a tracking query is running; checked before starting a thread and again
        /// inside it.
        /// </summary>
        bool isgeting = false;

        /// <summary>
        /// Opens the kitchen-tracking settings. If the display flag is turned off there, this form
        /// is closed and the kitchen-tracking screen is shown modally from this handler.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            FrmKitchenTrackingSetting frm = new FrmKitchenTrackingSetting();
            frm.ShowDialog();
            // Close only starts closing this form, and the next screen opens while this handler is
            // still running.
            if (!frm.FlagKitchenTrackingDisplay)
            {
                this.Close();
                FrmKitchenTracking view = new FrmKitchenTracking();
                view.ShowDialog();
                view.Dispose();
            }
        }
    }
}
