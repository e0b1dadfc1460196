/*
 * Drives the quick-meal ordering screen. It enables and disables the toolbar for the current order
 * and selected item, and handles deleting, discounting, sending, printing and paying for the order
 * held in CurrentSalesOrder. SetButtonStatus decides button state from the order, the selected
 * item and a scan of every item, with SetHoldOrderButton setting the hold-order button. The click
 * handlers change the order through App.POS, POS.Commom and the print engine, then refresh the
 * display with NewOrder, InitTableNumber or ShowTableTotal. When CheckNumber fails, the send,
 * print and pay paths set IsSendClick, IsPrintClick or IsPayClick and return. Payment checks out a
 * clone of the order, keeps a second clone in order_print for a background kitchen resend, and
 * then starts a new order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Instruction;
using BELVANIA.ConnectionPool;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormQuickMeal : Form
    {
        #region methods
        /// <summary>
        /// Works in tiers. A null order disables the toolbar and returns. A net-sale order disables
        /// the editing buttons, keeps delete-order enabled and returns. Otherwise the order's
        /// status and item count set the order-level buttons, the selected item sets the item-level
        /// buttons, and a scan of every item sets the hold-order and send buttons. Buttons that a
        /// branch does not assign keep whatever state they had from the previous call.
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            // The label is hidden on every call, so it is visible only when the checkout-status
            // test further down turns it on for this order.
            lblPrint.Visible = false;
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
                // The null branch does not update App.CustomerQuantity, so ShowCustomer displays
                // whatever count was left there last.
                ShowCustomer();
                return;
            }
            else
            {
                // The order's people count is copied into App.CustomerQuantity before ShowCustomer
                // runs, so the customer display reflects this order rather than the previous one.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();
            }
            // A net-sale order returns here. For that order the hold-order and send-button logic
            // at the end of the method never runs, and lblOrderTime is not refreshed.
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

                return;
            }
            // An order discount can be started only while the order is Running. In any other
            // status btnDiscountOrder is disabled, even though delete stays available.
            if (order.Status == SalesOrderStatus.Running)
            {
                btnDiscountOrder.Enabled = true;
            }
            else
            {
                btnDiscountOrder.Enabled = false;
            }
            btnDelOrder.Enabled = true;
            // The order-level print, pay, hold-time, mark-sent, repeat, reprint and
            // change-user/server buttons are switched on only when the order has at least one
            // item. With zero items they are not switched off here, so they keep their earlier
            // state.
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
                // Moving an item and adding a new order are offered only for dine-in orders. Every
                // other dispatch type disables both buttons.
                if (order.OrderDispatchType == SalesOrderDispatchType.DineIn)
                {
                    btnItemMoveItem.Enabled = true;
                    btnOrderAddNew.Enabled = true;
                }
                else
                {
                    btnItemMoveItem.Enabled = false;
                    btnOrderAddNew.Enabled = false;
                }

                // IndexOf returns -1 when the marker is absent, so the label shows only when the
                // marker occurs after the first character. For example, "1,3;" gives 1 and the
                // label is shown, while a match at position 0 gives 0 and the label stays hidden.
                if (order.CheckoutStatus.IndexOf(",3;") > 0)
                {
                    lblPrint.Visible = true;
                }
            }
            
            // Item-level buttons are enabled only for a selected item that is not flagged for
            // deletion. A deleted item falls to the else branch, where btnItemRegen is the only
            // item button enabled.
            if (orderItem != null && !orderItem.FlagBeDeleted)
            {
                btnItemChangeUser.Enabled = true;
                btnItemChangeServer.Enabled = true;
                btnItemRegen.Enabled = false;
                string timemsg = string.Empty;
                // For a held item, the HoldTime table is queried for the earliest PrintTime
                // matching either an order-wide hold (HoldType=1) on this order's Id or an item
                // hold (HoldType=0) on this item's GUID. The earliest comes first because the rows
                // are ordered by PrintTime and only the top row is taken.
                if (orderItem.Hold)
                {
                    Data.SqlServer db = new Data.SqlServer();
                    SqlConnection conn = ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                    DataRow[] rows;
                    // If the pool hands back no connection, timemsg stays empty and the label is
                    // built without a send time.
                    if (conn != null)
                    {
                        db.Connection = conn;
                        db.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                        db.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                        db.Param("@ItemGuid", orderItem.GUID);
                        rows = db.GetRows();
                        // The connection is returned to the pool as soon as the rows are read. The
                        // rows are used afterwards without the connection.
                        ConnectionPool.ConnectionPool.Close(conn);
                        if (rows.Length > 0)
                        {
                            // Only the time-of-day part of the first returned PrintTime is shown,
                            // prefixed with the localized "Send Time" caption.
                            timemsg = Language.Get("SendTime", "Send Time") + String.Format(":{0}", Convert.ToDateTime(rows[0][0]).ToLongTimeString());
                        }
                    }
                }
                // The user and server captions appear only when the ids exist in App.Users. An
                // unknown id yields an empty string, so the label just has extra spaces in that
                // slot.
                string userstr = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}"
                                                                                         , Language.Get("Ordering.User", "User")
                                                                                         , App.Users[orderItem.UserID].FullName) : "";
                string serverstr = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"),
                                       App.Users[orderItem.ServerUserID].FullName) : "";
                // The label gives the product name, the order time, then the user, server and
                // send-time parts, for example "Burger :   12:01:05 PM    User:<name>
                // Server:<name>   ".
                lblOrderTime.Text = String.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName,
                                       orderItem.OrderTime.ToLongTimeString(),userstr ,serverstr ,timemsg);

                // (Type | InCombo) == Type is a bit test that is true when the InCombo flag is
                // already set in Type, because OR-ing in a bit that is present leaves the value
                // unchanged. Discount and repeat are offered only for standalone items whose
                // product allows discounts, which excludes combo members and modifiers.
                if (orderItem.RelatedProduct.FlagDiscountAllowed && !orderItem.FlagIsModifier
                    && !((orderItem.Type | ProductType.InCombo) == orderItem.Type))
                {
                    btnDiscountItem.Enabled = true;
                    btnItemRepeat.Enabled = true;
                }
                else
                {
                    btnDiscountItem.Enabled = false;
                    btnItemRepeat.Enabled = false;
                }

                // After an item is sent to the kitchen, hold, option and mark-sent are off. Delete
                // and reprint stay available only for standalone items, meaning items that are
                // neither a combo member nor a modifier.
                if (orderItem.FlagSentToKitchen)
                {
                    btnHold.Enabled = false;
                    btnDeleteItem.Enabled = false;
                    btnOption.Enabled = false;
                    btnItemMarkSent.Enabled = false;
                    if (!((orderItem.Type | ProductType.InCombo) == orderItem.Type)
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
                    // Before an item is sent, options are always editable and reprint is off.
                    // Hold, hold-time, delete, recipes and mark-sent depend on whether the item is
                    // a modifier or a combo member.
                    btnDeleteItem.Enabled = false;
                    btnOption.Enabled = true;
                    btnItemReprint.Enabled = false;
                    if (!orderItem.FlagIsModifier)
                    {
                        btnHold.Enabled = true;
                        btnItemHoldTime.Enabled = true;
                        // The Tag records the item's current hold state (1 held, 0 not held),
                        // which matches the caption chosen on the next line. A held item therefore
                        // shows "UnHold Item".
                        btnHold.Tag = orderItem.Hold ? 1 : 0;
                        btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                        if (!((orderItem.Type | ProductType.InCombo) == orderItem.Type))
                        {
                            btnDeleteItem.Enabled = true;
                            // btnRecipes is only ever switched on in this method and is never
                            // disabled here.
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
                // ModifierItems is checked before ComboSelectionItems. Items with modifiers can be
                // edited only before sending. Combo items can be edited before sending, and after
                // sending only when App.FlagModifyComboForSentToKitchenEnabled is set. Every other
                // item disables the button.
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
                {
                    btnModifier.Enabled = false;
                }
                // Quantity can be edited only for standalone items. Combo members and modifiers
                // follow their parent's quantity, so the button is disabled for them.
                if (!((orderItem.Type | ProductType.InCombo) == orderItem.Type)
                    && !orderItem.FlagIsModifier)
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
                // This branch covers no selection or a deleted selection. btnModifier, btnRecipes
                // and the item change-user/server buttons are not touched here and keep their
                // previous state.
                btnDiscountItem.Enabled = false;
                btnOption.Enabled = false;
                btnHold.Enabled = false;
                btnDeleteItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnItemReprint.Enabled = false;
                btnItemRepeat.Enabled = false;
                btnItemMarkSent.Enabled = false;
                btnItemHoldTime.Enabled = false;
                if (orderItem != null)
                {
                    btnItemRegen.Enabled = true;
                }
                else
                {
                    btnItemRegen.Enabled = false;
                }

            }

            // SetHoldOrderButton runs after the item logic and can overwrite btnHold.Tag with 1.
            // The order-level hold state therefore takes precedence over the tag set for the
            // selected item.
            SetHoldOrderButton(order);

            // Send is enabled when any top-level item is unsent or held, or when any combo
            // selection under an item is unsent or held. For example, if every item is sent but
            // one combo child is still held, Send stays enabled.
            bool FlagHightlight = false;
            foreach (SalesOrderItem item in order.Items)
            {
                if (item.FlagSentToKitchen == false || item.Hold)
                {
                    FlagHightlight = true;
                    break;
                }
                else
                {
                    foreach (SalesOrderItem combosection in item.ComboSelectionItems)
                    {
                        if (combosection.FlagSentToKitchen == false || combosection.Hold)
                        {
                            FlagHightlight = true;
                            break;
                        }
                    }
                }
            }
            if (FlagHightlight)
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

        /// <summary>
        /// Decides between "Hold Order", "UnHold Order" and disabled. Any unsent, unheld item, or
        /// the first unsent combo selection of a sent item if it is unheld, wins and gives "Hold
        /// Order". Otherwise, if an unsent held item was seen, the caption becomes "UnHold Order".
        /// For example, item A unsent and held plus item B unsent and not held gives "Hold Order".
        /// </summary>
        private void SetHoldOrderButton(SalesOrder order)
        {
            bool FlagHolder = false;
            bool HoldOrder = false;
            foreach (SalesOrderItem item in order.Items)
            {
                if (item.FlagSentToKitchen == false)
                {
                    if (item.Hold)
                    {
                        HoldOrder = item.Hold;
                    }
                    else
                    {
                        FlagHolder = true;
                    }
                }
                else
                {
                    // For an item already sent, only its first unsent combo selection is examined.
                    // The break after that selection ends the inner loop whether or not it was
                    // held.
                    foreach (SalesOrderItem combosection in item.ComboSelectionItems)
                    {
                        if (combosection.FlagSentToKitchen == false)
                        {
                            if (combosection.Hold)
                            {
                                HoldOrder = combosection.Hold;
                            }
                            else
                            {
                                FlagHolder = true;
                            }
                            break;
                        }
                    }
                }
                // Scanning stops at the first unsent, unheld entry, because nothing later can
                // change the outcome once FlagHolder is true.
                if (FlagHolder) break;
            }

            if (FlagHolder)
            {
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (HoldOrder)
            {
                // The item hold button's Tag is also set to held, so it matches the order-wide
                // unhold state.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                btnHoldOrder.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the order's discount (null removes it), recalculates the discount, saves the order
        /// through a new App.POS, and redisplays it. Every caller here passes CurrentSalesOrder, so
        /// the recalculation and display act on the same object that was changed. A null order does
        /// nothing.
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
        #endregion

        #region OrderingPanel

        #region Common Button
        /// <summary>
        /// Treats the order as already in the kitchen when it is flagged sent, is Running or
        /// Completeed, or has any sent item. That case needs "Cancel Order" permission or an
        /// authorizing user, uses the stronger confirmation, and can require an audit-log entry.
        /// The database delete runs only when the order itself is flagged as sent. Otherwise
        /// confirming simply replaces the order with NewOrder.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("", "btnDelOrder_Click");
            User ManageUser = App.CurrentUser;
            bool FlagHighLight = false;
            if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == SalesOrderStatus.Running
                || CurrentSalesOrder.Status == SalesOrderStatus.Completeed)
            {
                FlagHighLight = true;
            }
            else
            {
                foreach (SalesOrderItem item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen)
                    {
                        FlagHighLight = true;
                        break;
                    }
                }
            }
            if (FlagHighLight)
            {
                // ManageUser starts as the logged-in user. Without the permission, an
                // authorization prompt supplies another user, and a null result (for example a
                // cancelled prompt) aborts the deletion.
                if (!App.HasPermission("Cancel Order", PermissionType.Host))
                {
                    ManageUser = Forms.FrmOperationAuth.GetUser("Cancel Order");
                }
                if (ManageUser == null) return;
            }
            bool FlagExit = false;
            if (FlagHighLight)
            {
                FlagExit = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
            {
                FlagExit = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            }
            if (FlagExit)
            {
                // The audit-log dialog appears only for orders already in the kitchen with
                // auditing enabled. Any result other than OK aborts before the order is touched.
                if (App.AuditlogEnabled && FlagHighLight)
                {
                    BELVANIA.AuditLog.AuditLog af = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, ManageUser.Id
                        , CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                    DialogResult result = af.ShowDialog();
                    af.Dispose();
                    if (result != DialogResult.OK)
                        return;
                }
                // The selected item and selected discount are cleared before the order is deleted
                // or replaced, so nothing keeps pointing at the old order's entries.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;
                try
                {
                    Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                    if (CurrentSalesOrder.FlagSentToKitchen)
                    {
                        bool FlagToExit = false;
                        if (App.FlagPrintCancellingOrder)
                        {
                            // Without printer mappings, the printer configuration form opens and
                            // the method returns. The order is neither printed nor deleted, and
                            // ShowTableTotal is skipped.
                            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                            {
                                App.PopPrinterConfigForm();
                                return;
                            }
                            BELVANIA.PrintEnginee.PrinterMapping pm = App.GetCheckOutPrinter();
                            CurrentSalesOrder.calculate();
                            CurrentSalesOrder.ManageUser = ManageUser;

                            // A receipt timestamp more than a day old is replaced with the current
                            // time before printing. For example, an order opened two days ago
                            // prints the cancellation with today's date.
                            if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                            {
                                CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                            }
                            CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
                            try
                            {
                                // A print failure is logged and FlagToExit stays false. This leads
                                // to the extra prompt asking whether to delete anyway, and
                                // declining it leaves the order intact.
                                App.PrintEnginee.PrintByCancel(CurrentSalesOrder, pm);
                                FlagToExit = true;
                            }
                            catch (Exception printEx)
                            {
                                Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder.Print: ");
                            }
                        }
                        else
                        {
                            FlagToExit = true;
                        }
                        if (!FlagToExit)
                        {
                            if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
                            {
                                return;
                            }                            
                        }
                        App.POS pos = new App.POS();
                        pos.SalesOrderDelete(CurrentSalesOrder, ManageUser.Id, 2, "Cancel Order");
                    }
                    // After a successful cancel, the screen starts a fresh order, resets the table
                    // number and hides pnlOther.
                    NewOrder();
                    InitTableNumber();
                    this.pnlOther.Visible = false;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, leaving the form as it was.
                    // ShowTableTotal still runs afterwards.
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                }
            }
            // This is reached when the user declines a confirmation, but not on the early returns
            // for permission, audit, printer configuration or a failed-print refusal.
            ShowTableTotal();
        }

        /// <summary>
        /// Works as a toggle. If the order has no discount, one is chosen through the prize,
        /// standard or gift-card flow. If a discount already exists, the user confirms its removal.
        /// The authorizing user is stored on Program.FrmMain and recorded as OrderDiscountUserID
        /// whenever a discount is applied. An order with no items does nothing.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("", "btnDiscountOrder_Click");
            User ManageUser = App.CurrentUser;
            if (!App.HasPermission("Discount Order", PermissionType.Host))
            {
                ManageUser = Forms.FrmOperationAuth.GetUser("Discount Order");
            }
            if (ManageUser == null) return;
            Program.FrmMain.ManageUser = ManageUser;
            if (CurrentSalesOrder.Items.Count > 0)
            {
                if (CurrentSalesOrder.Status != SalesOrderStatus.Canceled)
                {
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            // When FlagPrizeDiscountEnabled is set, the prize-discount flow
                            // replaces both the standard dialog and the gift-card choice.
                            Instruction.Order.GetPrizeDiscount(CurrentSalesOrder, ManageUser.Id);
                        }
                        else
                        {
                            // DiscountType stays 0 unless the type dialog runs, so without
                            // gift-card checkout the standard discount dialog is always used.
                            int DiscountType = 0;
                            if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                            {
                                Forms.POS.frmSelectDiscountType dlg = new Forms.POS.frmSelectDiscountType();
                                dlg.ShowDialog();
                                DiscountType = dlg.DiscountType;
                            }
                            if (DiscountType == 0)
                            {
                                Forms.frmApplyDiscount appdiscount = new BELVANIA.Forms.frmApplyDiscount(CurrentSalesOrder);
                                if (appdiscount.ShowDialog() == DialogResult.OK)
                                {
                                    Discount discount = appdiscount.SelectedDiscount;
                                    if (null != discount)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = ManageUser.Id;
                                        ApplyDiscount(CurrentSalesOrder, discount);
                                    }
                                }
                                appdiscount.Dispose();
                            }
                            else
                            {
                                Dictionary<int, decimal> groupamountlist = new Dictionary<int, decimal>();
                                // The gift-card form receives the order and its received amount as
                                // the payment. A discount is applied only when the form returns OK
                                // with a positive DiscountID that loads a Discount, and the card
                                // number is then stored on the order.
                                Forms.POS.FormGiftCard frm = new Forms.POS.FormGiftCard(CurrentSalesOrder, groupamountlist);
                                frm.Payment = CurrentSalesOrder.TotalReceivedAmount;
                                frm.Order = CurrentSalesOrder;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    if (frm.DiscountID > 0)
                                    {
                                        var discount = new Discount().Get(frm.DiscountID);
                                        if (discount != null)
                                        {
                                            CurrentSalesOrder.OrderDiscountUserID = ManageUser.Id;
                                            CurrentSalesOrder.GiftCardNumber = frm.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, discount);
                                        }
                                    }
                                }
                                frm.Dispose();
                            }
                        }
                    }

                    else
                    {
                        var strMsg = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure"
                            , Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(strMsg))
                        {
                            // Removing the discount also clears the recording user and gift-card
                            // number, and sets the floor-plan and add-new flags that other parts
                            // of the screen read.
                            CurrentSalesOrder.OrderDiscountUserID = 0;
                            CurrentSalesOrder.GiftCardNumber = string.Empty;
                            ApplyDiscount(CurrentSalesOrder, null);
                            POS.Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                    }
                }
                else
                {
                    // A cancelled order gets this information message instead of any discount
                    // dialog.
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
        }

        /// <summary>
        /// The cast to MouseEventArgs throws for a Click raised with plain EventArgs, such as
        /// Button.PerformClick. This handler therefore sends only for clicks that carry mouse
        /// arguments and silently ignores the rest.
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("", "btnSendOrder_Click");
            try
            {
                MouseEventArgs mose = (MouseEventArgs)e;
            }
            catch
            {
                return;
            }
            SendOrderToKitchen();
            ShowTableTotal();
        }

        /// <summary>
        /// The send button is disabled before sending to block a second press, and re-enabled only
        /// if POS.Commom.Send returns false. If an exception occurs, it is logged and the button
        /// stays disabled until SetButtonStatus runs again.
        /// </summary>
        private void SendOrderToKitchen()
        {
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
            {
                return;
            }
            // When CheckNumber fails, IsSendClick records that a send was requested and the method
            // stops without sending. The flag is cleared on the next successful check.
            if (!this.CheckNumber())
            {
                IsSendClick = true;
                return;
            }
            IsSendClick = false;
            btnSendOrder.Enabled = false;
            try
            {

                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen."
                    , CurrentSalesOrder.Id), "btnSendOrder_Click");
                if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                {
                    btnSendOrder.Enabled = true;
                    return;
                }
                if (AppConfiguration.GetValue("FlagPrintCustomerItemList.QuickMeal", false))
                {
                    Instruction.Order.PrintItemList(CurrentSalesOrder);
                }
                // Only a real table (TableID > 0) is updated. Its used-table record is fetched or
                // created, marked Serving, linked to this order, marked not printed, and saved.
                if (CurrentSalesOrder.TableID > 0)
                {
                    UsedTable usedTable = null;
                    usedTable = App.MonkeyUsedTable.Get(CurrentSalesOrder.TableID);
                    if (usedTable == null)
                        usedTable = new UsedTable(CurrentSalesOrder.TableID, TableStaus.Serving, App.LocalTerminal.TerminalNumber);
                    usedTable.TableStatus = TableStaus.Serving;
                    usedTable.SalesOrderID = CurrentSalesOrder.Id;
                    usedTable.LastUpdateTime = DateTime.Now;
                    usedTable.FlagPrinted = false;
                    App.AppPos.SaveTableStatus(usedTable);
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen."
                    , CurrentSalesOrder.Id), "btnSendOrder_Click");
                try
                {
                    SalesOrderContainer.IsShowTotal = false;
                }
                catch (Exception exc)
                {
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + exc.Message, "SendOrder.SalesOrderContainer.Display");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");

            }
        }

        /// <summary>
        /// Computes totals, sends the order, prints the customer receipt and disables Send. The
        /// result of POS.Commom.Send is not checked here, so the receipt prints even if the send
        /// reports failure.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("", "btnPrint_Click");
            if (CurrentSalesOrder.Items.Count < 1) return;
            try
            {
                // A failed CheckNumber sets IsPrintClick and returns before anything is
                // calculated, sent or printed.
                if (!this.CheckNumber())
                {
                    IsPrintClick = true;
                    return;
                }
                IsPrintClick = false;                
                CurrentSalesOrder.calculate();
                POS.Commom.Send(CurrentSalesOrder, true, true);
                Obj.Print(CurrentSalesOrder, true);
                btnSendOrder.Enabled = false;

                SalesOrderContainer.IsShowTotal = false;
            }
            catch (Exception exc)
            {
                Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + exc.Message, "SendOrder.SalesOrderContainer.Display");
            }
            Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnSplit_Click");
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("Start pay...." + CurrentSalesOrder.Id, "btnPay_Click");
            if (CurrentSalesOrder.Items.Count < 1) return;                  //仅当订单有菜单项时，才弹出“结算”按钮
            // The timer is stopped while the checkout dialog is open and restarted on every path
            // past the item-count check, including the CheckNumber failure and the
            // caught-exception path.
            timer.Stop();
            try
            {
                if (!this.CheckNumber())
                {
                    IsPayClick = true;
                    timer.Start();
                    return;
                }
                BELVANIA.Business.Utility.WriteLog("CheckNumber...." + CurrentSalesOrder.Id, "btnPay_Click");
                IsPayClick = false;
                SalesOrder order = CurrentSalesOrder.CloneAll();                    //将订单复制一份
                BELVANIA.Business.Utility.WriteLog("SalesOrder Clone...." + CurrentSalesOrder.Id, "btnPay_Click");
                BELVANIA.Forms.frmCheckOut frm = new BELVANIA.Forms.frmCheckOut(order);     //弹出“结算”界面
                frm.HiddenBackOrder();

                // The checkout form works on the clone, so a cancelled checkout leaves
                // CurrentSalesOrder unchanged. Only the dialog result is carried back, through
                // FlagOrderSettled.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BELVANIA.Business.Utility.WriteLog("SalesOrder." + order.Id + " CheckOut SUCCESS....", "btnPay_Click");
                    CurrentSalesOrder.FlagOrderSettled = true;
                }
                else
                {
                    BELVANIA.Business.Utility.WriteLog("SalesOrder." + order.Id + " CheckOut Cancel....", "btnPay_Click");
                    CurrentSalesOrder.FlagOrderSettled = false;
                }
                frm.Dispose();          

                if (CurrentSalesOrder.FlagOrderSettled)              //订单已结算完成
                {
                    // order_print must be cloned before the thread starts and before NewOrder
                    // replaces CurrentSalesOrder, because the worker reads this field rather than
                    // the current order.
                    order_print = CurrentSalesOrder.CloneAll();

                    //二次补偿发送厨房数据
                    new System.Threading.Thread(new System.Threading.ThreadStart(sendtokitchen)).Start();
                    BELVANIA.Business.Utility.WriteLog("SalesOrder SendToKitchen.... " + CurrentSalesOrder.Id, "btnPay_Click");

                    // QuickMealAutoOrderNumber defaults to true when it is not configured. In that
                    // case TBNUM takes the next order number; otherwise it is cleared.
                    if (AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
                    {
                        TBNUM = GetOrderNumber().ToString();
                        BELVANIA.Business.Utility.WriteLog("GetOrderNumber.... " + CurrentSalesOrder.Id, "btnPay_Click");
                    }
                    else TBNUM = string.Empty;

                    // The current table is reset to no table (Id 0, empty name) before the next
                    // order is created, so the new order does not inherit the paid order's table.
                    App.CurrentTable.Id = 0;
                    App.CurrentTable.CostCentreID = 3;
                    App.CurrentTable.Name = string.Empty;

                    // These steps run after NewOrder, so the order and table numbers are applied
                    // to the fresh order, and each logged Id is the new order's Id.
                    NewOrder();
                    BELVANIA.Business.Utility.WriteLog("NewOrder.... " + CurrentSalesOrder.Id, "btnPay_Click");

                    SetOrderNumber();
                    BELVANIA.Business.Utility.WriteLog("SetOrderNumber.... " + CurrentSalesOrder.Id, "btnPay_Click");
                    SetTableNumber();
                    BELVANIA.Business.Utility.WriteLog("SetTableNumber.... " + CurrentSalesOrder.Id, "btnPay_Click");
                    ShowTableNumber();
                    BELVANIA.Business.Utility.WriteLog("ShowTableNumber.... " + CurrentSalesOrder.Id, "btnPay_Click");
                    ShowOrderNum();
                    BELVANIA.Business.Utility.WriteLog("ShowOrderNum.... " + CurrentSalesOrder.Id, "btnPay_Click");
                    BELVANIA.Business.Utility.WriteLog("SetSalesOrder...." + CurrentSalesOrder.Id, "btnPay_Click");
                    InitTableNumber();
                    BELVANIA.Business.Utility.WriteLog("InitTableNumber.... " + CurrentSalesOrder.Id, "btnPay_Click");
                }
                else
                {
                    // On a cancelled checkout, Send is re-enabled so the still-open order can be
                    // sent again.
                    btnSendOrder.Enabled = true;
                }
                
                // This runs after both outcomes with no selected item, so all item-level buttons
                // are reset for the order now on screen.
                SetButtonStatus(CurrentSalesOrder, null);
                BELVANIA.Business.Utility.WriteLog("SetButtonStatus.... " + CurrentSalesOrder.Id, "btnPay_Click");
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "POSFormQuickMeal.btnPay_Click");
            }
            ShowTableTotal();
            timer.Start();
            BELVANIA.Business.Utility.WriteLog("ShowTableTotal.... " + CurrentSalesOrder.Id, "btnPay_Click");
        }

        /// <summary>
        /// Runs on the background thread started after payment. It sends the order_print snapshot
        /// rather than CurrentSalesOrder, which may already be the next order.
        /// </summary>
        private void sendtokitchen()
        {
            BELVANIA.POS.Commom.Send(order_print, true, false);
        }
        #endregion

        #endregion

    }
}
