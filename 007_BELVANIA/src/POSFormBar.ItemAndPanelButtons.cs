/*
 * Drives the bar ordering screen's buttons and labels. Most handlers act on CurrentSalesOrder and
 * on the item selected in App.POS, through helpers in Commom or the Instruction Item and Order
 * classes, and then call SalesOrderContainer.SetSalesOrder to redraw the order list. Guarded
 * actions check App.HasPermission first and otherwise ask for a one-off FrmOperationAuth login.
 * Hold and unhold walk each item's combo selections, their modifiers and the item's own modifiers.
 * The exit handlers use App.OrderDispatchMode and App.ExitButtonMode to decide whether to send,
 * discard or keep unsent items before App.POS.ExitPos and setting DialogResult. ShowCustomer and
 * InitLanguage rebuild the header labels from the take-out, customer and guest count state.
 */
using System;
using System.Windows.Forms;
using BELVANIA.POS;
using System.Media;
using System.Security.Cryptography;
using BELVANIA.Model;
using BELVANIA.Properties;
using static BELVANIA.Language;
using BELVANIA.Forms;
using BELVANIA.Business;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;
using BELVANIA.QualityOfService;
using BELVANIA.TakeOut;
using Item = BELVANIA.Instruction.Item;
using Order = BELVANIA.Instruction.Order;

namespace BELVANIA
{
    public partial class POSFormBar : Form
    {
        /// <summary>
        /// Does nothing unless both the global KitchenMonitorEnable setting and the printer's own
        /// kitchen monitor flag are on. When both are on, it removes every item already flagged as
        /// sent to the kitchen from the order's Items list.
        /// </summary>
        private void sendToKitchenMonitor(Business.SalesOrder order, Business.Printer printer)
        {
            if (!Settings.Default.KitchenMonitorEnable) return;
            if (!printer.FlagKitchenMonitorEnable) return;

            // Walks backwards so that RemoveAt only shifts items that have already been visited.
            // For example, with 3 items j runs 2, 1, 0, and removing index 1 leaves index 0 still
            // to check.
            for (int j = order.Items.Count - 1; j >= 0; j--)
            {
                if (order.Items[j].FlagSentToKitchen) order.Items.RemoveAt(j);
            }
        }

        /// <summary>
        /// Sets or clears the manual discount on one item, saves the item and the order, and then
        /// redraws. A null discount removes the discount, which is how btnDiscountItem_Click
        /// cancels an existing one.
        /// </summary>
        private void ApplyDiscount(Business.SalesOrder order, Business.SalesOrderItem item, Business.Discount discount)
        {
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            // The approving user is recorded only when a discount is set. Clearing the discount
            // resets DiscountUserID to 0.
            item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
            // When a console terminal is connectable, the item is first saved with that terminal's
            // number as Server. It is then saved again below with the order's Server.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }

            item.Server = order.Server;
            item.Update();

            // Edit Item
            new Order().Update(order);
            // Redraws the order list only after the order has been saved, so the display shows the
            // persisted state.
            SalesOrderContainer.SetSalesOrder(order);
        }

        /// <summary>
        /// Sets or clears the to-go flag on an item and on all of its combo selections. It recurses
        /// into each selection, so nested selections are covered at any depth. It calls
        /// SetSalesOrder on CurrentSalesOrder at every level of the recursion.
        /// </summary>
        private void SetToGoFlag(Business.SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (Business.SalesOrderItem comboSelection in item.ComboSelectionItems)
            {
                SetToGoFlag(comboSelection, isToGoItem);
            }

            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }
        #region Button EventHandle

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Removal is left to Commom.DeleteItem. This handler only redraws the order
            // afterwards.
            BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles a manual discount on the selected item. If the item has no discount, it opens
        /// the discount picker and applies the choice. If it already has one, it asks for
        /// confirmation and removes it. Users without READWRITE permission must pass
        /// FrmOperationAuth before any of this happens.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Discount Item", PermissionType.READWRITE))
            {
                if (!FrmOperationAuth.Authenticate("Discount Item"))
                {
                    return;
                }
            }
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                // whether the item belongs to the combo
                if (((int)item.Type & 16) == 16)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt",Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }
                
                // whether the item belongs to the modifier
                if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                    return;
                }


                // Combo members and modifiers have already been rejected. The product itself must
                // also allow discounts, otherwise only a message is shown.
                if (item.RelatedProduct.FlagDiscountAllowed)
                {
                    if (item.RelatedDiscount == null)
                    {
                        BELVANIA.Forms.frmApplyDiscount dis = new BELVANIA.Forms.frmApplyDiscount(item);
                        if (dis.ShowDialog() == DialogResult.OK)
                        {
                            ApplyDiscount(CurrentSalesOrder, item, dis.SelectedDiscount);
                            // Both flags are set only after a discount change is actually applied.
                            // Cancelling the dialog or the confirmation leaves them as they were.
                            Commom.IsExitToFloorPlan = false;
                            Item.IsAddNew = true;
                        }
                        // The dialog is disposed whether or not OK was pressed, because ShowDialog
                        // does not dispose a modal form.
                        dis.Dispose();
                    }
                    else
                    {
                        string confirmInfort = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);

                        if (App.POSConfirm(confirmInfort))
                        {
                            ApplyDiscount(CurrentSalesOrder, item, null);
                            Commom.IsExitToFloorPlan = false;
                            Item.IsAddNew = true;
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

        private void btnRecall_Click(object sender, EventArgs e)
        {

            // Passes 0m as the third argument and then redraws whatever order Recall leaves
            // behind.
            BELVANIA.POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, 0m);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnToGo_Click(object sender, EventArgs e)
        {
            BELVANIA.POS.Commom.Recipe();
        }

        /// <summary>
        /// btnHold.Tag chooses the direction: 0 means hold, and any other value means unhold.
        /// Nothing changes for an item already flagged as sent to the kitchen, but the order is
        /// still redrawn.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            // A null Tag means the button has not been set up for either mode, so the click is
            // ignored.
            if (btnHold.Tag == null) return;
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null) return;
            if (item.FlagSentToKitchen == false)
            {
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    //Hold item
                    item.Hold = true;
                    // Hold is pushed down two levels. It reaches each combo selection and that
                    // selection's modifiers, and then the item's own modifiers, so the whole item
                    // group is held together.
                    foreach (var combSelection in item.ComboSelectionItems)
                    {
                        combSelection.Hold = true;
                        foreach (var modifier in combSelection.ModifierItems)
                        {
                            modifier.Hold = true;
                        }
                    }
                    foreach (var modifier in item.ModifierItems)
                    {
                        modifier.Hold = true;
                    }
                }
                else
                {
                    //Unhold Item
                    Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");

                    // Unhold mirrors the hold branch over the same combo selections and modifiers,
                    // clearing every Hold flag.
                    item.Hold = false;

                    foreach (var combSelection in item.ComboSelectionItems)
                    {
                        combSelection.Hold = false;
                        foreach (var modifier in combSelection.ModifierItems)
                        {
                            modifier.Hold = false;
                        }
                    }
                    foreach (var modifier in item.ModifierItems)
                    {
                        modifier.Hold = false;
                    }
                }
            }
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Only acts when an item is selected. It re-reads the selection when calling Item.Modify
        /// and then redraws.
        /// </summary>
        private void btnMidifier_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                BELVANIA.Forms.frmItemQty itemQty = new BELVANIA.Forms.frmItemQty(item, true);
                // Changes are applied only when the dialog returns OK and reports DataChanged.
                // Quantity, price and name are then passed together to Commom.SetQtyAndPrice.
                if (itemQty.ShowDialog() == DialogResult.OK && itemQty.DataChanged)
                {
                    Commom.SetQtyAndPrice(CurrentSalesOrder, item, itemQty.NewQuantity, itemQty.NewPrice, itemQty.NewName);
                    SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                }
                itemQty.Dispose();
            }
        }

        /// <summary>
        /// Puts the send button back to its "Send" caption and clears the take-out chosen through
        /// btnNuims_Click. It then starts a new order through AddOrder(true).
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnSendOrder.Text = Language.Get("Bar.Tab.Send", "Send");
            CurrentTakeOut = null;
            AddOrder(true);
        }

        /// <summary>
        /// Opens the take-out list for Obj and _OrderType. On OK with a selection, it makes that
        /// take-out current and switches the send button caption to "Close".
        /// </summary>
        private void btnNuims_Click(object sender, EventArgs e)
        {
            FrmTakeOutList list = new FrmTakeOutList(Obj,_OrderType);
            if (list.ShowDialog() == DialogResult.OK)
            {
                if (list.SelectTakeOutOrder != null)
                {
                    try
                    {
                        CurrentTakeOut = list.SelectTakeOutOrder;
                        // Copies the ticket number into App.CurrentTakeOut, which ShowCustomer
                        // reads when it builds the bar label.
                        App.CurrentTakeOut.TicketNumber = CurrentTakeOut.TicketNumber;
                        SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                        btnSendOrder.Text = Language.Get("Bar.Tab.Close", "Close");

                        if (CurrentSalesOrder!=null)
                        {
                            // The next print number is one past the order's stored PrintNumber. A
                            // stored 2 gives App.PrintNumber 3.
                            App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                            App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
                            ShowCustomer();
                            // IndexOf must be above 0, so the ",3;" marker counts only when it
                            // appears after the first character. "1,3;" matches at index 1 and
                            // shows lblPrint, while a status that starts with ",3;" is at index 0
                            // and does not.
                            if(CurrentSalesOrder.CheckoutStatus.IndexOf(",3;")>0)
                            {
                                lblPrint.Visible = true;
                            }
                        }
                    }
                    catch
                    { 
                    }
                    

                }
            }
            list.Dispose();
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                try
                {
                    // The form receives the item with its RelatedSalesOrder pointing at the
                    // current order, set just before the form is built.
                    item.RelatedSalesOrder = CurrentSalesOrder;
                    BELVANIA.Forms.FrmItemOption2 FrmItemOption = new BELVANIA.Forms.FrmItemOption2(item);
                    if (FrmItemOption.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen options are applied and the item's own totals are
                        // recalculated before the redraw. Failures anywhere in the block are shown
                        // as an "Option:" error rather than being thrown.
                        item.SetItemOptions(FrmItemOption.OptionItems);
                        item.CalculateSelf();
                        SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                    }
                    FrmItemOption.Dispose();
                }
                catch (Exception ex)
                {
                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                }


            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            
            if (item == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Resources.PleaseFirstSelectAnOrderItem));
                return;
            }

            // The item is taken off the kitchen monitor before it is flagged as finished. The
            // button states are refreshed only once the whole order reports IsFinished.
            App.RemoveItemFormKitchenMonitor(item);
            App.POS.SetFinishedFlag(item);
            if (CurrentSalesOrder.IsFinished)
            {
                SetButtonStatus(CurrentSalesOrder, null);
            }
        }

        /// <summary>
        /// Sets item priority for the current order. Users without READWRITE permission must pass
        /// FrmOperationAuth, and a table without an order gets an info message instead.
        /// </summary>
        private void btnPriority_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Set Item Priority", PermissionType.READWRITE))
            {
                if (!FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }
            if (CurrentSalesOrder == null)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Resources.ThisTableHasNoSalesOrdersNow));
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
        /// Exits the ordering screen. Depending on mode it saves sold-out data, discards the order,
        /// removes unsent items, or sends the order to the kitchen first. It then sets DialogResult
        /// to OK when an order with items remains, otherwise Cancel.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            MouseEventArgs eConvert;
            try
            {
                // The cast throws when e is an EventArgs that is not a MouseEventArgs, and the
                // handler then returns. A null e passes the cast, so callers that pass null still
                // go through the exit.
                eConvert = (MouseEventArgs)e;
            }
            catch
            {
                //Triggered by other actions.
                return;
            }

            Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");

            // In bar tab dispatch mode only the sold-out data is saved and the form closes with
            // Cancel. No order handling takes place.
            if (App.OrderDispatchMode == DispatchMode.BarTab)
            {
                Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            //If the current order is net sale order, the order does not need to save, just return back.
            if (CurrentSalesOrder != null && CurrentSalesOrder.FlagNetSale)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            //If there is existing sales order, save and exit;
            //if there is no existing sales order, exit directly then.
            if (CurrentSalesOrder != null)
            {
                // Exit modes 1 and 2 keep or discard the order without sending anything. Every
                // other mode goes to the send branch below.
                if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2)
                {
                    //Check whether the order is in database
                    SalesOrder savedOrders = new SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                    // If the order was never stored, the in-memory order and the table's reference
                    // to it are dropped. When the warning setting is on, the user confirms first,
                    // and declining keeps the screen open.
                    if (savedOrders == null)
                    {
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder","Exit without saving the order?")))
                            {
                                return;
                            }
                        }
                        CurrentSalesOrder = null;
                        if (App.CurrentTable != null) App.CurrentTable.Order = null;
                    }
                    else
                    {
                        //Delete new added items.
                        savedOrders.MultipleOrderNumber = App.MultOrderNumber;

                        for (int i = 0; i < CurrentSalesOrder.Items.Count; i++)
                        {
                            SalesOrderItem orderItem = CurrentSalesOrder.Items[i];

                            // Removes only items that are neither sent nor held, so held items
                            // survive the exit. After RemoveAt, i-- makes the next pass look at
                            // the item that moved into the same index. With [A unsent, B sent], A
                            // is removed at 0, i goes back to 0, and then B is checked.
                            if (orderItem.FlagSentToKitchen == false && orderItem.Hold == false)
                            {
                                Order.DeleteItemList(orderItem);
                                CurrentSalesOrder.Items.RemoveAt(i);
                                i--;
                            }
                        }

                    }
                }
                else
                {

                    Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");

                    //If any item in the Current Order is not sent to kitchen printer, it should print to the kitchen printer.
                    if (!Commom.Send(CurrentSalesOrder, true, true))
                        return;
                }
            }
            else
            {
                // With no order there is nothing to save. The exit goes back to the floor plan,
                // and new-item mode is switched off.
                Commom.IsExitToFloorPlan = true;
                Item.IsAddNew = false;
            }
            // Modes 2 and 4 return to the login screen instead, unless the floor-plan exit flag
            // was set above.
            if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && Commom.IsExitToFloorPlan == false)
            {
                App.IsExitToLogin = true;
            }
            
            App.POS.ExitPos(Obj, CurrentSalesOrder);
            // When the order was discarded, or all its items were removed above, the form closes
            // with Cancel.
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
        /// Saves and exits. Outside bar tab mode it asks whether to print new items, sends the
        /// order, calls ExitPos, clears the current table and closes with OK. A failed send keeps
        /// the screen open.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            MouseEventArgs eConvert;
            try
            {
                // The same mouse-only guard as in btnLogout_Click. Only a non-mouse EventArgs
                // stops the handler.
                eConvert = (MouseEventArgs)e;
            }
            catch
            {
                //Triggered by other actions.
                return;
            }

            if (App.OrderDispatchMode == DispatchMode.BarTab)
            {
                Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (CurrentSalesOrder != null)
            {
                InfoForm info = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                // Cancelling the prompt sets Commom.FlagSaveAndExit before Commom.Send runs.
                if (info.ShowDialog() == DialogResult.Cancel)
                {
                    Commom.FlagSaveAndExit = true;
                }

                info.Dispose();

                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");

                if (!Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
            }
            App.POS.ExitPos(Obj, CurrentSalesOrder);
            if (App.CurrentTable != null)
            {
                App.CurrentTable = null;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Skipped when App.OrderMode is 3 or the current table is an AYCE table. Otherwise the
        /// guest count is asked for, copied from App.CustomerQuantity onto the order, and shown.
        /// </summary>
        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                return;
            }
            Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            if (CurrentSalesOrder != null)
            {
                CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
            }
            ShowCustomer();
        }

        private void lblGuest_Click(object sender, EventArgs e)
        {
            btnOrderGuest_Click(null, null);
        }

     
        /// <summary>
        /// Forwards to btnLogout_Click only for mouse clicks. Any exception from the cast or from
        /// the logout path is caught and ignored.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs evt = (MouseEventArgs)e;

                btnLogout_Click(sender, e);
            }
            catch { }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.ForeItem();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.NextItem();
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            pnlOther.Visible = !pnlOther.Visible;
            // in front of the menu panels, also of one whose window is made later (Mono stacks that one on top)
            pnlOther.BringToFront();
        }

        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        /// <summary>
        /// When no take-out is selected, AddOrder(false) runs first, and the selected item is then
        /// marked as sent in CurrentSalesOrder.
        /// </summary>
        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            if (this.CurrentTakeOut == null)
            {
                AddOrder(false);
            }
            BELVANIA.Instruction.Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnItemHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnItemRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnItemRegen_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnItemModify_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Reprint(CurrentSalesOrder);
        }

        /// <summary>
        /// Like btnItemMarkSent_Click, but it marks the whole order through Order.MarkSent.
        /// </summary>
        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            if (this.CurrentTakeOut == null)
            {
                AddOrder(false);
            }
            BELVANIA.Instruction.Order.MarkSent(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Repeat(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.HoldTime(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void gbOrder_Enter(object sender, EventArgs e)
        {

        }

        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Tips(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            // All current items are added to the item list before it is printed. CurrentSalesOrder
            // must be non-null here, since its Items are read directly.
            BELVANIA.Instruction.Order.AddItemList(CurrentSalesOrder.Items);
            BELVANIA.Instruction.Order.PrintItemList(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            // The customer header is refreshed only when a delivery customer with a non-empty ID
            // is set. The order list is redrawn with Display rather than SetSalesOrder.
            BELVANIA.Instruction.Order.SelectCustomer(CurrentSalesOrder);
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                ShowCustomer();
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void pnlTotal_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Holds or releases the whole order, with btnHoldOrder.Tag 0 meaning hold as in
        /// btnHold_Click. Nothing happens when the Tag or the order is null.
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            if (btnHoldOrder.Tag == null || CurrentSalesOrder == null) return;

            foreach (Business.SalesOrderItem item in CurrentSalesOrder.Items)
            {
                // Holding touches only entries not yet sent to the kitchen, checked at each level
                // separately, so a sent modifier under an unsent item keeps its Hold flag.
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    //Hold item
                    if (item.FlagSentToKitchen == false)
                        item.Hold = true;
                    foreach (var combSelection in item.ComboSelectionItems)
                    {
                        if (combSelection.FlagSentToKitchen == false)
                            combSelection.Hold = true;
                        foreach (var modifier in combSelection.ModifierItems)
                        {
                            if (modifier.FlagSentToKitchen == false)
                                modifier.Hold = true;
                        }
                    }
                    foreach (var modifier in item.ModifierItems)
                    {
                        if (modifier.FlagSentToKitchen == false)
                            modifier.Hold = true;
                    }
                }
                else
                {
                    // This log line sits inside the item loop, so an order with 3 items writes it
                    // 3 times. Unhold then clears Hold on every entry, whether sent or not.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");

                    //Unhold Item
                    item.Hold = false;
                    foreach (var combSelection in item.ComboSelectionItems)
                    {
                        combSelection.Hold = false;
                        foreach (var modifier in combSelection.ModifierItems)
                        {
                            modifier.Hold = false;
                        }
                    }
                    foreach (var modifier in item.ModifierItems)
                    {
                        modifier.Hold = false;
                    }
                }
            }
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Closes the current order as one of several on the table and starts a fresh one. It does
        /// nothing when there is no current order.
        /// </summary>
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder != null)
            {
                //Check whether there is existing sales order??
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.InUse, CurrentSalesOrder.Id, false);
                }

                // If sending fails, it stops before printing, so the counter and the current order
                // are left unchanged.
                if (!Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }

                BELVANIA.Instruction.Order.PrintItemList(CurrentSalesOrder);
                
                // Only after sending and printing is the next multi-order number set and the
                // current order cleared, leaving an empty order on screen.
                App.AppPos.SetMultOrderNumber();
                CurrentSalesOrder = null;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                // Calling btnOther_Click toggles pnlOther's visibility and brings it to the front.
                btnOther_Click(null, null);
            }
        }

        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Priority(CurrentSalesOrder);
        }

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            // The customer picker opens from the label only for a take-out whose CustomerID is not
            // empty.
            if (this.CurrentTakeOut != null && CurrentTakeOut.CustomerID!=Guid.Empty)
            {

                BtnCustomers_Click(null, null);
            }
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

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
        /// Builds the customer, guest and bar header labels. A customer on the order wins over the
        /// delivery customer, which wins over the take-out note or ticket number. With no take-out
        /// at all, the fallback is "000".
        /// </summary>
        private void ShowCustomer()
        {
            string showCustomerName=string.Empty;
            string customerName = string.Empty;
            if (CurrentTakeOut!=null||App.CurrentTakeOut!=null)
            {
                // A non-empty take-out note is used as is. Otherwise the ticket number is
                // zero-padded to three digits, so ticket 7 shows as "007" and the bar label reads
                // "Bar#:007".
                showCustomerName = CurrentTakeOut != null && CurrentTakeOut.Note.Length > 0 ? CurrentTakeOut.Note : App.CurrentTakeOut.TicketNumber.ToString().PadLeft(3, '0');
                customerName = CurrentTakeOut != null && CurrentTakeOut.Note.Length > 0 ? CurrentTakeOut.Note : Language.Get("Customer", "Customer");
            }
            else
            {
                showCustomerName = "000";
            }
           
            
            // The guest count defaults to App.CustomerQuantity and is replaced by the order's
            // NumberOfPeople when an order exists.
            int numberOfPeople = App.CustomerQuantity;
            if (CurrentSalesOrder != null)
            {
                // if currently there is existing customer, display this customer, if not, check whether
                // there is delivery customer.
                if (CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty && CurrentSalesOrder.Customer.FullName.Length > 0)
                {
                    customerName = CurrentSalesOrder.Customer.FullName;
                    showCustomerName = customerName;
                }
                else if(App.CurrentDeliveryCustomer!=null&&App.CurrentDeliveryCustomer.ID!=Guid.Empty&&App.CurrentDeliveryCustomer.FullName.Length>0)
                {
                    customerName = App.CurrentDeliveryCustomer.FullName;
                    showCustomerName = customerName;
                }

                numberOfPeople = CurrentSalesOrder.NumberOfPeople;
            }
            else
            {
                if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty && App.CurrentDeliveryCustomer.FullName.Length > 0)
                {
                    customerName = App.CurrentDeliveryCustomer.FullName;
                    showCustomerName = customerName;
                }
            }
            LblCustomer.Text = customerName;

            // A guest count of 0 or less leaves the guest label blank instead of showing the
            // number.
            if (numberOfPeople > 0)
            {
                lblGuest.Text = numberOfPeople.ToString();
            }
            else
                lblGuest.Text = string.Empty;

            lblBarTabName.Text = string.Format("{0}#:{1}", Language.Get("Bar","Bar"), showCustomerName);
        }

        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            // After the server is changed, ShowServer rewrites the button caption.
            BELVANIA.POS.Commom.ChangeUser();
            ShowServer();
        }

        /// <summary>
        /// The button caption shows the server user's full name, or the localized word "Server"
        /// when no server user is set.
        /// </summary>
        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                btnChangeServer.Text = string.Format("{0}", App.ServerUser.FullName);
            }
            else
                btnChangeServer.Text = Language.Get("Server","Server");
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            // Opens the quality-of-service window for the current order. The window is disposed
            // after it closes.
            FrmQualityOfServiceMgt frm = new FrmQualityOfServiceMgt(CurrentSalesOrder);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnMoveTable_Click(object sender, EventArgs e)
        {
        }

        private void btnMergeTable_Click(object sender, EventArgs e)
        {
        }

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            Commom commom = new BELVANIA.POS.Commom();

            // The order is redrawn and the header switched to the table name only when the seat
            // change reports success.
            if (commom.ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
            }

        }

        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // Swaps between menu language types 1 and 2. Any value other than 2 becomes 2, so 1 →
            // 2, 2 → 1, and 0 → 2.
            Cache.MenuLanguageType = Cache.MenuLanguageType == 2 ? 1 : 2;
            App.POS.SetLanguage();
            InitLanguage();
        }

        /// <summary>
        /// Re-applies the current language to the whole screen. The button names the language that
        /// a click would switch to, and the form text, header, category, product and
        /// related-product buttons, order list, table name and total are all refreshed.
        /// </summary>
        private void InitLanguage()
        {
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1","English"): Language.Get("MenuLanguage2", "中文");
            Language.Set(this);
            ShowCustomer();
            CategoryContainer.BindCategoryToButton();
            ProductContainer.bindProductToButton();
            RelatedProductPaneContainer.bindProductToButtonForLanguage();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
            if (CurrentSalesOrder != null)
            {
                // Shows the order's ShowTotalReceived when an order exists, and 0 when there is
                // none.
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0m);
            }
        }

        

        private void pnlProduct_Paint(object sender, PaintEventArgs e)
        {


        }

        private void btnOrderAddRound_Click(object sender, EventArgs e)
        {
            Order.AddRound(CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Forwards to btnPrint_Click only while btnBarPrint is enabled, so the label cannot print
        /// when the button could not.
        /// </summary>
        private void lblPrint_Click(object sender, EventArgs e)
        {
            if (btnBarPrint.Enabled)
            {
                btnPrint_Click(null, e);
            }

        }

        private void btnAddRoundTop_Click(object sender, EventArgs e)
        {
            btnOrderAddRound_Click(sender, e);
        }
        #endregion
    }
}
