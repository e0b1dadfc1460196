/*
 * Runs the quick-meal order screen's function menu and its switch between order-number and
 * table-number modes. The action picked in the Function dialog drives table moves and merges,
 * which unbind, rebind or merge used-table records and reload the current order. A move to a
 * target whose Id is not positive turns the order into a take-out through ChangeToBarOrder. The
 * digit labels build TBNUM, which SetOrderNumber writes into the order's GuestCount and
 * ShowOrderNum shows on the button, while _type (0 for order number, 1 for table) decides how the
 * mode buttons and CheckNumber behave. Held orders are deep-copied into Program.QuickMealHold and
 * picked back from a list dialog, and most handlers change both App's shared current table,
 * take-out and customer and CurrentSalesOrder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;
using static BELVANIA.Language;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using BELVANIA.Forms.Controls;

using BELVANIA.Instruction;
using BELVANIA.Model;


namespace BELVANIA.QuickMeal
{
    public partial class POSFormBrinoVia : System.Windows.Forms.Form
    {
        #region btn event
        /// <summary>
        /// Shows the Function dialog and acts on its Action string only when it returns OK; an
        /// unrecognised action does nothing.
        /// </summary>
        private void btnFunc_Click(object sender, EventArgs e)
        {
            Function frm = new Function();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                switch (frm.Action)
                {
                    case "MoveTable":
                        // A move needs both a current table and a used-table record for it;
                        // without either, the case ends with no change.
                        if (App.CurrentTable != null)
                        {
                            UsedTable usedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                            if (usedTable != null)
                            {
                                FrmSelectTable selectFrm = new FrmSelectTable(this.CurrentSalesOrder);
                                selectFrm.SelectTable = App.CurrentTable;
                                // The move passes 1 and the merge passes 2 as IsHasOrder to the
                                // same selection form.
                                selectFrm.IsHasOrder = 1;
                                if (selectFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    string hallInfo = string.Empty;
                                    Table target = selectFrm.SelectTable;
                                    // A positive Id marks a real table, which gets the hall
                                    // prefix; otherwise the target name is blanked. For example,
                                    // moving A1 to table 5 named B2 shows "Table#:A1-->B2", while
                                    // a non-positive target shows "A1-->".
                                    if (target.Id > 0) // From Inhouse to TakeOut
                                    {
                                        hallInfo = BELVANIA.Language.Get("TableNumberName", "Table#:");
                                    }
                                    else
                                    {
                                        target.Name = string.Empty;
                                    }
                                    StringBuilder textInfo = new StringBuilder();
                                    textInfo.AppendFormat("{0}{1}-->{2}", hallInfo, App.CurrentTable.Name, target.Name);
                                    textInfo.AppendLine();
                                    textInfo.AppendLine();
                                    textInfo.AppendLine(BELVANIA.Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));
                                    InfoForm form = new InfoForm(BELVANIA.Language.Get("MoveTable", "Move Table"), textInfo.ToString(), InformationType.WarnAndConfirm);
                                    form.TopMost = true;
                                    // Cancelling disposes both forms and returns before anything
                                    // is changed, so the used table keeps its status.
                                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                    {
                                        selectFrm.Dispose();
                                        form.Dispose();
                                        return;
                                    }
                                    form.Dispose();
                                    // The status is kept, then zeroed before MoveUsedTable
                                    // releases the record. It is restored afterwards, either under
                                    // the new table Id or back on the old table when the take-out
                                    // conversion fails.
                                    TableStaus keepStatus = usedTable.TableStatus;
                                    usedTable.TableStatus = 0;
                                    usedTable.TableStausID = 0;
                                    App.MultipleEngine.MoveUsedTable(usedTable);
                                    if (target.Id > 0)
                                    {
                                        usedTable.TableID = target.Id;
                                        usedTable.TableStatus = keepStatus;
                                        usedTable.TableStausID = (int)keepStatus;
                                        App.AppPos.SaveTableStatus(usedTable);
                                        App.CurrentTable = target;
                                        // Only an order that has items gets its table Id changed
                                        // in storage and is redisplayed; an empty order just
                                        // follows App.CurrentTable.
                                        if (this.CurrentSalesOrder.Items.Count > 0)
                                        {
                                            App.AppPos.ChangeTableID(this.CurrentSalesOrder, target.Id);
                                            this.CurrentSalesOrder.TableID = target.Id;
                                            this.SalesOrderContainer.DisplayNew(this.CurrentSalesOrder);
                                        }
                                    }
                                    else
                                    {
                                        // The order becomes a take-out order, and setting
                                        // DialogResult closes this modal screen. If the order
                                        // could not be converted, the table keeps its status.
                                        if (ChangeToBarOrder() || this.CurrentSalesOrder.Items.Count == 0)
                                        {
                                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                        }
                                        else
                                        {
                                            usedTable.TableStatus = keepStatus;
                                            usedTable.TableStausID = (int)keepStatus;
                                            App.AppPos.SaveTableStatus(usedTable);
                                        }
                                    }
                                }
                                // The selection form is disposed here on every path except the
                                // cancel path, which disposes it itself before returning.
                                selectFrm.Dispose();
                            }
                        }
                        break;
                    case "MergeTable":
                        #region Merge

                        // Any exception during the merge is swallowed and ends the handler without
                        // a message.
                        try
                        {
                            if (App.CurrentTable != null)
                            {
                                // Here the current table is the merge target and the table picked
                                // in the dialog is the source. The prompt puts the prefix on both
                                // names, for example "Table#:B2-->Table#:A1".
                                UsedTable targetTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                                if (targetTable != null)
                                {
                                    FrmSelectTable selectFrm = new FrmSelectTable(this.CurrentSalesOrder);
                                    selectFrm.SelectTable = App.CurrentTable;
                                    selectFrm.IsHasOrder = 2;
                                    if (selectFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // The audit user is the managing user when Obj has one,
                                        // otherwise the logged-in user.
                                        int userID = Obj.ManageUser != null ? Obj.ManageUser.Id : App.CurrentUser.Id;
                                        Table sourceTable = selectFrm.SelectTable;
                                        UsedTable sourceUsedTable = App.MonkeyUsedTable.Get(sourceTable.Id);
                                        string hallInfo = BELVANIA.Language.Get("TableNumberName", "Table#:");
                                        StringBuilder textInfo = new StringBuilder();
                                        textInfo.AppendFormat("{0}{1}-->{0}{2}", hallInfo, sourceTable.Name, App.CurrentTable.Name);
                                        textInfo.AppendLine();
                                        textInfo.AppendLine();
                                        textInfo.AppendLine(BELVANIA.Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?"));
                                        InfoForm form = new InfoForm(BELVANIA.Language.Get("MergeTable", "Merge Table"), textInfo.ToString(), InformationType.WarnAndConfirm);
                                        form.TopMost = true;
                                        if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                        {
                                            selectFrm.Dispose();
                                            form.Dispose();
                                            return;
                                        }
                                        form.Dispose();
                                        // Everything below runs only when MergeOrder reports
                                        // success. The current order is then re-read by its server
                                        // and Id so that the merged items appear on screen.
                                        if (App.MultipleEngine.MergeOrder(sourceUsedTable, targetTable, userID))
                                        {
                                            this.CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                                            this.SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                            AuditLog.AuditLog log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, userID, BELVANIA.Language.Get("MergeTable", "Merge Table"), sourceUsedTable.SalesOrderID, Guid.Empty, 0m);
                                            log.TopMost = true;
                                            // The format arguments are used by index, not in the
                                            // order they are listed: {6} and {7} are the table
                                            // names and {0} is the target's terminal number.
                                            // Reordering the argument list therefore changes the
                                            // logged text.
                                            log.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", targetTable.TerminalNumber, sourceUsedTable.TerminalNumber, sourceUsedTable.TableID, sourceUsedTable.SalesOrderID, targetTable.TableID, targetTable.SalesOrderID, sourceTable.Name, App.CurrentTable.Name));
                                            // A second entry, with log type 2, records the target
                                            // order's Id.
                                            log = new BELVANIA.AuditLog.AuditLog(2, userID, BELVANIA.Language.Get("MergeTable", "Merge Table"), targetTable.SalesOrderID, Guid.Empty, 0m);
                                            log.TopMost = true;
                                            log.SaveAuditLog(string.Format("移台# {0} ", targetTable.SalesOrderID));
                                            // Only the source record's status Id is zeroed and
                                            // saved, which frees the source table; the target
                                            // keeps its status.
                                            sourceUsedTable.TableStausID = 0;
                                            App.AppPos.SaveTableStatus(sourceUsedTable);
                                            // Raises the engine's UDP refresh flag after the
                                            // source table is freed.
                                            App.MultipleEngine.UDP.IsRefresh = true;
                                            log.Dispose();
                                        }
                                    }
                                    selectFrm.Dispose();
                                }
                            }
                        }
                        catch
                        {
                            return;
                        }
                        #endregion
                        break;
                    case "SplitBill":
                        // Split bill and item move reuse the existing button handlers and pass
                        // null for sender and event arguments.
                        this.btnSplit_Click(null, null);
                        break;
                    case "MoveItem":

                        this.btnItemMoveItem_Click(null, null);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Converts the current order into a take-out and reports success. It returns false on an
        /// empty order or when no connectable take-out terminal exists. Otherwise it fetches a
        /// ticket number from that terminal and uses it as the Id of both App.CurrentTable and the
        /// order, sets the delivery fields, saves the order, registers a take-out record and
        /// empties the local item list. The move handler closes the screen when this returns true.
        /// </summary>
        private bool ChangeToBarOrder()
        {
            if (CurrentSalesOrder.Items.Count == 0)
            {
                return false;
            }
            Terminal terminal = this.GetTerminal();
            if (terminal == null)
            {
                return false;
            }
            TakeOutBusiness take = new TakeOutBusiness();
            take.ConnectString = terminal.TerminalNumber;
            // The shared order note is reset before the ticket is fetched, and is later copied
            // into the take-out record's Note.
            Cache.OrderNote = string.Empty;
            App.CurrentTakeOut = take.GetTicketNumber(_OrderType);
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
            // A missing customer, or one whose ID is Guid.Empty, opens the BarUser dialog. After
            // OK, the order takes App.CurrentDeliveryCustomer when its ID differs from the order's
            // CustomerID. The inner item check always passes here because the method already
            // returned on an empty order.
            if (CurrentSalesOrder.Customer == null || CurrentSalesOrder.Customer.ID == Guid.Empty)
            {
                BarUser ff = new BarUser();
                if (ff.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        if ((App.CurrentDeliveryCustomer != null) && CurrentSalesOrder.CustomerID != App.CurrentDeliveryCustomer.ID)
                        {
                            this.CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                            this.CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                        }
                    }
                }
                ff.Dispose();
            }
            // The ticket number replaces the table Id, the dispatch type becomes Delivery with
            // type Id 4, the cost centre becomes 3 and the lock is cleared. The order is stored
            // through Instruction.Order before the take-out record is built.
            CurrentSalesOrder.TableID = App.CurrentTakeOut.TicketNumber;
            CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.Delivery;
            CurrentSalesOrder.OrderDispatchTypeID = 4;
            CurrentSalesOrder.CostCentreID = 3;
            CurrentSalesOrder.LockStatus = 0;
            new BELVANIA.Instruction.Order().Update(CurrentSalesOrder);

            // The form's CurrentTakeOut is filled from the ticket just fetched, the order Id, the
            // current time, App.PickupTime, _OrderType and the terminal number, then added through
            // the engine.
            CurrentTakeOut.TicketNumber = App.CurrentTakeOut.TicketNumber;
            CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
            CurrentTakeOut.OrderTime = System.DateTime.Now;
            CurrentTakeOut.PickupTime = App.PickupTime;
            CurrentTakeOut.OrderType = _OrderType;
            CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
            CurrentTakeOut.Note = Cache.OrderNote;
            if (!(App.CurrentDeliveryCustomer == null))
            {
                CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            // The customer ID is copied only when a delivery customer is set; otherwise the record
            // keeps its existing value.
            App.MultipleEngine.TakeOutAdd(CurrentTakeOut);

            // Once the order is stored under the ticket, the local items are emptied.
            CurrentSalesOrder.Items.Clear();
            return true;
        }
        /// <summary>
        /// Returns the engine's take-out terminal only when it exists and is connectable. An
        /// unreachable terminal also shows a POS error that names its terminal number, and both
        /// failure cases return null.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
            if (terminal == null)
            {
                return null;
            }
            else if (!terminal.Connectable)
            {
                App.POSError(string.Format(BELVANIA.Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again.")
                    , terminal.TerminalNumber));
                return null;
            }
            return terminal;
        }

        /// <summary>
        /// When ManagmentUsePasswordEnabled is set (true by default), a user authorised for
        /// "Managment" is required, and a null result from the auth form aborts the handler.
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("ManagmentUsePasswordEnabled", true))
            {
                BELVANIA.Business.User user = FrmOperationAuth.GetUser("Managment");
                if (null == user)
                {
                    return;
                }
            }
            int tableID = 0;
            if (App.CurrentTable != null)
            {
                tableID = App.CurrentTable.Id;
            }

            try
            {
                // The handed-back order is cleared first, so a non-null value after the panel
                // closes means the panel chose an order to load on this screen.
                App.CurrentHandleSalesOrder = null;
                ManagePanel frm = new BELVANIA.ValnoLor.ManagePanel(Obj);
                frm.IsFull = true;
                frm.ShowDialog();
                // The panel's background image is disposed on its own with errors ignored, and any
                // exception from the panel itself is swallowed by the outer catch.
                try
                {
                    if (frm.BackgroundImage != null)
                    {
                        frm.BackgroundImage.Dispose();
                        frm.BackgroundImage = null;
                    }
                }
                catch
                {
                }
                frm.Dispose();
                frm = null;
            }
            catch
            {
            }
            // A handed-back order replaces the current one, and the table text and order display
            // are refreshed for it.
            if (App.CurrentHandleSalesOrder != null)
            {
                this.CurrentSalesOrder = App.CurrentHandleSalesOrder;
                this.ShowTableNumber();
                this.SalesOrderContainer.SetSalesOrder(App.CurrentHandleSalesOrder);
            }
        }

        /// <summary>
        /// Runs the delivery handler first and only then sets _OrderType to 3. The new type
        /// therefore applies to later ticket requests, not to anything done during that call.
        /// </summary>
        private void btnTakeOut_Click(object sender, System.EventArgs e)
        {
            btnDelivery_Click(sender, e);
            _OrderType = 3;
        }
        /// <summary>
        /// Chooses between two modes by the QuickMeal.TakeOut.Mode setting, which defaults to
        /// "Simple". "List", matched case-insensitively, opens a take-out list with the current
        /// order set aside; any other value toggles take-away on the current order.
        /// </summary>
        private void btnDelivery_Click(System.Object sender, System.EventArgs e)
        {
            if (AppConfiguration.GetValue("QuickMeal.TakeOut.Mode", "Simple").Equals("List", StringComparison.CurrentCultureIgnoreCase))
            {
                App.OrderDispatchMode = DispatchMode.List;
                // old is the same object as CurrentSalesOrder, so its items are copied to a
                // separate list before the object is emptied for the list dialog. Afterwards, the
                // items, the table and the normal dispatch mode are put back.
                SalesOrder old = CurrentSalesOrder;
                List<SalesOrderItem> oldItems = new List<SalesOrderItem>();
                foreach (SalesOrderItem oldItem in CurrentSalesOrder.Items)
                {
                    oldItems.Add(oldItem);
                }
                Table oldTable = App.CurrentTable;
                CurrentSalesOrder.Items.Clear();
                App.CurrentTable = null;
                // OrderStyle 9 opens the reservation list; every other style opens the take-out
                // list.
                if (App.OrderStyle == 9)
                {

                    BELVANIA.TakeOut.ReservationList frm = new BELVANIA.TakeOut.ReservationList();
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                {
                    BELVANIA.TakeOut.FrmTakeOutList frm = new BELVANIA.TakeOut.FrmTakeOutList(Obj, 1);
                    frm.ShowDialog();
                    frm.Dispose();
                }
                App.OrderDispatchMode = DispatchMode.Normal;
                CurrentSalesOrder = old;
                foreach (SalesOrderItem oldItem in oldItems)
                {
                    CurrentSalesOrder.Items.Add(oldItem);
                }
                App.CurrentTable = oldTable;
                // After the restore, the non-checkout checks and display are rerun for the
                // restored order.
                CheckNonCheckout();
                DisplayNonCheckout();
            }
            else if (CurrentSalesOrder != null)
            {
                //外卖
                if (CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway)
                {
                    TakeoutInfo = string.Empty;
                    CurrentSalesOrder.Priority = string.Empty;
                    CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.Default;
                    CurrentSalesOrder.OrderDispatchTypeID = 0;
                    btnTakeOut.BackColor = System.Drawing.Color.Empty;
                }
                else
                {
                    TakeoutInfo = "外卖";
                    CurrentSalesOrder.Priority = "外卖打包";
                    CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.TakeAway;
                    CurrentSalesOrder.OrderDispatchTypeID = 1;
                    btnTakeOut.BackColor = System.Drawing.Color.Red;
                }
                ShowOrderNum();
            }
        }

        #region 牌号号码选择
        /// <summary>
        /// Each digit label appends its own Text to TBNUM with no length limit and refreshes the
        /// button; pressing 1 and then 2 gives "12".
        /// </summary>
        private void lblTableNumber1_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber1.Text;
            ShowOrderNum();
        }
        private void lblTableNumber2_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber2.Text;
            ShowOrderNum();
        }
        private void lblTableNumber3_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber3.Text;
            ShowOrderNum();
        }
        private void lblTableNumber4_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber4.Text;
            ShowOrderNum();
        }
        private void lblTableNumber5_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber5.Text;
            ShowOrderNum();
        }
        private void lblTableNumber6_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber6.Text;
            ShowOrderNum();
        }
        private void lblTableNumber7_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber7.Text;
            ShowOrderNum();
        }
        private void lblTableNumber8_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber8.Text;
            ShowOrderNum();
        }
        private void lblTableNumber9_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber9.Text;
            ShowOrderNum();
        }
        private void lblTableNumber0_Click(object sender, System.EventArgs e)
        {
            TBNUM = TBNUM + lblTableNumber0.Text;
            ShowOrderNum();
        }

        /// <summary>
        /// Delete drops the last character, and a length of one or zero leaves an empty string.
        /// </summary>
        private void lblTableNumberDel_Click(object sender, System.EventArgs e)
        {
            if (TBNUM.Length > 1)
            {
                TBNUM = TBNUM.Substring(0, TBNUM.Length - 1);
            }
            else
            {
                TBNUM = string.Empty;
            }

            ShowOrderNum();
        }
        private void lblTableNumberOK_Click(object sender, System.EventArgs e)
        {
            // Hides the keypad. A positive QuickMealOrderNumber that differs from TBNUM replaces
            // TBNUM and is applied. Convert.ToInt32 throws when that text is not numeric.
            pnlOrderNum.Visible = false;
            if (QuickMealOrderNumber.Length > 0 && Convert.ToInt32(QuickMealOrderNumber) > 0 && QuickMealOrderNumber != TBNUM)
            {
                TBNUM = QuickMealOrderNumber;
                SetOrderNumber();
            }
            // A send that was waiting for a number is resumed once, and the flag is cleared first
            // so the send handler does not loop back here.
            if (IsSendClick)
            {
                IsSendClick = false;
                btnSendOrder_Click(null, null);
            }
        }
        private void lblTableNumberClear_Click(object sender, System.EventArgs e)
        {
            TBNUM = string.Empty;
            ShowOrderNum();
        }
        #endregion

        #region _type=0
        /// <summary>
        /// Switches to order-number mode. When already in mode 0 with automatic numbering
        /// (QuickMealAutoOrderNumber, true by default), an empty TBNUM gets a ticket from the
        /// take-out terminal, which is 0 when none is reachable, and is applied. Without automatic
        /// numbering, the keypad opens with QuickMealOrderNumber cleared.
        /// </summary>
        private void btnOrderNumber_Click(object sender, System.EventArgs e)
        {
            if (_type == 0)
            {
                // 牌号牌号牌号牌号牌号牌号牌号牌号
                if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                {
                    if (TBNUM.Length < 1)
                    {
                        TBNUM = GetOrderNumber().ToString();
                    }

                    SetOrderNumber();
                }
                else
                {
                    if (!pnlOrderNum.Visible)
                    {
                        QuickMealOrderNumber = string.Empty;
                        pnlOrderNum.Visible = true;
                    }
                }
            }
            else if (_type == 1)
            {
                //#台
                // 台转牌.
                List<SalesOrder> items = new BELVANIA.Business.SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 1);
                // Coming from table mode, the first unchecked order for the console terminal is
                // loaded, and its GuestCount becomes TBNUM.
                if (items.Count > 0)
                {
                    CurrentSalesOrder = items[0];
                    TBNUM = CurrentSalesOrder.GuestCount.ToString();
                    SetOrderNumber();
                }
                else
                {
                    // With no unchecked order, the table order is left behind. A mix of sent and
                    // unsent items stops the switch with a message and leaves the mode unchanged.
                    // Otherwise, any sent item clears the list, while all-unsent items are carried
                    // into order-number mode.
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        if (IsAddNewItem())
                        {
                            App.POSInfo("添加了新产品，尚未发送到厨房！");
                            return;
                        }
                        if (IsSent())
                        {
                            CurrentSalesOrder.Items.Clear();
                        }
                    }

                    // 牌号牌号牌号牌号牌号牌号牌号牌号
                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        if (TBNUM.Length < 1)
                        {
                            TBNUM = GetOrderNumber().ToString();
                        }

                        SetOrderNumber();
                    }
                    else
                    {
                        if (!pnlOrderNum.Visible)
                        {
                            QuickMealOrderNumber = string.Empty;
                            pnlOrderNum.Visible = true;
                        }
                    }
                }
            }
            // Each path that does not return ends here in mode 0 with the order-number button
            // highlighted; a _type outside 0 and 1 only runs this part.
            _type = 0;
            btnOrderNumber.BackColor = Color.OrangeRed;
            btnOrderNumber.ForeColor = Color.White;

            btnTableNumber.BackColor = Color.Empty;
            btnTableNumber.ForeColor = Color.Black;

            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }
        #endregion

        #region _type=1
        private void btnTableNumber_Click(object sender, System.EventArgs e)
        {
            // Leaving order-number mode applies the same guard: a mix of sent and unsent items
            // stops with a message, and sent items are cleared from the screen.
            if (_type == 0)
            {
                // 牌号转台
                if (CurrentSalesOrder.Items.Count > 0)
                {
                    if (IsAddNewItem())
                    {
                        App.POSInfo("添加了新产品，尚未发送到厨房！");
                        return;
                    }
                    if (IsSent())
                    {
                        CurrentSalesOrder.Items.Clear();
                    }
                }
            }
            TableOrderList frm = new TableOrderList();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Table table = frm.SelectTable;
                if (table != null)
                {
                    // For a table that already has an order, the local order is guarded and
                    // cleared when it is a different order. When the Ids match, the table takes
                    // the local object so its unsaved state is kept.
                    if (table.Order != null)
                    {
                        if (CurrentSalesOrder.Items.Count > 0)
                        {
                            if (table.Order.Id != CurrentSalesOrder.Id)
                            {
                                if (IsAddNewItem())
                                {
                                    App.POSInfo("添加了新产品，尚未发送到厨房！");
                                    return;
                                }
                                if (IsSent())
                                {
                                    CurrentSalesOrder.Items.Clear();
                                }
                            }
                            else
                            {
                                table.Order = CurrentSalesOrder;
                            }
                        }
                    }
                    else
                    {
                        // A free table gets a new order bound to it before it becomes current,
                        // unless unsent items are carried over to it.
                        if (CurrentSalesOrder.Items.Count > 0)
                        {
                            if (CurrentSalesOrder.TableID != table.Id)
                            {
                                if (IsAddNewItem())
                                {
                                    App.POSInfo("添加了新产品，尚未发送到厨房！");
                                    return;
                                }
                                if (IsSent())
                                {
                                    CurrentSalesOrder.Items.Clear();
                                }
                            }
                        }
                        // App.CurrentTable is set before NewOrder because SalesOrderCreate builds
                        // the new order from App.CurrentTable.
                        App.CurrentTable = table;
                        if (CurrentSalesOrder.Items.Count == 0)
                        {
                            NewOrder();
                        }
                        table.Order = CurrentSalesOrder;
                    }
                    // On either branch the table's order becomes current and the mode becomes 1.
                    // Cancelling the picker, or getting a null table, leaves the mode unchanged
                    // and only redisplays the order.
                    CurrentSalesOrder = table.Order;
                    App.CurrentTable = table;
                    // SetTableNumber writes the table into the order only when the order has
                    // items.
                    SetTableNumber();

                    _type = 1;
                    btnOrderNumber.BackColor = Color.Empty;
                    btnOrderNumber.ForeColor = Color.Black;

                    btnTableNumber.BackColor = Color.OrangeRed;
                    btnTableNumber.ForeColor = Color.White;

                    // The order-number button loses TBNUM and any take-out text and shows its bare
                    // label while table mode is active.
                    btnOrderNumber.Text = "牌号";
                    ShowTableNumber();
                }
            }
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }
        #endregion
        /// <summary>
        /// Works only in order-number mode. A non-empty order is held as a copy: the order is
        /// cloned, each item is cloned into the copy's Items, and the copy goes to the hold list.
        /// TBNUM then gets a fresh ticket, or is emptied without automatic numbering.
        /// </summary>
        private void btnHoldNext_Click(object sender, System.EventArgs e)
        {
            if (_type == 0)
            {
                // do牌号        
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    SalesOrder Deep = CurrentSalesOrder.Clone();
                    foreach (SalesOrderItem _Item in CurrentSalesOrder.Items)
                    {
                        Deep.Items.Add(_Item.Clone());
                    }
                    Program.QuickMealHold.Add(Deep);

                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        TBNUM = GetOrderNumber().ToString();
                    }
                    else
                    {
                        TBNUM = string.Empty;
                    }
                    // The order just held counts, so the list only opens when another order is
                    // also on hold. Picking one resumes it and removes it from the hold list.
                    // Cancelling, or holding a single order, starts a fresh order, resets the
                    // number and table display and disables send.
                    if (Program.QuickMealHold.Count > 1)
                    {
                        QuickMealList frm = new QuickMealList();
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            this.CurrentSalesOrder = frm.SelectSalesOrder;
                            this.SalesOrderContainer.Display(CurrentSalesOrder);
                            Program.QuickMealHold.Remove(CurrentSalesOrder);
                        }
                        else
                        {
                            NewOrder();
                            ShowTableNumber();
                            ShowOrderNum();
                            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                            InitTableNumber();
                            SetButtonStatus(CurrentSalesOrder, null);
                            btnSendOrder.Enabled = false;
                        }
                    }
                    else
                    {
                        NewOrder();
                        ShowTableNumber();
                        ShowOrderNum();
                        SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                        InitTableNumber();
                        SetButtonStatus(CurrentSalesOrder, null);
                        btnSendOrder.Enabled = false;
                    }
                }
                else if (Program.QuickMealHold.Count > 0)
                {
                    QuickMealList frm = new QuickMealList();
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.CurrentSalesOrder = frm.SelectSalesOrder;
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                        Program.QuickMealHold.Remove(CurrentSalesOrder);
                    }
                }
            }

        }
        #endregion

        #region function
        /// <summary>
        /// Starts a blank order. It clears the take-out marker, attaches a customer created from
        /// Guid.Empty, creates the order for App.CurrentTable and hands it to every panel, the
        /// button state and _QuickOrder so they all work on the same object.
        /// </summary>
        private void NewOrder()
        {
            btnTakeOut.BackColor = Color.Empty;
            TakeoutInfo = string.Empty;
            App.CurrentDeliveryCustomer = new BELVANIA.Business.Customer().NewCustomer(System.Guid.Empty);
            SalesOrder newOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
            CurrentSalesOrder = newOrder;
            newOrder.Customer = App.CurrentDeliveryCustomer;
            newOrder.CustomerID = App.CurrentDeliveryCustomer.ID;

            this.CategoryContainer.RefreshOrder(newOrder);
            this.ProductCustContainer.RefreshOrder(newOrder);
            RelatedProductPaneContainer.RefreshOrder(newOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            SetButtonStatus(CurrentSalesOrder, null);
            _QuickOrder.RefreshOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Returns true when any item not flagged as deleted has been sent to the kitchen, and
        /// false for an empty list.
        /// </summary>
        private bool IsSent()
        {
            bool result = false;
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (!item.FlagBeDeleted)
                {
                    if (item.FlagSentToKitchen)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the non-deleted items include both sent and unsent ones. Sent
        /// then unsent returns true at the second item, while all-unsent or all-sent lists return
        /// false.
        /// </summary>
        private bool IsAddNewItem()
        {
            bool result = false;
            bool sent = false;
            bool noSend = false;
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (!item.FlagBeDeleted)
                {
                    if (item.FlagSentToKitchen)
                    {
                        sent = true;
                    }
                    else
                    {
                        noSend = true;
                    }
                    if (sent && noSend)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For an order with items and a non-empty TBNUM, parses TBNUM into GuestCount and zeroes
        /// the table Id; "12" gives GuestCount 12 and TableID 0. App.CurrentTable's Id and name are
        /// cleared in every case, so it must not be null, and the table button then shows its bare
        /// label.
        /// </summary>
        private void SetOrderNumber()
        {
            if (CurrentSalesOrder.Items.Count > 0 && TBNUM.Length > 0)
            {
                CurrentSalesOrder.GuestCount = Convert.ToInt32(TBNUM);
                CurrentSalesOrder.TableID = 0;
            }
            App.CurrentTable.Id = 0;
            App.CurrentTable.Name = string.Empty;
            ShowOrderNum();
            ShowTableNumber();
        }
        /// <summary>
        /// Mirrors SetOrderNumber. An order with items and a positive current table gets GuestCount
        /// 0 and that table's Id and object.
        /// </summary>
        private void SetTableNumber()
        {
            if (CurrentSalesOrder.Items.Count > 0 && App.CurrentTable != null && App.CurrentTable.Id > 0)
            {
                CurrentSalesOrder.GuestCount = 0;
                CurrentSalesOrder.TableID = App.CurrentTable.Id;
                CurrentSalesOrder.RelatedTable = App.CurrentTable;
            }
            ShowOrderNum();
            ShowTableNumber();
        }
        private void ShowOrderNum()
        {
            // Trim removes the spaces left by an empty TBNUM or TakeoutInfo, so both empty leave
            // just the label.
            btnOrderNumber.Text = ("牌号 " + TBNUM + " " + TakeoutInfo).Trim();
        }
        /// <summary>
        /// Requests a ticket for _OrderType from the take-out terminal and stores it in
        /// App.CurrentTakeOut. It returns 0 when no connectable terminal exists, so callers then
        /// set TBNUM to "0".
        /// </summary>
        private int GetOrderNumber()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                return 0;
            }
            TakeOutBusiness take = new TakeOutBusiness();
            take.ConnectString = terminal.TerminalNumber;
            App.CurrentTakeOut = take.GetTicketNumber(_OrderType);

            return App.CurrentTakeOut.TicketNumber;
        }
        /// <summary>
        /// Confirms that the active mode has a usable number and returns false when the caller
        /// should stop. In mode 0, a leading "0" is added so an empty TBNUM parses as 0, while "12"
        /// becomes "012", which is 12.
        /// </summary>
        private bool CheckNumber()
        {
            if (_type == 0)
            {
                int NumberTemp = Convert.ToInt32(string.Format("0{0}", TBNUM));
                // Below 1, automatic numbering fetches and applies a ticket and succeeds;
                // otherwise the keypad opens and the check fails. A valid number is re-applied
                // only when it differs from GuestCount.
                if (NumberTemp < 1)
                {
                    // 牌号牌号牌号牌号牌号牌号牌号牌号
                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        TBNUM = GetOrderNumber().ToString();
                        SetOrderNumber();
                        return true;
                    }
                    else
                    {
                        if (!pnlOrderNum.Visible)
                        {
                            QuickMealOrderNumber = string.Empty;
                            pnlOrderNum.Visible = true;
                        }
                    }
                }
                else
                {
                    if (NumberTemp != CurrentSalesOrder.GuestCount)
                    {
                        SetOrderNumber();
                    }
                    return true;
                }
                return false;
            }
            else if (_type == 1)
            {
                // 台号台号台号台号台号台号台号台号
                if (CurrentSalesOrder.TableID < 1)
                {
                    TableOrderList frm = new TableOrderList();
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Table table = frm.SelectTable;
                        if (table != null)
                        {
                            App.CurrentTable = table;
                            if (table.Order != null)
                            {
                                if (table.Order.Id != CurrentSalesOrder.Id)
                                {
                                    App.CurrentTable.Id = 0;
                                    App.POSInfo("此台已有订单,请选别的台！");
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                SetTableNumber();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shows the table name only for a positive Id. As a side effect, a non-empty order takes
        /// that Id as its TableID.
        /// </summary>
        private void ShowTableNumber()
        {
            string info = (App.CurrentTable.Id > 0) ? App.CurrentTable.Name : string.Empty;
            btnTableNumber.Text = ("台号  " + info).Trim();
            if (App.CurrentTable.Id > 0 && CurrentSalesOrder.Items.Count > 0)
            {
                CurrentSalesOrder.TableID = App.CurrentTable.Id;
            }
        }
        /// <summary>
        /// Resets the screen to order-number mode. It loads the first unchecked order when one
        /// exists, fetches a ticket for an empty TBNUM under automatic numbering, and applies the
        /// number. With no unchecked order, the current order stays.
        /// </summary>
        private void InitTableNumber()
        {
            List<SalesOrder> items = new BELVANIA.Business.SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 1);
            if (items.Count > 0)
            {
                CurrentSalesOrder = items[0];
                TBNUM = CurrentSalesOrder.GuestCount.ToString();
            }
            if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
            {
                // 牌号牌号牌号牌号牌号牌号牌号牌号
                if (TBNUM.Length < 1)
                {
                    TBNUM = GetOrderNumber().ToString();
                }
            }

            _type = 0;
            btnOrderNumber.BackColor = Color.OrangeRed;
            btnOrderNumber.ForeColor = Color.White;

            btnTableNumber.BackColor = Color.Empty;
            btnTableNumber.ForeColor = Color.Black;
            SetOrderNumber();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }
        #endregion
        private void btnBarExit_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on this modal form closes it with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK; //关闭窗口 
        }

        private void btnCustomer_Click(object sender, EventArgs e)
        {
            BELVANIA.Customers.FrmCustomerCard ff = new BELVANIA.Customers.FrmCustomerCard();
            ff.ShowDialog();
        }
        /// <summary>
        /// Releases the designer's component container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
