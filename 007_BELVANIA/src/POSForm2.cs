/*
 * Handles the button and product clicks of the ordering screen for one sales order, held in
 * _CurrentSalesOrder, and for the order line the user picked, read from
 * App.POS.CurrentSelectedOrderDetailItem. Order-level handlers (delete, discount, send, print,
 * split, pay, exit) and item-level handlers (discount, to-go, hold, options, quantity, finish)
 * change that shared state through Commom, Item, Instruction.Order and App.POS, and most of them
 * then redraw it with SalesOrderContainer.Display. Actions guarded by a permission name first
 * check App.HasPermission; otherwise they ask FrmOperationAuth for an authorizing user and stop
 * when none is returned. Leaving the screen goes through App.POS.ExitPos and then ButtonOK or
 * ButtonCancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using BELVANIA.Instruction;
using System.Data;
using System.Windows.Forms.Layout;
using BELVANIA.Forms.POS;
using BELVANIA.Forms;
using BELVANIA.ValnoLor;
using BELVANIA.POS;

namespace BELVANIA
{
    public partial class POSForm2 : Form
    {
        /// <summary>
        /// Scans the order for lines not yet sent to the kitchen to decide whether the Hold Order
        /// button holds or releases, and whether Print and Pay may be used. An unsent top-level
        /// line counts. For a top-level line that was already sent, only its first unsent combo
        /// selection counts. Example: lines A (unsent, held) and B (unsent, not held) set isHold
        /// and then isUnhold, so the button reads Hold Order with Tag 0 and Print and Pay are
        /// disabled.
        /// </summary>
        private void SetHoldOrderButton(SalesOrder order)
        {
            bool isUnhold = false;
            bool isHold = false;
            // Set whenever an unsent line or an unsent combo selection is counted, held or not;
            // this flag is what disables Print and Pay below.
            bool hasSentItem = false;
            foreach (SalesOrderItem item in order.Items)
            {
                if (!item.FlagSentToKitchen)
                {
                    // Only ever raises isHold. A later unheld line does not lower it; it sets
                    // isUnhold, which is tested first below.
                    if (item.Hold) isHold = item.Hold;
                    else isUnhold = true;
                    hasSentItem = true;
                }
                else
                {
                    foreach (SalesOrderItem item1 in item.ComboSelectionItems)
                    {
                        if (!item1.FlagSentToKitchen)
                        {
                            if (item1.Hold) isHold = item1.Hold;
                            else isUnhold = true;
                            hasSentItem = true;
                            // Stops at the first unsent combo selection of this line, so later
                            // selections of the same combo are not checked.
                            break;
                        }
                    }
                }
                // One unsent, unheld line is enough to offer Hold Order, so the rest of the order
                // is not scanned.
                if (isUnhold)
                    break;
            }

            // Tag 0 means the next click holds and Tag 1 means it releases. Mixed orders, with
            // some lines held and some not, get Tag 0 because isUnhold is tested first.
            if (isUnhold)
            {
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
            }
            else if (isHold)
            {
                // The per-item Hold button shares the release state here. btnHold_Click reads this
                // tag through Convert.ToInt32 to choose between holding and releasing.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
                btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
            }
            else
            {
                // No unsent lines were found, so there is nothing to hold or release.
                btnHoldOrder.Enabled = false;
            }


            // Print and Pay are enabled only when no unsent line or unsent combo selection was
            // found.
            if ((hasSentItem || isUnhold))
            {
                btnPrint.Enabled = false;
                btnPay.Enabled = false;
            }
            else
            {
                btnPrint.Enabled = true;
                btnPay.Enabled = true;
            }
        }




        /// <summary>
        /// Receives a product pick whose sender is an object array: element 0 is the updated sales
        /// order, which becomes the current order, and element 1 is the picked product. The
        /// product's FlagShowRelatedProduct decides whether the related-product pane is loaded in
        /// place of the categories or the categories are shown again. The number pad quantity is
        /// then cleared so the next pick starts with no typed quantity.
        /// </summary>
        private void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                object[] items = sender as object[];
                _CurrentSalesOrder = items[0] as SalesOrder;
                Product prod = items[1] as Product;

                SalesOrderContainer.AddItem(_CurrentSalesOrder);

                if (prod.FlagShowRelatedProduct)
                {
                    RelatedProductPaneContainer.LoadProductList(prod);
                    CategoryContainer.Visible = false;
                }
                else
                {
                    RelatedProductPaneContainer.Visible = false;
                    CategoryContainer.Visible = true;
                }

                posNumberPad.ClearQuantity();
            }
            // Runs even when sender is null and returns focus to this form.
            this.Activate();
        }

        /// <summary>
        /// Sets the whole-order discount, or removes it when discount is null, and recalculates.
        /// Orders already flagged as sent to the kitchen are also written back through
        /// Instruction.Order.Update; unsent orders change only in memory. A null order is ignored.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                order.calculateDiscount();
                if (order.FlagSentToKitchen)
                {
                    Order o = new BELVANIA.Instruction.Order();
                    o.Update(order);
                }
                SalesOrderContainer.Display(order);
            }
        }


        /// <summary>
        /// Deletes or abandons the current order after confirmation. With no current order it just
        /// leaves the screen. An order counts as sent when it is flagged sent, settled or refunded,
        /// or when any of its lines is sent. Only a sent order needs the Cancel Order right, gets
        /// the stronger warning, and is flagged deleted and removed through SalesOrderDelete. An
        /// unsent order is dropped from the screen without any storage call here.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            // 如果已经输入密码，将其保存，则以后操作不再需要密码
            User user = App.CurrentUser;
            // --------检查是否已发单并且订单项目是否有出单项目------
            if (_CurrentSalesOrder == null)
            {
                // ExitPos receives a null order here, and then the form closes with an OK result.
                App.POS.ExitPos(this.Obj, _CurrentSalesOrder);
                ButtonOK();
                return;
            }


            bool isSent = false;
            if ((_CurrentSalesOrder.FlagSentToKitchen || _CurrentSalesOrder.Status == SalesOrderStatus.Settled) || _CurrentSalesOrder.Status == SalesOrderStatus.Refund)
            {
                isSent = true;
            }
            else
            {
                // The order-level flags are all false here, so each line is checked, and one sent
                // line is enough.
                foreach (SalesOrderItem orderItem in _CurrentSalesOrder.Items)
                    if (orderItem.FlagSentToKitchen)
                    {
                        isSent = true;
                        break;
                    }
            }

            if (isSent)
            {
                // The current user is kept when they hold the right. Otherwise another user must
                // authorize, and a null result aborts the deletion.
                if (!App.HasPermission("Cancel Order", PermissionType.Password))
                {
                    user = FrmOperationAuth.GetUser("Cancel Order");
                }
                if (user == null) return;
            }



            // --------检查是否已发单并且订单项目是否有出单项目------

            bool confirm = false;
            if (isSent)
                confirm = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            else
                confirm = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", BELVANIA.Properties.Resources.ConfirmDeletingTheOrder));

            if (confirm)
            {
                // Selections are cleared before the order goes away, so later handlers find
                // nothing selected.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;

                try
                {
                    if (isSent)
                    {
                        // A receipt time more than one day old is moved to now before the
                        // cancellation is stored. Example: a receipt stamped at 13:00 yesterday
                        // and cancelled at 14:00 today is earlier than now minus one day, so it is
                        // re-stamped.
                        if (_CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            _CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        // ManageUser records who authorized the cancellation, which may not be the
                        // logged-in user.
                        _CurrentSalesOrder.ManageUser = user;
                        //如果开启审计功能，故取消订单必须填写原因[Audit log]
                        if (App.AuditlogEnabled && isSent)
                        {
                            // With the audit log on, a reason is asked for. The comment is stored
                            // in Priority after a fixed prefix and replaces any priority text the
                            // order had.
                            BELVANIA.AuditLog.AuditLog frmLog = new BELVANIA.AuditLog.AuditLog(
                                                    2,
                                                    user.Id,
                                                    _CurrentSalesOrder.ShortID,
                                                    _CurrentSalesOrder.Id, Guid.Empty, _CurrentSalesOrder.ShowTotalReceived);
                            frmLog.ShowDialog();
                            _CurrentSalesOrder.Priority = "此台订单取消 " + frmLog.GetComment;
                            frmLog.Dispose();
                        }
                        Utility.WriteLog(_CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                        // The deleted flag is set before Instruction.Order.Update so that the
                        // update carries it.
                        _CurrentSalesOrder.FlagBeDeleted = true;

                        Instruction.Order instOrder = new BELVANIA.Instruction.Order();

                        instOrder.Update(_CurrentSalesOrder);

                        App.POS localPos = new App.POS();
                        // Passes the authorizing user's id, the same action code 2 given to the
                        // audit log, and the permission name.
                        localPos.SalesOrderDelete(_CurrentSalesOrder, user.Id, 2, "Cancel Order");
                    }

                    // The order is cleared before ExitPos, so ExitPos receives null on the success
                    // path.
                    _CurrentSalesOrder = null;
                    App.POS.ExitPos(this.Obj, _CurrentSalesOrder);
                }
                catch (Exception eo)
                {
                    // On failure the error is logged and shown, and the screen is still left with
                    // whatever order is current.
                    Utility.WriteErrorLog(_CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" +  eo.Message, "CancelOrder: ");
                    App.POSError(Language.Get("CancelOrder", "Cancel Order") + ":" + eo.Message);
                    App.POS.ExitPos(this.Obj, _CurrentSalesOrder);
                }
                // Runs after both success and failure, closing the form with OK once the user has
                // confirmed.
                ButtonOK();
            }
        }

        /// <summary>
        /// Applies or removes the whole-order discount. The authorizing user is stored in
        /// Program.FrmMain.ManageUser and as OrderDiscountUserID. An order with no discount gets
        /// one from one of three sources: the prize discount when FlagPrizeDiscountEnabled is set,
        /// otherwise the plain discount list, or a gift-card-bound discount when gift card checkout
        /// and FlagGiftcardDiscountEnabled are both on and the user picks it. An order that already
        /// has a discount can only have it removed here, after confirmation.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            User user = App.CurrentUser;
            // --- 检查权限 ---
            if (!App.HasPermission("Discount Order", PermissionType.Password))
            {
                user = FrmOperationAuth.GetUser("Discount Order");
            }
            if (user == null) return;
            // --- 检查权限 ---

            Program.FrmMain.ManageUser = user;
            if (_CurrentSalesOrder != null)
            {
                // An order whose Status still equals the enum's default value is treated as empty
                // and is refused with a message.
                if (_CurrentSalesOrder.Status != default(SalesOrderStatus))
                {
                    if (_CurrentSalesOrder.OrderDiscount == null)
                    {
                        if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            // This path hands the order and user id to
                            // Instruction.Order.GetPrizeDiscount and neither calls ApplyDiscount
                            // nor redraws here.
                            Instruction.Order.GetPrizeDiscount(_CurrentSalesOrder, user.Id);
                        }

                        else
                        {
                            // Stays 0, the plain discount, unless the type dialog is shown and
                            // returns another value. Without gift card discounts the plain dialog
                            // always opens.
                            int discountType = 0;//选择折扣不带码，还是绑定 GiftCard
                            if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                            {
                                frmSelectDiscountType chooseDiscountType = new frmSelectDiscountType();
                                chooseDiscountType.ShowDialog();
                                discountType = chooseDiscountType.DiscountType;
                            }
                            if (discountType == 0)
                            {
                                frmApplyDiscount frm = new frmApplyDiscount(_CurrentSalesOrder);
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    Discount disc = frm.SelectedDiscount;
                                    // A dialog closed with OK but with no discount chosen leaves
                                    // the order unchanged.
                                    if (disc != null)
                                    {
                                        _CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                        ApplyDiscount(_CurrentSalesOrder, disc);
                                    }
                                }
                                frm.Dispose();
                            }
                            else
                            {
                                // The gift card form is given an empty balance map.
                                Dictionary<int, decimal> giftCardBalances = new Dictionary<int, decimal>();
                                FormGiftCard frmGiftCard =
                                    new FormGiftCard(_CurrentSalesOrder, giftCardBalances);
                                frmGiftCard.Payment = _CurrentSalesOrder.TotalReceivedAmount;
                                frmGiftCard.Order = _CurrentSalesOrder;
                                if (frmGiftCard.ShowDialog() == DialogResult.OK)
                                {
                                    // Only a positive DiscountID linked to the card leads to a
                                    // discount. The card number and its balance, formatted as
                                    // currency, are then shown on screen, and the card number is
                                    // stored on the order.
                                    if (frmGiftCard.DiscountID > 0)
                                    {
                                        Discount disc = new BELVANIA.Business.Discount().Get(frmGiftCard.DiscountID);
                                        if (disc != null)
                                        {
                                            lblGiftCardDiscount.Text = String.Format("{0}  {1}", frmGiftCard.CardNumber, frmGiftCard.GiftCardBalance.ToString("C2"));
                                            _CurrentSalesOrder.OrderDiscountUserID = user.Id;
                                            _CurrentSalesOrder.GiftCardNumber = frmGiftCard.CardNumber;
                                            ApplyDiscount(_CurrentSalesOrder, disc);
                                        }
                                    }
                                }
                                frmGiftCard.Dispose();
                            }
                        }
                    }
                    else
                    {
                        string precaution = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", BELVANIA.Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);

                        if (App.POSConfirm(precaution))
                        {
                            // Removal resets the discount owner and the gift card number;
                            // ApplyDiscount with null then clears the discount and recalculates.
                            _CurrentSalesOrder.OrderDiscountUserID = 0;
                            _CurrentSalesOrder.GiftCardNumber = string.Empty;
                            ApplyDiscount(_CurrentSalesOrder, null);
                            Commom.IsExitToFloorPlan = false;
                            Item.IsAddNew = true;
                        }

                    }
                }
                else
                {
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", BELVANIA.Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
        }

        /// <summary>
        /// Sends the current order to the kitchen, then either leaves the screen or redraws,
        /// depending on SendButtonMode.
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast throws unless the click came from a mouse. A click raised any other
                // way, such as from the keyboard, is passed to the number pad's Enter handler
                // instead, and nothing is sent.
                MouseEventArgs eMouse = (MouseEventArgs)e;
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
                return;
            }

            if (_CurrentSalesOrder == null)
            {
                return;
            }
            // The button is disabled while sending so a second click cannot start another send;
            // only the failure paths below enable it again.
            btnSendOrder.Enabled = false;
            try
            {
                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.",
                _CurrentSalesOrder.Id), "btnSendOrder_Click");
                // A false result from Commom.Send aborts quietly and enables the button so the
                // user can try again.
                if (!Commom.Send(_CurrentSalesOrder, true, true))
                {
                    btnSendOrder.Enabled = true;
                    return;
                }

                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.",
                _CurrentSalesOrder.Id), "btnSendOrder_Click");


                // SendButtonMode 1 sends and leaves the screen; any other value keeps the screen
                // open and redraws the order.
                if (App.SendButtonMode == 1)
                {
                    App.POS.ExitPos(this.Obj, _CurrentSalesOrder);
                    ButtonOK();
                }
                else
                {
                    try
                    {
                        SalesOrderContainer.Display(_CurrentSalesOrder);
                    }
                    catch (Exception exDisplay)
                    {
                        // A redraw failure is only logged, because the order has already been sent
                        // at this point.
                        Utility.WriteErrorLog(_CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + exDisplay.Message, "SendOrder.SalesOrderContainer.Display");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from sending is logged and shown with the order id, and the button
                // is enabled for a retry.
                Utility.WriteErrorLog(_CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                btnSendOrder.Enabled = true;
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), _CurrentSalesOrder.Id));
            }
        }

        /// <summary>
        /// Prints the customer receipt for the current order through Obj, with log entries before
        /// and after.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("Start to print customer receipt by OrderingPrintButton","Ordering.POS.Print");
            Obj.Print(_CurrentSalesOrder, true);
            Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
        }

        /// <summary>
        /// Runs the bill split, then closes the form when there is no table context (no
        /// intelliObject, no selected table or no order) or when the order is now settled. Example:
        /// a settled order on a selected table closes the form; an unsettled one keeps it open. The
        /// lines after ButtonOK still run, refreshing the list and enabling Pay.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            Obj.SplitBills(_CurrentSalesOrder, true);
            if (!(Obj.intelliObject != null && Obj.intelliObject.CurrentSelectTable != null && _CurrentSalesOrder != null) || (_CurrentSalesOrder != null && _CurrentSalesOrder.FlagOrderSettled))
            {
                ButtonOK();
            }
            SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
            btnPay.Enabled = true;
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            // Runs the checkout, then closes the form under the same rule as splitting: no table
            // context, or the order is now settled.
            Obj.CheckOrder(_CurrentSalesOrder, true, false);
            if (!(Obj.intelliObject != null && Obj.intelliObject.CurrentSelectTable != null && _CurrentSalesOrder != null) || (_CurrentSalesOrder != null && _CurrentSalesOrder.FlagOrderSettled))
            {
                ButtonOK();
            }
        }
        #region Order item helpers
        /// <summary>
        /// 克隆SalesOrderItem
        /// </summary>
        /// <param name="item">要克隆的对象</param>
        /// <param name="items">克隆出来的对象放到list中</param>
        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            SalesOrderItem newItem = item.Clone();
            items.Add(newItem);
        }
        /// <summary>
        /// 发送给餐厅监视器显示的方法
        /// </summary>
        /// <param name="order">订单对象</param>
        private void sendToKitchenMonitor(SalesOrder order,Printer printer)
        {
            // Does nothing unless the kitchen monitor is enabled both in the settings and on the
            // given printer.
            if (!Properties.Settings.Default.KitchenMonitorEnable) return;
            if (!printer.FlagKitchenMonitorEnable) return;
            //修改删除已经确认发送厨房的产品
            for(int i = order.Items.Count - 1;i >= 0; i--)
            {
                // Removes sent lines from the given order's own Items list in place. It walks
                // backward so RemoveAt never shifts an unvisited line into the current index.
                // Example: with lines [sent, new, sent], index 2 and then index 0 are removed,
                // leaving [new].
                if (order.Items[i].FlagSentToKitchen) order.Items.RemoveAt(i);
            }
        }
        /// <summary>
        /// 调整价格
        /// </summary>
        /// <param name="order"></param>
        /// <param name="item"></param>
        /// <param name="discount"></param>
        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            // discount item
            item.LastUpdateTime = DateTime.Now;
            // A null discount removes the manual discount and sets the discount owner to 0.
            // Otherwise the owner is App.CurrentUser, not the user returned by the check in
            // btnDiscountItem_Click.
            item.SetManualDiscount(discount);
            item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
            // When the console terminal is reachable, the line is first saved with that terminal
            // as its Server and then saved again below with the order's own server. That makes two
            // updates in this case and one otherwise.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            item.Server = order.Server;
            item.Update();
            // The whole order is then pushed through Instruction.Order.Update and redrawn, so item
            // discounts are stored whether or not the order was sent, unlike the order-level
            // ApplyDiscount.
            Order o = new BELVANIA.Instruction.Order();
            o.Update(order);
            SalesOrderContainer.Display(order);
        }

        /// <summary>
        /// Marks a line, and recursively every combo selection below it, as to-go or not; modifiers
        /// are left unchanged. Each level calls AddItemList and redraws, children first, so a combo
        /// with two selections is queued and drawn three times.
        /// </summary>
        private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (SalesOrderItem subItem in item.ComboSelectionItems)
            {
                SetToGoFlag(subItem, isToGoItem);
            }
            Instruction.Order.AddItemList(item);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }
        #endregion

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Commom.DeleteItem receives only the order. SalesOrderContainer.GetDeleteItems then
            // runs before the redraw, as after the other deletion paths in this form.
            Commom.DeleteItem(_CurrentSalesOrder);
            SalesOrderContainer.GetDeleteItems();

            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        /// <summary>
        /// Applies or removes a manual discount on the selected line after a Discount Item
        /// permission check. Lines inside a combo, modifiers, and products whose
        /// FlagDiscountAllowed is off are refused with a message.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            User user = App.CurrentUser;
            // --- 检查权限 ---
            if (!App.HasPermission("Discount Item", PermissionType.Password))
            {
                user = FrmOperationAuth.GetUser("Discount Item");
            }
            if (user == null) return;
            // --- 检查权限 ---

            Program.FrmMain.ManageUser = user;
            SalesOrderItem selectedOrderItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderItem != null)
            {
                // Bit test for the InCombo flag: OR-ing it in leaves Type unchanged only when the
                // bit is already set. If InCombo were 4, Type 5 gives 5|4 = 5 and the line is
                // refused, while Type 1 gives 1|4 = 5, which differs from 1, so the line passes.
                if ((selectedOrderItem.Type | ProductType.InCombo) == selectedOrderItem.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", BELVANIA.Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (selectedOrderItem.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", BELVANIA.Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (selectedOrderItem.RelatedProduct.FlagDiscountAllowed)
                {
                    if (selectedOrderItem.RelatedDiscount == null)
                    {
                        frmApplyDiscount frm = new frmApplyDiscount(selectedOrderItem);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            ApplyDiscount(_CurrentSalesOrder, selectedOrderItem, frm.SelectedDiscount);
                            Commom.IsExitToFloorPlan = false;
                            Item.IsAddNew = true;
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        string precaution = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", BELVANIA.Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(precaution))
                        {
                            ApplyDiscount(_CurrentSalesOrder, selectedOrderItem, null);
                            Commom.IsExitToFloorPlan = false;
                            Item.IsAddNew = true;
                        }
                    }
                    // Queues the line through AddItemList whenever the product allows discounts,
                    // even when the dialog or the confirmation was cancelled.
                    Instruction.Order.AddItemList(selectedOrderItem);
                }
                else
                {
                    App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", BELVANIA.Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // Recalls the selected line with mode 0; btnNuims_Click uses mode 1 when reducing a
            // sent line.
            Commom.Recall(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnToGo_Click(object sender, EventArgs e)
        {
            // Toggles the to-go mark on the selected top-level line. Setting the mark needs no
            // confirmation, but clearing it does. Combo lines and modifiers are refused as in the
            // item discount.
            SalesOrderItem selectedOrderItem = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderItem != null)
            {
                if ((selectedOrderItem.Type | ProductType.InCombo) == selectedOrderItem.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboPleaseReselectAnItem", BELVANIA.Properties.Resources.TheSelectedItemIsBelongToAComboPleaseReselectAnItem));
                }
                else if (selectedOrderItem.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierPleaseReselectAnItem", BELVANIA.Properties.Resources.TheSelectedItemIsAModifierPleaseReselectAnItem));
                }
                else if (!selectedOrderItem.FlagToGo)
                {
                    SetToGoFlag(selectedOrderItem, true);
                }
                else
                {
                    string precaution = Language.Get("TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure", BELVANIA.Properties.Resources.TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure);
                    if (App.POSConfirm(precaution))
                    {
                        SetToGoFlag(selectedOrderItem, false);
                    }
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        /// <summary>
        /// Holds or releases the selected line together with its combo selections, their modifiers
        /// and its own modifiers, using btnHold.Tag: 0 holds and any other number releases. Without
        /// a tag or a selected line nothing happens. Lines already sent are left unchanged, but the
        /// list is still redrawn. SetHoldOrderButton sets this tag to 1 when all unsent lines are
        /// held.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            if (btnHold.Tag == null)
            {
                return;
            }
            SalesOrderItem selectedSalesOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedSalesOrderDetailObj == null)
            {
                return;
            }
            if (!selectedSalesOrderDetailObj.FlagSentToKitchen)
            {
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    selectedSalesOrderDetailObj.Hold = true;
                    foreach (SalesOrderItem item in selectedSalesOrderDetailObj.ComboSelectionItems)
                    {
                        item.Hold = true;
                        foreach (SalesOrderItem subItem in item.ModifierItems)
                        {
                            subItem.Hold = true;
                        }
                    }

                    foreach (SalesOrderItem item in selectedSalesOrderDetailObj.ModifierItems)
                    {
                        item.Hold = true;
                    }
                }
                else
                {
                    // Releasing logs the line's GUID; this handler itself only clears the Hold
                    // flags and redraws.
                    Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.",selectedSalesOrderDetailObj.GUID), "Unhold Item_Click");
                    selectedSalesOrderDetailObj.Hold = false;

                    foreach (SalesOrderItem item in selectedSalesOrderDetailObj.ComboSelectionItems)
                    {
                        item.Hold = false;
                        foreach (SalesOrderItem subItem in item.ModifierItems)
                        {
                            subItem.Hold = false;
                        }
                    }

                    foreach (SalesOrderItem item in selectedSalesOrderDetailObj.ModifierItems)
                    {
                        item.Hold = false;
                    }
                }
            }

            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnMidifier_Click(object sender, EventArgs e)
        {
            // Opens Item.Modify for the selected line and redraws; without a selection nothing
            // happens.
            SalesOrderItem CurrentDiscountItem = App.POS.CurrentSelectedOrderDetailItem;
            if (CurrentDiscountItem != null)
            {
                Item.Modify(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(_CurrentSalesOrder);
            }
        }

        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            // Edits the quantity, price and name of the selected line through frmItemQty. Changes
            // are applied only when the dialog returns OK and reports DataChanged.
            SalesOrderItem selectedOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailObj != null)
            {
                frmItemQty itemQtyForm = new frmItemQty(selectedOrderDetailObj, true);
                if (itemQtyForm.ShowDialog() == DialogResult.OK)
                {
                    if (itemQtyForm.DataChanged)
                    {
                        Commom.SetQtyAndPrice(_CurrentSalesOrder, selectedOrderDetailObj, itemQtyForm.NewQuantity, itemQtyForm.NewPrice, itemQtyForm.NewName);
                        SalesOrderContainer.Display(_CurrentSalesOrder);
                    }
                }
                itemQtyForm.Dispose();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adds one to the selected line. An unsent line keeps its unit price and its quantity
            // goes up, for example from 2 to 3. A sent line is not edited; Item.Repeat is called
            // for it instead.
            SalesOrderItem selectedOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailObj != null)
            {
                if (!selectedOrderDetailObj.FlagSentToKitchen)
                {
                    Commom.SetQtyAndPrice(_CurrentSalesOrder, selectedOrderDetailObj, selectedOrderDetailObj.Quantity + 1, selectedOrderDetailObj.UnitPrice, 0);
                }
                else
                {
                    Item.Repeat(_CurrentSalesOrder, selectedOrderDetailObj);
                }
                SalesOrderContainer.Display(_CurrentSalesOrder);
            }
        }

        private void btnNuims_Click(object sender, EventArgs e)
        {
            // Takes one off the selected line. A sent line goes through Commom.Recall with mode 1.
            // An unsent line with quantity 3 becomes 2, and at quantity 1 or less it is deleted
            // instead of dropping to 0.
            SalesOrderItem selectedOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailObj != null)
            {
                if (selectedOrderDetailObj.FlagSentToKitchen)
                {
                    //---发单的物品可以修改数量---(数量减少)---//
                    Commom.Recall(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 1);

                }
                else
                {
                    if (selectedOrderDetailObj.Quantity <= 1)
                    {
                        Commom.DeleteItem(_CurrentSalesOrder);
                    }
                    else
                    {
                        Commom.SetQtyAndPrice(_CurrentSalesOrder, selectedOrderDetailObj, selectedOrderDetailObj.Quantity - 1, selectedOrderDetailObj.UnitPrice, 0);
                    }
                }


                SalesOrderContainer.GetDeleteItems();
                SalesOrderContainer.Display(_CurrentSalesOrder);
            }
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            // Edits the options of the selected line in FrmItemOption2, then applies them to the
            // order line with the same GUID. For each top-level line the search checks the line
            // itself, then each combo selection and that selection's modifiers, then the line's
            // own modifiers. The first match gets SetItemOptions and CalculateSelf, and the find
            // flag carries the break out of every nested loop.
            SalesOrderItem selectedOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailObj != null)
            {
                try
                {
                    // The dialog gets the current order through RelatedSalesOrder.
                    selectedOrderDetailObj.RelatedSalesOrder = _CurrentSalesOrder;
                    FrmItemOption2 op = new FrmItemOption2(selectedOrderDetailObj);
                    if (op.ShowDialog() == DialogResult.OK)
                    {
                        List<OptionItem> items = op.OptionItems;
                        foreach (SalesOrderItem item in _CurrentSalesOrder.Items)
                        {
                            bool find = false;
                            if (item.GUID == selectedOrderDetailObj.GUID)
                            {
                                item.SetItemOptions(items);
                                item.CalculateSelf();
                                break;
                            }
                            foreach (SalesOrderItem subItem in item.ComboSelectionItems)
                            {
                                if (subItem.GUID == selectedOrderDetailObj.GUID)
                                {
                                    subItem.SetItemOptions(items);
                                    subItem.CalculateSelf();
                                    find = true;
                                    break;
                                }
                                foreach (SalesOrderItem temSubItem in subItem.ModifierItems)
                                {
                                    if (temSubItem.GUID == selectedOrderDetailObj.GUID)
                                    {
                                        temSubItem.SetItemOptions(items);
                                        temSubItem.CalculateSelf();
                                        find = true;
                                        break;
                                    }
                                }
                                if (find) break;
                            }
                            if (find) break;
                            foreach (SalesOrderItem subItem in item.ModifierItems)
                            {
                                if (subItem.GUID == selectedOrderDetailObj.GUID)
                                {
                                    subItem.SetItemOptions(op.OptionItems);
                                    subItem.CalculateSelf();
                                    find = true;
                                    break;
                                }
                            }
                            if (find) break;
                        }
                        SalesOrderContainer.Display(_CurrentSalesOrder);
                    }
                    op.Dispose();
                    // Queued through AddItemList after the dialog closes, whether or not OK was
                    // pressed.
                    Instruction.Order.AddItemList(selectedOrderDetailObj);
                }
                catch (Exception ex)
                {
                    // Errors from the dialog or from the option update are shown to the user, not
                    // rethrown.
                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                }
            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Marks the selected line finished and removes it from the kitchen monitor. Once the
            // whole order reports IsFinished, the buttons are reset for it.
            SalesOrderItem selectedOrderDetailObj = App.POS.CurrentSelectedOrderDetailItem;
            if (selectedOrderDetailObj == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
                return;
            }
            App.RemoveItemFormKitchenMonitor(selectedOrderDetailObj);
            App.POS.SetFinishedFlag(selectedOrderDetailObj);

            if (_CurrentSalesOrder.IsFinished)
            {
                SetButtonStatus(_CurrentSalesOrder, null);
            }
        }

        private void btnPriority_Click(object sender, EventArgs e)
        {
            // Without the Set Item Priority right, FrmOperationAuth.Authenticate must succeed
            // before anything else happens.
            if (!App.HasPermission("Set Item Priority", PermissionType.Password))
            {
                if (!FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }

            if (_CurrentSalesOrder == null)
            {
                // Without an order only a message is shown and App.SetPriority is not called.
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", BELVANIA.Properties.Resources.ThisTableHasNoSalesOrdersNow));
                return;
            }
            App.SetPriority(_CurrentSalesOrder);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Opens the printer configuration form.
            App.PopPrinterConfigForm();
        }

        /// <summary>
        /// Leaves the ordering screen. Out-of-stock dispatch mode and net-sale orders exit at once
        /// with Cancel. Otherwise ExitButtonMode decides what happens: 1 and 2 discard unsent
        /// changes, and any other value sends the order first. Modes 2 and 4 also return to login
        /// unless the exit goes to the floor plan. The form closes with OK when an order with lines
        /// remains, and with Cancel otherwise.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
                // Same mouse-only guard as sending: a non-mouse click presses the number pad's
                // Enter and closes the form with OK.
                MouseEventArgs eMouse = (MouseEventArgs)e;
            }
            catch
            {
                posNumberPad.btnEnter_Click(sender, e);
                ButtonOK();
                return;
            }

            //商品out of stock特殊功能，直接退出
            if (App.OrderDispatchMode == DispatchMode.OrderForOutOfStock)
            {
                // In this mode the sold-out changes are saved and no order is kept.
                Commom.SaveSoldOut();
                ButtonCancel();
                return;
            }

            if (_CurrentSalesOrder != null && _CurrentSalesOrder.FlagNetSale)
            {
                ButtonCancel();
                return;
            }

            bool flag = true;
            string priorityTemp = string.Empty;

            if (_CurrentSalesOrder != null)
            {
                priorityTemp = _CurrentSalesOrder.Priority;
            }

            // When priority text is set and Item.IsPrintInfo is on, the priority is blanked while
            // any line is still unsent, so the send below carries an empty priority. The saved
            // copy is put back before ExitPos.
            if (_CurrentSalesOrder != null && _CurrentSalesOrder.Priority.Length > 0 && Item.IsPrintInfo)
            {
                flag = _CurrentSalesOrder.Items.Exists(d => !d.FlagSentToKitchen);

                if (flag)
                {
                    _CurrentSalesOrder.Priority = string.Empty;
                }
            }


            try
            {
                SalesOrder prevOrder = null;
                if (_CurrentSalesOrder != null)
                {
                    if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2) //ExitWithoutSavingTheOrder
                    {
                        // When GetObject returns 0, the stored order is read without details from
                        // the order's server instead.
                        if (App.MultipleEngine.UDP.GetObject("Get", "SalesOrder#SalesOrderID", _CurrentSalesOrder.Id, ref prevOrder) == 0)
                        {
                            prevOrder = new SalesOrder().GetSalesOrderNonDetailsByID(
                                _CurrentSalesOrder.Server, _CurrentSalesOrder.Id);
                        }

                        // No stored copy was found, so the order is dropped entirely, after an
                        // optional warning. Declining the warning keeps the user on the screen.
                        if (prevOrder == null)
                        {
                            if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                            {
                                if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                                {
                                    return;
                                }
                            }
                            _CurrentSalesOrder = null;
                            if (App.CurrentTable != null) App.CurrentTable.Order = null;
                        }
                        else
                        {
                            // A stored copy exists, so unsent lines are removed from the
                            // instruction list and from the order, and only lines already sent are
                            // kept.
                            prevOrder.MultipleOrderNumber = App.MultOrderNumber;
                            _CurrentSalesOrder.Items.FindAll(d => !d.FlagSentToKitchen).ForEach(d => Instruction.Order.DeleteItemList(d));
                            _CurrentSalesOrder.Items = _CurrentSalesOrder.Items.FindAll(d => d.FlagSentToKitchen);
                        }
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.",_CurrentSalesOrder.Id),"ExitButtonMode =Send and Exit");

                        // A failed send keeps the user on the screen.
                        if (!Commom.Send(_CurrentSalesOrder, true, true))
                            return;
                    }
                }
                else
                {
                    // With no order, the exit goes to the floor plan and no new item is being
                    // added.
                    Commom.IsExitToFloorPlan = true;
                    Item.IsAddNew = false;
                }

                // Modes 2 and 4 return to login, except when leaving for the floor plan.
                if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && !Commom.IsExitToFloorPlan)
                {
                    App.IsExitToLogin = true;
                }

                if (_CurrentSalesOrder != null)
                {
                    _CurrentSalesOrder.Priority = priorityTemp;
                }


                App.POS.ExitPos(this.Obj, _CurrentSalesOrder);

            }
            catch (Exception ex)
            {
                // Errors are only logged; the form still closes below.
                Utility.WriteErrorLog(ex.Message, "POSFORM2.Exit");
            }
            // Example: in mode 1 an order with no stored copy was set to null above, so the form
            // closes with Cancel; an order that kept sent lines closes with OK.
            if (_CurrentSalesOrder != null
                && _CurrentSalesOrder.Items.Count > 0)
            {
                ButtonOK();
            }
            else
            {
                ButtonCancel();
            }
        }

        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            // Changes the guest count, shows the customer and redraws. It does nothing in
            // OrderMode 3 or on a table whose IsAyce is set.
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                return;
            }

            Commom.SetCustomerQuantity(_CurrentSalesOrder, true);
            ShowCustomer();
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Shares btnLogout_Click entirely, including its mouse-only guard.
            this.btnLogout_Click(sender, e);
        }

    }
}
