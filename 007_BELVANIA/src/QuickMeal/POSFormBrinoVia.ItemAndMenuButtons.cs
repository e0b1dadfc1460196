/*
 * Handles the ordering screen's item and order buttons, each acting on the form's
 * CurrentSalesOrder and, for item buttons, on App.POS.CurrentSelectedOrderDetailItem. Most
 * handlers pass the work to BELVANIA.Instruction.Item, BELVANIA.Instruction.Order or
 * BELVANIA.POS.Commom, then call SalesOrderContainer.Display so the order list shows the change.
 * Operations that need a right check App.HasPermission first and fall back to FrmOperationAuth.
 * The exit handlers close the form by setting DialogResult, and btnExit_Click runs its own
 * unsent-item check before handing over to btnLogout_Click. The customer button can swap
 * CurrentSalesOrder for a recent order of that customer loaded from the database.
 */
using System;
using System.Windows.Forms;
using System.Data;

using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormBrinoVia : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds or removes a manual discount on the selected item. The acting user is the current
        /// user if they hold the Discount Item right; otherwise it is whoever
        /// FrmOperationAuth.GetUser returns, and a null user ends the handler before the item is
        /// examined.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            var manageUser = App.CurrentUser;
            if (!App.HasPermission("Discount Item", BELVANIA.Business.PermissionType.AllowOperate))
            {
                manageUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Item");
            }
            if (manageUser == null)
            {
                return;
            }
            // The authorising user is stored on the main form before the item checks, so it stays
            // set even when the selection is then refused as a combo part, a modifier or a
            // non-discountable product.
            Program.FrmMain.ManageUser = manageUser;
            SalesOrderItem CurrentItem = App.POS.CurrentSelectedOrderDetailItem;
            if (CurrentItem != null)
            {
                // OR-ing InCombo into Type leaves the value unchanged only when that flag bit is
                // already set, so this is a bit test. A Type that already contains InCombo equals
                // itself after the OR; one without it gains the bit and the comparison fails.
                if ((CurrentItem.Type | BELVANIA.Business.ProductType.InCombo) == CurrentItem.Type)
                {
                    string strMessage = BELVANIA.Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", BELVANIA.Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt);
                    App.POSInfo(strMessage);
                }
                else if (CurrentItem.FlagIsModifier)
                {
                    string strMessage = BELVANIA.Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", BELVANIA.Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt);
                    App.POSInfo(strMessage);
                }
                else if (CurrentItem.RelatedProduct.FlagDiscountAllowed)
                {
                    // With no discount on the item, the dialog picks one. With a discount already
                    // present, confirming removes it by passing null to ApplyDiscount. The button
                    // therefore toggles the discount rather than stacking a second one.
                    if (CurrentItem.RelatedDiscount == null)
                    {
                        using (frmApplyDiscount frm = new frmApplyDiscount(CurrentItem))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                ApplyDiscount(CurrentSalesOrder,CurrentItem, frm.SelectedDiscount);
                                // These two flags are set only after a discount change has
                                // actually been applied; a cancelled dialog leaves them as they
                                // were.
                                BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                                BELVANIA.Instruction.Item.IsAddNew = true;
                            }
                        }
                    }
                    else
                    {
                        string msg = BELVANIA.Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", BELVANIA.Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(msg))
                        {
                            // Passing null as the discount is the removal path of ApplyDiscount.
                            ApplyDiscount(CurrentSalesOrder, CurrentItem, null);
                            BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                            BELVANIA.Instruction.Item.IsAddNew = true;
                        }
                    }

                }
                else{
                    string msg = BELVANIA.Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", BELVANIA.Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount);
                    App.POSInfo(msg);
                }

            }
            else
            {
                string msg = BELVANIA.Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem);
                App.POSInfo(msg);
            }
        }
        /// <summary>
        /// Passes the selected item, which may be null, and 0 to Commom.Recall, then redraws the
        /// order.
        /// </summary>
        private void btnRecall_Click(object sender, EventArgs e)
        {
            BELVANIA.POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void btnToGo_Click(object sender, EventArgs e)
        {
            // Calls Commom.Recipe and does no redraw of the order.
            BELVANIA.POS.Commom.Recipe();
        }
        /// <summary>
        /// The button's Tag selects the mode: 0 puts the selected item on hold, and any other value
        /// releases it. A null Tag or no selected item returns before anything is done.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            if (btnHold.Tag == null) return;
            SalesOrderItem theOrderItem = App.POS.CurrentSelectedOrderDetailItem;
            if (theOrderItem == null) return;

            // An item already sent to the kitchen is left untouched in both modes, but the order
            // is still redrawn.
            if (!theOrderItem.FlagSentToKitchen)
            {
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    theOrderItem.Hold = true;
                    // The hold reaches each combo selection, the modifiers of each combo
                    // selection, and the item's own direct modifiers.
                    foreach (SalesOrderItem item in theOrderItem.ComboSelectionItems)
                    {
                        item.Hold = true;
                        foreach (SalesOrderItem itemm in item.ModifierItems)
                            itemm.Hold = true;
                    }
                    foreach (SalesOrderItem item in theOrderItem.ModifierItems)
                        item.Hold = true;
                }
                else
                {
                    // The release is logged with the item's GUID before the flags are cleared.
                    BELVANIA.Business.Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", theOrderItem.GUID), "Unhold Item_Click");
                    theOrderItem.Hold = false;
                    foreach (SalesOrderItem item in theOrderItem.ComboSelectionItems)
                    {
                        item.Hold = false;
                        foreach (SalesOrderItem itemm in item.ModifierItems)
                            itemm.Hold = false;
                    }
                    foreach (SalesOrderItem item in theOrderItem.ModifierItems)
                        item.Hold = false;
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// Same call as btnItemModify_Click, but it skips both the call and the redraw when nothing
        /// is selected.
        /// </summary>
        private void btnMidifier_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem Item = App.POS.CurrentSelectedOrderDetailItem;
            if (Item != null)
            {
                BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }
        /// <summary>
        /// Changes go through Commom.SetQtyAndPrice only when the dialog returns OK and reports
        /// DataChanged. An OK with no edits leaves the order as it is and does not redraw it.
        /// </summary>
        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem Item = App.POS.CurrentSelectedOrderDetailItem;
            if (Item != null)
            {
                BELVANIA.Forms.frmItemQty frm = new BELVANIA.Forms.frmItemQty(Item, true);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.DataChanged == true)
                    {
                        BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, Item, frm.NewQuantity, frm.NewPrice, frm.NewName);
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                }
                // The dialog is disposed whatever it returned.
                frm.Dispose();
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
        }
        private void btnNuims_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Items already sent to the kitchen can't have their options changed, and the handler
        /// returns quietly for them.
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem Item = App.POS.CurrentSelectedOrderDetailItem;
            if (Item != null && Item.FlagSentToKitchen) return;
            if (Item != null)
            {
                try
                {
                    // The item is linked to this order before FrmItemOption2 is built, so the
                    // dialog receives an item that points to the current order.
                    Item.RelatedSalesOrder = this.CurrentSalesOrder;
                    BELVANIA.Forms.FrmItemOption2 frm = new BELVANIA.Forms.FrmItemOption2(Item);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Options are applied first, then CalculateSelf recomputes the item, so
                        // the redraw shows the updated values.
                        Item.SetItemOptions(frm.OptionItems);
                        Item.CalculateSelf();
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    frm.Dispose();
                }
                catch (Exception ex)
                {
                    // Any exception from the dialog or from the option update is shown as a POS
                    // error prefixed with the localized word Option. In that case frm.Dispose is
                    // skipped.
                    App.POSError(BELVANIA.Language.Get("Option", "Option") + ":" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Marks the selected item as finished. Without a selection it only shows a prompt.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.SalesOrderItem Item = App.POS.CurrentSelectedOrderDetailItem;
            if (Item == null)
            {
                string msg = BELVANIA.Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem);
                App.POSInfo(msg);
            }
            else
            {
                // The item is removed from the kitchen monitor before its finished flag is set
                // through App.POS.
                App.RemoveItemFormKitchenMonitor(Item);
                App.POS.SetFinishedFlag(Item);

                // Button states are refreshed only once the whole order reports IsFinished.
                if (CurrentSalesOrder.IsFinished)
                    SetButtonStatus(CurrentSalesOrder, null);
            }
        }
        /// <summary>
        /// Without the Set Item Priority right, a successful FrmOperationAuth.Authenticate is
        /// required to go on. An order with no items shows a notice instead of opening the priority
        /// setting.
        /// </summary>
        private void btnPriority_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Set Item Priority", BELVANIA.Business.PermissionType.AllowOperate))
            {
                if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }
            if (CurrentSalesOrder.Items.Count < 1)
            {
                string msg = BELVANIA.Language.Get("ThisTableHasNoSalesOrdersNow", BELVANIA.Properties.Resources.ThisTableHasNoSalesOrdersNow);
                App.Info(msg);
            }
            else
                App.SetPriority(CurrentSalesOrder);
        }
        private void btnAbout_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the printer configuration form.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            App.PopPrinterConfigForm();
        }
        /// <summary>
        /// The cast works as a filter: any EventArgs that is not a MouseEventArgs throws, and the
        /// handler returns without exiting.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            MouseEventArgs me;
            try { me = (MouseEventArgs)e; }
            catch { return; }
            Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
            // In internet-order mode the sold-out state is saved and the form closes with Cancel,
            // with no order checks.
            if (App.OrderDispatchMode == DispatchMode.InternetOrder)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel; 
            }
            else if (CurrentSalesOrder.Items.Count > 0 && CurrentSalesOrder.FlagNetSale)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (CurrentSalesOrder.Items.Count > 0)
                {
                    
                    // An order already sent to the kitchen blocks the exit unless
                    // App.IsOrderingForTakeoutOrDelivery is true. The message is shown and the
                    // handler returns, so the form stays open.
                    if (CurrentSalesOrder.FlagSentToKitchen)
                    {
                        if (!App.IsOrderingForTakeoutOrDelivery)
                        {
                            App.POSInfo(BELVANIA.Language.Get("Exitingnowwillcancelthecurrentorder", "Exiting now will cancel the current order. Continue to exit?"));
                            return;
                        }
                    }
                    else
                    {
                        // An unsent order needs confirmation only when
                        // App.ExitWithoutSaveOrderWarningMessageEnabled is true; declining keeps
                        // the form open.
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            if (!App.POSConfirm(BELVANIA.Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                            {
                                return;
                            }
                        }
                    }
                }
                // Reached for an empty order, for a sent takeout or delivery order, and for an
                // unsent order whose exit was confirmed or not asked about.
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Same mouse-event filter as btnLogout_Click: any EventArgs that is not a MouseEventArgs
        /// makes the handler return without doing anything.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            MouseEventArgs me;
            try { me = (MouseEventArgs)e; }
            catch { return; }
            if (App.OrderDispatchMode == DispatchMode.InternetOrder)
            {
                BELVANIA.POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (CurrentSalesOrder.Items.Count > 0)
                {
                    // Choosing Cancel in the prompt sets Commom.FlagSaveAndExit. In both cases the
                    // order is then sent to the kitchen.
                    InfoForm frm = new InfoForm(BELVANIA.Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        BELVANIA.POS.Commom.FlagSaveAndExit = true;
                    }
                    frm.Dispose();

                    Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", this.CurrentSalesOrder.Id), "btnSaveExit_Click");
                    // A failed send returns before ExitPos, so the form stays open with the order
                    // unchanged.
                    bool blnRtn = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                    if (!blnRtn)
                    {
                        return;
                    }
                    Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", this.CurrentSalesOrder.Id), "btnSaveExit_Click");
                }
                // An empty order skips the prompt and the send, and goes straight to ExitPos and
                // an OK close.
                App.POS.ExitPos(this.Obj, CurrentSalesOrder);
                this.DialogResult = DialogResult.OK;
            }
        }
        private void btnOrderGuest_Click(object sender, EventArgs e) { }
        private void lblGuest_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Checks for unsent items and then hands over to btnLogout_Click, which applies its own
        /// checks to the same order. The empty catch makes any exception, including a failed cast,
        /// end the handler quietly.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // App.MonkeyUsedTable is cleared before any check, so it is emptied even when the
                // user then cancels the exit.
                App.MonkeyUsedTable.Clear();
                if (CurrentSalesOrder.Items.Count > 0)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        int iTemp = 0;
                        bool isSent = false;
                        // The scan counts live (not deleted) unsent items and stops at the first
                        // live item that has been sent. Example: items [deleted, unsent, unsent]
                        // give iTemp 2 and isSent false, which leads to the confirmation. Items
                        // [unsent, sent] stop at the second item with isSent true, so no prompt
                        // appears here.
                        foreach (var item in CurrentSalesOrder.Items)
                        {
                            if (!item.FlagBeDeleted && item.FlagSentToKitchen)
                            {
                                isSent = true;
                                break;
                            }
                            else if (!item.FlagBeDeleted)
                            {
                                iTemp += 1;
                            }
                        }
                        if (!isSent)
                        {
                            if (iTemp > 0)
                            {
                                if (!App.POSConfirm(BELVANIA.Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // When every item is marked deleted, the list is emptied so
                                // btnLogout_Click sees an empty order and closes with OK.
                                CurrentSalesOrder.Items.Clear();
                            }
                        }
                    }
                }
                // This cast throws for anything that is not a MouseEventArgs, and the empty catch
                // then ends the handler without exiting.
                MouseEventArgs me = (MouseEventArgs)e;
                btnLogout_Click(sender, e);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the selection in the order list up one item.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.ForeItem();
        }
        /// <summary>
        /// Moves the selection in the order list down one item.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.NextItem();
        }
        /// <summary>
        /// Hides the quick-order panel and toggles the Other panel, so the two panels are never
        /// opened together from here.
        /// </summary>
        private void btnOther_Click(object sender, EventArgs e)
        {
            pnlQO.Visible = false;
            pnlOther.Visible = !pnlOther.Visible;
        }
        /// <summary>
        /// Reprints the selected item without redrawing the order.
        /// </summary>
        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }
        /// <summary>
        /// Each of these item handlers passes the order and the selected item, which may be null,
        /// to the matching Instruction.Item call, then redraws the order.
        /// </summary>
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
        /// <summary>
        /// Move Item receives only the order, not the selection.
        /// </summary>
        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void btnItemModify_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Reprints the whole order without redrawing it.
        /// </summary>
        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Reprint(CurrentSalesOrder);
        }
        /// <summary>
        /// These order handlers pass the whole order to the matching Instruction.Order call and
        /// redraw afterwards.
        /// </summary>
        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.MarkSent(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Repeat(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.HoldTime(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void gbOrder_Enter(object sender, EventArgs e) { }
        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Tips(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// The items are added to the print list before PrintItemList runs.
        /// </summary>
        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            Instruction.Order.AddItemList(CurrentSalesOrder.Items);
            Instruction.Order.PrintItemList(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// Selects a customer for the order. When App.CurrentDeliveryCustomer ends up with a
        /// non-empty ID, the handler shows that customer's gift card balance and may swap in a
        /// recent order of theirs. The order is redrawn in every case.
        /// </summary>
        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.SelectCustomer(CurrentSalesOrder);
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                var db = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                // The label is reset to a formatted zero first, so it reads zero when the database
                // is unreachable or the customer has no gift card.
                lblGiftCard.Text = (0m).ToString("C2");
                if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    if (db.IsConn())
                    {
                        // Takes the customer's live gift card with the highest GiftCardID.
                        db.CmdText = string.Format("Select top 1 GiftCardBalance,BonusBalance,GiftCardID from dbo.GiftCard where FlagBeDeleted=0 and [CustomerID]=N'{0}' order by GiftCardID desc", App.CurrentDeliveryCustomer.ID);
                        DataRow[] rowGiftCards = db.GetRows();
                        if (rowGiftCards.Length > 0)
                        {
                            double dblGiftCard = 0;
                            double dblBonus = 0;
                            // A value that fails to parse stays 0, so a missing balance counts as
                            // zero in the sum.
                            double.TryParse(rowGiftCards[0]["BonusBalance"].ToString(), out dblBonus);
                            double.TryParse(rowGiftCards[0]["GiftCardBalance"].ToString(), out dblGiftCard);
                            // The label is the first character of the formatted zero currency
                            // followed by the plain double sum. Example: with "C2" giving "$0.00",
                            // balances 20 and 5.5 produce "$25.5", not "$25.50".
                            lblGiftCard.Text = string.Format("{0}{1}", (0m).ToString("C2").Substring(0, 1), (dblGiftCard + dblBonus));
                        }
                    }
                }
                ShowCustomer();
                // ShowCustomer runs first because it reads CurrentSalesOrder.Items. If no recent
                // order is found below, the previous order is restored and displayed.
                SalesOrder previousOrder = CurrentSalesOrder;
                CurrentSalesOrder = null;
                if (db.IsConn())
                {
                    // Looks for a live order of this customer that started less than 120 minutes
                    // before the database server's getdate(). An empty result keeps
                    // CurrentSalesOrder null.
                    db.CmdText = string.Format("Select top 1 [SalesOrderID] from [dbo].[SalesOrder] where [FlagBeDeleted]=0 and [CustomerID]=N'{0}' and datediff(Minute,OrderStartDateTime,getdate())<120", App.CurrentDeliveryCustomer.ID);
                    string result = db.GetValue();
                    if (result.Length > 0)
                    {
                        // The order is loaded by ID for this console terminal's number and marked
                        // unsettled before the customer discount is applied.
                        CurrentSalesOrder = new SalesOrder().GetSalesOrderByID(result,App.ConsoleTerminal.TerminalNumber);
                        CurrentSalesOrder.FlagOrderSettled = false;
                        // A positive discount ID from the customer sets both DiscountID and
                        // OrderDiscount and recalculates. Zero or below keeps the loaded order's
                        // discount as stored.
                        var DiscountID = CurrentSalesOrder.Customer.GetDiscountID();
                        if (DiscountID > 0)
                        {
                            CurrentSalesOrder.DiscountID = DiscountID;
                            CurrentSalesOrder.OrderDiscount = new Discount().Get(DiscountID);
                            CurrentSalesOrder.calculateDiscount();
                        }
                        // The category, product, related-product and quick-order panes are
                        // refreshed only when an order was loaded. A restored previous order does
                        // not refresh them.
                        CategoryContainer.RefreshOrder(CurrentSalesOrder);
                        ProductCustContainer.RefreshOrder(CurrentSalesOrder);
                        RelatedProductPaneContainer.RefreshOrder(CurrentSalesOrder);
                        _QuickOrder.RefreshOrder(CurrentSalesOrder);
                    }
                }
                if (CurrentSalesOrder == null)
                {
                    CurrentSalesOrder = previousOrder;
                }
                // The same connection object serves both queries and is disposed here, once the
                // swap has been decided.
                db.Dispose();
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// The button's Tag selects the mode: 0 holds the order, and any other value releases it.
        /// Holding skips every entry already sent to the kitchen, checked at each level on its own.
        /// Releasing clears Hold on every entry, sent or not.
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            if (btnHoldOrder.Tag == null) return;

            foreach (SalesOrderItem soi in CurrentSalesOrder.Items)
            {
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    if (!soi.FlagSentToKitchen)
                        soi.Hold = true;
                    foreach (SalesOrderItem item in soi.ComboSelectionItems)
                    {
                        if (!item.FlagSentToKitchen)
                            item.Hold = true;
                        foreach (SalesOrderItem itemm in item.ModifierItems)
                            if (!itemm.FlagSentToKitchen)
                                itemm.Hold = true;
                    }
                    foreach (SalesOrderItem item in soi.ModifierItems)
                        if (!item.FlagSentToKitchen)
                            item.Hold = true;
                }
                else
                {
                    // This log line sits inside the item loop, so it is written once per top-level
                    // item.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", this.CurrentSalesOrder.Id), "Unhold Order_Click");
                    soi.Hold = false;
                    foreach (SalesOrderItem item in soi.ComboSelectionItems)
                    {
                        item.Hold = false;
                        foreach (SalesOrderItem itemm in item.ModifierItems)
                            itemm.Hold = false;
                    }
                    foreach (SalesOrderItem item in soi.ModifierItems)
                        item.Hold = false;
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// Sends the current order to the kitchen, prints its item list, then empties the order so
        /// a new one can be taken on the same screen. An empty order does nothing.
        /// </summary>
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder.Items.Count > 0)
            {
                // App.MultOrderNumber is raised to at least 1 before the send.
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;
                }
                bool blnRtn = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                // A failed send returns before anything is printed or cleared.
                if (!blnRtn)
                {
                    return;
                }
                Instruction.Order.PrintItemList(CurrentSalesOrder);
                CurrentSalesOrder.Items.Clear();
                SalesOrderContainer.IsShowTotal = false;
                if (App.CurrentTable != null)
                {
                    // The current table's Id is reset to 0 and the label is refreshed, so the next
                    // order is not tied to the previous table.
                    App.CurrentTable.Id =0;
                    ShowTableNumber();
                }
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

                // Hides the quick-order panel and toggles the Other panel.
                btnOther_Click(null, null);
            }
        }
        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Priority(CurrentSalesOrder);
        }

        /// <summary>
        /// Clicking the customer label runs the customer button handler.
        /// </summary>
        private void LblCustomer_Click(object sender, EventArgs e)
        {
            BtnCustomers_Click(null, null);
        }

        private void gbItem_Enter(object sender, EventArgs e)
        { }

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.ChangeUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.ChangeServerUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.ChangeUser(CurrentSalesOrder);
        }

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.ChangeServerUser(CurrentSalesOrder);
        }
        /// <summary>
        /// Sets LblCustomer from the order's customer or from App.CurrentDeliveryCustomer,
        /// defaulting to the localized word Customer. With items, the order's own customer comes
        /// before the delivery customer; with no items only the delivery customer is considered. A
        /// customer whose ID is Guid.Empty counts as none.
        /// </summary>
        public void ShowCustomer()
        {
            string strTemp;
            int iTemp;

            strTemp = BELVANIA.Language.Get("Customer", "Customer");
            iTemp = App.CustomerQuantity;
            if (CurrentSalesOrder.Items.Count > 0)
            {
                if (CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty)
                {
                    strTemp = CurrentSalesOrder.Customer.FullName;
                }
                else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    strTemp = App.CurrentDeliveryCustomer.FullName;
                }
                iTemp = CurrentSalesOrder.NumberOfPeople;
            }else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                strTemp = App.CurrentDeliveryCustomer.FullName;
            }
            LblCustomer.Text = strTemp;
        }

        /// <summary>
        /// Changes the server user, then refreshes the server button text.
        /// </summary>
        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.POS.Commom.ChangeUser();
            ShowServer();
        }

        /// <summary>
        /// Shows the first name plus the trimmed last name's uppercase initial and a period.
        /// Example: FirstName "Sam" and LastName " lee " give "Sam L.". A blank last name shows the
        /// first name alone, and no server shows the localized word Server.
        /// </summary>
        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                if (App.ServerUser.LastName.Trim().Length > 0)
                {
                    btnChangeServer.Text = string.Format("{0} {1}.", App.ServerUser.FirstName, App.ServerUser.LastName.Trim().Substring(0, 1).ToUpper());
                }
                else
                {
                    btnChangeServer.Text = string.Format("{0}", App.ServerUser.FirstName);
                }
            }
            else
            {
                btnChangeServer.Text = BELVANIA.Language.Get("Server", "Server");
            }
        }
        /// <summary>
        /// Opens the quality-of-service dialog for the order as a modal window and disposes it
        /// afterwards.
        /// </summary>
        private void btnService_Click(object sender, EventArgs e)
        {
            BELVANIA.QualityOfService.FrmQualityOfServiceMgt frm = new BELVANIA.QualityOfService.FrmQualityOfServiceMgt(CurrentSalesOrder);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnMoveTable_Click(object sender, EventArgs e)
        {
        }

        private void btnMergeTable_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the order list only when ChangeSeatNumber reports true, with the total hidden.
        /// </summary>
        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            BELVANIA.POS.Commom tt=new BELVANIA.POS.Commom();
            if (tt.ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Applies the current language to the form. The language button shows the other choice:
        /// when MenuLanguageType is 2 it reads the MenuLanguage1 text, otherwise the MenuLanguage2
        /// text. Buttons are then rebound, the order list is reloaded, and the total is set to
        /// ShowTotalReceived, or 0 for an empty order.
        /// </summary>
        private void InitLanguage()
        {
            BELVANIA.Language.Set(this);
            btnLanguage.Text = BELVANIA.Cache.MenuLanguageType == 2 ? BELVANIA.Language.Get("MenuLanguage1", "English") : BELVANIA.Language.Get("MenuLanguage2", "中文");
            ShowCustomer();
            this.CategoryContainer.BindCategoryToButton();
            this.ProductCustContainer.bindProductToButton();
            this.RelatedProductPaneContainer.bindProductToButtonForLanguage();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            if (CurrentSalesOrder.Items.Count > 0)
            {
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0);
            }
        }
        private void pnlProduct_Paint(object sender, PaintEventArgs e) { }
        /// <summary>
        /// Adds a round to the order and redraws it.
        /// </summary>
        private void btnOrderAddRound_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.AddRound(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        /// <summary>
        /// Forwards to btnPrint_Click only while btnBarPrint is enabled, so the label cannot print
        /// when the button is disabled.
        /// </summary>
        private void lblPrint_Click(object sender, EventArgs e)
        {
            if (btnBarPrint.Enabled)
            {
                btnPrint_Click(null, e);
            }
        }
        /// <summary>
        /// Adds an open product to the order by taking the first product from GetOpenProducts,
        /// cloning it and blanking the clone's Name. SetProduct takes the order by ref, so it may
        /// replace CurrentSalesOrder. With no open products, only a prompt is shown.
        /// </summary>
        private void btnOpenItem_Click(object sender, EventArgs e)
        {
            var lstProduct = new Product().GetOpenProducts();
            if (lstProduct != null && lstProduct.Count > 0)
            {
                Product temp = lstProduct[0].Clone();
                temp.Name = string.Empty;
                ProductCustContainer.SetProduct(ref CurrentSalesOrder, temp);
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
            }
            else
            {
                App.POSInfo(Language.Get("PleaseAddaOpenProductFirst.", "Please add a open product first."));
            }
        }
    }
}
