/*
 * Handles the buttons of the POS ordering form: order and item discounts, hold and unhold, to-go
 * marking, quantity and option edits, sending to the kitchen, printing, splitting, paying,
 * deleting the order and the exit buttons. The handlers share the form's CurrentSalesOrder and the
 * item picked in the order list, App.POS.CurrentSelectedOrderDetailItem. They change the order
 * through the App, Commom and Instruction helpers, then redraw it with
 * SalesOrderContainer.Display. The exit paths call App.POS.ExitPos before setting DialogResult,
 * and several of them also set the shared flags Commom.IsExitToFloorPlan and
 * Instruction.Item.IsAddNew. The send and exit buttons first test whether the click came from the
 * mouse; if not, they hand it to the number pad's Enter handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.POS;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using BELVANIA.AuditLog;

namespace BELVANIA
{
    public partial class POSForm3 : Form
    {
        #region Helper methods
        /// <summary>
        /// Scans the order once to set the Hold Order button's mode and to decide whether Print,
        /// Split and Pay may be used. Only items not yet sent to the kitchen count. For a sent
        /// item, its combo selections are checked instead.
        /// </summary>
        private void SetHoldOrderButton(SalesOrder order)
        {
            // Unhold means an unsent item that is not held, Hold means an unsent held item, and
            // Send means any unsent item at all, held or not.
            bool flagHasUnholdItem = false;
            bool flagHasHoldItem = false;
            bool flagHasSendItem = false;

            foreach (SalesOrderItem item in order.Items)
            {
                if (!item.FlagSentToKitchen)
                {
                    if (item.Hold)
                    {
                        flagHasHoldItem = item.Hold;
                    }
                    else
                    {
                        flagHasUnholdItem = true;
                    }
                    flagHasSendItem = true;
                }
                else
                {
                    // A sent item can still have unsent combo selections. Only the first unsent
                    // selection is looked at, because the inner loop breaks after it.
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        if (!comboItem.FlagSentToKitchen)
                        {
                            if (comboItem.Hold)
                            {
                                flagHasHoldItem = comboItem.Hold;
                            }
                            else
                            {
                                flagHasUnholdItem = true;
                            }
                            flagHasSendItem = true;
                            break;
                        }//End if (!comboItem.FlagSentToKitchen)
                    }//End foreach
                }//End if (!item.FlagSentToKitchen)

                // One unheld item is enough to choose Hold mode, which wins over Unhold, so the
                // scan can stop here.
                if (flagHasUnholdItem)
                {
                    break;
                }
            }//End foreach

            //Set button to Hold the order
            if (flagHasUnholdItem)
            {//the order has the item which is not hold
                // Tag 0 tells the Hold Order button to hold. The text comes from the language
                // table, with the English default as a fallback.
                this.btnHoldOrder.Tag = 0;
                this.btnHoldOrder.Enabled = true;
                this.btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (flagHasHoldItem)
            {//the order has the item which is hold, and we need to unhold the item
                // Tag 1 means unhold. Here it is set on both the Hold Order button and the item
                // Hold button, and btnHold_Click reads that Tag.
                this.btnHold.Tag = 1;
                this.btnHoldOrder.Tag = 1;
                this.btnHoldOrder.Enabled = true;
                this.btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else//the order has no item
            {
                // Reached when no unsent item exists, for example when everything has been sent or
                // the order has no items.
                this.btnHoldOrder.Enabled = false;
            }

            //Print,Split Bill and Settle Tab shoud not active during select
            //and hold item.
            if (flagHasSendItem | flagHasUnholdItem)
            {
                this.btnPrint.Enabled = false;
                this.btnSplit.Enabled = false;
                this.btnPay.Enabled = false;
            }
            else
            {
                this.btnPrint.Enabled = true;
                // An empty settlement list enables Split. A null or non-empty list makes Split
                // follow FlagSalesOrderSplitted. For example, with one settlement and no split,
                // Split is disabled.
                this.btnSplit.Enabled = ((order.Settlements == null || order.Settlements.Count != 0)? order.FlagSalesOrderSplitted : true);
                this.btnPay.Enabled = true;
            }

        }

        /// <summary>
        /// Sets or clears the whole-order discount, recalculates, saves and redisplays. Passing
        /// null removes the discount, as the cancel branch of btnDiscountOrder_Click does. A null
        /// order does nothing.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                // The recalculation and display run on CurrentSalesOrder, not on the order
                // parameter. The callers in this file pass CurrentSalesOrder as the order.
                CurrentSalesOrder.calculateDiscount();

                App.AppPos.SalesOrderSave(order);

                this.SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Sets or clears (null) the manual discount on one item, stamps the time and the user,
        /// saves the item, updates the order instruction and redraws.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            // A removed discount records user 0. A discount that is applied records the logged-in
            // user, even when a supervisor authorised the action.
            item.DiscountUserID = ((discount == null) ? 0 : App.CurrentUser.Id);
            // When a console terminal is reachable, the item is first saved with that terminal's
            // number as its server.
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            // Then the server is set back to the order's own server and the item is saved again,
            // so the stored item ends up with the order's server.
            item.Server = order.Server;
            item.Update();

            Instruction.Order orderInstruction = new Instruction.Order();
            orderInstruction.Update(order);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Sets or clears the to-go flag on the item and, by recursion, on each of its combo
        /// selections at any depth.
        /// </summary>
        private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (SalesOrderItem child in item.ComboSelectionItems)
            {
                this.SetToGoFlag(child, isToGoItem);
            }
            // These two steps run once per visited item, including each recursive call, so a combo
            // with two selections is added to the item list and redrawn three times.
            Instruction.Order.AddItemList(item);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        #endregion
        #region Controls' Event Handle Method

        /// <summary>
        /// Cancels the whole order after any needed supervisor check and a confirmation. It may
        /// print a cancel chit, then deletes the order, may write an audit record and leaves the
        /// form.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            User CurrentUser = App.CurrentUser;

            // With no order there is nothing to delete, so the form just exits with OK.
            if (CurrentSalesOrder == null)
            {
                App.POS.ExitPos(Obj, CurrentSalesOrder);
                this.DialogResult = DialogResult.OK;
                return;
            }

            // Supervisor rights are needed if the order was sent, closed or held, or if any single
            // item has been sent to the kitchen.
            bool flagNeedAuth = false;
            if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == SalesOrderStatus.Closed || CurrentSalesOrder.Status == SalesOrderStatus.Held)
            {
                flagNeedAuth = true;
            }
            else
            {
                foreach (var item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen)
                    {
                        flagNeedAuth = true;
                        break;
                    }
                }
            }

            if (flagNeedAuth)//是否需要验证
            {//check operation authority
                // A user without the Supervisor permission must log in a supervisor. The handler
                // then acts as that user, whose Id is recorded on the deletion and in the audit
                // log.
                if (!App.HasPermission("Cancel Order", PermissionType.Supervisor))
                {
                    CurrentUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Cancel Order");
                }
                // A cancelled supervisor login returns null and ends the handler with no change.
                if (CurrentUser == null)
                {
                    return;
                }
            }

            //prompt confirmation message box
            bool confirmCancellingOrder = false;
            // Orders that needed authorisation get the stronger sent-to-kitchen warning; other
            // orders get the plain delete confirmation.
            if (flagNeedAuth)
            {
                confirmCancellingOrder = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                confirmCancellingOrder = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            }

            if (confirmCancellingOrder)
            {
                // The selected item and discount rows are cleared before the order is removed, so
                // the selections no longer point into it.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;

                try
                {
                    Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");

                    //Print the cancelling order chit
                    bool flagPrintCancellingChit = false;

                    //print chit
                    if (App.FlagPrintCancellingOrder)
                    {
                        // With no printer mappings, the cancel chit cannot be routed. The printer
                        // setup form opens and the order is not deleted.
                        if ((App.POS.PrinterMappings == null) || (App.POS.PrinterMappings.Count == 0))
                        {
                            App.PopPrinterConfigForm();
                            return;
                        }
                        // List.Find returns null when no mapping has a logic printer of type 1,
                        // and that null is what is passed to the print engine.
                        PrinterMapping kitchenMapping = App.POS.PrinterMappings.Find(p => p.LogicPrinter.PrinterType == 1);
                        CurrentSalesOrder.calculate();
                        CurrentSalesOrder.ManageUser = CurrentUser;
                        // A receipt time more than a day old is replaced with now. An order opened
                        // 30 hours ago gets the current time on its cancel chit; one opened 5
                        // hours ago keeps its own time.
                        if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))//Cancelling order,change the receipt date
                        {
                            CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                        try
                        {
                            // A print failure is logged and leaves the flag false, so the user is
                            // asked below whether to delete the order anyway.
                            App.PrintEnginee.PrintByCancel(CurrentSalesOrder, kitchenMapping);

                            flagPrintCancellingChit = true;
                        }
                        catch (System.Exception printEx)
                        {
                            Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder: ");
                        }
                    }//End if (App.FlagPrintCancellingOrder) 
                    else
                    {
                        flagPrintCancellingChit = true;
                    }

                    // Declining here leaves the order in place; only the log line has been
                    // written.
                    if (!flagPrintCancellingChit)//Print the chit faild then confirm 
                    {
                        //must yes printing cancelling chit?
                        if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
                        {
                            return;
                        }
                    }

                    //Delete db history data
                    BELVANIA.App.POS posTerminal = new BELVANIA.App.POS();
                    // The deletion is made by a new App.POS instance with the acting user's Id.
                    posTerminal.SalesOrderDelete(CurrentSalesOrder, CurrentUser.Id, 2, "Cancel Order");

                    //Record Audit log
                    if (App.AuditlogEnabled & flagNeedAuth)
                    {
                        AuditLog.AuditLog auditLog = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, CurrentUser.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                        auditLog.ShowDialog();
                        auditLog.Dispose();
                    }

                    // The order is cleared first, so ExitPos is called with a null order.
                    CurrentSalesOrder = null;
                    App.POS.ExitPos(Obj, CurrentSalesOrder);
                }
                catch (System.Exception ex)
                {
                    // On any error the message is logged and shown, and the form still exits with
                    // the order as it stood.
                    Utility.WriteErrorLog((CurrentSalesOrder == null ? string.Empty : CurrentSalesOrder.Id + "") + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                    App.POSError(Language.Get("CancelOrder", "Cancel Order") + ":" + ex.Message);
                    App.POS.ExitPos(Obj, CurrentSalesOrder);
                }
                // This is reached after a confirmed delete, whether it succeeded or failed. The
                // early returns above skip it and leave the form open.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Toggles the order discount. When none is set, the user adds one as a prize, standard or
        /// gift-card discount. When one is set, the user may remove it after confirming. Supervisor
        /// rights are checked first.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            User CurrentUser = App.CurrentUser;
            //check operation authority
            if (!App.HasPermission("Discount Order", PermissionType.Supervisor))
            {
                CurrentUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Order");
            }
            if (CurrentUser == null)
            {
                return;
            }

            // With no current order, none of the branches below runs and the handler does nothing
            // more.
            if (CurrentSalesOrder == null)
            {
            }
            else if (CurrentSalesOrder.Status == SalesOrderStatus.Empty)
            {
                App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
            }
            else if (CurrentSalesOrder.OrderDiscount == null)
            {
                // When the FlagPrizeDiscountEnabled setting is on, the prize-discount path
                // replaces both discount forms.
                if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                {
                    Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, CurrentUser.Id);
                }
                else
                {
                    // The discount type stays 0, the standard discount form, unless gift checkout
                    // and gift-card discounts are both enabled and the selection form returns
                    // another value.
                    int iResult = 0;
                    if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                    {
                        BELVANIA.Forms.POS.frmSelectDiscountType frmSelect = new BELVANIA.Forms.POS.frmSelectDiscountType();
                        frmSelect.ShowDialog();
                        iResult = frmSelect.DiscountType;
                    }

                    if (iResult == 0)
                    {
                        BELVANIA.Forms.frmApplyDiscount frmApplyDiscount = new BELVANIA.Forms.frmApplyDiscount(CurrentSalesOrder);
                        if (frmApplyDiscount.ShowDialog() == DialogResult.OK)
                        {
                            Discount SelectedDiscount = frmApplyDiscount.SelectedDiscount;
                            // A form closed with OK but with nothing chosen leaves the order
                            // unchanged.
                            if (SelectedDiscount != null)
                            {
                                CurrentSalesOrder.OrderDiscountUserID = CurrentUser.Id;
                                ApplyDiscount(CurrentSalesOrder, SelectedDiscount);
                            }
                        }
                        frmApplyDiscount.Dispose();
                    }
                    else
                    {
                        // The gift card form gets an empty payment-method dictionary, and the
                        // order's total received is passed in as its payment.
                        Dictionary<int, decimal> listPaymentMethod = new Dictionary<int, decimal>();
                        Forms.POS.FormGiftCard frmGiftCard = new Forms.POS.FormGiftCard(CurrentSalesOrder, listPaymentMethod);
                        frmGiftCard.Payment = CurrentSalesOrder.TotalReceivedAmount;
                        frmGiftCard.Order = CurrentSalesOrder;
                        if (frmGiftCard.ShowDialog() == DialogResult.OK)
                        {
                            // Only a positive discount Id from the card is looked up. The discount
                            // is applied only if that lookup returns a record.
                            if (frmGiftCard.DiscountID > 0)
                            {
                                Discount SelectedDiscount = new Discount().Get(frmGiftCard.DiscountID);
                                if (SelectedDiscount != null)
                                {
                                    // The card number and the remaining balance are shown on the
                                    // form. "C2" formats the balance as currency with two decimals
                                    // in the current culture.
                                    lblGiftCardDiscount.Text = string.Format("{0}  {1}", frmGiftCard.CardNumber, frmGiftCard.GiftCardBalance.ToString("C2"));
                                    CurrentSalesOrder.OrderDiscountUserID = CurrentUser.Id;
                                    CurrentSalesOrder.GiftCardNumber = frmGiftCard.CardNumber;
                                    ApplyDiscount(CurrentSalesOrder, SelectedDiscount);
                                }
                            }
                        }
                        frmGiftCard.Dispose();
                    }
                }
            }
            else
            {
                string strPrompt = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                if (App.POSConfirm(strPrompt))
                {
                    // Removing the discount also clears the discount user and the gift card number
                    // before the order is saved with a null discount.
                    CurrentSalesOrder.OrderDiscountUserID = 0;
                    CurrentSalesOrder.GiftCardNumber = string.Empty;
                    ApplyDiscount(CurrentSalesOrder, null);
                    BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                    Instruction.Item.IsAddNew = true;
                }
            }
        }

        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // A keyboard-triggered click passes plain EventArgs, so this cast throws. That
                // click then goes to the number pad's Enter handler and no send happens.
                MouseEventArgs me = (MouseEventArgs)e;// 出错则说明是点击的Enter键
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
                return;
            }

            if (CurrentSalesOrder == null) return;
            // Disabled for the whole send so a second press cannot start another send. A false
            // result or a failed send re-enables it in this method.
            btnSendOrder.Enabled = false;
            try
            {
                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

                // Send returns false when the order was not printed. The button is re-enabled and
                // the form stays open.
                bool isPrinted = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                if (!isPrinted)
                {
                    btnSendOrder.Enabled = true;
                    return;
                }

                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

                // In send button mode 1 the form leaves after a successful send. In any other mode
                // the order is redrawn in place.
                if (App.SendButtonMode == 1)
                {
                    App.POS.ExitPos(Obj, CurrentSalesOrder);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // A redraw failure after a successful send is only logged, so the user sees no
                    // error for an order that did go out.
                    try
                    {
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    catch (System.Exception ex)
                    {
                        Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                btnSendOrder.Enabled = true;

                // The language text carries a {0} placeholder, which string.Format fills with the
                // order Id.
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
            }
        }

        /// <summary>
        /// Prints the customer receipt for the current order through the shared Obj helper, with
        /// log lines before and after.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
            Obj.Print(CurrentSalesOrder,true);
            Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }

        /// <summary>
        /// Opens bill splitting, then closes the form with OK when there is no selected table or
        /// order, or when the order is now settled.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            Obj.SplitBills(CurrentSalesOrder,true);
            // For example, an order at a selected table that is not yet settled keeps the form
            // open, while a settled order or a missing table closes it.
            if
                (
                    !((Obj.intelliObject.CurrentSelectTable) != null && CurrentSalesOrder != null)
                    ||
                    (CurrentSalesOrder!=null && CurrentSalesOrder.FlagOrderSettled == true)
                )
            {
                this.DialogResult = DialogResult.OK;
            }
            // The list is rebound to CurrentSalesOrder, which can be null here, rather than just
            // redrawn.
            this.SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            if (CurrentSalesOrder != null)
            {
                this.btnPay.Enabled = true;
            }
        }

        /// <summary>
        /// Starts checkout for the current order, then uses the same close rule as Split: close
        /// when no table or order is selected, or when the order is settled.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            Obj.CheckOrder(CurrentSalesOrder,true,false);
            if
            (
                !((Obj.intelliObject.CurrentSelectTable) != null && CurrentSalesOrder != null)
                ||
                (CurrentSalesOrder!=null && CurrentSalesOrder.FlagOrderSettled == true)
            )
            {
                this.DialogResult = DialogResult.OK;
            }
            try
            {
                if (CurrentSalesOrder != null && CurrentSalesOrder.Settlements != null)
                {
                    // After payment Split stays usable only if nothing has been settled yet or the
                    // order was already split. The whole update sits in a try block whose errors
                    // are ignored.
                    this.btnSplit.Enabled = (CurrentSalesOrder.Settlements.Count == 0 || CurrentSalesOrder.FlagSalesOrderSplitted);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Adds a clone of the item, made by its Clone method, to the given list.
        /// </summary>
        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            SalesOrderItem clonedItem = item.Clone();
            items.Add(clonedItem);
        }


        /// <summary>
        /// When kitchen monitors are enabled both in the settings and for this printer, removes
        /// every item already sent to the kitchen from the order's own item list.
        /// </summary>
        private void sendToKitchenMonitor(SalesOrder order, Printer printer)
        {
            if (Properties.Settings.Default.KitchenMonitorEnable && printer.FlagKitchenMonitorEnable)
            {
                // Walking from the end keeps the indexes of unvisited items valid as earlier ones
                // are removed.
                for (int i = order.Items.Count - 1; i >= 0; i--)
                {
                    if (order.Items[i].FlagSentToKitchen)
                        order.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Deletes the selected item through the shared helper and redraws the order.
        /// </summary>
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Applies or removes a manual discount on the selected item, after a supervisor check if
        /// needed. Combo parts, modifiers and products that forbid discounts are refused.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Discount Item", PermissionType.Supervisor))
            {
                if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Discount Item"))
                {
                    return;
                }
            }

            SalesOrderItem soi = App.POS.CurrentSelectedOrderDetailItem;
            if (soi != null)
            {
                // This is a flag test: OR-ing InCombo in leaves Type unchanged only when all of
                // InCombo's bits are already set in Type.
                if ((soi.Type | ProductType.InCombo) == soi.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (soi.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (soi.RelatedProduct.FlagDiscountAllowed)
                {
                    // An item with no discount opens the discount form. An item with a discount is
                    // offered removal, which ApplyDiscount carries out with a null discount.
                    if (soi.RelatedDiscount == null)
                    {
                        BELVANIA.Forms.frmApplyDiscount frmApplyDiscount = new BELVANIA.Forms.frmApplyDiscount(soi);
                        if (frmApplyDiscount.ShowDialog() == DialogResult.OK)
                        {
                            ApplyDiscount(CurrentSalesOrder, soi, frmApplyDiscount.SelectedDiscount);
                            BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                        frmApplyDiscount.Dispose();
                    }
                    else
                    {
                        string strPrompt = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(strPrompt))
                        {
                            ApplyDiscount(CurrentSalesOrder, soi, null);
                            BELVANIA.POS.Commom.IsExitToFloorPlan = false;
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
            // Recalls the selected item through the shared helper, with the fixed argument 0, and
            // redraws.
            BELVANIA.POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles the to-go mark on the selected top-level item. Removing the mark needs a
        /// confirmation; combo parts and modifiers are refused.
        /// </summary>
        private void btnToGo_Click(object sender, EventArgs e)
        {
            SalesOrderItem CollectionItem = App.POS.CurrentSelectedOrderDetailItem;
            if (CollectionItem != null)
            {
                if ((CollectionItem.Type | ProductType.InCombo) == CollectionItem.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsBelongToAComboPleaseReselectAnItem));
                }
                else if (CollectionItem.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsAModifierPleaseReselectAnItem));
                }
                else if (!CollectionItem.FlagToGo)
                {
                    this.SetToGoFlag(CollectionItem, true);
                }
                else
                {
                    string strPrompt = Language.Get("TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure", Properties.Resources.TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure);
                    if (App.POSConfirm(strPrompt))
                    {
                        SetToGoFlag(CollectionItem, false);
                    }
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        /// <summary>
        /// Holds or unholds the selected unsent item, depending on the Hold button's Tag. The order
        /// is redrawn in every case that gets past the early returns.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            // Without a Tag the button's mode is unknown, so nothing happens.
            if (btnHold.Tag == null)
            {
                return;
            }

            SalesOrderItem soi = App.POS.CurrentSelectedOrderDetailItem;
            if (soi == null)
            {
                return;
            }

            if (!soi.FlagSentToKitchen)//Can't hold the item which has been sent to the kitchen
            {

                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    // Hold is set on the item, on each combo selection, on each selection's
                    // modifiers and on the item's own modifiers. The unhold branch clears the same
                    // set.
                    soi.Hold = true;

                    //mark hold flag to item's related entries
                    foreach (SalesOrderItem subitem in soi.ComboSelectionItems)
                    {
                        subitem.Hold = true;
                        foreach (SalesOrderItem modifier in subitem.ModifierItems)
                        {
                            modifier.Hold = true;
                        }

                    }
                    foreach (SalesOrderItem modifier in soi.ModifierItems)
                    {
                        modifier.Hold = true;
                    }
                }//End if (btnHold.Tag == 0)
                else //btnHold.Tag==1 -> unhold the item
                {
                    Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", soi.GUID), "Unhold Item_Click");

                    soi.Hold = false;

                    //mark hold flag to item's related entries
                    foreach (SalesOrderItem subitem in soi.ComboSelectionItems)
                    {
                        subitem.Hold = false;

                        foreach (SalesOrderItem modifier in subitem.ModifierItems)
                        {
                            modifier.Hold = false;
                        }

                    }

                    foreach (SalesOrderItem modifier in soi.ModifierItems)
                    {
                        modifier.Hold = false;
                    }

                } //End if (btnHold.Tag == 1)

            }//End if (!soi.FlagSentToKitchen)

            //display sales order
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Opens modifier editing for the selected item through Instruction.Item and redraws
        /// afterwards.
        /// </summary>
        private void btnMidifier_Click(object sender, EventArgs e)
        {
            SalesOrderItem selectedOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailItem != null)
            {
                Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }

        }

        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            SalesOrderItem selectedOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailItem != null)
            {
                BELVANIA.Forms.frmItemQty qty = new BELVANIA.Forms.frmItemQty(selectedOrderDetailItem, true);
                // The quantity form must return OK and report a change. Only then are the new
                // quantity, price and name written through the shared helper.
                if ((qty.ShowDialog() == DialogResult.OK) && qty.DataChanged)
                {
                    BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedOrderDetailItem, qty.NewQuantity, qty.NewPrice, qty.NewName);
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
                qty.Dispose();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            SalesOrderItem selectedOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailItem != null)
            {
                // Raises the quantity by one at the same unit price, so 2 becomes 3. The last
                // argument passed to the helper is 0.
                BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedOrderDetailItem, (decimal)(selectedOrderDetailItem.Quantity + 1M), selectedOrderDetailItem.UnitPrice, 0);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        private void btnNuims_Click(object sender, EventArgs e)
        {
            SalesOrderItem selectedOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailItem != null)
            {
                // Lowers the quantity by one at the same unit price, so 1 becomes 0. This handler
                // itself sets no lower limit.
                BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, selectedOrderDetailItem, (decimal)(selectedOrderDetailItem.Quantity - 1M), selectedOrderDetailItem.UnitPrice, 0);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            SalesOrderItem soi = App.POS.CurrentSelectedOrderDetailItem;
            if (soi != null)
            {
                try
                {
                    // The item is linked to the current order before the option form opens on it.
                    // Accepted options are stored and the item recalculates its own totals.
                    soi.RelatedSalesOrder = CurrentSalesOrder;
                    BELVANIA.Forms.FrmItemOption2 frm = new BELVANIA.Forms.FrmItemOption2(soi);
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        soi.SetItemOptions(frm.OptionItems);
                        soi.CalculateSelf();
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    frm.Dispose();
                }
                catch (System.Exception ex)
                {
                    // Any error from the option form or from recalculation is shown to the user
                    // with an "Option" prefix.
                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                }
            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            SalesOrderItem selectedOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailItem == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
            else
            {
                // Takes the selected item off the kitchen monitor and marks it finished. The
                // buttons are reset only once the whole order reports finished.
                App.RemoveItemFormKitchenMonitor(selectedOrderDetailItem);
                App.POS.SetFinishedFlag(selectedOrderDetailItem);
                if (CurrentSalesOrder.IsFinished)
                {
                    this.SetButtonStatus(CurrentSalesOrder, null);
                }
            }
        }

        /// <summary>
        /// After any supervisor check, sets item priority for the current order, or reports that
        /// the table has no order.
        /// </summary>
        private void btnPriority_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Set Item Priority", PermissionType.Supervisor))
            {
                if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }

            if (CurrentSalesOrder == null)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Properties.Resources.ThisTableHasNoSalesOrdersNow));
            }
            else
            {
                App.SetPriority(CurrentSalesOrder);
            }
        }

        #region Buttom's Operation Handle
        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Opens the printer setup form.
            App.PopPrinterConfigForm();
        }

        /// <summary>
        /// Leaves the ordering screen. Depending on the exit button mode, unsent work is discarded
        /// or trimmed, or the order is sent first. The DialogResult then tells whether an order
        /// with items remains.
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
            Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
            // In the NetSale dispatch mode, sold-out data is saved and the form is cancelled, with
            // no order handling at all.
            if (App.OrderDispatchMode == DispatchMode.NetSale)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            if (CurrentSalesOrder != null && CurrentSalesOrder.FlagNetSale)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (CurrentSalesOrder != null)
            {
                // Modes 1 and 2 leave without sending. Any other mode sends the order first and
                // stays on the form if the send fails.
                if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2)
                {
                    SalesOrder soNonDetail = new BELVANIA.Business.SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                    // No stored copy means the order was never saved. After an optional warning,
                    // it is dropped from the form and from the current table.
                    if (soNonDetail == null)
                    {
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                            {
                                return;
                            }
                        }
                        CurrentSalesOrder = null;
                        if (App.CurrentTable != null)
                            App.CurrentTable.Order = null;
                    }
                    else
                    {
                        // A saved order loses only its items that are neither sent nor held. The
                        // i-- after RemoveAt makes the next item, now at the same index, get
                        // checked: with items [sent, new, new], both new items are removed.
                        for (int i = 0; i < CurrentSalesOrder.Items.Count; i++)
                        {
                            SalesOrderItem item = CurrentSalesOrder.Items[i];
                            if (!item.FlagSentToKitchen && !item.Hold)
                            {
                                Instruction.Order.DeleteItemList(item);
                                CurrentSalesOrder.Items.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }
                else
                {
                    Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");
                    bool isPrinted = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                    if (!isPrinted)
                    {
                        return;
                    }
                }
            }
            else
            {
                // With no order, the screen is marked as returning to the floor plan and no new
                // item is pending.
                BELVANIA.POS.Commom.IsExitToFloorPlan = true;
                Instruction.Item.IsAddNew = false;
            }

            // Modes 2 and 4 send the user to the login screen, unless the floor-plan return was
            // set above for an empty form.
            if (App.ExitButtonMode == 2 || App.ExitButtonMode == 4)
            {
                if (!BELVANIA.POS.Commom.IsExitToFloorPlan)
                {
                    App.IsExitToLogin = true;
                }
            }
            App.POS.ExitPos(Obj, CurrentSalesOrder);
            // OK is returned only when an order with at least one item remains; a dropped or empty
            // order returns Cancel.
            if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Sends the current order to the kitchen and leaves the form with OK. If the send fails,
        /// the form stays open.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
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
            if (App.OrderDispatchMode == DispatchMode.NetSale)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }


            if (CurrentSalesOrder != null)
            {
                InfoForm frm = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                // Cancel on the prompt sets the shared FlagSaveAndExit before Send is called. Send
                // runs in either case, and this flag is what differs.
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    BELVANIA.POS.Commom.FlagSaveAndExit = true;
                }
                frm.Dispose();


                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");

                bool isPrinted = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                if (!isPrinted)
                {
                    return;
                }

                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
            }

            // The current table is cleared after the exit call, so the next order starts without
            // one.
            App.POS.ExitPos(Obj, CurrentSalesOrder);

            if (App.CurrentTable != null)
            {
                App.CurrentTable = null;
            }

            this.DialogResult = DialogResult.OK;

        }

        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            // Guest count editing is skipped when OrderMode is 3 or the current table has IsAyce
            // set.
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                return;
            }

            BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            ShowCustomer();//刷新Table的总人数
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs me = (MouseEventArgs)e;
                // A mouse click is passed on to the logout handler, which runs its own mouse check
                // and passes.
                this.btnLogout_Click(sender, e);
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moves the order list selection to the previous item; the Down button moves it to the
            // next one.
            SalesOrderContainer.ForeItem();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.NextItem();
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            // Each press shows or hides the panel of extra buttons.
            this.pnlOther.Visible = !this.pnlOther.Visible;
            // in front of the menu panels, also of one whose window is made later (Mono stacks that one on top)
            this.pnlOther.BringToFront();
        }
        #endregion

        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            // Reprints the selected item through Instruction.Item, with no redraw afterwards.
            Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            // Marks the selected item as sent through Instruction.Item, then redraws so the new
            // state shows.
            Instruction.Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #endregion
    }
}
