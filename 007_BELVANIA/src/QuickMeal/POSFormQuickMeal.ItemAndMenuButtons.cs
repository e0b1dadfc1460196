/*
 * Click handlers for the quick-meal ordering form's item, order, exit and header buttons, plus a
 * few helpers that change the order currently being taken. Most handlers log the click, act on
 * CurrentSalesOrder or on the selected line App.POS.CurrentSelectedOrderDetailItem, hand the work
 * to the POS.Commom, Instruction Item and Order helpers, and then redraw the order through
 * SalesOrderContainer.Display. Shared state runs through the App globals, the Tag values of the
 * hold buttons (which pick hold or unhold) and the form's timer, which several handlers stop while
 * a modal dialog is open and restart afterwards. Leaving the screen runs through btnExit_Click,
 * which checks for unsent items and then calls btnLogout_Click to set DialogResult, while
 * btnSaveExit_Click sends the order to the kitchen before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.POS;
using BELVANIA.ValnoLor;
using BELVANIA.Instruction;
using static BELVANIA.POS.Commom;
using System.Diagnostics;
using System.Linq;
using BELVANIA.Properties;
using System.Data.SqlClient;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormQuickMeal : Form
    {
        // 克隆主体和附加子系列并加到map中。
        private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
        {
            // Only the one item passed in is cloned here, and the clone is appended at the end of
            // items; the passed item itself is not added to the list.
            SalesOrderItem newitem = item.Clone();
            items.Add(newitem);
        }
         
        /// <summary>
        /// Removes the items already sent to the kitchen from the order when the kitchen monitor is enabled.
        /// </summary>
        /// <param name="order"></param>
        private void sendToKitchenMonitor(SalesOrder order, Printer printer)
        {
            // Both the application setting and the printer's own flag must be on; if either is off
            // the order is returned untouched.
            if (!Settings.Default.KitchenMonitorEnable) return;  //厨房显示器未启用
            if (!printer.FlagKitchenMonitorEnable) return;       //如未选中, 订单不发送到厨房监视器。
            // The loop runs from the last index down so that RemoveAt does not shift items not yet
            // visited: for items [sent, new, sent], index 2 is removed, index 1 kept and index 0
            // removed, leaving [new].
            for (int i = order.Items.Count - 1; i >= 0; i--)
            {
                if (order.Items[i].FlagSentToKitchen) order.Items.RemoveAt(i);
            }


        }

        /// <summary>
        /// 指定打折, 打折数据, 调用远程数据加载和累计。
        /// </summary>
        /// <param name="order"></param>
        /// <param name="item"></param>
        /// <param name="discount"></param>
        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            // Stamps the change time, sets or clears the manual discount, saves the item and the
            // order, then redraws the current order; btnDiscountItem_Click calls it with the
            // chosen discount, or with null to cancel an existing one.
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            // A null discount means cancellation, so the discounting user is reset to 0; otherwise
            // the logged-in user's id is recorded.
            item.DiscountUserID = (discount == null) ? 0 : App.CurrentUser.Id;
            // With a reachable console terminal the item is first saved with Server set to that
            // terminal's number; the lines after it then put the order's server back and save
            // again, so the item always ends with Server equal to order.Server.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            item.Server = order.Server;
            item.Update();
            // The whole order is saved after the item, so order totals are written after the
            // item's discount has changed.
            new Order().Update(order);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// 设置菜品及其套餐子项的外带标记。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isToGoItem"></param>
        private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
        {
            // The flag is pushed down through ComboSelectionItems at every depth by recursion, but
            // ModifierItems are not visited; because each recursive call ends with Display, the
            // order is redrawn once per visited item.
            item.FlagToGo = isToGoItem;
            foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
            {
                SetToGoFlag(comboItem, isToGoItem);
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        //删除菜品
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnDeleteItem_Click");
            try
            {
                // The selected line is deleted first; an order left with no items is then removed
                // as a whole.
                POS.Commom.DeleteItem(CurrentSalesOrder);
                // An emptied order is deleted with the Cancel restore location under the order's
                // action user, a fresh order is started and the table number is reset, so the
                // screen never keeps an order with no lines. Any exception in this block is
                // swallowed, and the redraw below is then skipped.
                if (CurrentSalesOrder.Items.Count == 0)
                {
                    App.POS pos = new App.POS();
                    pos.SalesOrderDelete(CurrentSalesOrder, CurrentSalesOrder.ActionUserID, (int)RestoreLocation.Cancel, "Cancel Order");
                    NewOrder();
                    InitTableNumber();
                }
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
            catch { }
        }

        // 菜品打折
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnDiscountItem_Click");

            // The current user acts by default; without the Execute right on "Discount Item"
            // another user must sign in through FrmOperationAuth, and the discount is credited to
            // that user.
            User user = App.CurrentUser;
            // 程序操作权限验证  CurrentUser 非admin 无 Discount Item 权限弹框验证。
            if (!App.HasPermission("Discount Item", PermissionType.Execute))
            {
                user = FrmOperationAuth.GetUser("Discount Item");
            }

            // A null user means the authorisation dialog was cancelled or failed, so nothing
            // changes.
            if (user == null) return;
            // The authorising user is handed to the main form before any discount is applied.
            Program.FrmMain.ManageUser = user;

            SalesOrderItem ordItem = App.POS.CurrentSelectedOrderDetailItem;
            if (ordItem != null)
            {
                // The checks run in order: combo children and modifiers are refused first, then
                // the product must allow discounts; only then is the discount applied or
                // cancelled.
                if (ordItem.Type.HasFlag(ProductType.InCombo))
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (ordItem.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (ordItem.RelatedProduct.FlagDiscountAllowed)
                {
                    // With no discount on the line a discount is picked in frmApplyDiscount; with
                    // one already applied, the same button offers to cancel it after confirmation.
                    if (ordItem.RelatedDiscount == null)
                    {
                        frmApplyDiscount opItem = new frmApplyDiscount(ordItem);  // 打折窗口
                        if (opItem.ShowDialog() == DialogResult.OK)
                        {
                            ApplyDiscount(CurrentSalesOrder, ordItem, opItem.SelectedDiscount);
                            // After a change, both flags are set so the form stays on the order
                            // screen rather than returning to the floor plan, and the item is
                            // treated as newly added.
                            Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;

                        }
                        opItem.Dispose();
                    }
                    else
                    {
                        string confirmMessage = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(confirmMessage))
                        {
                            ApplyDiscount(CurrentSalesOrder, ordItem, null);
                            Commom.IsExitToFloorPlan = false;
                            Instruction.Item.IsAddNew = true;
                        }
                    }
                }
                else
                {
                    App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Resources.PleaseFirstSelectAnOrderItem));
            }

        }

        //恢复菜品 触发已完成 恢复
        private void btnRecall_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnRecall_Click");

            // The third argument is passed as 0; the recall acts on the selected line, which may
            // be null when nothing is selected.
            Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0);

            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnToGo_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnToGo_Click");
            // Only logs the click and then calls Commom.Recipe; no to-go flag is set in this
            // handler.
            Commom.Recipe();
        }

        // 触发暂停事件 
        private void btnHold_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnHold_Click");
            // The button's Tag selects the action, and a null Tag ends the handler before any
            // redraw.
            if (btnHold.Tag == null) { return; }

            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null) return;

            // Lines already sent to the kitchen are left as they are, yet the order is still
            // redrawn below.
            if (!item.FlagSentToKitchen)
            {
                // Hold or unhold is applied to the line, to each combo child and that child's
                // modifiers, and to the line's own modifiers; deeper levels are not visited.
                if (Convert.ToInt32(btnHold.Tag) == 0) //0 为暂停，否则为取消暂停。
                {
                    item.Hold = true;
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = true;
                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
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
                    BELVANIA.Business.Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");
                    item.Hold = false;
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = false;
                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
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

        // 触发修改事件
        private void btnMidifier_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnMidifier_Click");
            // Nothing happens without a selected line; Modify is passed the same selected line
            // again rather than ordItem.
            SalesOrderItem ordItem = App.POS.CurrentSelectedOrderDetailItem;
            if (ordItem != null)
            {
                Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.Display(CurrentSalesOrder);

            }

        }

        // 触发修改数量
        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnEditItemQty_Click");
            SalesOrderItem ordItem = App.POS.CurrentSelectedOrderDetailItem;
            if (ordItem != null)
            {
                frmItemQty opItem = new frmItemQty(ordItem, true);
                // Quantity, price and name are applied only when the dialog returns OK and reports
                // a change; Cancel or an unchanged dialog leaves the line and the display as they
                // were.
                if ((opItem.ShowDialog() == DialogResult.OK) && opItem.DataChanged)
                {
                    POS.Commom.SetQtyAndPrice(CurrentSalesOrder, ordItem, opItem.NewQuantity, opItem.NewPrice, opItem.NewName);
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
                opItem.Dispose();
            }

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

        }

        private void btnNuims_Click(object sender, EventArgs e)
        {

        }
        // 子选项选择
        private void btnOption_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnOption_Click");
            SalesOrderItem ordItem = App.POS.CurrentSelectedOrderDetailItem;
            // A line already sent to the kitchen cannot have its options changed, and the handler
            // returns silently.
            if (ordItem != null && ordItem.FlagSentToKitchen)
                return;
            if (ordItem != null)
            {
                try
                {
                    // The order is attached to the line before the dialog opens, so FrmItemOption2
                    // can reach the order through the item.
                    ordItem.RelatedSalesOrder = CurrentSalesOrder;
                    FrmItemOption2 itemOption = new FrmItemOption2(ordItem);
                    if (itemOption.ShowDialog() == DialogResult.OK)
                    {
                        ordItem.SetItemOptions(itemOption.OptionItems);
                        // After new options are set, the line recalculates its own amounts before
                        // the order is redrawn.
                        ordItem.CalculateSelf();
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    itemOption.Dispose();
                }
                catch (Exception ex)
                {
                    // Any exception from the dialog or from applying options is shown as an error
                    // prefixed with the translated "Option" label instead of being thrown.
                    App.POSError(string.Format("{0}:{1}", Language.Get("Option", "Option"), ex.Message));
                }
            }
        }

        // 标记选中菜品已完成。
        private void btnFinish_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnFinish_Click");
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Resources.PleaseFirstSelectAnOrderItem));
                return;
            }
            //将菜品移除厨房监视器
            App.RemoveItemFormKitchenMonitor(item);
            // The line is taken off the kitchen monitor before it is marked finished.
            App.POS.SetFinishedFlag(item);
            // When this line completes the whole order, the button states are refreshed for the
            // finished order.
            if (CurrentSalesOrder.IsFinished)
            {
                SetButtonStatus(CurrentSalesOrder, null);
            }
        }

        //设置优先级
        private void btnPriority_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnPriority_Click");
            // Users without the Execute right on "Set Item Priority" must pass FrmOperationAuth;
            // failing it ends the handler.
            if (!App.HasPermission("Set Item Priority", PermissionType.Execute))
            {
                if (!FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }
            // An order with no items gets an information message instead of the priority dialog.
            if (CurrentSalesOrder.Items.Count < 1)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Resources.ThisTableHasNoSalesOrdersNow));
            }
            else
                App.SetPriority(CurrentSalesOrder);
        }

        //关于
        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        //打印机配置设置
        private void btnConfig_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnConfig_Click");
            // Opens the printer configuration form; the order is not touched.
            App.PopPrinterConfigForm();
        }

        // 退出按钮事件集合。
        private void btnLogout_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnLogout_Click");
            try
            {
                // A non-null e that is not MouseEventArgs, such as EventArgs.Empty from a keyboard
                // press, makes this cast throw, and the form then closes with OK at once, skipping
                // every check below; a null e casts without error and goes through the checks.
                MouseEventArgs m = (MouseEventArgs)e;
            }
            catch
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            BELVANIA.Business.Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
            // In menu dispatch mode the sold-out list is saved and the form closes with Cancel,
            // with no order checks.
            if (App.OrderDispatchMode == DispatchMode.Menu)
            {
                POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // The form closes with OK unless one of the branches below returns first.
                if (CurrentSalesOrder != null)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        // An order already sent to the kitchen blocks the exit with a message,
                        // except when ordering for takeout or delivery.
                        if (CurrentSalesOrder.FlagSentToKitchen)
                        {
                            if (!App.IsOrderingForTakeoutOrDelivery)
                            {
                                App.POSInfo(Language.Get("Exitingnowwillcancelthecurrentorder", "Exiting now will cancel the current order. Continue to exit?"));
                                return;
                            }
                        }
                        else
                        {
                            // For an unsent order, a confirmation is asked only when the warning
                            // setting is on; declining keeps the form open.
                            if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                            {
                                if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }

                BELVANIA.Business.Utility.WriteLog("exit end", "Ordering.POS.ExitButton");
                this.DialogResult = DialogResult.OK;
            }

        }

        // 保存并退出, 执行底单按钮事件。
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnSaveExit_Click");
            try
            {
                // As in btnLogout_Click, a non-mouse EventArgs makes the cast throw, but here the
                // handler just returns and the form stays open.
                MouseEventArgs m = (MouseEventArgs)e;
            }
            catch
            {
                // in the event of manual invocation, just return
                return;
            }

            // Menu dispatch mode saves the sold-out list and closes with Cancel, as in
            // btnLogout_Click.
            if (App.OrderDispatchMode == DispatchMode.Menu)
            {
                POS.Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (CurrentSalesOrder != null)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        // The prompt only sets FlagSaveAndExit when the dialog returns Cancel; in
                        // every case the order is then sent below.
                        InfoForm inf = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                        if (inf.ShowDialog() == DialogResult.Cancel)
                        {
                            POS.Commom.FlagSaveAndExit = true;
                        }
                        inf.Dispose();
                        BELVANIA.Business.Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
                        // Send is called with both flags true; a false result keeps the form open
                        // with the order intact.
                        if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                        {
                            return;
                        }
                        BELVANIA.Business.Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
                    }
                }
                // An empty or null order closes with OK without sending anything.
                this.DialogResult = DialogResult.OK;
            }
        }

        //用餐人数确认
        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderGuest_Click");
            // The timer is stopped for the whole handler and restarted on both exits.
            timer.Stop();
            // When App.OrderMode is 3 or the current table is all-you-can-eat, the guest count is
            // not edited.
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                timer.Start();
                return;
            }

            // The guest count is edited first; it is copied into the order only when the order
            // already has lines.
            POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            if (CurrentSalesOrder.Items.Count > 0)
            {
                //更新订单用餐人数, 餐桌有默认菜品时刷新订单显示。
                CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
                // The order is redrawn only when the table has default products.
                if (App.CurrentTable != null && App.CurrentTable.DefaultProductCount > 0)
                {
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
            }
            // The customer label is refreshed in every case, so the guest count shown follows the
            // edit.
            ShowCustomer();
            timer.Start();
        }

        private void lblGuest_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "lblGuest_Click");
            // A click on the guest label runs the guest button's handler with null sender and
            // arguments.
            btnOrderGuest_Click(null, null);
        }

        // 退出FormQuickMeal界面方法 判断未发送菜品后调用 btnLogout 方法
        private void btnExit_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnExit_Click");
            // ExitCount is post-incremented, so the process kill runs from the third click on: the
            // checks see 0, 1, then 2, and only 2 passes "> 1". Only the first process named
            // ValnoLor is killed, and any failure is ignored.
            if (ExitCount++ > 1)
            {
                try
                {
                    Process[] allProcess = Process.GetProcessesByName("ValnoLor");
                    if (allProcess.Length > 0)
                    {
                        allProcess[0].Kill();
                    }
                }
                catch
                {
                }
            }
            try
            {
                BELVANIA.Business.Utility.WriteLog("Exit POS", "btnExit_Click");
                if (CurrentSalesOrder != null)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        // noSentNumber counts non-deleted lines seen before the first non-deleted
                        // line that was sent; the scan stops at that sent line.
                        int noSentNumber = 0;
                        bool FlagIsSentToKitchen = false; //是否发送到厨房。
                        foreach (SalesOrderItem itm in CurrentSalesOrder.Items)
                        {
                            if (!itm.FlagBeDeleted && itm.FlagSentToKitchen)
                            {
                                FlagIsSentToKitchen = true;
                                break;
                            }
                            if (!itm.FlagBeDeleted) noSentNumber++;
                        }

                        // If nothing is sent, any unsent non-deleted line needs confirmation: for
                        // [deleted, new, new] the count is 2 and the user is asked; for [deleted,
                        // deleted] the count is 0 and the lines are cleared without asking.
                        if (!FlagIsSentToKitchen)
                        {
                            if (noSentNumber > 0)
                            {
                                if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Only deleted lines remain here, so clearing them leaves an empty
                                // order for btnLogout_Click.
                                CurrentSalesOrder.Items.Clear();
                            }
                        }
                    }
                }
            }
            catch
            { }
            // Every path that does not return reaches btnLogout_Click with the same sender and
            // arguments, so its mouse-event check and its menu-mode and kitchen checks still
            // apply; exceptions from the checks above are swallowed first.
            btnLogout_Click(sender, e);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnUp_Click");
            // 选中菜品的显示上一个效果。
            SalesOrderContainer.ForeItem();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnDown_Click");
            // 选中菜品显示下一个效果
            SalesOrderContainer.NextItem();
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOther_Click");
            // The quick-order panel is always hidden, while the other-actions panel flips between
            // shown and hidden on each call.
            pnlQO.Visible = false;
            pnlOther.Visible = !pnlOther.Visible;
            // in front of the menu panels, also of one whose window is made later (Mono stacks that one on top)
            pnlOther.BringToFront();
        }

        // 重新打印菜品
        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemReprint_Click");
            // Reprints the selected line without redrawing the order; the selected line may be
            // null.
            Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        // 触发item事件  that current items has been sent
        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemMarkSent_Click");
            // The order is redrawn after marking so the line's sent state shows at once.
            Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
 
        private void btnItemHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemHoldTime_Click");
            Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //重复 item 方法
        private void btnItemRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemRepeat_Click");
            Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //重作 item 方法
        private void btnItemRegen_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemRegen_Click");
            Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //移动 item 方法
        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemMoveItem_Click");
            Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //修改 Item 方法
        private void btnItemModify_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemModify_Click");
            Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //打印订单
        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderReprint_Click");
            // Reprints the whole order without redrawing it.
            Order.Reprint(CurrentSalesOrder);
        }
        // 标记 已发送方法
        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderMarkSent_Click");
            Order.MarkSent(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        //重复 order
        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderRepeat_Click");
            Order.Repeat(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        // 订单暂停时间
        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderHoldTime_Click");
            Order.HoldTime(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void gbOrder_Enter(object sender, EventArgs e)
        {

        }
        //订单小费
        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderTips_Click");
            Order.Tips(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);

        }
        //打印并添加到采单列表清单
        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "BtnOrderPrintList_Click");
            Order.AddItemList(CurrentSalesOrder.Items);    //添加到清单
            Order.PrintItemList(CurrentSalesOrder);        //打印清单
            SalesOrderContainer.Display(CurrentSalesOrder);//刷新订单显示
        }
        //选择顾客
        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "BtnCustomers_Click");
            // The timer is paused while the customer is chosen and restarted after the redraw.
            timer.Stop();
            Order.SelectCustomer(CurrentSalesOrder);
            // The customer label is refreshed only when a delivery customer with a non-empty ID is
            // set after the selection.
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                ShowCustomer();
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
            timer.Start();
        }

        // 扫码 触发的二维码传输和显示
        private void CustomerQR()
        {
            BELVANIA.Business.Utility.WriteLog("", "CustomerQR");
            // A null or empty order skips the QR step.
            if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count == 0) return;
            // The display is refreshed only when the QR step succeeds and a delivery customer with
            // a non-empty ID is then set.
            if (Order.QrCustomer(CurrentSalesOrder))
            {
                if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    ShowCustomer();
                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
            }
        }

        /// <summary>
        /// 触发暂停 btnHoldOrder 
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnHoldOrder_Click");
            // A null Tag ends the handler; otherwise the Tag is read again for each line of the
            // order.
            if (btnHoldOrder.Tag == null) { return; }
            //暂停 功能
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0) //0 为暂停，否则为取消暂停。
                {
                    // Holding skips every line, combo child and modifier already sent to the
                    // kitchen.
                    if (!item.FlagSentToKitchen) item.Hold = true;
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        if (!comboItem.FlagSentToKitchen) comboItem.Hold = true;
                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            if (!modifierItem.FlagSentToKitchen) modifierItem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        if (!modifierItem.FlagSentToKitchen) modifierItem.Hold = true;
                    }
                }
                else
                {           //取消暂停
                    BELVANIA.Business.Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    // Unholding clears the flag on every line, combo child and modifier whether
                    // sent or not, and logs once per line; on an empty order only the redraw runs.
                    item.Hold = false;
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = false;
                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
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

        /// <summary>
        /// 订单新增方法 btnOrderAdd_Click
        /// 发送订单到厨房, 打印清单, 清空当前订单并重置桌号。
        /// </summary>
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {

            Business.Utility.WriteLog("", "btnOrderAdd_Click");
            if (CurrentSalesOrder.Items.Count > 0)
            {
                // The multiple-order number is raised to at least 1 before sending.
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;
                }

                //发送厨房
                if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }

                // Reached only after a successful send: the item list is printed before the lines
                // are cleared.
                Order.PrintItemList(CurrentSalesOrder);//打印购物车购物信息。
                CurrentSalesOrder.Items.Clear();       //清空购物车购物信息。
                // The total is hidden because the order now has no lines.
                SalesOrderContainer.IsShowTotal = false;
                if (App.CurrentTable != null)
                {
                    // The table id is set to 0 and the table number label is redrawn, so the next
                    // order starts without a table.
                    App.CurrentTable.Id = 0;
                    ShowTableNumber();
                }
                // The handler is called with null arguments; it hides the quick-order panel and
                // flips the other-actions panel's visibility.
                btnOther_Click(null, null);
            }

        }

        //订单优先
        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderPriority_Click");
            Order.Priority(CurrentSalesOrder);
        }

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "LblCustomer_Click");
            // A click on the customer label runs the customer button's handler with null sender
            // and arguments.
            BtnCustomers_Click(null, null);
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemChangeUser_Click");
            // Changes the user on the selected line; the order is not redrawn here.
            Item.ChangeUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnItemChangeServer_Click");
            Item.ChangeServerUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderChangeUser_Click");
            Order.ChangeUser(CurrentSalesOrder);
        }

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOrderChangeServer_Click");
            Order.ChangeServerUser(CurrentSalesOrder);
        }

        public void ShowCustomer()
        {
            // The translated "Customer" text and App.CustomerQuantity are the defaults when no
            // customer applies.
            string customer = Language.Get("Customer", "Customer");
            int quantity = App.CustomerQuantity;
            // For an order with lines, the order's own customer wins over the delivery customer,
            // and the guest count is taken from the order; for an empty order only the delivery
            // customer and App.CustomerQuantity are used.
            if (CurrentSalesOrder.Items.Count > 0)
            {
                if (CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty)
                {
                    customer = CurrentSalesOrder.Customer.FullName;
                    // The extra button is shown when the customer's WxID is longer than 5
                    // characters; when no customer applies, its visibility is left unchanged.
                    btnWx.Visible = CurrentSalesOrder.Customer.WxID.Length > 5;
                }
                else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    customer = App.CurrentDeliveryCustomer.FullName;
                    btnWx.Visible = App.CurrentDeliveryCustomer.WxID.Length > 5;
                }
                quantity = CurrentSalesOrder.NumberOfPeople;
            }
            else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                customer = App.CurrentDeliveryCustomer.FullName;
                btnWx.Visible = App.CurrentDeliveryCustomer.WxID.Length > 5;
            }
            LblCustomer.Text = customer;
            // A count above zero shows in brackets, so 4 gives "(4)"; zero or less clears the
            // label.
            if (quantity > 0)
            {
                lblGuest.Text = string.Format("({0})", quantity);
            }
            else
            {
                lblGuest.Text = string.Empty;
            }
        }
        // 顶部切换服务员方法
        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnChangeServer_Click");
            Commom.ChangeUser();    //选择服务员控制器
            ShowServer();           //显示服务员控制器
        }

        private void ShowServer()
        {// 修改id显示名字方法。
            // Without a server user the button shows the translated "Server" text.
            if (App.ServerUser != null)
            {
                // 显示名字和姓的首字母。
                if (App.ServerUser.LastName.Trim().Length > 0)
                {
                    // The trimmed last name's first character is uppercased after the first name,
                    // so a last name of " lee " gives the first name followed by " L."; a blank
                    // last name shows only the first name.
                    btnChangeServer.Text = string.Format("{0} {1}.", App.ServerUser.FirstName, App.ServerUser.LastName.Trim().Substring(0, 1).ToUpper());
                }
                else
                {
                    btnChangeServer.Text = string.Format("{0}", App.ServerUser.FirstName);
                }
            }
            else
            {
                btnChangeServer.Text = Language.Get("Server", "Server");
            }
        }

        // 服务质量管理
        private void btnService_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnService_Click");
            // The timer is paused while the modal quality-of-service dialog is open, and the
            // dialog is disposed before the timer restarts.
            timer.Stop();
            QualityOfService.FrmQualityOfServiceMgt fqsm = new QualityOfService.FrmQualityOfServiceMgt(CurrentSalesOrder);
            fqsm.ShowDialog();
            fqsm.Dispose();
            timer.Start();
        }

        /// <summary>底部按钮 移动餐桌</summary>
        private void btnMoveTable_Click(object sender, EventArgs e)
        {
        }
        /// <summary>底部按钮 合桌</summary>
        private void btnMergeTable_Click(object sender, EventArgs e)
        { 
        }

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnChangeSeat_Click");
            // The total is hidden only when the seat number change reports success.
            if (new POS.Commom().ChangeSeatNumber(this.CurrentSalesOrder))
            {
                this.SalesOrderContainer.IsShowTotal = false;
            }
        }

        //底部按钮语言转换
        private void btnLanguage_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnLanguage_Click");
            // The menu language flips between Others and English; any value other than Others
            // becomes Others.
            Cache.MenuLanguageType = Cache.MenuLanguageType == (int)MenuLanguage.Others ? (int)MenuLanguage.English : (int)MenuLanguage.Others;
            // The POS language is set first, then the form's texts are reapplied through
            // InitLanguage.
            App.POS.SetLanguage(Obj);
            InitLanguage();
        }

        private void InitLanguage()
        {
            Language.Set(this);
        }

        private void pnlProduct_Paint(object sender, PaintEventArgs e)
        {

        }
        // 加一轮
        private void btnOrderAddRound_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("", "btnOrderAddRound_Click");
            Order.AddRound(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void lblPrint_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "lblPrint_Click");
            // A click on the print label is ignored while btnBarPrint is disabled; otherwise
            // btnPrint_Click runs with a null sender.
            if (btnBarPrint.Enabled)
            {
                btnPrint_Click(null, e);
            }
        }
        //添加开放菜品
        private void btnOpenItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Business.Utility.WriteLog("", "btnOpenItem_Click");
            // Only the first open product is used, and an empty or null list shows a message
            // instead.
            List<Product> products = new Product().GetOpenProducts();
            if (products != null && products.Count > 0)
            {
                // The product is cloned and its name blanked before it is added, so the list entry
                // from GetOpenProducts is not renamed.
                Product ordProd = products[0].Clone();
                ordProd.Name = string.Empty;
                // CurrentSalesOrder is passed by ref, so SetProduct may replace the order object
                // before the new line is shown.
                ProductCustContainer.SetProduct(ref CurrentSalesOrder, ordProd);//设置商品对象
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);              //刷新订单显示
            }
            else
            {
                App.POSInfo(Language.Get("PleaseAddaOpenProductFirst.", "Please add a open product first."));
            }
        }

    }
    }
