/*
 * Handles the order-level and item-level buttons of the POS ordering form: hold, delete, discount,
 * send, print, split, pay, and per-item edits such as quantity, to-go, hold and options. Most
 * handlers read CurrentSalesOrder or App.POS.CurrentSelectedOrderDetailItem, change it through
 * App, POS.Commom or Instruction helpers, and then call SalesOrderContainer.Display so the order
 * list shows the change. Guarded actions first check the named permission and, when the current
 * user lacks it, ask FrmOperationAuth for another user or an authentication, stopping if that
 * fails. Handlers that leave the screen call ExitPos and then set DialogResult for the caller of
 * the form. SetHoldOrderButton derives the hold, print, split and pay button states from which
 * items are still unsent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BELVANIA
{
    public partial class POSFormLite : Form
    {
        /// <summary>
        /// Derives button states from the items not yet sent to the kitchen. An unsent top-level
        /// item sets canSent, or canUnhold if it is held. A sent item only has its combo selections
        /// checked, and just the first unsent one counts. Example: item A is sent and has one
        /// unsent held combo child, and item B is unsent and not held. A sets canUnhold and B sets
        /// canSent, so the button becomes Hold Order. A true btnPrintEnabled means something unsent
        /// remains, and it disables print, split and pay.
        /// </summary>
        private void SetHoldOrderButton(BELVANIA.Business.SalesOrder order)
        {
            bool canSent = false;
            bool canUnhold = false;

            bool btnPrintEnabled = false;

            foreach (BELVANIA.Business.SalesOrderItem item in order.Items)
            {
                if (!item.FlagSentToKitchen)
                {
                    // This branch only runs when Hold is true, so canUnhold can become true but is
                    // never reset to false.
                    if (item.Hold)
                        canUnhold = item.Hold;
                    else
                        canSent = true;

                    btnPrintEnabled = true;
                }
                else
                {
                    // An item already sent can still have combo selections that were added or kept
                    // back later, so those are checked on their own.
                    foreach (BELVANIA.Business.SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        if (!subItem.FlagSentToKitchen)
                        {
                            if (subItem.Hold)
                                canUnhold = subItem.Hold;
                            else
                                canSent = true;

                            btnPrintEnabled = true;

                            break;
                        }
                    }
                }
                // Hold Order takes precedence over UnHold Order, so scanning can stop at the first
                // sendable item.
                if (canSent)
                    break;
            }

            if (canSent)
            {
                // The Tag records the mode: 0 means the button holds the order, 1 means it
                // releases the hold.
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                this.btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (canUnhold)
            {
                // btnHold.Tag is set only in this branch. btnHold_Click treats any nonzero tag as
                // "release hold", so a 1 here makes the item-level hold button unhold as well.
                btnHold.Tag = 1;
                this.btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                this.btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                // With nothing to send or release, the button is disabled and its Tag and Text
                // keep their previous values.
                btnHoldOrder.Enabled = false;
            }

            if (btnPrintEnabled)
            {
                btnPrint.Enabled = false;
                btnSplit.Enabled = false;
                btnPay.Enabled = false;
            }
            else
            {
                btnPrint.Enabled = true;
                // Splitting is allowed when the order has a settlement list with no entries, or
                // when it was already split. A null Settlements list on an unsplit order leaves
                // split disabled. btnPay_Click applies the same rule.
                if ((order.Settlements != null && order.Settlements.Count == 0)
                    || (order.FlagSalesOrderSplitted))
                {
                    btnSplit.Enabled = true;
                }
                else
                {
                    btnSplit.Enabled = false;
                }
                btnPay.Enabled = true;
            }
        }
       
        /// <summary>
        /// Sets or clears (null) the order-level discount, recalculates discounts, saves the order
        /// and redisplays it. Callers pass CurrentSalesOrder as order, so the recalculation and the
        /// save act on the same object. A null order does nothing.
        /// </summary>
        private void ApplyDiscount(BELVANIA.Business.SalesOrder order, BELVANIA.Business.Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                CurrentSalesOrder.calculateDiscount();
                App.AppPos.SalesOrderSave(order);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Deletes the current order. With no order, the form simply exits with OK. An order counts
        /// as sent when its own flag is set, when its status is Settled or UnSettled, or when any
        /// item was sent. A sent order needs the Cancel Order permission or an authorized user, and
        /// gets a stronger confirmation. Deletion can print a cancel ticket, deletes through
        /// App.POS with the acting user's id, and may show an audit log dialog. Any exception is
        /// logged and the screen still exits.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.User user = App.CurrentUser;
            if (CurrentSalesOrder == null)
            {
                this.ExitPos();
                this.DialogResult = DialogResult.OK;
                return;
            }

            bool hasSentToKitchen = false;
            if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == BELVANIA.Business.SalesOrderStatus.Settled || CurrentSalesOrder.Status == BELVANIA.Business.SalesOrderStatus.UnSettled)
            {
                hasSentToKitchen = true;
            }
            else
            {
                foreach (BELVANIA.Business.SalesOrderItem item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen)
                    {
                        hasSentToKitchen = true;
                        break;
                    }
                }
            }
            if (hasSentToKitchen)
            {
                if (!App.HasPermission("Cancel Order", Business.PermissionType.Granted))
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Cancel Order");
                if (user == null)
                    return;
            }

            bool confirm = false;
            if (hasSentToKitchen)
            {
                confirm = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                confirm = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            }
            if (confirm)
            {
                // The selected detail and discount items point into the order about to be deleted,
                // so they are cleared first.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;
                try
                {
                    BELVANIA.Business.Utility.WriteLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                    bool IsPrintSuccess = false;
                    if (App.FlagPrintCancellingOrder)
                    {
                        // Without printer mappings the printer setup form opens and the handler
                        // returns before deleting anything, without setting DialogResult.
                        if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                        {
                            App.PopPrinterConfigForm();
                            return;
                        }
                        // List.Find returns the first mapping whose logical printer is a kitchen
                        // bill printer. If none matches it returns null, and that null is passed
                        // to PrintByCancel.
                        BELVANIA.PrintEnginee.PrinterMapping pm = App.POS.PrinterMappings.Find(delegate (BELVANIA.PrintEnginee.PrinterMapping m) { return m.LogicPrinter.PrinterType == BELVANIA.Business.PrinterType.KitchenBill; });
                        CurrentSalesOrder.calculate();
                        CurrentSalesOrder.ManageUser = user;
                        // A receipt time older than one day is replaced with now. Example: a
                        // receipt from 30 hours ago is reset, while one from 20 hours ago is kept.
                        if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                        // A print failure is caught and logged, so IsPrintSuccess stays false and
                        // the user decides below whether to delete anyway.
                        try
                        {
                            App.PrintEnginee.PrintByCancel(CurrentSalesOrder, pm);
                            IsPrintSuccess = true;
                        }
                        catch (Exception printEx)
                        {
                            BELVANIA.Business.Utility.WriteErrorLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder: ");
                        }
                    }
                    else
                    {
                        // When cancel printing is turned off, the print step counts as successful
                        // and deletion goes ahead without asking again.
                        IsPrintSuccess = true;
                    }

                    if (!IsPrintSuccess)
                    {
                        if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
                        {
                            return;
                        }
                    }
                    App.POS pos = new App.POS();
                    pos.SalesOrderDelete(this.CurrentSalesOrder, user.Id, 2, "Cancel Order");
                    // The audit dialog appears only when audit logging is on and the order had
                    // reached the kitchen. It receives the user, both order ids, Guid.Empty and
                    // the order's ShowTotalReceived.
                    if (App.AuditlogEnabled & hasSentToKitchen)
                    {
                        BELVANIA.AuditLog.AuditLog al = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, user.Id, this.CurrentSalesOrder.ShortID,
                            this.CurrentSalesOrder.Id, Guid.Empty, this.CurrentSalesOrder.ShowTotalReceived);
                        al.ShowDialog();
                        al.Dispose();
                    }
                    // The reference is cleared before ExitPos, so the form no longer holds the
                    // deleted order.
                    CurrentSalesOrder = null;
                    this.ExitPos();
                }
                catch (Exception ex)
                {
                    BELVANIA.Business.Utility.WriteErrorLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                    this.ExitPos();
                }

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Adds or removes the order-level discount. Discounts apply only to orders whose status is
        /// not Created; a Created order gets the empty-order message. If no discount is present,
        /// either the prize discount routine runs (config flag) or the user picks a discount. If a
        /// discount is present, a confirmation removes it.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.User user = App.CurrentUser;
            if (!App.HasPermission("Discount Order", Business.PermissionType.Granted))
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Order");
            if (user == null)
                return;

            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Status != BELVANIA.Business.SalesOrderStatus.Created)
                {
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            BELVANIA.Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, user.Id);
                        }
                        else
                        {
                            // discountType stays 0, which opens the manual discount dialog, unless
                            // both gift-card checkout and the gift-card discount flag are enabled.
                            // In that case the type form decides.
                            int discountType = 0;
                            if (BELVANIA.App.CheckOutGiftEnabled && BELVANIA.Business.AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                            {
                                BELVANIA.Forms.POS.frmSelectDiscountType frmDiscountType = new BELVANIA.Forms.POS.frmSelectDiscountType();
                                frmDiscountType.ShowDialog();
                                discountType = frmDiscountType.DiscountType;
                            }

                            if (discountType == 0)
                            {
                                BELVANIA.Forms.frmApplyDiscount dlg = new BELVANIA.Forms.frmApplyDiscount(CurrentSalesOrder);
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    BELVANIA.Business.Discount discount = dlg.SelectedDiscount;
                                    if (discount != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                        ApplyDiscount(CurrentSalesOrder, discount);
                                    }
                                }
                                dlg.Dispose();
                            }
                            else
                            {
                                Dictionary<int, decimal> dict = new Dictionary<int, decimal>();
                                BELVANIA.Forms.POS.FormGiftCard dlg = new BELVANIA.Forms.POS.FormGiftCard(CurrentSalesOrder, dict);
                                dlg.Payment = CurrentSalesOrder.TotalReceivedAmount;
                                dlg.Order = CurrentSalesOrder;
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // Only a positive DiscountID is loaded and applied. The gift
                                    // card number is stored on the order together with the
                                    // discount.
                                    if (dlg.DiscountID > 0)
                                    {
                                        BELVANIA.Business.Discount discount = new BELVANIA.Business.Discount().Get(dlg.DiscountID);
                                        if (discount != null)
                                        {
                                            CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                            CurrentSalesOrder.GiftCardNumber = dlg.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, discount);
                                        }
                                    }
                                }
                                dlg.Dispose();
                            }
                        }

                    }
                    else
                    {
                        string msg = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(msg))
                        {
                            // The discount user id and gift card number are cleared before
                            // ApplyDiscount(null) saves, so the saved order drops all three.
                            CurrentSalesOrder.OrderDiscountUserID = 0;
                            CurrentSalesOrder.GiftCardNumber = string.Empty;
                            ApplyDiscount(CurrentSalesOrder, null);
                            // IsExitToFloorPlan is read by btnLogout_Click to decide whether an
                            // exit also returns to login.
                            POS.Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                    }
                }
                else
                {
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
        }

        /// <summary>
        /// Sends the current order to the kitchen. The cast throws when the click did not come with
        /// MouseEventArgs, for example a keyboard-triggered click. Such clicks are handed to the
        /// number pad's Enter handler instead.
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs me = (MouseEventArgs)e;
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
                return;
            }
            if (CurrentSalesOrder == null)
            {
                return;
            }
            // Disabled before the send so that a second tap cannot start another send while this
            // one runs. This handler does not re-enable it.
            this.btnSendOrder.Enabled = false;

            try
            {
                Business.Utility.WriteLog(String.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
                POS.Commom.Send(CurrentSalesOrder, true, true);

                // Display errors are caught and logged on their own. A refresh failure after a
                // successful send therefore does not show the send-failed message.
                try
                {
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
                catch (Exception ex)
                {
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
                }

            }
            catch (Exception ex)
            {
                // Any failure in Send is logged and reported with the order id, asking the user to
                // retry.
                Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                App.POSError(String.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
            // Prints the customer receipt for the current order. The log lines around the call
            // mark its start and end.
            Obj.Print(CurrentSalesOrder, true);
            BELVANIA.Business.Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }

        /// <summary>
        /// After the split dialog, a now-settled order is dropped and the quantity badges are reset
        /// to zero. Otherwise pay is re-enabled. The container and the button states are then
        /// refreshed either way, including with a null order.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            Obj.SplitBills(CurrentSalesOrder, true);

            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.FlagOrderSettled)
                {
                    CurrentSalesOrder = null;
                    SalesOrderContainer.ShowQuantityOnButtonToZero();
                }
                else
                {
                    btnPay.Enabled = true;
                }
            }
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            SetButtonStatus(null, null);
        }

        /// <summary>
        /// Runs checkout, then handles a settled order the same way btnSplit_Click does. For an
        /// unsettled order, the split button follows the same rule as in SetHoldOrderButton, and
        /// any exception in that check is ignored.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            Obj.CheckOrder(CurrentSalesOrder, true, false);

            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.FlagOrderSettled)
                {
                    CurrentSalesOrder = null;
                    SalesOrderContainer.ShowQuantityOnButtonToZero();
                }
                else
                {
                    try
                    {
                        if (CurrentSalesOrder != null && CurrentSalesOrder.Settlements != null)
                        {
                            if (CurrentSalesOrder.Settlements.Count == 0 || CurrentSalesOrder.FlagSalesOrderSplitted)
                            {
                                btnSplit.Enabled = true;
                            }
                            else
                            {
                                btnSplit.Enabled = false;
                            }
                        }
                    }
                    catch { }
                }
            }
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            SetButtonStatus(null, null);
        }

        /// <summary>
        /// Appends a clone of item to items, leaving the original item unchanged.
        /// </summary>
        private void CloneItems(BELVANIA.Business.SalesOrderItem item, List<BELVANIA.Business.SalesOrderItem> items)
        {
            BELVANIA.Business.SalesOrderItem res = item.Clone();
            items.Add(res);
        }

        /// <summary>
        /// Runs only when kitchen monitors are enabled globally and on this printer. It then
        /// removes already-sent items from the passed order in place. The loop walks backwards so
        /// RemoveAt does not shift items not yet visited. Example: [sent, unsent, sent] loses index
        /// 2, then keeps index 1, then loses index 0, leaving [unsent].
        /// </summary>
        private void sendToKitchenMonitor(BELVANIA.Business.SalesOrder order, BELVANIA.Business.Printer printer)
        {
            if (!(Properties.Settings.Default.KitchenMonitorEnable))
                return;
            if (!(printer.FlagKitchenMonitorEnable))
                return;

            for (int i = order.Items.Count - 1; i >= 0; i--)
            {
                if (order.Items[i].FlagSentToKitchen)
                    order.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Sets or clears (null) a manual item discount, stamps the update time and records the
        /// discounting user, which is App.CurrentUser or 0 when clearing. If a console terminal is
        /// reachable, the item is first saved with the console's terminal number as Server. It is
        /// then saved again with the order's Server, the order is updated, and the display
        /// refreshes.
        /// </summary>
        private void ApplyDiscount(BELVANIA.Business.SalesOrder order, BELVANIA.Business.SalesOrderItem item, BELVANIA.Business.Discount discount)
        {
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            item.DiscountUserID = discount == null ? 0 : App.CurrentUser.Id;
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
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
        /// Sets the to-go flag on the item and recursively on its combo selections; modifier items
        /// are not touched. The display refreshes at every level of the recursion.
        /// </summary>
        private void SetToGoFlag(BELVANIA.Business.SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (BELVANIA.Business.SalesOrderItem comboItem in item.ComboSelectionItems)
            {
                SetToGoFlag(comboItem, isToGoItem);
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #region Item Manager Buttons

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Deletion rules live in POS.Commom.DeleteItem; this handler only refreshes the list
            // afterwards.
            POS.Commom.DeleteItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Adds or removes a manual discount on the selected item. Unlike the order discount,
        /// authentication here returns no user, so ApplyDiscount records App.CurrentUser. Combo
        /// members, modifiers and products that disallow discounts are refused with a message.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Discount Item", Business.PermissionType.Granted))
            {
                if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Discount Item"))
                    return;
            }

            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                // Type is a flag set. OR-ing InCombo leaves Type unchanged only when InCombo is
                // already set, so this tests for combo membership.
                if ((item.Type | BELVANIA.Business.ProductType.InCombo) == item.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }
                if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }
                if (item.RelatedProduct.FlagDiscountAllowed)
                {
                    if (item.RelatedDiscount == null)
                    {
                        BELVANIA.Forms.frmApplyDiscount dlg = new BELVANIA.Forms.frmApplyDiscount(item);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // SelectedDiscount is passed as-is. A null selection goes through
                            // ApplyDiscount as a clear and records user id 0.
                            ApplyDiscount(CurrentSalesOrder, item, dlg.SelectedDiscount);
                            POS.Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                        dlg.Dispose();
                    }
                    else
                    {
                        string msg = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(msg))
                        {
                            ApplyDiscount(CurrentSalesOrder, item, null);
                            POS.Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                    }
                }
                else
                {
                    App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // Recalls the selected item of the current order through POS.Commom.Recall with an
            // amount of 0 and redisplays the order.
            POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0.0M);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles take-out on the selected item. Marking happens at once, while removing the mark
        /// asks for confirmation. Combo members and modifiers are rejected with a message, and so
        /// is an empty selection.
        /// </summary>
        private void btnToGo_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                if ((item.Type | BELVANIA.Business.ProductType.InCombo) == item.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsBelongToAComboPleaseReselectAnItem));
                    return;
                }
                if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsAModifierPleaseReselectAnItem));
                    return;
                }
                if (item.FlagToGo == false)
                {
                    SetToGoFlag(item, true);
                    return;
                }
                else
                {
                    string msg = Language.Get("TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure", Properties.Resources.TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure);
                    if (App.POSConfirm(msg))
                    {
                        SetToGoFlag(item, false);
                    }
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        /// <summary>
        /// Holds or releases the selected unsent item, its combo selections with their modifiers,
        /// and its own modifiers. A null Tag does nothing, 0 holds, and any other number releases.
        /// Sent items are left unchanged, but the list is still redisplayed.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            if (btnHold.Tag == null)
                return;

            BELVANIA.Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
                return;

            if (!item.FlagSentToKitchen)
            {
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    item.Hold = true;
                    foreach (BELVANIA.Business.SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = true;
                        foreach (BELVANIA.Business.SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            modifierItem.Hold = true;
                        }
                    }
                    foreach (BELVANIA.Business.SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        modifierItem.Hold = true;
                    }

                }
                else
                {
                    // Only the Hold flags are cleared here. The log line marks the point where the
                    // item becomes eligible to be sent again.
                    BELVANIA.Business.Utility.WriteLog(String.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");
                    item.Hold = false;
                    foreach (BELVANIA.Business.SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = false;
                        foreach (BELVANIA.Business.SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            modifierItem.Hold = false;
                        }
                    }
                    foreach (BELVANIA.Business.SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        modifierItem.Hold = false;
                    }
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnMidifier_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedItem != null)
            {
                // Opens the modify flow for the selected item and redisplays the order afterwards.
                // Nothing happens when no item is selected.
                Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// The change is applied only when the dialog returns OK and reports DataChanged. Quantity,
        /// price and name come from the dialog.
        /// </summary>
        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedItem != null)
            {
                BELVANIA.Forms.frmItemQty dlg = new BELVANIA.Forms.frmItemQty(selectedItem, true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.DataChanged)
                    {
                        POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedItem, dlg.NewQuantity, dlg.NewPrice, dlg.NewName);
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                }
                dlg.Dispose();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedItem != null)
            {
                // Increases quantity by one at the current unit price. Example: 2 becomes 3 and
                // the price is unchanged. The final 0 is passed in the slot that
                // btnEditItemQty_Click fills with NewName.
                POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedItem, selectedItem.Quantity + 1, selectedItem.UnitPrice, 0);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        private void btnNuims_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;

            if (selectedItem != null)
            {
                // Decreases quantity by one at the current unit price. Whether reaching zero
                // removes the item is decided inside SetQtyAndPrice.
                POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedItem, selectedItem.Quantity - 1, selectedItem.UnitPrice, 0);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Edits the item's options. The item is linked to the current order before the dialog
        /// opens. On OK the chosen options are stored and the item recalculates itself. Any
        /// exception is shown prefixed with the localized word "Option".
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;

            if (selectedItem != null)
            {
                try
                {
                    selectedItem.RelatedSalesOrder = CurrentSalesOrder;

                    BELVANIA.Forms.FrmItemOption2 form = new Forms.FrmItemOption2(selectedItem);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        selectedItem.SetItemOptions(form.OptionItems);
                        selectedItem.CalculateSelf();
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    form.Dispose();
                }
                catch (Exception ex)
                {
                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                }
            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem selectedItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedItem == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
            else
            {
                // The item is removed from the kitchen monitor and marked finished. Button states
                // are refreshed only when that completes the whole order.
                App.RemoveItemFormKitchenMonitor(selectedItem);
                App.POS.SetFinishedFlag(selectedItem);
                if (CurrentSalesOrder.IsFinished)
                {
                    SetButtonStatus(CurrentSalesOrder, null);
                }
            }
        }

        /// <summary>
        /// Sets item priorities for the whole current order after a permission check. With no
        /// order, a "table has no sales orders" message is shown.
        /// </summary>
        private void btnPriority_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Set Item Priority", Business.PermissionType.Granted))
            {
                if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Set Item Priority"))
                    return;
            }

            if (this.CurrentSalesOrder == null)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Properties.Resources.ThisTableHasNoSalesOrdersNow));
                return;
            }
            else
                App.SetPriority(this.CurrentSalesOrder);
        }


        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Opens the same printer configuration form that order deletion falls back to when no
            // printer mappings exist.
            App.PopPrinterConfigForm();
        }

        /// <summary>
        /// Leaves the ordering screen. Non-mouse clicks are forwarded to the number pad, as in
        /// btnSendOrder_Click. Web-order mode saves sold-out data and cancels without ExitPos.
        /// Net-sale orders cancel at once. Exit modes 1 and 2 discard an order that was never
        /// saved, or strip its unsent, unheld items if it was saved. Other modes send the order and
        /// abort the exit if sending fails. The result is OK when the order still has items, and
        /// Cancel otherwise.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs me = (MouseEventArgs)e;
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
                return;
            }

            BELVANIA.Business.Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");

            if (App.OrderDispatchMode == Business.DispatchMode.WebOrder)
            {
                POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.FlagNetSale)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
            }

            if (CurrentSalesOrder != null)
            {
                if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2)
                {
                    // Looks up the order header by server and id. A null result means the order
                    // was never saved, so there is nothing to keep.
                    BELVANIA.Business.SalesOrder order = new BELVANIA.Business.SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                    if (order == null)
                    {
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                            {
                                return;
                            }
                        }
                        CurrentSalesOrder = null;
                        // The table's order is cleared too, so the discarded order is no longer
                        // attached to the table.
                        if (App.CurrentTable != null)
                            App.CurrentTable.Order = null;
                    }
                    else
                    {
                        for (int i = 0; i < CurrentSalesOrder.Items.Count; i++)
                        {
                            BELVANIA.Business.SalesOrderItem item = CurrentSalesOrder.Items[i];
                            if (!item.FlagSentToKitchen && !item.Hold)
                            {
                                Instruction.Order.DeleteItemList(item);
                                CurrentSalesOrder.Items.RemoveAt(i);
                                // Decrementing i after RemoveAt rechecks the item that shifted
                                // into this index. Example: [unsent, unsent] removes index 0, i
                                // goes back to -1 and then 0, and the second item is removed too.
                                i--;
                            }
                        }
                    }
                }
                else
                {
                    BELVANIA.Business.Utility.WriteLog(String.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");

                    if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                        return;

                }
            }
            else
            {
                // With no order, the exit goes to the floor plan and no new item is flagged, which
                // keeps the login check below from triggering.
                POS.Commom.IsExitToFloorPlan = true;
                Instruction.Item.IsAddNew = false;
            }

            // In modes 2 and 4 the exit also returns to login, unless a handler earlier marked it
            // as going to the floor plan.
            if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && !POS.Commom.IsExitToFloorPlan)
            {
                App.IsExitToLogin = true;

            }
            this.ExitPos();
            if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion
    }
}
