/*
 * Drives the floor-plan menu of frmValnoLor. It enables, disables and relabels the form's table
 * buttons from the selected table's status, and handles the clicks that open, clear, split, print,
 * check out, join, unlock and move tables. Status setting enters through SetTableStatus(UsedTable,
 * SalesOrder), which compares the table's terminal number with the local terminal to choose the
 * local or remote branch; both branches end in LocalTableStatus and the order and checkout
 * helpers. Several click handlers share one frame: stop the form's background process, set
 * ExitFloorPlanStayDateTime to -1, reset move and join modes, look up the UsedTable and select it
 * through intelliObject, act, then restore the exit time, raise UDP.IsRefresh and restart the
 * background process. Move and join modes carry a deadline in MoveStartTime, which CmdRemove
 * checks to cancel them. RowComparer orders grid rows by one column.
 */
using BELVANIA.Business;
using BELVANIA.Business.GiftCardService;
using BELVANIA.Business.MTermEngine;
using static BELVANIA.Business.Terminal;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using BELVANIA.Forms;
using static BELVANIA.Language;
using BELVANIA.Reservation.Business;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    public partial class frmValnoLor : Form
    {
        /// <summary>
        /// Static, so one list is shared by every frmValnoLor instance.
        /// </summary>
        public static List<BELVANIA.Business.Table> FloorplanUsedTable = new List<BELVANIA.Business.Table>();
        /// <summary>
        /// Static like the list above, so the index is shared across instances.
        /// </summary>
        public static int CurrentFloorplanIndex = 0;

        /// <summary>
        /// Orders DataGridViewRow objects by the cell at one column index. Values are compared as
        /// numbers when both parse and as strings otherwise, and the sign of sortmode picks the
        /// direction.
        /// </summary>
        private class RowComparer : IComparer
        {
            /// <summary>
            /// Multiplies the raw comparison result: 1 keeps ascending order and -1 reverses it.
            /// </summary>
            private int sortmode = 1;
            private int index = 0;

            public RowComparer(int Index, int SortMode)
            {
                this.index = Index;
                this.sortmode = SortMode;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow rowX = (DataGridViewRow)x;
                DataGridViewRow rowY = (DataGridViewRow)y;
                // Takes the first character of 5.00 formatted as currency in the current culture.
                // Under en-US that gives "$5.00", so the symbol stripped below is "$".
                string currencySymbol = 5.0M.ToString("c2").Substring(0, 1);
                string rawX = rowX.Cells[this.index].Value.ToString().Replace(currencySymbol, "");
                // Removing colons lets times compare as numbers: "9:05" becomes 905 and "12:30"
                // becomes 1230, so 9:05 sorts first instead of after 12:30 as a string would.
                string valueX = rawX.Replace(":", "");
                string rawY = rowY.Cells[this.index].Value.ToString().Replace(currencySymbol, "");
                string valueY = rawY.Replace(":", "");
                int result = 0;
                try
                {
                    // If either value fails to parse, Convert throws and the catch compares the
                    // stripped strings instead. Both values must parse for numeric order, so "12"
                    // against "abc" is a string comparison.
                    double numberX = Convert.ToDouble(valueX);
                    double numberY = Convert.ToDouble(valueY);
                    if (numberX > numberY)
                        result = 1;
                    else if (numberX < numberY)
                        result = -1;
                }
                catch
                {
                    result = string.Compare(valueX, valueY);
                }
                // Equal numbers leave result at 0, so the rows stay tied whatever the sort mode.
                return result * this.sortmode;
            }
        }

        public partial class MainMenu
        {
            /// <summary>
            /// The owning form whose buttons, intelliObject and background process this class
            /// drives.
            /// </summary>
            private frmValnoLor Obj;
            /// <summary>
            /// Order of the selected table. It is replaced by SetTableStatus and also by the out
            /// argument of SelectTable in the split, print and checkout handlers.
            /// </summary>
            private SalesOrder CurrentSalesOrder = null;
            /// <summary>
            /// True when the selected table holds more than one sales order. It lets split, print
            /// and checkout go on even with no CurrentSalesOrder.
            /// </summary>
            private bool IsMorder = false;
            /// <summary>
            /// Button settings keyed by button name, then by setting name. The handlers read the
            /// "ForeColor" entry to restore a button's normal colour after move or join mode.
            /// </summary>
            private Dictionary<string, Dictionary<string, string>> btnparams = new Dictionary<string, Dictionary<string, string>>();
            /// <summary>
            /// Deadline for move or join mode, set 20 seconds ahead when either mode starts;
            /// CmdRemove cancels the mode once it has passed.
            /// </summary>
            private DateTime MoveStartTime = DateTime.Now;

            /// <summary>
            /// The order and the form are stored before ShowButton runs, so both are set when it is
            /// called.
            /// </summary>
            public MainMenu(frmValnoLor fi, SalesOrder _CurrentSalesOrder)
            {
                this.CurrentSalesOrder = _CurrentSalesOrder;
                this.Obj = fi;
                this.ShowButton();
            }

            /// <summary>
            /// Applies the button layout for a table picked on the floor plan. A null usedTable
            /// keeps num1 at 1, and LocalTableStatus returns at once for null, so only the
            /// labelling below runs.
            /// </summary>
            public void SetTableStatus(UsedTable usedTable, SalesOrder _CurrentSalesOrder)
            {
                this.CurrentSalesOrder = _CurrentSalesOrder;
                int num1 = 1;
                if (usedTable != null)
                {
                    this.IsMorder = usedTable.SalesOrderIDs.Count > 1;
                    // Same terminal gives 1 (local layout); any other terminal gives 2. For
                    // example, a table owned by terminal 3, seen from terminal 1, goes to
                    // RemotingTableStatus.
                    num1 = !(usedTable.TerminalNumber != App.LocalTerminal.TerminalNumber) ? 1 : 2;
                }
                switch (num1)
                {
                    case 1:
                        this.LocalTableStatus(usedTable);
                        break;
                    case 2:
                        this.RemotingTableStatus(usedTable);
                        break;
                    default:
                        this.SetTableStatus();
                        break;
                }
                // Shown on every call so that the OrderStyle 99 branch at the end is the only
                // thing that hides it.
                this.Obj.btnAssociate.Visible = true;
                if (this.Obj.intelliObject.CurrentSelectTable != null)
                {
                    BELVANIA.Business.Table tag = this.Obj.intelliObject.CurrentSelectTable.Tag as BELVANIA.Business.Table;
                    if (this.Obj.intelliObject.CurrentSelectTable.Status == TableStaus.IsJoining)
                        this.Obj.btnAssociate.Text = Language.Get("btnAssociate.Text.Break", "拆台");
                    else
                        this.Obj.btnAssociate.Text = Language.Get("btnAssociate.Text.Associate", "拼台");
                    // Joining is turned off for tables whose cost centre is 7.
                    this.Obj.btnAssociate.Enabled = tag.CostCentreID != 7;
                    // The label key carries the cost centre id, for example
                    // "btnMoveTable.Text.CostCentreID.3". The second argument is the default text
                    // passed to Language.Get.
                    this.Obj.btnMoveTable.Text = Language.Get("btnMoveTable.Text.CostCentreID." + tag.CostCentreID.ToString(), "移台");
                    this.Obj.btnOrder.Text = Language.Get("btnOrder.Text.CostCentreID." + tag.CostCentreID.ToString(), "点餐");
                }
                else
                    this.Obj.btnAssociate.Text = Language.Get("btnAssociate.Text.Associate", "拼台");
                // For order style 99, the order and move labels are replaced by fixed text and the
                // join button is hidden. All other styles return here and keep the labels set
                // above.
                if (App.OrderStyle != 99)
                    return;
                this.Obj.btnOrder.Text = "下单";
                this.Obj.btnMoveTable.Text = "换房";
                this.Obj.btnAssociate.Visible = false;
            }

            /// <summary>
            /// Baseline layout, also reused for occupied, printed and closed tables and after a
            /// join is broken. Clear, checkout, print and split are always turned off, and the
            /// open-table button is off on both paths. Ordering is allowed only when a current
            /// table exists and CheckKaiTaiAutoEnabled returns true for it.
            /// </summary>
            public void SetTableStatus()
            {
                this.Obj.btnClearTable.Enabled = false;
                if (App.CurrentTable != null && App.CheckKaiTaiAutoEnabled(App.CurrentTable.Id))
                {
                    this.Obj.btnKT.Enabled = false;
                    this.Obj.btnOrder.Enabled = true;
                    // Unlike the other overload, this one checks intelliObject for null, because
                    // it runs on paths that do not go through a table click.
                    if (this.Obj.intelliObject != null && this.Obj.intelliObject.CurrentSelectTable != null)
                    {
                        BELVANIA.Business.Table tag = this.Obj.intelliObject.CurrentSelectTable.Tag as BELVANIA.Business.Table;
                        this.Obj.btnAssociate.Enabled = tag.CostCentreID != 7;
                        this.Obj.btnMoveTable.Text = Language.Get("btnMoveTable.Text.CostCentreID." + tag.CostCentreID.ToString(), "移台");
                        this.Obj.btnOrder.Text = Language.Get("btnOrder.Text.CostCentreID." + tag.CostCentreID.ToString(), "点餐");
                    }
                }
                else
                {
                    this.Obj.btnKT.Enabled = false;
                    this.Obj.btnOrder.Enabled = false;
                }
                if (App.OrderStyle == 99)
                {
                    this.Obj.btnOrder.Text = "下单";
                    this.Obj.btnMoveTable.Text = "换房";
                    this.Obj.btnAssociate.Visible = false;
                }
                this.Obj.btnCheckOut.Enabled = false;
                this.Obj.btnPrint.Enabled = false;
                this.Obj.btnSpiltBill.Enabled = false;
            }

            /// <summary>
            /// Maps a table status to button states. Where a case calls a helper, the assignments
            /// after that call override what the helper set.
            /// </summary>
            private void LocalTableStatus(UsedTable usedTable)
            {
                if (usedTable == null)
                    return;
                switch (usedTable.TableStatus)
                {
                    case TableStaus.Free:
                        // A free table can take an order, as decided by SetOrderButtonStatus, but
                        // nothing can be billed or cleared.
                        this.SetOrderButtonStatus();
                        this.Obj.btnClearTable.Enabled = false;
                        this.Obj.btnPrint.Enabled = false;
                        this.Obj.btnSpiltBill.Enabled = false;
                        this.Obj.btnCheckOut.Enabled = false;
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                    case TableStaus.Occupied:
                    case TableStaus.Print:
                        this.SetTableStatus();
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                    // An order-processed table can take orders and be cleared, but printing,
                    // checkout, split and joining are off.
                    case TableStaus.OrderProcessed:
                        this.SetOrderButtonStatus();
                        this.Obj.btnPrint.Enabled = false;
                        this.Obj.btnCheckOut.Enabled = false;
                        this.Obj.btnSpiltBill.Enabled = false;
                        this.Obj.btnAssociate.Enabled = false;
                        this.Obj.btnClearTable.Enabled = true;
                        break;
                    // Printing is on. Checkout and split follow SetCheckOutButtonStatus, and
                    // ordering follows SetOrderButtonStatus.
                    case TableStaus.PrintNonRFS:
                        this.Obj.btnPrint.Enabled = true;
                        this.SetCheckOutButtonStatus();
                        this.SetOrderButtonStatus();
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                    case TableStaus.PrintdRFSNotCompelted:
                        // The config flag defaults to false. When it is off, order and split are
                        // turned off, but SetCheckOutButtonStatus runs next and sets the split
                        // button itself, so its value is the one that stays.
                        if (AppConfiguration.GetValue("CanAddItemAfterPrinted", false))
                            this.SetOrderButtonStatus();
                        else
                            this.Obj.btnOrder.Enabled = this.Obj.btnSpiltBill.Enabled = false;
                        this.SetCheckOutButtonStatus();
                        this.Obj.btnPrint.Enabled = true;
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                    case TableStaus.ClosedOrder:
                        this.SetTableStatus();
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                    case TableStaus.IsMovingIn:
                        // Rewrites the status id to 1 on the caller's UsedTable object and lays
                        // out the buttons again. Clearing is then switched on over whatever that
                        // layout set.
                        usedTable.TableStausID = 1;
                        this.LocalTableStatus(usedTable);
                        this.Obj.btnClearTable.Enabled = true;
                        break;
                    // A joined table only offers breaking the join. Order, clear, print, checkout
                    // and split are off; the open-table button is left as it was.
                    case TableStaus.IsJoining:
                        this.Obj.btnAssociate.Text = Language.Get("btnAssociate.Text.Break", "拆台");
                        this.Obj.btnOrder.Enabled = false;
                        this.Obj.btnClearTable.Enabled = false;
                        this.Obj.btnPrint.Enabled = false;
                        this.Obj.btnCheckOut.Enabled = false;
                        this.Obj.btnSpiltBill.Enabled = false;
                        break;
                    default:
                        // Statuses not listed above get the same rewrite to id 1, but clearing
                        // stays off.
                        usedTable.TableStausID = 1;
                        this.LocalTableStatus(usedTable);
                        this.Obj.btnClearTable.Enabled = false;
                        break;
                }
            }

            /// <summary>
            /// Layout for a table owned by another terminal. Free, occupied and printed tables get
            /// the baseline layout; the listed later statuses use the local mapping. A status with
            /// no case leaves the buttons as they are.
            /// </summary>
            private void RemotingTableStatus(UsedTable usedTable)
            {
                if (usedTable == null)
                    return;
                switch (usedTable.TableStatus)
                {
                    case TableStaus.Free:
                        this.SetTableStatus();
                        break;
                    case TableStaus.Occupied:
                    case TableStaus.Print:
                        this.SetTableStatus();
                        break;
                    case TableStaus.OrderProcessed:
                        this.LocalTableStatus(usedTable);
                        break;
                    case TableStaus.PrintNonRFS:
                        this.LocalTableStatus(usedTable);
                        break;
                    case TableStaus.PrintdRFSNotCompelted:
                        this.LocalTableStatus(usedTable);
                        break;
                    case TableStaus.ClosedOrder:
                        this.LocalTableStatus(usedTable);
                        break;
                    case TableStaus.IsMovingIn:
                        // Same id rewrite as the local IsMovingIn case, but without turning
                        // clearing on afterwards.
                        usedTable.TableStausID = 1;
                        this.LocalTableStatus(usedTable);
                        break;
                    case TableStaus.IsJoining:
                        this.LocalTableStatus(usedTable);
                        break;
                }
            }

            /// <summary>
            /// In DispatchMode.Now, a table with no order can both open and order. With an order,
            /// opening is off, and ordering is also off when the order is all-you-can-eat (IsAyce).
            /// Other dispatch modes allow ordering but not opening.
            /// </summary>
            private void SetOrderButtonStatus()
            {
                if (App.OrderDispatchMode == DispatchMode.Now)
                {
                    if (this.CurrentSalesOrder == null)
                    {
                        this.Obj.btnOrder.Enabled = true;
                        this.Obj.btnKT.Enabled = true;
                    }
                    else
                    {
                        this.Obj.btnKT.Enabled = false;
                        if (this.CurrentSalesOrder.IsAyce)
                            this.Obj.btnOrder.Enabled = false;
                        else
                            this.Obj.btnOrder.Enabled = true;
                    }
                }
                else
                {
                    this.Obj.btnOrder.Enabled = true;
                    this.Obj.btnKT.Enabled = false;
                }
            }

            /// <summary>
            /// For tables with several orders, split is always on. For a single order, split is on
            /// when nothing is settled yet or the order is already split; with no order, the split
            /// button is left unchanged. Checkout needs both cash-drawer and opening flags on the
            /// local terminal, and for a single order it also needs the order.
            /// </summary>
            private void SetCheckOutButtonStatus()
            {
                if (this.IsMorder)
                {
                    this.Obj.btnSpiltBill.Enabled = true;
                    this.Obj.btnCheckOut.Enabled = App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening;
                }
                else
                {
                    if (this.CurrentSalesOrder != null)
                    {
                        if (this.CurrentSalesOrder.Settlements.Count == 0 || this.CurrentSalesOrder.FlagSalesOrderSplitted)
                            this.Obj.btnSpiltBill.Enabled = true;
                        else
                            this.Obj.btnSpiltBill.Enabled = false;
                    }
                    if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening && this.CurrentSalesOrder != null)
                        this.Obj.btnCheckOut.Enabled = true;
                    else
                        this.Obj.btnCheckOut.Enabled = false;
                }
            }

            /// <summary>
            /// Opens the POS screen for the current table. The exit time is held at -1 while the
            /// POS is open and set back to App.ExitFloorPlanTime on every path.
            /// </summary>
            private void button_Open_Click(object sender, EventArgs e)
            {
                Obj.StopBackgroundProcess("button_Open_Click");
                SalesOrder _recent = null;
                this.Obj.ExitFloorPlanStayDateTime = -1;
                this.Obj.intelliObject.IsMoveTable = false;
                // Cancels move and join modes and restores both button colours from btnparams; a
                // missing entry would throw here.
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                // With no current table, nothing is opened. The timer and
                // background process are still restored.
                if (App.CurrentTable == null)
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                    return;
                }

                UsedTable objectData = null;
                // A return of 0 from the UDP lookup falls back to the local MonkeyUsedTable record
                // for the same table id. The split, print, checkout and clear handlers use the
                // same lookup.
                if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref objectData) == 0)
                    objectData = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                TableStaus status;
                // SelectTable also returns the table's most recent order through _recent. When it
                // fails, nothing opens and only the timer and the background process are restored.
                if (!this.Obj.intelliObject.SelectTable(objectData, out _recent))
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                }
                else
                {
                    // The all-you-can-eat flag is reset when the table has no order or an order
                    // with no items.
                    if (App.CurrentTable.Order == null)
                        App.CurrentTable.IsAyce = false;
                    else if (App.CurrentTable.Order.Items.Count == 0)
                        App.CurrentTable.IsAyce = false;
                    // The status is captured before ShowPos so it can be written back with the
                    // recent order if ShowPos throws.
                    status = this.Obj.intelliObject.CurrentSelectTable.Status;
                    App.OrderDispatchMode = DispatchMode.Now;
                    try
                    {
                        this.Obj.ShowPos(objectData, _recent);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so the background restart and
                        // refresh below still run.
                        Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "Order");
                        App.AppPos.SaveTableStatus(App.CurrentTable, status, _recent);
                    }
                    this.Obj.StartBackgroundProcess();
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    App.MultipleEngine.UDP.IsRefresh = true;
                }
            }

            /// <summary>
            /// Clears a table that is settled or order-processed. Declining the confirmation
            /// returns before the background process is stopped, so nothing needs restoring.
            /// </summary>
            private void button_ClearTableClick(object sender, EventArgs e)
            {
                if (!App.POSConfirm(Language.Get("AreYouSureThatYouWantToClearTable", "确定要清台吗？")))
                    return;
                this.Obj.StopBackgroundProcess("button_Ayce_Click");
                UsedTable objectData = null;
                if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref objectData) == 0)
                    objectData = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                if (objectData != null)
                {
                    SalesOrder _recent = null;
                    if (!this.Obj.intelliObject.SelectTable(objectData, out _recent))
                    {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                        return;
                    }
                    // && binds before ||, so the table is cleared when the recent order is
                    // settled, or when the status is OrderProcessed whatever the order. A printed
                    // table with an unsettled order is left as it is.
                    if (_recent != null && _recent.FlagOrderSettled || objectData.TableStatus == TableStaus.OrderProcessed)
                    {
                        // The status is saved as None first. The table's Mobile_Orders rows are
                        // then deleted only if the connection opens.
                        objectData.TableStatus = TableStaus.None;
                        App.AppPos.SaveTableStatus(objectData);
                        SqlServer sqlServer = new SqlServer(App.LocalTerminal.ConnectionString);
                        if (sqlServer.IsConn())
                        {
                            sqlServer.CmdText = string.Format("delete from [dbo].[Mobile_Orders] where [TableID]={0}", objectData.TableID);
                            sqlServer.Execute();
                        }
                        // Disposed whether or not the connection opened.
                        sqlServer.Dispose();
                    }
                }
                this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                App.MultipleEngine.UDP.IsRefresh = true;
                this.Obj.StartBackgroundProcess();
            }

            /// <summary>
            /// Opens a table with a party size from the dialog. KT runs only when the dialog
            /// returns OK, and the exit time is restored either way.
            /// </summary>
            private void btnKT_Click(object sender, EventArgs e)
            {
                this.Obj.ExitFloorPlanStayDateTime = -1;
                // The party-size dialog is modal. The background process is not stopped here.
                // The count goes where ordering reads it: the table's guests in Mobile_Orders, which
                // ShowPOS takes into the new order of a table opened (OpenAndCall) this way.
                FrmPartySize partySize = new FrmPartySize(App.CurrentTable);
                if (partySize.ShowDialog() == DialogResult.OK)
                    BELVANIA.POS.Commom.KT(App.CurrentTable.Id, partySize.Number, 0, null);
                partySize.Dispose();
                this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                App.MultipleEngine.UDP.IsRefresh = true;
            }

            /// <summary>
            /// Splits the bill of the current table. The early guard uses the order kept from the
            /// last status update; the SelectTable call then overwrites CurrentSalesOrder with the
            /// order it returns.
            /// </summary>
            private void button_SplitBill_Click(object sender, EventArgs e)
            {
                Obj.StopBackgroundProcess("button_SplitBill_Click");
                this.Obj.ExitFloorPlanStayDateTime = -1;
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                if (this.CurrentSalesOrder == null && !this.IsMorder)
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                }
                else
                {
                    UsedTable objectData = null;
                    if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref objectData) == 0)
                        objectData = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                    if (!this.Obj.intelliObject.SelectTable(objectData, out this.CurrentSalesOrder))
                    {
                        this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        this.Obj.StartBackgroundProcess();
                    }
                    else
                    {
                        TableStaus status = this.Obj.intelliObject.CurrentSelectTable.Status;
                        try
                        {
                            // If the split throws, the table status captured above is saved back
                            // with the order, and the exception is dropped.
                            this.Obj.SplitBills(this.CurrentSalesOrder, false);
                        }
                        catch
                        {
                            App.AppPos.SaveTableStatus(App.CurrentTable, status, this.CurrentSalesOrder);
                        }
                        this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        App.MultipleEngine.UDP.IsRefresh = true;
                        this.Obj.StartBackgroundProcess();
                    }
                }
            }

            /// <summary>
            /// Prints the table's bill. Unlike split and checkout, SelectTable runs first, so the
            /// null-order check sees the freshly selected order.
            /// </summary>
            private void button_Print_Click(object sender, EventArgs e)
            {
                Obj.StopBackgroundProcess("button_Print_Click");
                this.Obj.ExitFloorPlanStayDateTime = -1;
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                UsedTable objectData = null;
                if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref objectData) == 0)
                    objectData = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                if (!this.Obj.intelliObject.SelectTable(objectData, out this.CurrentSalesOrder))
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                }
                else if (this.CurrentSalesOrder == null && !this.IsMorder)
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                }
                else
                {
                    // With several orders (IsMorder), this can be called with a null
                    // CurrentSalesOrder.
                    this.Obj.Print(this.CurrentSalesOrder);
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    App.MultipleEngine.UDP.IsRefresh = true;
                    this.Obj.StartBackgroundProcess();
                }
            }

            /// <summary>
            /// Checks out the current table, using the same guard and selection order as the split
            /// handler.
            /// </summary>
            private void buttonCheckOut_Click(object sender, EventArgs e)
            {
                Obj.StopBackgroundProcess("buttonCheckOut_Click");
                this.Obj.ExitFloorPlanStayDateTime = -1;
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                if (this.CurrentSalesOrder == null && !this.IsMorder)
                {
                    this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    this.Obj.StartBackgroundProcess();
                }
                else
                {
                    UsedTable objectData = null;
                    if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref objectData) == 0)
                        objectData = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                    if (!this.Obj.intelliObject.SelectTable(objectData, out this.CurrentSalesOrder))
                    {
                        this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        this.Obj.StartBackgroundProcess();
                    }
                    else
                    {
                        try
                        {
                            // Exceptions from checkout are discarded, with no status write-back as
                            // in the split handler; the refresh and restart still run.
                            this.Obj.CheckOrder(this.CurrentSalesOrder, false);
                        }
                        catch
                        {
                        }
                        this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        App.MultipleEngine.UDP.IsRefresh = true;
                        this.Obj.StartBackgroundProcess();
                    }
                }
            }

            /// <summary>
            /// Toggles join mode, or breaks the join when the selected table is already joined. The
            /// background process is not stopped here.
            /// </summary>
            private void button_Associate_Click(object sender, EventArgs e)
            {
                this.Obj.ExitFloorPlanStayDateTime = -1;
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                if (this.Obj.intelliObject.CurrentSelectTable != null && this.Obj.intelliObject.CurrentSelectTable.Status == TableStaus.IsJoining)
                {
                    // After the join is broken, the buttons return to the baseline layout, the
                    // table's dining-time image is redrawn, and the selection is cleared.
                    this.Obj.intelliObject.BreakAssoniation();
                    this.SetTableStatus();
                    this.Obj.btnAssociate.Text = Language.Get("btnAssociate.Text.Associate", "拼台");
                    this.Obj.SetDinningTimeBackImg(this.Obj.intelliObject.CurrentSelectTable, null, null, null, null);
                    this.Obj.intelliObject.CurrentSelectTable = null;
                }
                else
                {
                    // The selection is cleared before the mode flips, so the next table tapped
                    // starts the join.
                    this.Obj.intelliObject.CurrentSelectTable = null;
                    this.SetAssociateButtonColor(!this.Obj.intelliObject.IsAssociate);
                    if (this.Obj.intelliObject.IsAssociate)
                    {
                        // Join mode lasts 20 seconds unless a table is chosen; CmdRemove cancels
                        // it after that.
                        this.MoveStartTime = DateTime.Now.AddSeconds(20.0);
                        this.Obj.ShowPrinterError(Language.Get("ChooseaTableToBeAssociate", "请选择要合拼的台..."));
                    }
                    else
                        this.Obj.ShowPrinterError(string.Empty);
                }
                this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }

            /// <summary>
            /// Resets the status of the selected table and unlocks its orders, after a permission
            /// check and a confirmation. The early returns happen before the exit time is touched,
            /// so they need no restore.
            /// </summary>
            public void btnTableStatus_Click(object sender, EventArgs e)
            {
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.btnMoveTable.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                if (this.Obj.intelliObject.CurrentSelectTable == null)
                    return;
                if (this.Obj.intelliObject.CurrentSelectTable.Tag == null)
                    return;
                if (!this.CheckPermission("Unlock Table"))
                    return;
                BELVANIA.Business.Table tag = (BELVANIA.Business.Table)this.Obj.intelliObject.CurrentSelectTable.Tag;
                // Reads only the local MonkeyUsedTable record, without the UDP lookup the other
                // handlers use first.
                UsedTable usedTable = App.MonkeyUsedTable.Get(tag.Id);
                if (usedTable == null)
                    return;
                this.Obj.ExitFloorPlanStayDateTime = -1;
                if (App.POSConfirm(Language.Get("AreYouSureThatYouWantToChangeTheTableStatus", "Are you sure that you want to change the table status?") + "--->" + tag.Name))
                {
                    Terminal terminal = null;
                    // Finds the terminal that owns the table, locally or in App.RemoteTerminals by
                    // number. When none matches, the user is told and nothing changes.
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        terminal = App.LocalTerminal;
                    }
                    else
                    {
                        foreach (Terminal remoteTerminal in App.RemoteTerminals)
                        {
                            if (usedTable.TerminalNumber == remoteTerminal.TerminalNumber)
                            {
                                terminal = remoteTerminal;
                                break;
                            }
                        }
                    }
                    if (terminal == null)
                    {
                        App.POSInfo(string.Format("{0} {1} ", Language.Get("NOFOUNDTHETERMINAL", "NO FOUND THE TERMINAL"), usedTable.TerminalNumber));
                        this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        return;
                    }
                    // The first test is true for Occupied or Print. Those, and PrintNonRFS, get id
                    // 4 when the order has detail rows and 0 otherwise; every other status gets 5.
                    // For example, a printed table with items gets 4.
                    if (!(usedTable.TableStatus != TableStaus.Occupied && usedTable.TableStatus != TableStaus.Print) || usedTable.TableStatus == TableStaus.PrintNonRFS)
                    {
                        if (usedTable.SalesOrderIDs.Count > 0 && new SalesOrderDetailDAL().IsExist(string.Format("SalesOrderID='{0}'", usedTable.SalesOrderID)))
                            usedTable.TableStausID = 4;
                        else
                            usedTable.TableStausID = 0;
                    }
                    else
                        usedTable.TableStausID = 5;
                    App.AppPos.SaveTableStatus(tag, usedTable.TableStatus, usedTable.SalesOrderID);
                    for (int index = 0; index < usedTable.SalesOrderIDs.Count; ++index)
                    {
                        // Each order is unlocked on the owning terminal, and also on the console
                        // terminal when that one is reachable.
                        new SalesOrder().SetLockStatus(usedTable.SalesOrderIDs[index], 0, usedTable.TerminalNumber);
                        if (App.ConsoleTerminal.Connectable)
                            new SalesOrder().SetLockStatus(usedTable.SalesOrderIDs[index], 0, App.ConsoleTerminal.TerminalNumber);
                    }
                    try
                    {
                        // Deletes the table's mobile item options, items and orders, in that
                        // order, since the options are found through the items. Any failure is
                        // ignored.
                        SqlHelper.ExecuteNonQuery(ConnectionPool.ConnectionPool.Get(), CommandType.Text, string.Format("delete from dbo.[Mobile_ItemsOptions]  where ItemID in(select ItemID from dbo.Mobile_Items where TableID='{0}') ;delete from dbo.[Mobile_Items] where TableID='{0}';delete from dbo.[Mobile_Orders] where TableID='{0}'", tag.Id));
                    }
                    catch { }
                }
                // Runs after a declined confirmation as well, undoing the -1 set above.
                this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                App.MultipleEngine.UDP.IsRefresh = true;
            }

            /// <summary>
            /// Toggles move-table mode. Entering the mode needs the "Move Table" permission;
            /// leaving it only clears the prompt.
            /// </summary>
            private void btnMoveTable_Click(object sender, EventArgs e)
            {
                Obj.StopBackgroundProcess("btnMoveTable_Click");
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
                if (!this.Obj.intelliObject.IsMoveTable)
                {
                    if (!this.CheckPermission("Move Table"))
                    {
                        this.Obj.StartBackgroundProcess();
                        return;
                    }
                }
                else
                    this.Obj.ShowPrinterError(string.Empty);
                this.Obj.ExitFloorPlanStayDateTime = -1;
                // The selected table's background is redrawn before SetMoveTableColor clears the
                // selection and flips the mode.
                this.Obj.intelliObject.SetTableBackgroundImageByTable(this.Obj.intelliObject.CurrentSelectTable);
                this.SetMoveTableColor();
                if (this.Obj.intelliObject.IsMoveTable)
                {
                    // Move mode lasts 20 seconds unless a table is chosen; CmdRemove cancels it
                    // after that.
                    this.MoveStartTime = DateTime.Now.AddSeconds(20.0);
                    this.Obj.ShowPrinterError(Language.Get("ChooseaTableToMoveFrom", "Choose a Table to move from"));
                }
                this.Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                this.Obj.StartBackgroundProcess();
            }

            /// <summary>
            /// Cancels move or join mode once the deadline has passed. For example, a mode started
            /// at time t stays until the first call after t plus 20 seconds; with neither mode
            /// active, nothing happens.
            /// </summary>
            public void CmdRemove()
            {
                if (!this.Obj.intelliObject.IsAssociate && !this.Obj.intelliObject.IsMoveTable || !(DateTime.Now > this.MoveStartTime))
                    return;
                this.Obj.intelliObject.IsAssociate = false;
                this.Obj.intelliObject.IsMoveTable = false;
                this.Obj.ShowPrinterError(string.Empty);
            }

            /// <summary>
            /// Flips move mode and clears the selection. The button is red while the mode is on;
            /// otherwise it gets its btnparams colour, which throws if the entry is missing.
            /// </summary>
            public void SetMoveTableColor()
            {
                this.Obj.intelliObject.CurrentSelectTable = null;
                this.Obj.intelliObject.IsMoveTable = !this.Obj.intelliObject.IsMoveTable;
                this.Obj.btnMoveTable.ForeColor = this.Obj.intelliObject.IsMoveTable ? Color.Red : Utility.GetColorFromCode(this.btnparams[this.Obj.btnMoveTable.Name]["ForeColor"]);
            }

            /// <summary>
            /// Sets join mode and colours the button red when on. When off, the normal colour is
            /// applied only if btnparams has an entry, so a missing entry leaves the colour as it
            /// was.
            /// </summary>
            public void SetAssociateButtonColor(bool value)
            {
                this.Obj.intelliObject.IsAssociate = value;
                if (value)
                    this.Obj.btnAssociate.ForeColor = Color.Red;
                else if (this.btnparams.ContainsKey(this.Obj.btnAssociate.Name))
                    this.Obj.btnAssociate.ForeColor = Utility.GetColorFromCode(this.btnparams[this.Obj.btnAssociate.Name]["ForeColor"]);
            }

            /// <summary>
            /// A user without the permission is asked for an authorising user through
            /// FrmOperationAuth. When the current user already has it, the result depends on
            /// whatever ManageUser holds. On false, ManageUser is reset to the current user.
            /// </summary>
            private bool CheckPermission(string PermissionName)
            {
                if (!App.HasPermission(PermissionName, PermissionType.Form))
                    this.Obj.ManageUser = FrmOperationAuth.GetUser(PermissionName);
                if (this.Obj.ManageUser != null)
                    return true;
                this.Obj.ManageUser = App.CurrentUser;
                return false;
            }
        }
    }
}
