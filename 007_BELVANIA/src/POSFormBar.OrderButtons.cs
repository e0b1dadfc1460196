/*
 * Drives the order-level buttons of the bar POS form. SetButtonStatus enables or disables each
 * order and item button from the current order, its selected item and their kitchen, hold, combo
 * and net-sale flags, and calls SetHoldOrderButton to set the hold and split buttons. The click
 * handlers act on the shared CurrentSalesOrder and CurrentTakeOut: they delete the order, apply or
 * remove an order discount, send the order to the kitchen, print a receipt, split the bill or pay
 * it. After a split or payment, the button state is rebuilt with no item selected.
 */
namespace BELVANIA
{
    using Forms;
    using Forms.POS;

    using BELVANIA.Business;
    using BELVANIA.Business.NetSale;
    using BELVANIA.Data;
    using BELVANIA.Instruction;
    using static BELVANIA.Language;
    using POS;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Resources;
    using System.Windows.Forms;
    using ConnectionPool;

    public partial class POSFormBar : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the button status.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="orderItem">OrderItem</param>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            // The print label is hidden on every call; only the branch where nothing is left to
            // send shows it again, and only when the take-out StatusType is 2.
            lblPrint.Visible = false;
            // With no order, only starting or opening a tab is possible, so every order and item
            // action is disabled.
            if (order == null)
            {
                btnStartTab.Enabled = true;
                btnOpenTab.Enabled = true;
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;
                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;
                btnSplit.Enabled = false;
                btnItemReprint.Enabled = false;
                btnItemRepeat.Enabled = false;
                btnItemRegen.Enabled = false;
                btnItemMarkSent.Enabled = false;
                btnItemHoldTime.Enabled = false;
                btnItemMoveItem.Enabled = false;
                btnItemChangeUser.Enabled = false;
                btnItemChangeServer.Enabled = false;
                btnOrderChangeUser.Enabled = false;
                btnOrderChangeServer.Enabled = false;
                btnOrderHoldTime.Enabled = false;
                btnOrderMarkSent.Enabled = false;
                btnOrderRepeat.Enabled = false;
                btnOrderReprint.Enabled = false;
                BtnOrderPrintList.Enabled = false;
                btnHoldOrder.Enabled = false;
                btnOrderAddNew.Enabled = false;

                this.ShowCustomer();
            }
            else
            {
                // The party size is copied to App.CustomerQuantity before ShowCustomer, so the
                // customer display reflects this order.
                App.CustomerQuantity = order.NumberOfPeople;
                this.ShowCustomer();
                // A net-sale order can only be deleted; every other order and item action stays
                // disabled.
                if (order.FlagNetSale)
                {
                    btnDelOrder.Enabled = true;
                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;
                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;
                    btnSplit.Enabled = false;
                    btnHoldOrder.Enabled = false;
                    btnItemReprint.Enabled = false;
                    btnItemRepeat.Enabled = false;
                    btnItemRegen.Enabled = false;
                    btnItemMarkSent.Enabled = false;
                    btnItemHoldTime.Enabled = false;
                    btnItemMoveItem.Enabled = false;
                    btnItemChangeUser.Enabled = false;
                    btnItemChangeServer.Enabled = false;
                    btnOrderChangeUser.Enabled = false;
                    btnOrderChangeServer.Enabled = false;
                    btnOrderHoldTime.Enabled = false;
                    btnOrderMarkSent.Enabled = false;
                    btnOrderRepeat.Enabled = false;
                    btnOrderReprint.Enabled = false;
                    btnOrderAddNew.Enabled = false;
                    BtnOrderPrintList.Enabled = false;
                }
                else
                {

                    // An order discount can be applied or removed only while the order is Opened.
                    if (order.Status == SalesOrderStatus.Opened)
                    {
                        btnDiscountOrder.Enabled = true;
                    }
                    else
                    {
                        btnDiscountOrder.Enabled = false;
                    }
                    btnDelOrder.Enabled = true;
                    // Print, pay and order-level actions need at least one item. Moving items and
                    // adding a new order also need a Local dispatch type.
                    if (order.Items.Count > 0)
                    {
                        btnBarPrint.Enabled = true;
                        btnBarPay.Enabled = true;
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;
                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;
                        if (order.OrderDispatchType == SalesOrderDispatchType.Local)
                        {
                            btnItemMoveItem.Enabled = true;
                            btnOrderAddNew.Enabled = true;
                        }
                        else
                        {
                            btnItemMoveItem.Enabled = false;
                            btnOrderAddNew.Enabled = false;
                        }
                    }
                    else
                    {
                        btnBarPrint.Enabled = false;
                        btnBarPay.Enabled = false;
                        btnOrderHoldTime.Enabled = false;
                        btnOrderMarkSent.Enabled = false;
                        btnOrderRepeat.Enabled = false;
                        btnOrderReprint.Enabled = false;
                        BtnOrderPrintList.Enabled = false;
                        btnItemMoveItem.Enabled = false;
                        btnOrderAddNew.Enabled = false;
                    }

                    // Item buttons are enabled only for a selected item that is not flagged for
                    // deletion. A deleted item falls to the else branch, where only regenerating
                    // it is offered.
                    if (orderItem != null && !orderItem.FlagBeDeleted)
                    {
                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;
                        string HoldTime = string.Empty;
                        // For a held item, the earliest PrintTime is read from HoldTime, either
                        // the whole-order hold row (HoldType 1) or this item's own row (HoldType
                        // 0), and shown as the send time.
                        if (orderItem.Hold)
                        {
                            SqlServer sql = new SqlServer();
                            // If no pooled connection is returned, the query is skipped and
                            // HoldTime stays empty. The connection is given back to the pool right
                            // after the rows are read.
                            SqlConnection config = ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                            if (config != null)
                            {
                                sql.Connection = config;
                                sql.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                                sql.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                                sql.Param("@ItemGuid", orderItem.GUID);
                                IList<DataRow> dataRow = sql.GetRows();
                                ConnectionPool.ConnectionPool.Close(config);
                                if (dataRow.Count > 0)
                                {
                                    HoldTime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(dataRow[0][0]).ToLongTimeString());
                                }
                            }
                        }
                        // User and server names are shown only for ids found in App.Users;
                        // otherwise that part of the label is empty.
                        string userName = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName) : "";
                        string serverUserName = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName) : "";
                        this.lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), userName, serverUserName, HoldTime);

                        // ORing InCombo into Type leaves it unchanged only when the bit is already
                        // set. For example, if Type already contains InCombo, the two sides are
                        // equal and the test fails. So discount and repeat are offered only for
                        // discountable items that are neither combo children nor modifiers.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed && !orderItem.FlagIsModifier && (ProductType.InCombo | orderItem.Type) != orderItem.Type)
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }

                        // Once an item is sent, it can no longer be held, have options changed or
                        // be marked sent. A standalone, non-modifier item can still be deleted and
                        // reprinted.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            this.btnOption.Enabled = false;
                            this.btnItemMarkSent.Enabled = false;
                            if ((ProductType.InCombo | orderItem.Type) != orderItem.Type && !orderItem.FlagIsModifier)
                            {
                                btnDeleteItem.Enabled = true;
                                btnItemReprint.Enabled = true;
                            }
                            else
                            {
                                btnDeleteItem.Enabled = false;
                                btnItemReprint.Enabled = false;
                            }
                        }
                        else
                        {
                            btnDeleteItem.Enabled = false;
                            // Before sending, options are editable. Hold and hold-time are offered
                            // only for non-modifier items.
                            this.btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                this.btnItemHoldTime.Enabled = true;
                                // The hold button's Tag (1 = held, 0 = not held) and its text tell
                                // its handler whether to hold or release the item.
                                btnHold.Tag = orderItem.Hold == true ? 1 : 0;
                                btnHold.Text = orderItem.Hold == true ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                                // Delete, recipes and mark-sent apply only to items outside a
                                // combo. Combo children are managed through their parent.
                                if ((ProductType.InCombo | orderItem.Type) != orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnRecipes.Enabled = true;
                                    this.btnItemMarkSent.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    this.btnItemMarkSent.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                this.btnItemHoldTime.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                this.btnItemMarkSent.Enabled = false;
                            }
                        }

                        // Modifiers on an item can be edited only before it is sent. Combo
                        // selections can also be edited after sending when
                        // App.FlagModifyComboForSentToKitchenEnabled is set.
                        if (orderItem.ModifierItems.Count > 0)
                        {
                            btnModifier.Enabled = !orderItem.FlagSentToKitchen;
                        }
                        else if (orderItem.ComboSelectionItems.Count > 0)
                        {
                            if (orderItem.FlagSentToKitchen)
                            {
                                if (App.FlagModifyComboForSentToKitchenEnabled)
                                {
                                    btnModifier.Enabled = true;
                                }
                                else
                                {
                                    btnModifier.Enabled = false;
                                }
                            }
                            else
                            {
                                btnModifier.Enabled = true;
                            }

                        }
                        else
                        {
                            btnModifier.Enabled = false;
                        }

                        // Quantity can be edited only for standalone items that are not modifiers.
                        if ((ProductType.InCombo | orderItem.Type) != orderItem.Type && !orderItem.FlagIsModifier)
                        {
                            btnEditItemQty.Enabled = true;
                        }
                        else
                        {
                            btnEditItemQty.Enabled = false;
                        }
                    }
                    else
                    {
                        // With no usable item selected, every item-level action is turned off, and
                        // splitting is turned off too.
                        btnDiscountItem.Enabled = false;
                        this.btnOption.Enabled = false;
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnEditItemQty.Enabled = false;

                        btnSplit.Enabled = false;

                        btnItemReprint.Enabled = false;
                        btnItemRepeat.Enabled = false;

                        btnItemMarkSent.Enabled = false;
                        btnItemHoldTime.Enabled = false;
                        // A selected item that is flagged for deletion can still be regenerated.
                        if (orderItem != null)
                        {
                            btnItemRegen.Enabled = true;
                        }
                        else
                        {
                            btnItemRegen.Enabled = false;
                        }
                    }

                    // Hold-order and split state is decided from all items, so it overrides any
                    // split setting made above.
                    SetHoldOrderButton(order);

                    // The flag is set when any top-level item or combo child is unsent or held.
                    // Once set, it stays true, so the button reads Send.
                    bool flagCanSendToKiin = false;
                    for (int i = 0; i < order.Items.Count; i++)
                    {
                        // An unsent or held top-level item is enough to allow sending, so the
                        // outer loop stops.
                        if (!order.Items[i].FlagSentToKitchen || order.Items[i].Hold)
                        {
                            flagCanSendToKiin = true;
                            break;
                        }

                        // A sent parent is still sendable if one of its combo selections is unsent
                        // or held.
                        for (int j = 0; j < order.Items[i].ComboSelectionItems.Count; j++)
                        {
                            if (!order.Items[i].ComboSelectionItems[j].FlagSentToKitchen || order.Items[i].ComboSelectionItems[j].Hold)
                            {
                                flagCanSendToKiin = true;
                                break;
                            }
                        }
                    }
                    // While there is something to send, a tab can be started only if the order
                    // itself was never sent, and opening another tab is blocked.
                    if (flagCanSendToKiin == true)
                    {
                        btnSendOrder.Enabled = true;
                        btnStartTab.Enabled = order.FlagSentToKitchen ? false : true;
                        btnOpenTab.Enabled = false;
                        btnSendOrder.Text = Language.Get("Bar.Tab.Send", "Send");

                    }
                    else
                    {
                        // With nothing left to send, the same button closes the tab. The click
                        // handler tells the two modes apart by this text.
                        btnSendOrder.Enabled = true;
                        btnStartTab.Enabled = true;
                        btnOpenTab.Enabled = true;
                        btnSendOrder.Text = Language.Get("Bar.Tab.Close", "Close");
                        // StatusType 2 is the value btnPrint_Click stores after a receipt print,
                        // so the printed label reappears for that take-out.
                        if (CurrentTakeOut.StatusType == 2)
                        {
                            lblPrint.Visible = true;
                        }
                    }

                    // Holding is turned off again for net-sale orders.
                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the hold order button.
        /// </summary>
        /// <param name="order"></param>
        private void SetHoldOrderButton(SalesOrder order)
        {
            // flagConditionOne marks an unsent item that is not held, and flagConditionTwo an
            // unsent item that is held. Despite its name, flagAllHaveSent is set whenever any
            // unsent item or combo child is found.
            bool flagConditionOne = false, flagConditionTwo = false, flagAllHaveSent = false;
            foreach (SalesOrderItem item in order.Items)
            {
                // An unsent top-level item is classified by its own Hold flag, and its combo
                // children are not examined.
                if (!item.FlagSentToKitchen)
                {
                    if (item.Hold)
                    {
                        flagConditionTwo = item.Hold;
                    }
                    else
                    {
                        flagConditionOne = true;
                    }

                    // Any unsent item also blocks splitting below.
                    flagAllHaveSent = true;
                }
                else
                {
                    // For a sent parent, only its first unsent combo selection is classified; the
                    // break skips the rest.
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        if (!comboItem.FlagSentToKitchen)
                        {
                            if (comboItem.Hold)
                            {
                                flagConditionTwo = comboItem.Hold;
                            }
                            else
                            {
                                flagConditionOne = true;
                            }
                            flagAllHaveSent = true;
                            break;
                        }
                    }
                }

                // One unsent, unheld item is enough to offer Hold Order, so scanning stops.
                if (flagConditionOne)
                {
                    break;
                }
            }

            // Tag 0 makes the button hold the whole order. The Hold Order case takes priority over
            // UnHold when both kinds of item exist.
            if (flagConditionOne)
            {
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (flagConditionTwo)
            {
                // When every unsent item is held, both the item and order hold buttons are tagged
                // 1, so they release the hold.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                // When everything has been sent, there is nothing to hold or release.
                btnHoldOrder.Enabled = false;
            }

            // Splitting needs every item to have been sent.
            if (flagAllHaveSent || flagConditionOne)
            {
                btnSplit.Enabled = false;
            }
            else
            {
                // A fully sent order can be split when it has no settlements yet, or when it was
                // already split. A null Settlements list disables splitting unless
                // FlagSalesOrderSplitted is set.
                btnSplit.Enabled = (order.Settlements != null && order.Settlements.Count == 0) || order.FlagSalesOrderSplitted;
            }
        }


        /// <summary>
        /// Applies the discount.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="discount">The discount.</param>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            // A null discount removes the order discount. The callers in this file pass
            // CurrentSalesOrder as order, so the recalculation, save and redisplay all act on the
            // same object.
            if (order != null)
            {
                order.OrderDiscount = discount;
                // Totals are recalculated before saving, so the stored order carries the
                // discounted amounts.
                CurrentSalesOrder.calculateDiscount();
                App.POS pos = new App.POS();
                pos.SalesOrderSave(order);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }



        /// <summary>
        /// Handles the Click event of the btnDelOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDelOrder_Click(object sender, System.EventArgs e)
        {
            // The acting user starts as the cashier and is replaced by an authorizing manager when
            // one is required.
            User mgrUser = App.CurrentUser;
            if (CurrentSalesOrder == null)
            {
                this.initOrder();
                return;
            }
            bool flagAlreadySent = false;
            // An order counts as already sent if it was sent as a whole, is Opened or Paying, or
            // has any item sent to the kitchen.
            if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == SalesOrderStatus.Opened || CurrentSalesOrder.Status == SalesOrderStatus.Paying)
            {
                flagAlreadySent = true;
            }
            else
            {
                foreach (SalesOrderItem item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen)
                    {
                        flagAlreadySent = true;
                        break;
                    }
                }
            }
            if (flagAlreadySent)
            {
                // Cancelling a sent order needs the Cancel Order manager permission. Otherwise a
                // manager must sign in, and a null result (no authorization) aborts the delete.
                if (!App.HasPermission("Cancel Order", PermissionType.Manager))
                {
                    mgrUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Cancel Order");
                }
                if (mgrUser == null)
                    return;
            }
            bool flagReceivedDeleteSale;
            // The confirmation wording warns when the kitchen already has the order.
            if (flagAlreadySent)
            {
                flagReceivedDeleteSale = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                flagReceivedDeleteSale = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            }
            if (flagReceivedDeleteSale)
            {
                // The selection is cleared before deleting, so no stale detail or discount item
                // refers to the removed order.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;

                try
                {
                    Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                    bool printSuccess = false;

                    // When cancellation slips are enabled but no printer mappings exist, the
                    // printer setup form is shown and the delete is abandoned, not performed.
                    if (App.FlagPrintCancellingOrder)
                    {
                        if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                        {
                            App.PopPrinterConfigForm();
                            return;
                        }
                        // The cancellation slip goes to the first mapping whose logical printer
                        // type is 1. Totals are recalculated and the authorizing user is attached
                        // for printing.
                        var printerMapping = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == 1);
                        CurrentSalesOrder.calculate();
                        CurrentSalesOrder.ManageUser = mgrUser;
                        // A receipt time more than a day old is moved to now before printing.
                        if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                        try
                        {
                            // A print exception is only logged, leaving printSuccess false so the
                            // user is asked below.
                            App.PrintEnginee.PrintByCancel(CurrentSalesOrder, printerMapping);
                            printSuccess = true;
                        }
                        catch (Exception printExp)
                        {
                            Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printExp.Message, "CancelOrder: ");
                        }
                    }
                    else
                    {
                        printSuccess = true;
                    }
                    // If the print fails, the user may still delete or back out. Backing out
                    // leaves the order intact.
                    if (!printSuccess)
                    {
                        if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
                            return;
                    }

                    App.POS pos = new App.POS();
                    // The order is deleted under the authorizing user's id, with code 2 and the
                    // reason text passed as given.
                    pos.SalesOrderDelete(CurrentSalesOrder, mgrUser.Id, 2, "Cancel Order");

                    //Audit Log
                    if (App.AuditlogEnabled && flagAlreadySent)
                    {

                        // For a sent order, the audit log dialog is shown modally with the order's
                        // ids and received total, and it is disposed once closed.
                        BELVANIA.AuditLog.AuditLog frmAuditLog = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, mgrUser.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                        frmAuditLog.ShowDialog();
                        frmAuditLog.Dispose();

                    }

                    // The form is reset for a new order whether the delete succeeds or throws.
                    this.initOrder();
                }
                catch (Exception exp)
                {
                    // A failure during printing or deleting is logged, and the form is still
                    // reset.
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + exp.Message, "CancelOrder: ");
                    initOrder();
                }
            }
        }



        /// <summary>
        /// Handles the Click event of the btnDiscountOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDiscountOrder_Click(object sender, System.EventArgs e)
        {
            // Authorization is checked before the order is examined. A cancelled manager sign-in
            // (null user) ends the click.
            User mgrUser = App.CurrentUser;

            if (!App.HasPermission("Discount Order", PermissionType.Manager))
            {
                mgrUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Order");
            }
            if (mgrUser == null)
                return;
            if (CurrentSalesOrder != null)
            {
                // An order whose status is still the enum's default value is reported as empty and
                // cannot be discounted.
                if (CurrentSalesOrder.Status != default(SalesOrderStatus))
                {

                    // With no discount yet, the click applies one. With an existing discount, it
                    // offers to remove it.
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        // When FlagPrizeDiscountEnabled is configured, the prize-discount flow
                        // replaces both dialogs below.
                        if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, mgrUser.Id);
                        }
                        else
                        {
                            // Discount type 0 means the ordinary discount list. The type chooser
                            // is shown only when gift checkout and gift-card discounts are both
                            // enabled.
                            var discountType = 0;
                            //gift or discount
                            if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                            {
                                Forms.POS.frmSelectDiscountType frmSelectDiscountType0 = new Forms.POS.frmSelectDiscountType();
                                frmSelectDiscountType0.ShowDialog();
                                discountType = frmSelectDiscountType0.DiscountType;
                            }
                            if (discountType == 0)
                            {
                                Forms.frmApplyDiscount frmApplyDiscount = new Forms.frmApplyDiscount(CurrentSalesOrder);
                                // The discount is applied only on OK with a selection, and the
                                // manager's id is recorded as the one who granted it.
                                if (frmApplyDiscount.ShowDialog() == DialogResult.OK)
                                {
                                    Discount selectedDiscount = frmApplyDiscount.SelectedDiscount;
                                    if (selectedDiscount != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = mgrUser.Id;
                                        ApplyDiscount(CurrentSalesOrder, selectedDiscount);
                                    }
                                }
                                frmApplyDiscount.Dispose();
                            }
                            else
                            {
                                // The gift card form gets the order's received total as its
                                // payment amount. A discount is applied only when it returns a
                                // positive DiscountID that loads.
                                var buttonInfo = new Dictionary<int, decimal>();
                                var giftCard = new Forms.POS.FormGiftCard(CurrentSalesOrder, buttonInfo);
                                decimal order = CurrentSalesOrder.TotalReceivedAmount;
                                giftCard.Payment = order;
                                giftCard.Order = CurrentSalesOrder;
                                if (giftCard.ShowDialog() == DialogResult.OK)
                                {
                                    if (giftCard.DiscountID > 0)
                                    {
                                        Discount discount = new Discount().Get(giftCard.DiscountID);
                                        if (discount != null)
                                        {
                                            // The card number is kept with the order, together
                                            // with the granting user, before the discount is
                                            // applied.
                                            CurrentSalesOrder.OrderDiscountUserID = mgrUser.Id;
                                            CurrentSalesOrder.GiftCardNumber = giftCard.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, discount);
                                        }
                                    }
                                }
                                giftCard.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // Removing a discount clears its user and gift card number and applies
                        // null. It also sets Commom.IsExitToFloorPlan to false and Item.IsAddNew
                        // to true.
                        string rescindDiscountConfirmMessage = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(rescindDiscountConfirmMessage))
                        {
                            CurrentSalesOrder.OrderDiscountUserID = 0;
                            CurrentSalesOrder.GiftCardNumber = string.Empty;
                            this.ApplyDiscount(CurrentSalesOrder, null);
                            BELVANIA.POS.Commom.IsExitToFloorPlan = false;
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
        /// Handles the Click event of the btnSendOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSendOrder_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The cast throws unless the click came with MouseEventArgs. Clicks raised without
                // mouse data return here without acting.
                var mea = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }

            // The button text set by SetButtonStatus and SendOrderToKitchen decides between
            // closing the tab and sending the order.
            if (btnSendOrder.Text == Language.Get("Bar.Tab.Close", "Close"))
            {
                this.initOrder();
            }
            else
            {
                this.SendOrderToKitchen(false);
            }

            // The order panel is refreshed after either action.
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void SendOrderToKitchen(bool IsClear)
        {
            // With no current order there is nothing to send. AddOrder(false) is called first when
            // there is no take-out record yet.
            if (CurrentSalesOrder == null)
                return;
            if (CurrentTakeOut == null)
                AddOrder(false);
            // The button stays disabled while sending, so repeated clicks cannot start a second
            // send. Every exit below except a thrown AddOrder turns it back on.
            btnSendOrder.Enabled = false;
            try
            {
                // For order type 3 with a printed take-out (StatusType 2), any held or unsent item
                // sets the status back to 1. The take-out is then saved, changed or not.
                if (this._OrderType == 3 && CurrentTakeOut.StatusType == 2)
                {
                    foreach (var item in CurrentSalesOrder.Items)
                    {
                        if (item.Hold || !item.FlagSentToKitchen)
                        {
                            CurrentTakeOut.StatusType = 1;
                            break;
                        }
                    }
                    App.MultipleEngine.TakeOutUpdate(CurrentTakeOut);
                }
                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
                // If the send reports failure, the button is re-enabled and the text is left
                // alone, so the user can retry.
                if (!BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
                {
                    btnSendOrder.Enabled = true;
                    return;
                }
                // After a successful send, the button switches to Close, matching what
                // SetButtonStatus shows once nothing is left to send.
                btnSendOrder.Text = Language.Get("Bar.Tab.Close", "Close");
                btnSendOrder.Enabled = true;
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

                // In send-button mode 1, the POS is exited with this order, and setting
                // DialogResult closes the form when it is shown modally. Otherwise IsClear decides
                // whether the form resets.
                if (App.SendButtonMode == 1)
                {
                    App.POS.ExitPos(this.Obj, CurrentSalesOrder);
                    this.DialogResult = DialogResult.OK;
                }
                else if (IsClear)
                {
                    // A failure while resetting is only logged, because the order has already been
                    // sent.
                    try
                    {
                        this.initOrder();

                    }
                    catch (Exception exp)
                    {
                        Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + exp.Message, "SendOrder.SalesOrderContainer.Display");
                    }
                }
            }
            catch (Exception exp)
            {
                // Any send error is logged and shown with the order id, and the button is
                // re-enabled for a retry.
                Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + exp.Message, "SendOrder : ");
                btnSendOrder.Enabled = true;
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Printing, splitting and paying all require at least one item.
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
            {
                App.POSInfo(Language.Get("PleaseAddSomeProductFirst", "Please add some products first."));
                return;
            }
            BELVANIA.Business.Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
            try
            {
                // Pending items are sent to the kitchen before the customer receipt is printed.
                this.SendOrderToKitchen(false);
                this.Obj.Print(CurrentSalesOrder, false);
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                // StatusType 2 marks the take-out as printed. SendOrderToKitchen and
                // SetButtonStatus both read this value.
                CurrentTakeOut.StatusType = 2;
                App.MultipleEngine.TakeOutUpdate(CurrentTakeOut);
                lblPrint.Visible = true;
            }
            catch (Exception exp)
            {
                // A print or update error is only written to the log, with no message to the user,
                // and the finish line is logged either way.
                BELVANIA.Business.Utility.WriteLog(exp.Message, "POSFormBar.btnPrint_Click");
            }
            BELVANIA.Business.Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }
        private void btnSplit_Click(object sender, System.EventArgs e)
        {
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
            {
                App.POSInfo(Language.Get("PleaseAddSomeProductFirst", "Please add some products first."));
                return;
            }
            // After the split dialog, a fully settled order resets the form and zeroes the
            // quantities on the product buttons. Otherwise payment stays available.
            this.Obj.SplitBills(CurrentSalesOrder, false);
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.FlagOrderSettled)
                {
                    this.initOrder();
                    SalesOrderContainer.ShowQuantityOnButtonToZero();
                }
                else
                {
                    btnBarPay.Enabled = true;
                }
            }
            // The order panel and buttons are rebuilt with no item selected, so item-level buttons
            // end up disabled.
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            this.SetButtonStatus(CurrentSalesOrder, null);
        }

        private void btnPay_Click(object sender, System.EventArgs e)
        {
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
            {
                App.POSInfo(Language.Get("PleaseAddSomeProductFirst", "Please add some products first."));
                return;
            }
            // Unsent items go to the kitchen before checkout opens.
            this.SendOrderToKitchen(false);
            this.Obj.CheckOrder(CurrentSalesOrder, false, false);
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.FlagOrderSettled)
                {
                    this.initOrder();
                    SalesOrderContainer.ShowQuantityOnButtonToZero();
                }
                else
                {
                    try
                    {

                        // Splitting is allowed after a partial payment only when there are no
                        // settlements or the order was already split. Any error in this check is
                        // ignored.
                        if (CurrentSalesOrder != null && CurrentSalesOrder.Settlements != null)
                        {
                            btnSplit.Enabled = CurrentSalesOrder.Settlements.Count == 0 || CurrentSalesOrder.FlagSalesOrderSplitted;
                        }
                    }
                    catch
                    {
                    }

                }
            }
            // The final SetButtonStatus call with a null item recomputes the split button through
            // SetHoldOrderButton, so the value set above may be replaced.
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            this.SetButtonStatus(CurrentSalesOrder, null);
        }

        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            // The item's Clone result is appended to the caller's list. The list must not be null.
            SalesOrderItem salesOrderItem = item.Clone();
            items.Add(salesOrderItem);
        }

    }
}
