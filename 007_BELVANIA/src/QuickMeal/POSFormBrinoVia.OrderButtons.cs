/*
 * Drives the ordering screen's command buttons and the handlers behind them for the order shown in
 * CurrentSalesOrder. SetButtonStatus recolours a fixed set of buttons, then enables or disables
 * them from the order's state and the selected item's state. SetHoldOrderButton decides whether
 * the order-level hold button holds or releases. The click handlers for deleting, discounting,
 * sending, printing and paying read and change CurrentSalesOrder, store it through the App and
 * Instruction layers, and redraw it through SalesOrderContainer. btnPay_Click calls
 * SetButtonStatus again afterwards to refresh the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;
using BELVANIA.POS;
using BELVANIA.PrintEnginee;
using BELVANIA.Properties;
using Namtuk;
using Utility = BELVANIA.Business.Utility;
using System.Media;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormBrinoVia : System.Windows.Forms.Form
    {

        /// <summary>
        /// Has three paths: no order, a net-sale order, or an open order with order-level and
        /// item-level rules. A button that a path does not assign keeps its previous Enabled value.
        /// For example, btnBarPrint and btnBarPay are never touched on the net-sale path, and
        /// btnRecipes is only ever set to true.
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {

            // This array is used only for recolouring, so it also holds buttons whose Enabled
            // state this method never sets, such as btnBarExit, btnOther and btnLanguage.
            MyCommandButtonNET[] mcbs = new MyCommandButtonNET[] {btnEditItemQty,btnSendOrder, btnRecipes, btnOption, btnDiscountItem,
				btnDiscountOrder, btnDelOrder, btnDeleteItem, btnHold, btnModifier,btnBarPrint, btnBarPay, btnBarExit, btnOther,
                btnChangeServer,
                btnItemChangeServer,
				btnItemChangeUser,
				btnOrderChangeServer,
				btnOrderChangeUser,
                btnItemHoldTime,
				btnItemMarkSent,
				btnItemRegen,
				btnItemRepeat,
				btnItemReprint,
				btnItemMoveItem,
				btnOrderHoldTime,
				btnOrderMarkSent,
				btnOrderRepeat,
				btnOrderReprint,
				btnOrderTips,
				BtnOrderPrintList,
				btnHoldOrder,
				btnOrderAddNew,
				btnService,
				btnChangeSeat,
				btnLanguage,
				btnManage
            };
            foreach (MyCommandButtonNET mcb in mcbs)
            {
                mcb.BackColor = Color.DarkKhaki;
                mcb.BackColorDisabled = Color.PaleGoldenrod;
            }
            // Hidden on every call; it is shown again further down only when the order's checkout
            // status contains the marker.
            lblPrint.Visible = false;
            // With no order, every order and item action listed below is disabled; btnRecipes and
            // the recolour-only buttons are left as they were.
            if (order == null)
            {
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;
                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnBarPrint.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;
                btnBarPay.Enabled = false;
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

                ShowCustomer();
            }
            else {
                // The customer count is copied from the order before ShowCustomer so the header
                // reflects this order's number of people.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();
                // A net-sale order allows only deleting the whole order from this group of
                // buttons.
                if (order.FlagNetSale) {
                    btnDelOrder.Enabled = true;
                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;
                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;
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
                } else
                {
                
                    #region BarButtons

                    //Orders' Buttons

                    if (order.Status == SalesOrderStatus.New) {
                        // An order-level discount is offered only while the order status is New.
                        btnDiscountOrder.Enabled = true;
                    } else {
                        btnDiscountOrder.Enabled = false;
                    }
                    btnDelOrder.Enabled = true;

                    // These order actions need at least one item; with zero items they are not
                    // changed here, so they keep their last state.
                    if (order.Items.Count > 0) {
                        btnBarPrint.Enabled = true;
                        btnBarPay.Enabled = true;
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;
                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;
                        // Moving items and adding a new order are allowed only for dine-in orders;
                        // every other dispatch type disables both.
                        if (order.OrderDispatchType == SalesOrderDispatchType.DiningHere) {
                            btnItemMoveItem.Enabled = true;
                            btnOrderAddNew.Enabled = true;
                        } else {
                            btnItemMoveItem.Enabled = false;
                            btnOrderAddNew.Enabled = false;
                        }
                        // IndexOf must return more than 0, so the marker counts only after the
                        // first character. For example, "1,3;" gives 1 and shows the label, while
                        // a status starting with ",3;" gives 0 and does not.
                        if (order.CheckoutStatus.IndexOf(",3;") > 0) {
                            lblPrint.Visible = true;
                        }
                    }
                    //Items' buttons
                    if (orderItem != null && !orderItem.FlagBeDeleted)
                    {
                        // This branch handles a selected item that is not flagged as deleted; a
                        // deleted item falls to the else branch below.
                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;
                        // Stays empty unless the item is held, a pooled connection is obtained and
                        // the query returns a row.
                        string sendTime = string.Empty;
                        if (orderItem.Hold)
                        {
                            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
                            // The lookup uses CurrentSalesOrder's Server and Id rather than the
                            // order parameter. If the pool returns null, the send time is simply
                            // left out.
                            var conn=ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                        if (conn != null) { ss.Connection = conn;

                            // Returns the earliest print time, either from an order-level hold
                            // (HoldType 1) on this order or from an item-level hold (HoldType 0)
                            // on this item.
                            ss.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                            ss.Param("@SalesOrderID",CurrentSalesOrder.Id,50);
                            ss.Param("@ItemGuid",orderItem.GUID);
                            DataRow[] dr = ss.GetRows();
							// The connection is handed back to the pool right after reading,
							// before the rows are examined.
							ConnectionPool.ConnectionPool.Close(conn);
                            if (dr.Length > 0)
                            {
                                sendTime = Language.Get("SendTime", "Send Time") +
                                              string.Format(":{0}", Convert.ToDateTime(dr[0][0]).ToLongTimeString());
                            }
							}
                        }
                        // Either part becomes an empty string when the user id is not found in
                        // App.Users, so the label still builds.
                        string orderuser = App.Users.ContainsKey(orderItem.UserID)?string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName):"";
                        string serveruser =App.Users.ContainsKey(orderItem.ServerUserID)? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName):"";
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), orderuser,serveruser, sendTime);
                        // (Type | InCombo) != Type is true only when the InCombo bit is absent. If
                        // Type already has that bit, the OR leaves it unchanged and the test
                        // fails, so combo members cannot be discounted or repeated on their own.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed &&
                            !orderItem.FlagIsModifier &&
                            ((orderItem.Type | BELVANIA.Business.ProductType.InCombo) !=orderItem.Type))
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }
                        // An item already sent cannot be held, changed in options or marked sent
                        // again. Only a standalone, non-modifier item may still be deleted or
                        // reprinted.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                            if ((orderItem.Type | BELVANIA.Business.ProductType.InCombo) !=orderItem.Type
                            && !orderItem.FlagIsModifier)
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
                            // For an unsent item, options are always available and reprint is not.
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                btnItemHoldTime.Enabled = true;
                                // Tag 1 means the button will release the hold and Tag 0 means it
                                // will place one; the text follows the same choice.
                                btnHold.Tag = orderItem.Hold ? 1 : 0;
                                btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                                if ((orderItem.Type | BELVANIA.Business.ProductType.InCombo) !=orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnRecipes.Enabled = true;
                                    btnItemMarkSent.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    btnItemMarkSent.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                btnItemHoldTime.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                btnItemMarkSent.Enabled = false;
                            }
                        }
                        // Modifiers can be changed only before sending. Combo selections can also
                        // be changed after sending, but only when
                        // App.FlagModifyComboForSentToKitchenEnabled is set; an item with neither
                        // list disables the button.
                        if (orderItem.ModifierItems.Count > 0)
                        {
                            btnModifier.Enabled = !orderItem.FlagSentToKitchen;
                        }
                        else if (orderItem.ComboSelectionItems.Count > 0)
                        {
                            if (orderItem.FlagSentToKitchen)
                            {
                                if (App.FlagModifyComboForSentToKitchenEnabled)
                                    btnModifier.Enabled = true;
                                else
                                    btnModifier.Enabled = false;
                            }
                            else
                                btnModifier.Enabled = true;
                        }
                        else
                        { btnModifier.Enabled = false; }


                        // Quantity editing uses the same standalone, non-modifier test as above.
                        if ((orderItem.Type | BELVANIA.Business.ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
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
                        // No item selected, or a deleted item. The change-user and change-server
                        // item buttons are not reset on this path.
                        btnDiscountItem.Enabled = false;
                        btnOption.Enabled = false;
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnEditItemQty.Enabled = false;
                        btnItemReprint.Enabled = false;
                        btnItemRepeat.Enabled = false;
                        btnItemMarkSent.Enabled = false;
                        btnItemHoldTime.Enabled = false;
                        // Only a deleted item that is still selected can be regenerated.
                        if (orderItem != null)
                        {
                            btnItemRegen.Enabled = true;
                        }
                        else
                        {
                            btnItemRegen.Enabled = false;
                        }
                    }

                    // The send button is enabled when any top-level item or combo selection is
                    // unsent or held. The inner break leaves only the combo loop, but once the
                    // flag is true it stays true.
                    SetHoldOrderButton(order);
                    bool hasToSend = false;
                    foreach(var item in order.Items)
                    {
                        if(!item.FlagSentToKitchen||item.Hold)
                        {
                            hasToSend = true;
                            break;
                        }
                        foreach(var subitem in item.ComboSelectionItems)
                        {
                            if (!subitem.FlagSentToKitchen || subitem.Hold)
                            {
                                hasToSend = true;
                                break;
                            }
                        }
                    }
                    if (hasToSend)
                    {
                        btnSendOrder.Enabled = true;
                    }
                    else
                    {
                        btnSendOrder.Enabled = false;
                    }

                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Looks at unsent top-level items, and for sent items only at the first unsent combo
        /// selection. It stops as soon as something unheld is found, so sending takes priority over
        /// releasing. For example, one held unsent item plus one unheld unsent item gives "Hold
        /// Order" with Tag 0.
        /// </summary>
        private void SetHoldOrderButton(SalesOrder order)
        {
            bool hasToSend = false;
            bool hasToUnHold = false;
            foreach (SalesOrderItem item in order.Items)
            {
                if (!item.FlagSentToKitchen)
                {
                    if (item.Hold)
                    {
                        hasToUnHold = item.Hold;
                    }
                    else
                    {
                        hasToSend = true;
                    }
                }
                else
                {
                    foreach (SalesOrderItem subitem in item.ComboSelectionItems)
                    {
                        if (!subitem.FlagSentToKitchen)
                        {
                            if (subitem.Hold)
                            {
                                hasToUnHold = subitem.Hold;
                            }
                            else
                            {
                                hasToSend = true;
                            }
                            break;
                        }
                    }
                }
                if (hasToSend)
                {
                    break;
                }
            }
            if(hasToSend)
            {
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (hasToUnHold)
            {
                // The item hold button's Tag is also set to 1 here, which overrides what
                // SetButtonStatus gave it when this is called from there.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                // With nothing to hold or release, the button is disabled and its Tag and Text
                // keep their previous values.
                btnHoldOrder.Enabled = false;
            }
        }
        /// <summary>
        /// Sets the discount on the given order but recalculates and displays CurrentSalesOrder;
        /// every caller in this file passes CurrentSalesOrder. A null discount removes the order
        /// discount before the order is saved.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                CurrentSalesOrder.calculateDiscount();
                new App.POS().SalesOrderSave(order);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
        }
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            // Starts as the logged-in user and is replaced by an authorising user when the order
            // has been sent and the current user lacks the Cancel Order permission.
            User user = App.CurrentUser;
            bool hasSent = false;
            // Negating (not sent AND New or Empty) gives (sent OR neither New nor Empty). So hasSent is set at
            // once for a sent, loaded or Settled order. Otherwise any item already sent to the kitchen sets it.
            if (!(!CurrentSalesOrder.FlagSentToKitchen && (CurrentSalesOrder.Status == SalesOrderStatus.New || CurrentSalesOrder.Status == SalesOrderStatus.Empty)) || CurrentSalesOrder.Status == SalesOrderStatus.Settled)
            { hasSent = true; }
            else {
                foreach (SalesOrderItem item in CurrentSalesOrder.Items) {
                    if (item.FlagSentToKitchen) {
                        hasSent = true;
                        break;
                    }
                }
            }

            if (hasSent)
            {
                // Returns without a prompt if authorisation is refused.
                if (!App.HasPermission("Cancel Order", PermissionType.Administer)) user = FrmOperationAuth.GetUser("Cancel Order");
				
                if (user == null) return;
            }

            bool flag = false;
            if (hasSent)
            {
                // The confirmation text depends on whether anything has reached the kitchen.
                flag=App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                flag=App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Resources.ConfirmDeletingTheOrder));
            }
            if (flag)
            {
                    // Clears the selected detail and discount items before the order goes away.
                    App.POS.CurrentSelectedOrderDetailItem = null;
                    App.POS.CurrentSelectedOrderDiscountItem = null;
                    try {

                        Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");

                        // The cancel print and SalesOrderDelete run only when the order itself is
                        // flagged as sent. Otherwise the handler goes straight to NewOrder and the
                        // table reset.
                        if (CurrentSalesOrder.FlagSentToKitchen) {
                            bool printed = false;
                            if (App.FlagPrintCancellingOrder) {

                                // With no printer mappings, the printer configuration form opens
                                // and the handler returns without deleting anything.
                                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0) {
                                    App.PopPrinterConfigForm();
                                    return;
                                }

                                PrinterMapping receiptPrinterMapping = App.GetCheckOutPrinter();

                                CurrentSalesOrder.calculate();
                                CurrentSalesOrder.ManageUser = user;
                                // A receipt time more than a day old is reset to now. For example,
                                // an order opened 30 hours ago prints with the current time.
                                if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1)) {
                                    CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                                }

                                CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                                try {
                                    App.PrintEnginee.PrintByCancel(CurrentSalesOrder, receiptPrinterMapping);
                                    printed = true;
                                }
                                catch (System.Exception printEx) {
                                    Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder.Print: ");
                                }
                            }
                            else {
                                // When cancellation printing is turned off, the order counts as
                                // printed and the delete goes ahead.
                                printed = true;
                            }
                            if (!printed) {
                                if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?"))) return;
                            }
                            App.POS pos = new App.POS();
                            pos.SalesOrderDelete(CurrentSalesOrder, user.Id, 2, "Cancel Order");
                            if (App.AuditlogEnabled & hasSent)
                            {
                                // Opens a modal audit dialog that records the cancellation with
                                // the authorising user and the order total, then disposes it.
                                BELVANIA.AuditLog.AuditLog log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, user.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, System.Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                                log.ShowDialog();
                                log.Dispose();
                            }
                        }
                        NewOrder();
                        InitTableNumber();
                        pnlOther.Visible = false;
                    }
                    catch (System.Exception ex) {
                        // Errors during cancellation are logged only; ShowTableTotal below still
                        // runs.
                        Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                    }
            }
            // Runs whether or not the user confirmed the delete.
            ShowTableTotal();
        }

		private void btnDiscountOrder_Click(object sender, System.EventArgs e)
        {
            // Unlike deleting, a discount always needs the permission or an authorising user; the
            // chosen user is also stored as the main form's ManageUser.
            User user = App.CurrentUser;
            if (!App.HasPermission("Discount Order", PermissionType.Administer)) user = FrmOperationAuth.GetUser("Discount Order");
            if (user == null) return;
            Program.FrmMain.ManageUser = user;

            // With no items the handler does nothing and shows no message.
            if (CurrentSalesOrder.Items.Count > 0)
            {
                if (CurrentSalesOrder.Status != SalesOrderStatus.None)
                {
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        // When prize discounts are enabled in configuration, the whole choice is
                        // handed to Instruction.Order.GetPrizeDiscount and no dialog opens here.
                        if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, user.Id);
                        }
                        else
                        {
                            // Type 0 opens the normal discount list. Any other value returned by
                            // frmSelectDiscountType opens the gift card form; the selector appears
                            // only when both gift card settings are on.
                            int type = 0;
                            if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false)) { 

                                frmSelectDiscountType select = new frmSelectDiscountType();
                                select.ShowDialog();
                                type = select.DiscountType;
                            }
                            if (type == 0)
                            {
                                frmApplyDiscount findiscount = new frmApplyDiscount(CurrentSalesOrder);
                                if (findiscount.ShowDialog() == DialogResult.OK)
                                {
                                    Discount dicount = findiscount.SelectedDiscount;
                                    // Cancelling the dialog or picking nothing leaves the order
                                    // unchanged.
                                    if (dicount != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                        ApplyDiscount(CurrentSalesOrder, dicount);
                                    }
                                }
                                findiscount.Dispose();
                            }
                            else
                            {
                                // The dictionary is passed to the form empty and is not read again
                                // in this handler.
                                Dictionary<int, decimal> giftcards = new Dictionary<int, decimal>();
                                FormGiftCard giftcard = new FormGiftCard(CurrentSalesOrder,giftcards);
                                giftcard.Payment = CurrentSalesOrder.TotalReceivedAmount;
                                giftcard.Order = CurrentSalesOrder;
                                if (giftcard.ShowDialog() == DialogResult.OK)
                                {
                                    // A discount is applied only when the form returns a positive
                                    // discount id that loads a Discount; the card number is stored
                                    // with it.
                                    if (giftcard.DiscountID > 0)
                                    {
                                        Discount discount = new Discount().Get(giftcard.DiscountID);
                                        if (discount != null)
                                        {
                                            CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                            CurrentSalesOrder.GiftCardNumber = giftcard.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, discount);
                                        }
                                    }
                                }
                                giftcard.Dispose();

                            }
                        }
                    }
                    else
                    {
                        // A discount is already present, so this button offers to remove it
                        // instead of adding another.
                        string s = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure",
                                              Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(s))
                        {
                            // Clears the discount user and card number before ApplyDiscount saves
                            // the order with no discount.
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
                    // Shown when the status is None, even though the message text refers to an
                    // empty order.
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount",
                                             Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
		}
		
		#region Send
        private void btnSendOrder_Click(object sender, EventArgs e)

        {
            try
            {
                // The direct cast throws for any EventArgs that is not a MouseEventArgs, and the
                // handler then returns. Only real mouse clicks reach the send.
                MouseEventArgs mouse = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }

                SendOrderToKitchen();
            ShowTableTotal();
            // When this QuickMeal setting is on, the customer item list is printed after the send
            // attempt.
            if (AppConfiguration.GetValue("FlagPrintCustomerItemList.QuickMeal", false))
                BELVANIA.Instruction.Order.PrintItemList(this.CurrentSalesOrder);
        }

        private void SendOrderToKitchen()
        {
            if (CurrentSalesOrder.Items.Count < 1) { return; }
            // IsSendClick is true while CheckNumber runs; if the check fails, the method returns
            // with it still true.
            IsSendClick = true;
            if (!CheckNumber())
            {
                return;
            }
            IsSendClick = false;
            // The button is disabled before the send. It is re-enabled only when Send returns
            // false; after an exception it stays disabled.
            btnSendOrder.Enabled = false;
            try
            {
                Business.Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
                bool flag = BELVANIA.POS.Commom.Send(CurrentSalesOrder, true,true);
                if (!flag)
                {
                    btnSendOrder.Enabled = true;
                    return;
                }
                Business.Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

                // Redraw errors are caught and logged on their own, so a display failure is not
                // reported as a failed send.
                try
                {
                    SalesOrderContainer.IsShowTotal = false;
                    SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                }
                catch (Exception ex)
                {
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
                }
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));

			}
        }

        #endregion

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");

            // An order with no items is ignored, although the start message has already been
            // logged.
            if (CurrentSalesOrder.Items.Count < 1) return;
            
            try
            {
                if (!CheckNumber())
                {
                    return;
                }
                // The order is sent before Obj.Print runs; the result of Send is not checked.
                BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                Obj.Print(CurrentSalesOrder, true);
                btnSendOrder.Enabled = false;

                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
            }
            Business.Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }
        private void btnSplit_Click(object sender, EventArgs e)
        {
        }
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckNumber())
                {
                    return;
                }
                // Payment needs the order number check to pass, and a terminal with a cash drawer
                // that is open.
                if (!App.LocalTerminal.FlagCashDrawer || !App.LocalTerminal.FlagOpening)
                {
                    App.POSInfo(Language.Get("PleaseOpenTheCashDrawer", "Please open the cash drawer first."));
                    return;
                }

                if ((CurrentSalesOrder != null) && !CurrentSalesOrder.FlagOrderSettled)
                {
                    // An unsettled order is sent first and then passed to Obj.CheckOrder; the
                    // settled flag is read again right after.
                    BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
                    Obj.CheckOrder(CurrentSalesOrder, true,false);
                }
                if ((CurrentSalesOrder != null) && CurrentSalesOrder.FlagOrderSettled)
                {
                    // After settlement the next order number is generated when
                    // QuickMealAutoOrderNumber is true (its default), otherwise left blank. A
                    // fresh order and table display follow.
                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        TBNUM = GetOrderNumber().ToString();
                    }
                    else
                    {
                        TBNUM = string.Empty;
                    }
                    NewOrder();
                    ShowTableNumber();
                    ShowOrderNum();
                    SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                    InitTableNumber();
                }
                // Refreshes the buttons with no selected item, then forces the send button off
                // whatever SetButtonStatus decided.
                SetButtonStatus(CurrentSalesOrder, null);
                btnSendOrder.Enabled = false;
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message,"POSFORM5.btnPay_Click");
            }
            ShowTableTotal();
		}

        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            // Only the clone is added to the list; the source item is left where it is.
            SalesOrderItem newItem = item.Clone();
            items.Add(newItem);
        }

        private void sendToKitchenMonitor(SalesOrder order, Printer printer)
        {
            // Runs only when both the application setting and the printer's kitchen-monitor flag
            // are on; otherwise the order is left untouched.
            if (!BELVANIA.Properties.Settings.Default.KitchenMonitorEnable) return;
            if (!printer.FlagKitchenMonitorEnable) return;
            // Removes already-sent items from the order passed in, walking backwards so RemoveAt
            // does not shift unvisited positions. For example, [sent, unsent, sent] becomes
            // [unsent].
            for (int i = order.Items.Count - 1; i >= 0; i--)
            {
                if (order.Items[i].FlagSentToKitchen)
                    order.Items.RemoveAt(i);
            }
        }

        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            // A null discount also records discount user 0; otherwise the current user is
            // recorded, not an authorising user.
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
			item.DiscountUserID = discount!= null ?App.CurrentUser.Id :0;
            // With a reachable console terminal, the item is saved once under the console's
            // terminal number. It is then always saved again under the order's server before the
            // order update.
            if (App.ConsoleTerminal != null &&App.ConsoleTerminal.Connectable) {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            item.Server = order.Server;
            item.Update();
            new Instruction.Order().Update(order);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Applies the flag to the item and, recursively, to every combo selection under it.
        /// Display runs once for each item in that tree.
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
            // Deletion rules and the choice of item are handled by Commom.DeleteItem; this handler
            // only redraws the order afterwards.
            BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
        }

    }

}
