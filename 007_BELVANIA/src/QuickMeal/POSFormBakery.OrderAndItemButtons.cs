/*
 * Wires the order-level and item-level buttons of the bakery POS form to the business layer. The
 * order buttons hold, discount, send, print, split, pay and delete orders. The item buttons handle
 * hold, discount, quantity, option and kitchen actions. Most handlers read the form's
 * CurrentSalesOrder and App.POS.CurrentSelectedOrderDetailItem, change them through App,
 * BELVANIA.POS.Commom or BELVANIA.Instruction helpers, then redraw through SalesOrderContainer so
 * the screen matches the changed object. Send, print, split and pay first pass CheckNumber and
 * push the order through Commom.Send before their own step, and several exit paths close the form
 * by setting DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static BELVANIA.App;
using BELVANIA.Business;

namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// Pos
    /// </summary>
    public partial class POSFormBakery : Form
    {
        /// <summary>
        /// Sets the Hold Order and Split buttons from the order's unsent lines. An unsent top-level
        /// item counts by its own Hold flag. For a top-level item already sent, only its first
        /// unsent combo sub-item counts. Example: items [sent combo with an unsent held sub-item,
        /// unsent unheld item] set existHoldItems true, then existUnHoldItems true, so the button
        /// shows Hold Order.
        /// </summary>
        private void SetHoldOrderButton(SalesOrder order)
        {
            bool existUnHoldItems = false;
            bool existHoldItems = false;
            bool flagWithHoldItems = false;
            foreach (SalesOrderItem item in order.Items)
            {
                if (item.FlagSentToKitchen == false)
                {
                    if (item.Hold == true)
                    {
                        existHoldItems = item.Hold;
                    }
                    else
                    {
                        existUnHoldItems = true;
                    }
                    flagWithHoldItems = true;
                }
                else
                {
                    // An item already sent can still carry unsent combo choices. The scan stops at
                    // the first one, so later sub-items of the same combo are not looked at.
                    foreach (SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        if (subItem.FlagSentToKitchen == false)
                        {
                            if (subItem.Hold == true)
                            {
                                existHoldItems = subItem.Hold;
                            }
                            else
                            {
                                existUnHoldItems = true;
                            }
                            flagWithHoldItems = true;
                            break;
                        }
                    }
                }

                // One unsent, unheld item already decides the outcome, so the scan ends early.
                // Held items found afterwards would not change the result, because
                // existUnHoldItems is tested first below.
                if (existUnHoldItems)
                {
                    break;
                }
            }
            // Any unsent unheld item gives Hold Order. If every counted unsent item is held, the
            // button gives UnHold Order. With nothing unsent, the button is disabled.
            if (existUnHoldItems)
            {
                // Tag 0 marks hold mode; the branch below sets Tag 1 for unhold mode.
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (existHoldItems)
            {
                // btnHold.Tag is set here as well. btnHold_Click treats any non-zero Tag as
                // releasing the selected item's hold.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                btnHoldOrder.Enabled = false;
            }
            // Any counted unsent item, held or not, blocks splitting, since flagWithHoldItems is
            // set for each one.
            if (flagWithHoldItems || existUnHoldItems)
            {
                btnSplit.Enabled = false;
            }
            else
            {
                // The left operand is true only when Settlements is non-null and empty. Example:
                // null Settlements gives false, so splitting depends on FlagSalesOrderSplitted
                // alone. An empty list enables it. A list with one settlement disables it unless
                // the order was already split.
                btnSplit.Enabled = ((order.Settlements == null || order.Settlements.Count != 0) == false) || order.FlagSalesOrderSplitted;
            }
        }

        /// <summary>
        /// Sets the order-level discount, or clears it when discount is null, then recalculates,
        /// saves and redraws. calculateDiscount and Display act on CurrentSalesOrder, not the order
        /// argument. Every caller in this file passes CurrentSalesOrder, so both are the same
        /// object. Recalculating before SalesOrderSave keeps the saved totals in line with the new
        /// discount.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                CurrentSalesOrder.calculateDiscount();
                BELVANIA.App.AppPos.SalesOrderSave(order);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Cancels the current order after confirmation. When App.FlagPrintCancellingOrder is on, a
        /// cancel slip is printed before deletion.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            var user = App.CurrentUser;
            // With no order there is nothing to cancel, so the POS is exited. Setting DialogResult
            // on the modal form closes it.
            if (CurrentSalesOrder == null)
            {
                App.POS.ExitPos(Obj, CurrentSalesOrder);
                DialogResult = DialogResult.OK;
                return;
            }

            bool hasOrderedItems = false;
            // An order counts as ordered when the order itself is flagged as sent or is waiting
            // for settlement or preparation. Otherwise it counts when any top-level item was sent;
            // combo sub-items are not checked here.
            if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == SalesOrderStatus.WaitSettlement || CurrentSalesOrder.Status == SalesOrderStatus.WaitPrepare)
            {
                hasOrderedItems = true;
            }
            else
            {
                foreach (SalesOrderItem item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen == true)
                    {
                        hasOrderedItems = true;
                        break;
                    }
                }
            }
            // Only ordered orders need the Cancel Order permission. Without it another user must
            // authorize, and a null user means the prompt was dismissed. Unordered orders keep
            // App.CurrentUser.
            if (hasOrderedItems)
            {
                if (App.HasPermission("Cancel Order", PermissionType.MANUALLY) == false)
                {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Cancel Order");
                }
                if (user == null)
                {
                    return;
                }
            }

            bool confirm = false;
            if (hasOrderedItems)
            {
                confirm = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                confirm = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            }
            if (confirm)
            {
                // Both shared selections are cleared before deletion, so they no longer point into
                // the order being removed.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;

                try
                {
                    Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                    bool printSucceed = false;
                    if (App.FlagPrintCancellingOrder)
                    {
                        // Cancel printing needs at least one printer mapping. Without any, the
                        // printer setup form opens and the handler returns without deleting the
                        // order.
                        if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                        {
                            App.PopPrinterConfigForm();
                            return;
                        }
                        var printer = App.GetCheckOutPrinter();
                        // Totals are recalculated and the cancelling user is recorded before
                        // PrintByCancel receives the order.
                        CurrentSalesOrder.calculate();
                        CurrentSalesOrder.ManageUser = user;
                        // A receipt time more than a day old is replaced by now. Example: an order
                        // with ReceiptDateTime two days back prints with the current time, while
                        // one from an hour ago keeps its own time.
                        if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                        try
                        {
                            App.PrintEnginee.PrintByCancel(CurrentSalesOrder, printer);
                            printSucceed = true;
                        }
                        catch (Exception printEx)
                        {
                            // A print failure is only logged. printSucceed stays false, so the
                            // user is asked below whether to delete anyway.
                            Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder.Print: ");
                        }
                    }
                    else
                    {
                        // With cancel printing off, deletion goes ahead as if printing had
                        // succeeded.
                        printSucceed = true;
                    }
                    if (printSucceed == false)
                    {
                        // Declining here leaves the order in place; the log line above has already
                        // been written.
                        var r = App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?"));
                        if (r == false)
                        {
                            return;
                        }
                    }
                    App.POS p = new BELVANIA.App.POS();
                    // Deletion runs through a new App.POS instance and records the deleting user's
                    // id and the reason text.
                    p.SalesOrderDelete(CurrentSalesOrder, user.Id, 2, "Cancel Order");
                    // The audit dialog appears only when auditing is enabled and the order had
                    // been ordered. Both operands are bools, so & gives the same result as &&.
                    if (App.AuditlogEnabled & hasOrderedItems)
                    {
                        BELVANIA.AuditLog.AuditLog f = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, user.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, System.Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                        f.ShowDialog();
                        f.Dispose();
                    }
                    // NewNumber is reached only when the delete and the optional audit dialog did
                    // not throw.
                    NewNumber();
                }
                catch (Exception ex)
                {
                    // Any failure in this block is only logged. The user sees no message and the
                    // form stays open.
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                }
            }
        }

        /// <summary>
        /// Applies an order-level discount, or, when one is already set, offers to remove it. The
        /// authorizing user is stored in Program.FrmMain.ManageUser and later as
        /// OrderDiscountUserID.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            var user = App.CurrentUser;
            if (App.HasPermission("Discount Order", PermissionType.MANUALLY) == false)
            {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Order");
            }
            if (user == null)
            {
                return;
            }
            Program.FrmMain.ManageUser = user;
            if (CurrentSalesOrder != null)
            {
                // A null CurrentSalesOrder does nothing. An order with Empty status gets the
                // message in the final else branch.
                if (CurrentSalesOrder.Status != SalesOrderStatus.Empty)
                {
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        // With prize discounts enabled, the prize-discount helper takes over the
                        // whole step and neither discount dialog is shown.
                        if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            BELVANIA.Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, user.Id);
                        }
                        else
                        {
                            // A value of 0 selects the normal discount dialog, and any other
                            // DiscountType goes to the gift card form. The picker is shown only
                            // when gift checkout and the gift-card discount setting are both on;
                            // otherwise the value stays 0.
                            var useGiftCard = 0;
                            if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                            {
                                var x = new BELVANIA.Forms.POS.frmSelectDiscountType();
                                x.ShowDialog();
                                useGiftCard = x.DiscountType;
                            }
                            if (useGiftCard == 0)
                            {
                                var d = new BELVANIA.Forms.frmApplyDiscount(CurrentSalesOrder);
                                if (d.ShowDialog() == DialogResult.OK)
                                {
                                    var discount = d.SelectedDiscount;
                                    // The dialog can return OK without a discount; then nothing is
                                    // applied.
                                    if (discount != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                        ApplyDiscount(CurrentSalesOrder, discount);
                                    }
                                }
                                d.Dispose();
                            }
                            else
                            {
                                var newGiftcardDiscounts = new Dictionary<int, decimal>();
                                var form = new BELVANIA.Forms.POS.FormGiftCard(CurrentSalesOrder, newGiftcardDiscounts);
                                // FormGiftCard receives the amount received so far and the order.
                                // After OK, a DiscountID above 0 is loaded as a Discount and
                                // applied along with the card number.
                                form.Payment = CurrentSalesOrder.TotalReceivedAmount;
                                form.Order = CurrentSalesOrder;
                                if (form.ShowDialog() == DialogResult.OK)
                                {
                                    if (form.DiscountID > 0)
                                    {
                                        var discount = new Discount().Get(form.DiscountID);
                                        if (discount != null)
                                        {
                                            CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                            CurrentSalesOrder.GiftCardNumber = form.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, discount);
                                        }
                                    }
                                }
                                form.Dispose();
                            }
                        }
                    }
                    else
                    {
                        string m = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(m))
                        {
                            // Removal resets the discount user and the gift card number, then
                            // ApplyDiscount with null clears the discount and saves. The two
                            // static flags are set the same way after item discounts in
                            // btnDiscountItem_Click.
                            CurrentSalesOrder.OrderDiscountUserID = 0;
                            CurrentSalesOrder.GiftCardNumber = string.Empty;
                            ApplyDiscount(CurrentSalesOrder, null);
                            BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                            BELVANIA.Instruction.Item.IsAddNew = true;
                        }
                    }
                }
                else
                {
                    // Shown for an order whose status is Empty.
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
        }

        /// <summary>
        /// Sends the order to the kitchen. When ordering for takeout or delivery, it also leaves
        /// the screen afterwards.
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast throws for any EventArgs that is not a MouseEventArgs, such as the
                // EventArgs.Empty that PerformClick raises, and the handler returns. A null e
                // passes, since casting null succeeds.
                MouseEventArgs a = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }
            SendOrderToKitchen();
            if (App.IsOrderingForTakeoutOrDelivery)//takeout
            {
                // btnLogout_Click receives the same arguments, so its own cast check passes as
                // well.
                btnLogout_Click(sender, e);
            }
        }

        /// <summary>
        /// Shared send routine: CheckNumber must pass, then Commom.Send does the sending and the
        /// container is redrawn without totals.
        /// </summary>
        private void SendOrderToKitchen()
        {
            if (CurrentSalesOrder == null)
            {
                return;
            }
            if (CheckNumber() == false)
            {
                return;
            }

            // The Send button is off during the send and is turned back on only if Send returns
            // false. After a successful send it stays off here.
            btnSendOrder.Enabled = false;
            try
            {
                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
                if (BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true) == false)
                {
                    btnSendOrder.Enabled = true;
                    return;
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
                try
                {
                    // A redraw failure is logged separately from send failures, so it does not
                    // raise the retry message below.
                    SalesOrderContainer.IsShowTotal = false;
                    SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                }
                catch (Exception salsException)
                {
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode + " Error:" + salsException.Message, "SendOrder.SalesOrderContainer.Display");

                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                // Errors thrown by the send or its log calls show a retry message with the order
                // id.
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
            }
        }

        /// <summary>
        /// Sends the order, then prints the customer receipt through Obj.Print. Send's result is
        /// not checked here, so printing runs even when Send returns false.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
            try
            {
                // Returning here, still inside the try, skips the closing log line.
                if (CheckNumber() == false)
                {
                    return;
                }

                BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                Obj.Print(CurrentSalesOrder, true);
                btnSendOrder.Enabled = false;
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
            catch (Exception salsException)
            {
                // Any failure in the send, print or redraw is only logged.
                Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode + " Error:" + salsException.Message, "SendOrder.SalesOrderContainer.Display");

            }
            Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }

        /// <summary>
        /// Sends the order, then opens the split-bill flow. If the split settles the order, a new
        /// number is taken and the buttons are reset.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            // A missing or empty order only shows a hint.
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
            {
                App.POSInfo(Language.Get("PleaseAddSomeProductFirst", "Please add some products first."));
                return;
            }
            if (CheckNumber() == false)
            {
                return;
            }

            BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
            Obj.SplitBills(CurrentSalesOrder, true);
            // The settled flag is read after SplitBills returns. A settled order leads to
            // NewNumber and a button refresh with a null second argument.
            if (CurrentSalesOrder != null && CurrentSalesOrder.FlagOrderSettled == true)
            {
                NewNumber();
                SetButtonStatus(CurrentSalesOrder, null);
            }

            // CurrentSalesOrder is tested again after NewNumber and SetButtonStatus may have run.
            // When it is non-null, the pay button is enabled and redraw errors are logged. A null
            // order is passed to SetSalesOrder outside any try.
            if (CurrentSalesOrder != null)
            {
                btnBarPay.Enabled = true;
                try
                {
                    SalesOrderContainer.IsShowTotal = false;
                    SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                }
                catch (Exception salsException)
                {
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode + " Error:" + salsException.Message, "SendOrder.SalesOrderContainer.Display");

                }
            }
            else
            {
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Checks the number and the cash drawer, sends the order, then opens checkout through
        /// Obj.CheckOrder. A settled order afterwards leads to a new number, a button refresh and a
        /// disabled Send button.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckNumber() == false)
                {
                    return;
                }

                // Payment needs a terminal that has a cash drawer and has opened it. If either
                // flag is false, a hint is shown and the handler stops.
                if (App.LocalTerminal.FlagCashDrawer == false || App.LocalTerminal.FlagOpening == false)
                {
                    App.POSInfo(Language.Get("PleaseOpenTheCashDrawer", "Please open the cash drawer first."));
                    return;
                }
                BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                Obj.CheckOrder(CurrentSalesOrder, true, false);
                if (CurrentSalesOrder != null && CurrentSalesOrder.FlagOrderSettled == true)
                {
                    NewNumber();
                    SetButtonStatus(CurrentSalesOrder, null);
                    btnSendOrder.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, under a fixed source name; the user is not told.
                Utility.WriteErrorLog(ex.Message, "POSFORM5.btnPay_Click");
            }
        }

        /// <summary>
        /// Appends a clone of the item to the given list and leaves the item itself in place.
        /// </summary>
        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            var newItem = item.Clone();
            items.Add(newItem);
        }

        /// <summary>
        /// Removes items already sent to the kitchen from the passed order, in place. This happens
        /// only when both the application setting and the printer enable the kitchen monitor.
        /// </summary>
        private void sendToKitchenMonitor(SalesOrder order, Printer printer)
        {
            if (Properties.Settings.Default.KitchenMonitorEnable == false)
                return;
            if (printer.FlagKitchenMonitorEnable == false)
                return;
            // Walking from the end keeps RemoveAt from shifting indexes still to be visited.
            // Example: [A sent, B, C sent] removes C at 2, keeps B at 1 and removes A at 0,
            // leaving [B].
            for (int i = order.Items.Count - 1; i >= 0; i--)
            {
                if (order.Items[i].FlagSentToKitchen)
                    order.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Sets the manual discount on one item, or clears it when discount is null, then saves the
        /// item and the order and redraws.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            item.LastUpdateTime = System.DateTime.Now;
            item.SetManualDiscount(discount);
            // The item's discount user is App.CurrentUser's id when a discount is set and 0 when
            // it is cleared.
            item.DiscountUserID = discount != null ? BELVANIA.App.CurrentUser.Id : 0;
            // When a console terminal is reachable, the item is first saved with that terminal's
            // number as Server. It is then saved again with the order's Server, so the stored item
            // ends with the order's value.
            if ((App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable))
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            item.Server = order.Server;
            item.Update();
            new BELVANIA.Instruction.Order().Update(order);

            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Sets the to-go flag on the item and, recursively, on each combo sub-item and its own
        /// sub-items. Display runs at every level, so a combo with two plain sub-items redraws
        /// three times.
        /// </summary>
        private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (SalesOrderItem subItem in item.ComboSelectionItems)
            {
                SetToGoFlag(subItem, isToGoItem);
            }

            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Commom.DeleteItem receives only the order; the view is redrawn afterwards.
            BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Applies or removes a manual discount on the selected line after a permission check.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            var user = App.CurrentUser;
            if (App.HasPermission("Discount Item", PermissionType.MANUALLY) == false)
            {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Item");
            }
            if (user == null)
            {
                return;
            }
            // ManageUser records the authorizing user, while ApplyDiscount stores
            // App.CurrentUser's id as the item's discount user.
            Program.FrmMain.ManageUser = user;
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                // True when Type already has the InCombo bit set, because OR-ing in a bit that is
                // already present leaves the value unchanged.
                if (((item.Type | ProductType.InCombo) == item.Type))
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }
                // Modifiers are rejected, as are items whose product disallows discounts. Each
                // rejection shows a message and returns.
                if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }
                if (item.RelatedProduct.FlagDiscountAllowed == false)
                {
                    App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
                    return;
                }
                // A line without a discount opens the discount dialog. A line that already has one
                // can only be cleared here, after confirmation.
                if (item.RelatedDiscount == null)
                {
                    BELVANIA.Forms.frmApplyDiscount f = new BELVANIA.Forms.frmApplyDiscount(item);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // SelectedDiscount is passed as it is, and ApplyDiscount treats null as
                        // clearing the discount.
                        ApplyDiscount(CurrentSalesOrder, item, f.SelectedDiscount);
                        BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                        BELVANIA.Instruction.Item.IsAddNew = true;
                    }
                    f.Dispose();
                }
                else
                {
                    string m = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                    if (App.POSConfirm(m))
                    {
                        ApplyDiscount(CurrentSalesOrder, item, null);
                        BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                        BELVANIA.Instruction.Item.IsAddNew = true;
                    }

                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // Recall receives the order, the selected line and 0; the view is redrawn afterwards.
            BELVANIA.POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnToGo_Click(object sender, EventArgs e)
        {
            // The To Go button calls Commom.Recipe, not SetToGoFlag.
            BELVANIA.POS.Commom.Recipe();
        }

        /// <summary>
        /// Holds or releases the selected unsent item together with its modifiers, its combo
        /// sub-items and their modifiers.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            // Nothing happens until btnHold.Tag has been given a value.
            if (btnHold.Tag == null)
            {
                return;
            }

            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                return;
            }

            // Items already sent are left unchanged, but the view is still redrawn.
            if (item.FlagSentToKitchen == false)
            {
                // Tag 0 means hold; any other value releases.
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    item.Hold = true;
                    foreach (SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        subItem.Hold = true;
                        foreach (SalesOrderItem modifierItem in subItem.ModifierItems)
                        {
                            modifierItem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        modifierItem.Hold = true;
                    }
                }
                else
                {
                    // Release only clears Hold flags and writes a log line; this handler sends
                    // nothing.
                    Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");
                    item.Hold = false;
                    foreach (SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        subItem.Hold = false;
                        foreach (SalesOrderItem modifierItem in subItem.ModifierItems)
                        {
                            modifierItem.Hold = false;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        modifierItem.Hold = false;
                    }
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnMidifier_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            // The modify flow opens only when a line is selected.
            if (item != null)
            {
                BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                BELVANIA.Forms.frmItemQty form = new BELVANIA.Forms.frmItemQty(item, true);
                // Quantity, price and name go through Commom.SetQtyAndPrice only when the dialog
                // returns OK and reports a change. The form is disposed either way.
                if (form.ShowDialog() == DialogResult.OK && form.DataChanged)
                {
                    BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, item, form.NewQuantity, form.NewPrice, form.NewName);
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
                form.Dispose();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
        }

        private void btnNuims_Click(object sender, EventArgs e)
        {
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                try
                {
                    // RelatedSalesOrder is set before the options form, which receives the item,
                    // opens.
                    item.RelatedSalesOrder = CurrentSalesOrder;
                    BELVANIA.Forms.FrmItemOption2 f = new BELVANIA.Forms.FrmItemOption2(item);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Options are stored first, and CalculateSelf then recomputes the line
                        // from them before the redraw.
                        item.SetItemOptions(f.OptionItems);
                        item.CalculateSelf();
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    f.Dispose();
                }
                catch (Exception exx)
                {
                    // Any failure is shown as an error prefixed with the translated word Option.
                    App.POSError(Language.Get("Option", "Option") + ":" + exx.Message);
                }
            }
        }

        /// <summary>
        /// Marks the selected line finished by taking it off the kitchen monitor and flagging it.
        /// Buttons refresh only when the whole order reports IsFinished.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
                return;
            }
            App.RemoveItemFormKitchenMonitor(item);
            App.POS.SetFinishedFlag(item);
            if (CurrentSalesOrder.IsFinished == true)
            {
                SetButtonStatus(CurrentSalesOrder, null);
            }
        }

        private void btnPriority_Click(object sender, EventArgs e)
        {
            // Users without the permission must pass authentication. A null order then only shows
            // an info message.
            if (App.HasPermission("Set Item Priority", PermissionType.MANUALLY) == false)
            {
                if (BELVANIA.Forms.FrmOperationAuth.Authenticate("Set Item Priority") == false)
                {
                    return;
                }
            }
            if (CurrentSalesOrder == null)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Properties.Resources.ThisTableHasNoSalesOrdersNow));
                return;
            }
            else
                App.SetPriority(CurrentSalesOrder);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            App.PopPrinterConfigForm();
        }

        /// <summary>
        /// Leaves the ordering screen, deciding by order state whether to delete the order, drop it
        /// or stay.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Same cast gate as btnSendOrder_Click: any non-mouse EventArgs ends the handler.
                MouseEventArgs a = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }

            Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
            // In sold-out mode, the sold-out list is saved and the form closes with Cancel instead
            // of OK.
            if (App.OrderDispatchMode == DispatchMode.SoldOut)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                DialogResult = DialogResult.Cancel;
                return;
            }

            // A net-sale order closes the form with Cancel and is left as it is.
            if (CurrentSalesOrder != null && CurrentSalesOrder.FlagNetSale == true)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (CurrentSalesOrder != null)
            {
                // An order with no items is removed. This deletes the current takeout record and
                // the order on this terminal, and again on the console terminal when one is set.
                if (CurrentSalesOrder.Items.Count == 0)
                {
                    App.MultipleEngine.TakeOutDelete(App.CurrentTakeOut);
                    CurrentSalesOrder.Delete(CurrentSalesOrder.Id, App.CurrentUser.Id, "", GetTerminal().TerminalNumber);
                    if (App.ConsoleTerminal != null)
                    {
                        CurrentSalesOrder.Delete(CurrentSalesOrder.Id, App.CurrentUser.Id, "", App.ConsoleTerminal.TerminalNumber);
                    }
                    CurrentSalesOrder = null;
                }
                else
                {
                    // A sent order blocks exit unless ordering is for takeout or delivery. The
                    // message is only informational, and the handler returns.
                    if (CurrentSalesOrder.FlagSentToKitchen == true)
                    {
                        if (App.IsOrderingForTakeoutOrDelivery == false)
                        {
                            App.POSInfo(Language.Get("Exitingnowwillcancelthecurrentorder", "Exiting now will cancel the current order. Continue to exit?"));
                            return;
                        }
                    }
                    else
                    {
                        // An unsent order with items is dropped, after an optional confirmation,
                        // by clearing the form's and the table's reference to it; nothing is
                        // deleted.
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            bool confirm = App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?"));
                            if (confirm == false)
                            {
                                return;
                            }
                        }
                        CurrentSalesOrder = null;
                        if (App.CurrentTable != null) App.CurrentTable.Order = null;
                    }
                }
            }
            // All remaining cases close the form with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saves and exits: asks about kitchen printing, sends the order, exits the POS and clears
        /// the current table.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs a = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }

            if (App.OrderDispatchMode == DispatchMode.SoldOut)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                DialogResult = DialogResult.Cancel;
                return;
            }


            if (CurrentSalesOrder != null)
            {
                InfoForm f1 = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                // A Cancel answer sets Commom.FlagSaveAndExit before the send. Any other answer
                // leaves the flag as it was.
                if (f1.ShowDialog() == DialogResult.Cancel)
                {
                    BELVANIA.POS.Commom.FlagSaveAndExit = true;
                }
                f1.Dispose();


                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
                // If Send returns false, the form stays open and ExitPos is not called.
                if (BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true) == false)
                {
                    return;
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
            }
            // ExitPos runs even when there is no current order.
            App.POS.ExitPos(Obj, CurrentSalesOrder);
            if (App.CurrentTable != null)
            {
                App.CurrentTable = null;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Asks for the number of guests and copies App.CustomerQuantity onto the order.
        /// </summary>
        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            // Skipped when OrderMode is 3 or the current table's IsAyce is set.
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                return;
            }
            BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder,true);
            if (CurrentSalesOrder != null)
            {
                CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
                // The order is redrawn only for a table with a positive DefaultProductCount.
                // ShowCustomer runs whenever the first check was passed.
                if (App.CurrentTable != null && App.CurrentTable.DefaultProductCount > 0)
                {
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
            }
            ShowCustomer();
        }

        private void lblGuest_Click(object sender, EventArgs e)
        {
            // Null arguments are fine here because btnOrderGuest_Click never reads them.
            btnOrderGuest_Click(null, null);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Mouse clicks are passed to btnLogout_Click. The empty catch also swallows any
            // exception thrown inside btnLogout_Click.
            try
            {
                MouseEventArgs a = (MouseEventArgs)e;
                btnLogout_Click(sender, e);
            }
            catch
            {
            }
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            // Toggles between the other-functions panel and the product panel. The category and
            // paging buttons follow the product panel's visibility.
            pnlOther.Visible = !pnlOther.Visible;
            pnlProduct.Visible = !pnlOther.Visible;
            btnCate.Visible = pnlProduct.Visible;
            btnDown.Visible = pnlProduct.Visible;
            btnUp.Visible = pnlProduct.Visible;
        }

        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            // Each item instruction button hands the order and the selected line to
            // BELVANIA.Instruction.Item. Reprint is the only one that does not redraw afterwards.
            BELVANIA.Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemRegen_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            // MoveItem receives only the order, not the selected line.
            BELVANIA.Instruction.Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemModify_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            // Reprints the whole order without redrawing the view.
            BELVANIA.Instruction.Order.Reprint(CurrentSalesOrder);
        }
    }
}
