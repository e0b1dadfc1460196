/*
 * Drives the quick-meal POS form's function menu, management panel, take-out switch and its
 * order-number and table-number controls. The form works in two modes held in _type: 0 labels an
 * order with a number kept in TBNUM and stored in the order's GuestCount, and 1 ties the order to
 * the table in App.CurrentTable. Function-menu actions move or merge the current table through
 * App.MultipleEngine and App.AppPos, or turn a table order into a take-out order with a fresh
 * ticket number. SetOrderNumber and SetTableNumber write the chosen number or table into
 * CurrentSalesOrder, and ShowOrderNum and ShowTableNumber then paint TBNUM, TakeoutInfo and the
 * table name onto the two mode buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;
using BELVANIA.Forms.Controls;
using BELVANIA.Model;
using BELVANIA.Reservation.Business;
using BELVANIA.ValnoLor;
using BELVANIA.AuditLog;
using BELVANIA.TakeOut;
using BELVANIA.Instruction;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormQuickMeal : Form
    {
        #region Function

        /// <summary>
        /// Shows the Function dialog and acts on its Action string only when it returns OK; an
        /// action not listed below does nothing. MoveTable and MergeTable need both
        /// App.CurrentTable and a used-table record for it, and otherwise return without any
        /// message.
        /// </summary>
        private void btnFunc_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnFunc_Click");
            
            Function f = new Function();
            if (f.ShowDialog() == DialogResult.OK)
            {
                switch (f.Action)
                {
                    case "MoveTable":
                        if (App.CurrentTable != null)
                        {
                            // t is the used-table record of the current table; its status and
                            // sales order are what the move or merge works on.
                            var t = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                            if (t != null)
                            {
                                using (var frm = new FrmSelectTable(CurrentSalesOrder))
                                {
                                    frm.SelectTable = App.CurrentTable;
                                    // The selection dialog gets 1 here and 2 in the merge branch
                                    // below, with the current table preselected.
                                    frm.IsHasOrder = 1;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        var msg = string.Empty;
                                        var tb = frm.SelectTable;
                                        // A target with Id 0 or less means no real table was
                                        // picked. Its name is blanked and no prefix is used, so
                                        // the prompt reads "12-->" instead of, say,
                                        // "Table#:12-->15", and the order is later turned into a
                                        // take-out order.
                                        if (tb.Id > 0)
                                        {
                                            msg = Language.Get("TableNumberName", "Table#:");
                                        }
                                        else
                                        {
                                            tb.Name = string.Empty;
                                        }
                                        var sb = new StringBuilder();
                                        sb.AppendFormat("{0}{1}-->{2}", msg, App.CurrentTable.Name, tb.Name);
                                        sb.AppendLine();
                                        sb.AppendLine();
                                        sb.AppendLine(Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));
                                        using (var info = new InfoForm(Language.Get("MoveTable", "Move Table"), sb.ToString(), InformationType.WarnAndConfirm))
                                        {
                                            info.TopMost = true;
                                            // Cancelling the confirmation returns before anything
                                            // is changed, so table status and order stay as they
                                            // were.
                                            if (info.ShowDialog() == DialogResult.Cancel)
                                            {
                                                frm.Dispose();
                                                info.Dispose();
                                                return;
                                            }
                                        }
                                        // The old status is kept before the record is reset to
                                        // Empty and handed to MoveUsedTable, so it can be put back
                                        // either on the target table or on the original table when
                                        // the take-out conversion fails.
                                        var status = t.TableStatus;
                                        t.TableStatus = TableStaus.Empty;
                                        t.TableStausID = 0;
                                        App.MultipleEngine.MoveUsedTable(t);
                                        // For a real target the same record is reused with the new
                                        // TableID and the saved status; the order's own table id
                                        // is only rewritten, and the order redrawn, when it has
                                        // items.
                                        if (tb.Id > 0)
                                        {
                                            t.TableID = tb.Id;
                                            t.TableStatus = status;
                                            t.TableStausID = (int)status;
                                            App.AppPos.SaveTableStatus(t);
                                            App.CurrentTable = tb;
                                            if (CurrentSalesOrder.Items.Count > 0)
                                            {
                                                App.AppPos.ChangeTableID(CurrentSalesOrder, tb.Id);
                                                CurrentSalesOrder.TableID = tb.Id;
                                                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                            }
                                        }
                                        else
                                        {
                                            // No target table: the order becomes a take-out order,
                                            // and on success the form closes with OK; on failure
                                            // the saved status is written back to the original
                                            // table.
                                            if (ChangeToBarOrder())
                                            {
                                                DialogResult = DialogResult.OK;
                                            }
                                            else
                                            {
                                                t.TableStatus = status;
                                                t.TableStausID = (int)status;
                                                App.AppPos.SaveTableStatus(t);
                                            }
                                        }                                        
                                    }
                                    frm.Dispose();
                                }
                            }
                        }
                        break;
                    case "MergeTable":
                        try
                        {
                            if (App.CurrentTable != null)
                            {
                                var t = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                                if (t != null)
                                {
                                    using (var frm = new FrmSelectTable(CurrentSalesOrder))
                                    {
                                        frm.SelectTable = App.CurrentTable;
                                        frm.IsHasOrder = 2;
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            //移台
                                            int userid = Obj.ManageUser != null ? Obj.ManageUser.Id : App.CurrentUser.Id;
                                            // In a merge the table picked in the dialog is the
                                            // source, and its order is folded into the current
                                            // table's record t, so the prompt reads
                                            // source-->current, for example "Table#:5-->Table#:8".
                                            Table sourceTable = frm.SelectTable;
                                            UsedTable sourceUsedTable = App.MonkeyUsedTable.Get(sourceTable.Id);
                                            string msg = Language.Get("TableNumberName", "Table#:");
                                            StringBuilder sb = new StringBuilder();
                                            sb.AppendFormat("{0}{1}-->{0}{2}", msg, sourceTable.Name, App.CurrentTable.Name);
                                            sb.AppendLine();
                                            sb.AppendLine();
                                            sb.AppendLine(Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?"));
                                            InfoForm aform = new InfoForm(Language.Get("MergeTable", "Merge Table"), sb.ToString(), InformationType.WarnAndConfirm);
                                            aform.TopMost = true;
                                            if (aform.ShowDialog() == DialogResult.Cancel)
                                            {
                                                frm.Dispose();
                                                aform.Dispose();
                                                return;
                                            }
                                            aform.Dispose();
                                            // userid is the managing user's id when Obj has one,
                                            // else the current user's, and is used for the merge
                                            // and both audit entries. On success the current order
                                            // is reloaded with its details from its server so the
                                            // merged items show, the source table's status id is
                                            // reset to 0 and saved, and the engine's UDP IsRefresh
                                            // flag is set; on failure nothing else changes.
                                            if (App.MultipleEngine.MergeOrder(sourceUsedTable, t, userid))
                                                {
                                                    CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                                                    SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                                    var audit = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, userid, Language.Get("MergeTable", "Merge Table"), sourceUsedTable.SalesOrderID, Guid.Empty, 0);
                                                    audit.TopMost = true;
                                                    // The placeholders do not follow the argument order:
                                                    // {6} and {7} are the source and current table
                                                    // names, while {0}–{5} are terminal numbers, table
                                                    // ids and sales order ids.
                                                    audit.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} "
                                                        , t.TerminalNumber, sourceUsedTable.TerminalNumber, sourceUsedTable.TableID, sourceUsedTable.SalesOrderID, t.TableID
                                                        , t.SalesOrderID, sourceTable.Name, App.CurrentTable.Name));

                                                    // The second entry uses the CancelOrder log type and
                                                    // is recorded against the current table's sales
                                                    // order id.
                                                    audit = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, userid, Language.Get("MergeTable", "Merge Table"), t.SalesOrderID, Guid.Empty, 0);
                                            audit.TopMost = true;
                                            audit.SaveAuditLog(string.Format("移台# {0} ", t.SalesOrderID));
                                            sourceUsedTable.TableStausID = 0;
                                            App.AppPos.SaveTableStatus(sourceUsedTable);
                                            App.MultipleEngine.UDP.IsRefresh = true;
                                            audit.Dispose();
                                            }                                            
                                        }
                                        frm.Dispose();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the merge is shown as a POS error message and the
                            // handler then ends normally.
                            App.POSError(ex.Message);
                        }
                        break;
                    case "SplitBill":
                        // The other actions reuse existing button handlers, passing null for
                        // sender and args.
                        btnSplit_Click(null, null);
                        break;
                    case "MoveItem":
                        btnItemMoveItem_Click(null, null);
                        break;
                    case "Language":
                        btnLanguage_Click(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Turns the current order into a take-out order and returns false without changing
        /// anything when the order has no items or no connectable take-out terminal is found. The
        /// ticket number fetched for _OrderType replaces both App.CurrentTable.Id and the order's
        /// TableID, so the ticket number takes the table id's place.
        /// </summary>
        bool ChangeToBarOrder()
        {
            if (CurrentSalesOrder.Items.Count == 0)
            {
                return false;
            }
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                return false;
            }
            TakeOutBusiness takeOut = new TakeOutBusiness();
            takeOut.ConnectString = terminal.TerminalNumber;
            // Cache.OrderNote is cleared before the customer dialog and read back into the
            // take-out record further down.
            Cache.OrderNote = string.Empty;
            App.CurrentTakeOut = takeOut.GetTicketNumber(_OrderType);
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
            // An order with no customer, or one with an empty Guid, opens the BarUser dialog;
            // after OK the chosen App.CurrentDeliveryCustomer is copied onto the order only when
            // it differs from the order's current CustomerID.
            if (CurrentSalesOrder.Customer == null || CurrentSalesOrder.Customer.ID == Guid.Empty)
            {
                BarUser user = new BarUser();
                if (user.ShowDialog() == DialogResult.OK)
                {
                    if (CurrentSalesOrder.Items.Count > 0 && App.CurrentDeliveryCustomer != null && CurrentSalesOrder.CustomerID != App.CurrentDeliveryCustomer.ID)
                    {
                        CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                        CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                }
                user.Dispose();
            }
            // The order is marked as take-out with dispatch type id 4 and cost centre 3, unlocked,
            // and saved through Order.Update before the take-out record is filled in.
            CurrentSalesOrder.TableID = App.CurrentTakeOut.TicketNumber;
            CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.TakeOut;
            CurrentSalesOrder.OrderDispatchTypeID = 4; //外卖
            CurrentSalesOrder.CostCentreID = 3;
            CurrentSalesOrder.LockStatus = 0;
            Order order = new Order();
            order.Update(CurrentSalesOrder);
            CurrentTakeOut.TicketNumber = App.CurrentTakeOut.TicketNumber;
            CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
            CurrentTakeOut.OrderTime = DateTime.Now;
            CurrentTakeOut.PickupTime = App.PickupTime;
            CurrentTakeOut.OrderType = _OrderType;
            CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
            CurrentTakeOut.Note = Cache.OrderNote;
            if (App.CurrentDeliveryCustomer != null)
            {
                CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            App.MultipleEngine.TakeOutAdd(CurrentTakeOut);
            // Items are cleared only after the order has been saved and the take-out record
            // registered, which leaves the form holding an empty order.
            CurrentSalesOrder.Items.Clear();
            return true;
        }

        /// <summary>
        /// Returns the take-out terminal or null. A missing terminal gives null with no message,
        /// while a terminal that exists but is not connectable is reported by its number before
        /// null is returned.
        /// </summary>
        Terminal GetTerminal()
        {
            Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
            if (terminal == null)
            {
                return null;
            }
            if (!terminal.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), terminal.TerminalNumber));
                return null;
            }
            return terminal;
        }

        /// <summary>
        /// ActionType is 1 while the management panel is open and set back to 0 on both exit paths.
        /// When ManagmentUsePasswordEnabled is on (its default is true), FrmOperationAuth must
        /// return a user before the panel opens.
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnManage_Click");

            ActionType = 1;
            if (AppConfiguration.GetValue("ManagmentUsePasswordEnabled", true))
            {
                var user = FrmOperationAuth.GetUser("Managment");
                if(user == null)
                {
                    ActionType = 0;
                    return;
                }
            }
            int tableId = 0;
            if (App.CurrentTable != null)
            {
                tableId = App.CurrentTable.Id;
            }
            try
            {
                // CurrentHandleSalesOrder is cleared before the panel opens, so a non-null value
                // afterwards means the panel handed back an order, which then replaces
                // CurrentSalesOrder.
                App.CurrentHandleSalesOrder = null;
                ManagePanel frmManage = new ManagePanel(Obj);
                frmManage.IsFull = true;
                frmManage.ShowDialog();
                try
                {
                    // The background image is disposed explicitly and any failure doing so is
                    // ignored; after that InitTableNumber reloads the order-number state, and an
                    // exception from the panel or the reload is swallowed by the outer catch.
                    if (frmManage.BackgroundImage != null)
                    {
                        frmManage.BackgroundImage.Dispose();
                        frmManage.BackgroundImage = null;
                    }
                }
                catch
                { }
                frmManage.Dispose();
                frmManage = null;
                InitTableNumber();
            }
            catch
            { }
            if (App.CurrentHandleSalesOrder != null)
            {
                CurrentSalesOrder = App.CurrentHandleSalesOrder;
                ShowTableNumber();
            }
            // OrderStyle is left at 8 after management; the take-out handler below opens the
            // reservation list only when it is 9.
            App.OrderStyle = 8;
            ActionType = 0;
        }

        /// <summary>
        /// The timer is paused for the whole handler. The setting QuickMeal.TakeOut.Mode (default
        /// "Simple") picks the behaviour: "List", in any letter case, opens a list form, and any
        /// other value toggles the current order between take-away and dine-in.
        /// </summary>
        private void btnTakeOut_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnTakeOut_Click");
            timer.Stop();
            if (AppConfiguration.GetValue("QuickMeal.TakeOut.Mode", "Simple").Equals("List", StringComparison.CurrentCultureIgnoreCase))
            {
                App.OrderDispatchMode = DispatchMode.TakeOut;
                SalesOrder so = CurrentSalesOrder;
                List<SalesOrderItem> items = new List<SalesOrderItem>(CurrentSalesOrder.Items);
                Table t = App.CurrentTable;
                // so refers to the same object as CurrentSalesOrder, so its items are kept aside and
                // put back after the list closes.
                CurrentSalesOrder.Items.Clear();
                App.CurrentTable = null;
                // OrderStyle 9 shows the reservation list and any other style the take-out list;
                // dispatch mode is TakeOut while the list is open.
                if (App.OrderStyle == 9)
                {
                    using (var frm = new ReservationList())
                    {
                        frm.ShowDialog();
                    }
                }
                else
                {
                    using (var frm = new FrmTakeOutList(Obj, 1))
                    {
                        frm.ShowDialog();
                    }
                }
                // Dispatch mode, the order, its items and the current table are restored after the
                // list closes.
                App.OrderDispatchMode = DispatchMode.Both;
                CurrentSalesOrder = so;
                CurrentSalesOrder.Items.AddRange(items);
                App.CurrentTable = t;
            }
            else
            {
                if (CurrentSalesOrder != null)
                {
                    // Take-away goes back to dine-in with type id 0, no priority and the default
                    // button colour; any other dispatch type becomes take-away with type id 1, a
                    // priority text and a red button. TakeoutInfo then shows on the order-number
                    // button through ShowOrderNum.
                    if (CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway)
                    {
                        TakeoutInfo = string.Empty;
                        CurrentSalesOrder.Priority = string.Empty;
                        CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.Dine;
                        CurrentSalesOrder.OrderDispatchTypeID = 0;
                        btnTakeOut.BackColor = Color.Empty;
                    }
                    else
                    {
                        TakeoutInfo = "打包";
                        CurrentSalesOrder.Priority = "外卖打包";
                        CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.TakeAway;
                        CurrentSalesOrder.OrderDispatchTypeID = 1;//外卖                        
                        btnTakeOut.BackColor = Color.Red;
                    }
                    ShowOrderNum();
                }
            }
            timer.Start();
        }

        /// <summary>
        /// Opens the party list as a modal dialog with the timer paused until it closes.
        /// </summary>
        private void btnDelivery_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnDelivery_Click");
            timer.Stop();
            FrmPartyList frmPartyList = new FrmPartyList();            
            frmPartyList.ShowDialog();
            timer.Start();
        }

        #region Table Number
        /// <summary>
        /// Each digit label, 1 to 9 and 0, appends its own text to TBNUM and repaints the
        /// order-number button; pressing 1 then 2 gives "12".
        /// </summary>
        private void lblTableNumber1_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber1.Text;
            ShowOrderNum();
        }

        private void lblTableNumber2_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber2.Text;
            ShowOrderNum();
        }

        private void lblTableNumber3_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber3.Text;
            ShowOrderNum();
        }

        private void lblTableNumber4_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber4.Text;
            ShowOrderNum();
        }

        private void lblTableNumber5_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber5.Text;
            ShowOrderNum();
        }

        private void lblTableNumber6_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber6.Text;
            ShowOrderNum();
        }

        private void lblTableNumber7_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber7.Text;
            ShowOrderNum();
        }

        private void lblTableNumber8_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber8.Text;
            ShowOrderNum();
        }

        private void lblTableNumber9_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber9.Text;
            ShowOrderNum();
        }

        private void lblTableNumber0_Click(object sender, EventArgs e)
        {
            TBNUM += lblTableNumber0.Text;
            ShowOrderNum();
        }

        /// <summary>
        /// Removes the last digit, so "123" becomes "12"; a single digit or an empty value leaves
        /// an empty string.
        /// </summary>
        private void lblTableNumberDel_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Hides the keypad. When QuickMealOrderNumber holds a positive number that differs from
        /// TBNUM, it replaces TBNUM and is written to the order. Pending Send, Print and Pay
        /// requests are then replayed in that order, each flag cleared before its handler is
        /// called.
        /// </summary>
        private void lblTableNumberOK_Click(object sender, EventArgs e)
        {
            pnlOrderNum.Visible = false;
            if (QuickMealOrderNumber.Length > 0 && Convert.ToInt32(QuickMealOrderNumber)>0 && QuickMealOrderNumber != TBNUM)
            {
                TBNUM = QuickMealOrderNumber;
                SetOrderNumber();
            }
            if (IsSendClick)
            {
                IsSendClick = false;
                btnSendOrder_Click(null, null);
            }
            if (IsPrintClick)
            {
                IsPrintClick = false;
                btnPrint_Click(null, null);
            }
            if (IsPayClick)
            {
                IsPayClick = false;
                btnPay_Click(null, null);
            }
        }

        private void lblTableNumberClear_Click(object sender, EventArgs e)
        {
            TBNUM = string.Empty;
            ShowOrderNum();
        }

        /// <summary>
        /// Switching is refused while the order mixes sent and unsent items. Otherwise the form
        /// enters order-number mode and cycles through the console terminal's unchecked orders with
        /// index, wrapping to the first: with 3 orders and index 3, index resets to 0, li[0] is
        /// shown, index becomes 1 and TakeoutInfo reads "1/3".
        /// </summary>
        private void btnOrderNumber_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnOrderNumber_Click");
            if (CurrentSalesOrder.Items.Count > 0 && IsAddNewItem())
            {
                App.POSInfo("添加了新产品，尚未发送到厨房！");
            }
            else
            {
                App.CurrentTable.Id = 0;
         
                List<SalesOrder> li = new SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 1);
                TakeoutInfo = "";
                if (li != null && li.Count > 0)
                {
                    if (index >= li.Count)
                    {
                        index = 0;
                    }
                    CurrentSalesOrder = li[index++];
                    // The order number lives in GuestCount, so it is copied back into TBNUM for
                    // display.
                    TBNUM = CurrentSalesOrder.GuestCount.ToString();
                    if (li.Count > 1)
                    {
                        TakeoutInfo = string.Format("{0}/{1}", index, li.Count);
                    }
                }
                else
                {
                    // With no pending order, auto numbering (QuickMealAutoOrderNumber, default
                    // true) fetches a number only when TBNUM is empty; with it off, the keypad
                    // opens with QuickMealOrderNumber cleared. A new order is then created in
                    // either case.
                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        if (TBNUM.Length < 1)
                        {
                            TBNUM = GetOrderNumber().ToString();
                        }
                    }
                    else
                    {
                        if (!pnlOrderNum.Visible)
                        {
                            QuickMealOrderNumber = string.Empty;
                            pnlOrderNum.Visible = true;
                        }
                    }
                    NewOrder();
                }
                // Order-number mode is marked by highlighting its button and resetting the table
                // button's colours.
                SetOrderNumber();
                _type = 0;
                btnOrderNumber.BackColor = Color.OrangeRed;
                btnOrderNumber.ForeColor = Color.White;
                btnTableNumber.BackColor = Color.Empty;
                btnTableNumber.ForeColor = Color.Black;
                RefreshOrder();
                ShowOrderNum();
                ShowTableNumber();
            }
        }

        /// <summary>
        /// The same unsent-items guard applies when an order exists. The table picked in
        /// TableOrderList becomes current and its existing order is loaded, or a new order is
        /// created and attached to it; the form then enters table mode. Cancel or no selection
        /// changes nothing.
        /// </summary>
        private void btnTableNumber_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnTableNumber_Click");
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Items.Count > 0 && IsAddNewItem())
                {
                    App.POSInfo("添加了新产品，尚未发送到厨房！");
                    return;
                }
            }
            TableOrderList frm = new TableOrderList();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Table t = frm.SelectTable;
                if (t != null)
                {
                    App.CurrentTable = t;
                    if (t.Order != null)
                    {
                        CurrentSalesOrder = t.Order;
                    }
                    else
                    {
                        NewOrder();
                        t.Order = CurrentSalesOrder;
                    }
                    SetTableNumber();
                    _type = 1;
                    btnOrderNumber.BackColor = Color.Empty;
                    btnOrderNumber.ForeColor = Color.Black;
                    btnTableNumber.BackColor = Color.OrangeRed;
                    btnTableNumber.ForeColor = Color.White;
                    ShowTableNumber();
                    RefreshOrder();
                }
            }
        }
        #endregion

        /// <summary>
        /// Acts only in order-number mode. An order with items is held as a full clone in
        /// Program.QuickMealHold unless one with the same Id is already held, and a fresh order
        /// replaces it with a new number (an empty one when auto numbering is off) and sending
        /// disabled. An empty order instead lets a held order be picked, removed from the list and
        /// resumed.
        /// </summary>
        private void btnHoldNext_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnHoldNext_Click");
            if (_type == 0)
            {
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    if (!Program.QuickMealHold.Exists(d => d.Id == CurrentSalesOrder.Id))
                    {
                        SalesOrder so = CurrentSalesOrder.CloneAll();
                        Program.QuickMealHold.Add(so);
                    }
                    bool isHold = true;
                    if (isHold)
                    {
                        if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                        {
                            TBNUM = GetOrderNumber().ToString();
                        }
                        else
                        {
                            TBNUM = string.Empty;
                        }
                        NewOrder();
                        SetOrderNumber();
                        ShowTableNumber();
                        ShowOrderNum();
                        RefreshOrder();
                        SetButtonStatus(CurrentSalesOrder, null);
                        btnSendOrder.Enabled = false;
                    }
                }
                else if (Program.QuickMealHold.Count > 0)
                {
                    QuickMealList frm = new QuickMealList();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.SelectSalesOrder != null)
                        {
                            Program.QuickMealHold.Remove(frm.SelectSalesOrder);
                            CurrentSalesOrder = frm.SelectSalesOrder;
                            TBNUM = CurrentSalesOrder.GuestCount.ToString();
                            ShowTableNumber();
                            ShowOrderNum();
                            RefreshOrder();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the first unchecked order of the console terminal when there is one; otherwise
        /// creates an order for App.CurrentTable with a new empty-Guid customer and the current
        /// user as cashier. In both cases the take-out colour and text are cleared and btnWx is
        /// hidden.
        /// </summary>
        private void NewOrder()
        {
            btnTakeOut.BackColor = Color.Empty;
            TakeoutInfo = string.Empty;
            SalesOrder so = null;
            var orders = new SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 1);
            if(orders == null || orders.Count == 0)
            {
                App.CurrentDeliveryCustomer = new Customer().NewCustomer(Guid.Empty);
                so = App.AppPos.SalesOrderCreate(App.CurrentTable);
                so.Customer = App.CurrentDeliveryCustomer;
                so.CustomerID = App.CurrentDeliveryCustomer.ID;
                so.Cashier = App.CurrentUser;
                so.CashierID = App.CurrentUser.Id; 
            }
            else
            {
                so = orders[0];
                orders.RemoveAt(0);
            }

            CurrentSalesOrder = so;
            SetButtonStatus(CurrentSalesOrder, null);
            RefreshOrder();
            btnWx.Visible = false;
        }

        /// <summary>
        /// Stamps the current user as cashier on every refresh, then passes the order to the
        /// category, product, related-product, sales-order and quick-order panels;
        /// CurrentSalesOrder must not be null.
        /// </summary>
        private void RefreshOrder()
        {
            CurrentSalesOrder.Cashier = App.CurrentUser;
            CurrentSalesOrder.CashierID = App.CurrentUser.Id;
            CategoryContainer.RefreshOrder(CurrentSalesOrder);
            ProductCustContainer.RefreshOrder(CurrentSalesOrder);
            RelatedProductPaneContainer.RefreshOrder(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            _QuickOrder.RefreshOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// True as soon as one item that is not deleted has been sent to the kitchen; deleted items
        /// are skipped and an empty order gives false.
        /// </summary>
        bool IsSent()
        {
            bool isSent = false;
            foreach(SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (item.FlagBeDeleted)
                {
                    continue;
                }
                if (item.FlagSentToKitchen)
                {
                    isSent = true;
                    break;
                }
            }
            return isSent;
        }

        /// <summary>
        /// True only when the items that are not deleted include both sent and unsent ones: sent
        /// then unsent stops at the second item with true, while all sent or all unsent gives
        /// false.
        /// </summary>
        bool IsAddNewItem()
        {
            bool flag = false;
            bool isSent = false;
            bool isUnSent = false;
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (item.FlagBeDeleted)
                {
                    continue;
                }
                if (item.FlagSentToKitchen)
                {
                    isSent = true;
                }
                else
                {
                    isUnSent = true;
                }
                if (isSent && isUnSent)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Puts the order into number mode: App.CurrentTable is created when null, reset to Id 0
        /// with an empty name and set as the related table. A non-empty TBNUM is parsed into
        /// GuestCount and TableID is cleared, so "27" gives GuestCount 27 and TableID 0; an empty
        /// TBNUM leaves both untouched.
        /// </summary>
        void SetOrderNumber()
        {
            if (App.CurrentTable == null)
            {
                App.CurrentTable = new Table();
            }
            App.CurrentTable.Id = 0;
            App.CurrentTable.Name = string.Empty;
            CurrentSalesOrder.RelatedTable = App.CurrentTable;
            if (TBNUM.Length > 0)
            {
                CurrentSalesOrder.GuestCount = Convert.ToInt32(TBNUM);
                CurrentSalesOrder.TableID = 0;
            }
            ShowOrderNum();
            ShowTableNumber();
        }

        /// <summary>
        /// Applies only when the current table has a positive Id: GuestCount is set to 0 and the
        /// table becomes the order's TableID and RelatedTable. In every case both buttons are
        /// repainted.
        /// </summary>
        void SetTableNumber()
        {
            if (App.CurrentTable != null && App.CurrentTable.Id > 0)
            {
                CurrentSalesOrder.GuestCount = 0;
                CurrentSalesOrder.TableID = App.CurrentTable.Id;
                CurrentSalesOrder.RelatedTable = App.CurrentTable;
            }
            ShowOrderNum();
            ShowTableNumber();
        }

        /// <summary>
        /// The prefix, TBNUM and TakeoutInfo are joined with spaces and trimmed, so an empty
        /// TakeoutInfo leaves no trailing space.
        /// </summary>
        void ShowOrderNum()
        {
            btnOrderNumber.Text = ("牌号 " + TBNUM + " " + TakeoutInfo).Trim();
        }

        /// <summary>
        /// Returns 0 when no usable take-out terminal exists; otherwise gets the next ticket for
        /// _OrderType from that terminal, keeps it in App.CurrentTakeOut and returns its number.
        /// Callers turn a 0 result into the text "0" in TBNUM.
        /// </summary>
        int GetOrderNumber()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                return 0;
            }
            TakeOutBusiness takeOut = new TakeOutBusiness();
            takeOut.ConnectString = terminal.TerminalNumber;
            App.CurrentTakeOut = takeOut.GetTicketNumber(_OrderType);
            return App.CurrentTakeOut.TicketNumber;
        }

        /// <summary>
        /// Returns whether the order has a usable number for the current mode; any _type other than
        /// 0 or 1 returns false.
        /// </summary>
        bool CheckNumber()
        {
            if (_type == 0)
            {
                // The leading "0" lets an empty TBNUM parse as 0: "" becomes "0" and 0, while "27"
                // becomes "027" and 27.
                int ot = Convert.ToInt32(string.Format("0{0}", TBNUM));
                // Below 1, auto numbering fetches and applies a number and returns true; with it
                // off the keypad opens and false is returned.
                if (ot < 1)
                {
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
                    // A valid number differing from GuestCount is written to the order again
                    // before returning true.
                    if (ot != CurrentSalesOrder.GuestCount)
                    {
                        SetOrderNumber();
                    }
                    return true;
                }
                return false;
            }
            else if (_type == 1)
            {
                // In table mode an order without a table must get one from TableOrderList;
                // cancelling returns false, and a table already holding a different order is
                // refused with a message and its current Id set to 0. A null selection falls
                // through to SetTableNumber.
                if (CurrentSalesOrder.TableID < 1)
                {
                    TableOrderList frm = new TableOrderList();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Table t = frm.SelectTable;
                        if (t != null)
                        {
                            App.CurrentTable = t;
                            if (t.Order != null)
                            {
                                if (t.Order.Id != CurrentSalesOrder.Id)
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
        /// The table name is shown only for a positive Id, and the order's TableID is synced to it
        /// only when the order has items; App.CurrentTable must not be null here.
        /// </summary>
        void ShowTableNumber()
        {
            string tablenum = App.CurrentTable.Id > 0 ? App.CurrentTable.Name : string.Empty;
            btnTableNumber.Text = ("台号  " + tablenum).Trim();
            if (App.CurrentTable.Id > 0 && CurrentSalesOrder.Items.Count > 0)
            {
                CurrentSalesOrder.TableID = App.CurrentTable.Id;
            }
        }

        /// <summary>
        /// Resets to order-number mode, used after the management panel closes. The first unchecked
        /// order is loaded with TakeoutInfo "1/N" when there are N &gt; 1, and its GuestCount
        /// becomes TBNUM; auto numbering fills TBNUM only when it is still empty. The number is
        /// then applied through SetOrderNumber.
        /// </summary>
        void InitTableNumber()
        {
            TakeoutInfo = "";
            List<SalesOrder> li = new SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 1);
            if (li != null && li.Count > 0)
            {
                if (li.Count > 1)
                {
                    TakeoutInfo = string.Format("{0}/{1}", 1, li.Count);
                }
                CurrentSalesOrder = li[0];
                TBNUM = CurrentSalesOrder.GuestCount.ToString();
            }
            if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
            {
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
        }
        #endregion

        /// <summary>
        /// Passes the same sender and args on to btnExit_Click.
        /// </summary>
        private void btnBarExit_Click(object sender, EventArgs e)
        {
            Utility.WriteLog(string.Empty, "btnBarExit_Click");
            btnExit_Click(sender, e);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
