/*
 * Handles leaving the ordering screen and the buttons on its side panels. Save-and-exit sends the
 * current order to the kitchen, and then ExitPos records what the table should show: held, sold or
 * blank. ExitPos also deletes an order that holds no items. Item and order buttons pass
 * CurrentSalesOrder to Instruction.Item or Instruction.Order, with
 * App.POS.CurrentSelectedOrderDetailItem added for item buttons, and most of them then redraw
 * SalesOrderContainer. State is shared through App statics such as CurrentTable, OrderDispatchMode
 * and MultOrderNumber, and through Obj.intelliObject, so the order in which these are read and
 * cleared matters.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.ValnoLor;
using BELVANIA.POS;

namespace BELVANIA
{
    public partial class POSFormLite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Decides what happens to the current order and table when the form is left. In the denna
        /// and drive dispatch modes it only deletes an empty order and returns without saving any
        /// table status. For dine-in it saves a table status derived from the order's items. Every
        /// exception is swallowed, so a failure part way through leaves whatever was already saved
        /// and shows no message.
        /// </summary>
        private void ExitPos()
        {
            // Resets the counter that btnOrderAdd_Click raises, before any return path can skip
            // it.
            App.MultOrderNumber = 0;
            try
            {
                if (App.OrderDispatchMode == DispatchMode.denna || App.OrderDispatchMode == DispatchMode.drive)
                {
                    if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count == 0)
                    {
                        App.POS POS = new App.POS();
                        // The sales order is deleted first, and then its take-out record is
                        // deleted through App.MultipleEngine by the same order Id.
                        POS.SalesOrderDelete(CurrentSalesOrder, App.CurrentUser.Id, 1, "ExitPos");
                        Utility.WriteLog("Order " + CurrentSalesOrder.Id + " has no item and delete the order.", "Delete from TakeOut");
                        BELVANIA.Model.TakeOutModel dSpec = new BELVANIA.Model.TakeOutModel();
                        dSpec.SalesOrderID = CurrentSalesOrder.Id;
                        App.MultipleEngine.TakeOutDelete(dSpec);

                    }
                    return;
                }

                // The fallback picks the table button whose ID equals App.CurrentTable.Id. If none
                // matches, Find returns null, and the status assignment below throws into the
                // empty catch.
                if (Obj.intelliObject.CurrentSelectTable == null)
                {
                    Utility.WriteLog("The Current Select Table is null and then set Current Table  , when logging out.", "Exit Ordering: ExitPos");
                    Obj.intelliObject.CurrentSelectTable = Obj.intelliObject.IntelliButtonTable.Find(d => d.ID == App.CurrentTable.Id);
                }
                if (CurrentSalesOrder != null)
                {
                    if (CurrentSalesOrder.Items.Count > 0)
                    {
                        // Starts at Saled and drops to Hold when any top-level item or any of its
                        // combo selections is held. For example, item A is not held but has a held
                        // combo child, so the table is saved as Hold.
                        Obj.intelliObject.CurrentSelectTable.Status = TableStaus.Saled;
                        foreach (SalesOrderItem item in CurrentSalesOrder.Items)
                        {
                            if (item.Hold)
                            {
                                Obj.intelliObject.CurrentSelectTable.Status = TableStaus.Hold;
                                break;
                            }
                            foreach (SalesOrderItem childitem in item.ComboSelectionItems)
                            {
                                if (childitem.Hold)
                                {
                                    Obj.intelliObject.CurrentSelectTable.Status = TableStaus.Hold;
                                    // This break leaves only the combo loop and the outer loop
                                    // goes on, but nothing sets the status back to Saled, so Hold
                                    // stays.
                                    break;
                                }
                            }
                        }
                        Utility.WriteLog("The current Order has order " + CurrentSalesOrder.Id.ToString() + " with status " + Obj.intelliObject.CurrentSelectTable.Status.ToString() + ".", "Exit Ordering: ExitPos");
                        App.AppPos.SaveTableStatus(App.CurrentTable, Obj.intelliObject.CurrentSelectTable.Status, CurrentSalesOrder);
                    }
                    else
                    {
                        Utility.WriteLog("The table has order:" + CurrentSalesOrder.Id + " but no item.", "Exit Ordering: ExitPos");
                        // Reads the table's used-table record to learn whether it still lists this
                        // empty order.
                        UsedTable tab = new UsedTable().Get(App.CurrentTable.Id);
                        // If the record is missing or lists no orders, the else branch clears the
                        // order and saves a blank table. If the record lists other orders but not
                        // this one, nothing is deleted or saved.
                        if (tab != null && tab.SalesOrderIDs.Count > 0 && CurrentSalesOrder != null)
                        {

                            if (tab.SalesOrderIDs.Contains(CurrentSalesOrder.Id))
                            {
                                // delete the order
                                Utility.WriteLog("There isn't any item; delete the order :" + CurrentSalesOrder.Id, "Exit Ordering: ExitPos");
                                App.POS POS = new App.POS();
                                // The order is deleted and the table saved as Blank, but
                                // CurrentSalesOrder itself is left set here.
                                POS.SalesOrderDelete(CurrentSalesOrder, App.CurrentUser.Id, 5, "Recall All Item");
                                App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Blank, CurrentSalesOrder);
                            }
                        }
                        else
                        {
                            // The order is cleared before saving, so SaveTableStatus receives a
                            // null order.
                            CurrentSalesOrder = null;
                            App.CurrentTable.Order = null;
                            App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Blank, CurrentSalesOrder);
                        }
                    }
                }
                else
                {
                    // check its order
                    UsedTable tab = new UsedTable().Get(App.CurrentTable.Id);
                    // With no record or fewer than two listed orders the table goes blank. With
                    // two or more listed orders, for example after Add Order, the table is kept as
                    // Saled through the record overload.
                    if (tab == null || tab.SalesOrderIDs.Count < 2)
                    {
                        Utility.WriteLog("The table has no order, when logging out.", "Exit Ordering: ExitPos");
                        App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Blank, CurrentSalesOrder);
                        this.CurrentSalesOrder = null;
                        App.CurrentTable.Order = null;
                    }
                    else
                    {
                        tab.TableStausID = (int)TableStaus.Saled;
                        App.AppPos.SaveTableStatus(tab);
                    }
                }

            }
            catch (Exception)
            {
            }

        }


        #region button Events
        /// <summary>
        /// Casting to MouseEventArgs tells a real click from a call made with other arguments. When
        /// the cast throws, the press is forwarded to the number pad's Enter. In takeOut mode it
        /// only saves sold-out data and closes with Cancel. Otherwise the order is sent to the
        /// kitchen, ExitPos runs, and the form closes with OK.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            try
            {
                // A null e casts without error, so only a non-null, non-mouse EventArgs reaches
                // the catch.
                MouseEventArgs mea = (MouseEventArgs)e;
            }
            catch
            {
                // if it's pressed from POS number pad Enter
                posNumberPad.btnEnter_Click(sender, e);

                return;
            }

            if (App.OrderDispatchMode == DispatchMode.takeOut)
            {
                Commom.SaveSoldOut();
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            if (CurrentSalesOrder != null)
            {
                InfoForm infoform = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit); 
                // The order is sent whatever the answer is. Cancel only sets
                // Commom.FlagSaveAndExit first, and the dialog is disposed in both cases.
                if (infoform.ShowDialog() == DialogResult.Cancel)
                {
                    Commom.FlagSaveAndExit = true;
                }
                infoform.Dispose();

                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
                // When sending fails the form stays open, and ExitPos and the table reset are
                // skipped.
                if (!Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
            }

            // ExitPos must run before App.CurrentTable is cleared, because it reads
            // App.CurrentTable.Id and saves its status.
            ExitPos();

            if (App.CurrentTable != null)
            {
                App.CurrentTable = null;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOrderGuest_Click(object sender, EventArgs e)
        {
            // The guest count cannot be changed when OrderMode is 3 or the current table is
            // IsAyce.
            if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
            {
                return;
            }
            Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            ShowCustomer();
        }

        /// <summary>
        /// Uses the same cast test as btnSaveExit_Click: a mouse click goes to btnLogout_Click. Any
        /// exception thrown inside btnLogout_Click is also caught and turned into a number pad
        /// Enter.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs mea = (MouseEventArgs)e;
                btnLogout_Click(sender, e);

            }
            catch
            {
                // if it's pressed from POS number pad Enter
                posNumberPad.btnEnter_Click(sender, e);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.ForeItem();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            SalesOrderContainer.NextItem();
        }

        /// <summary>
        /// Toggles the panel rather than opening it, so btnOrderAdd_Click calling this with null
        /// arguments hides a panel that is shown.
        /// </summary>
        private void btnOther_Click(object sender, EventArgs e)
        {
            pnlOther.Visible = !pnlOther.Visible;
            // in front of the menu panels, also of one whose window is made later (Mono stacks that one on top)
            pnlOther.BringToFront();
        }
        #endregion

        #region Item button click

        /// <summary>
        /// Item buttons act on the selected order line. Reprint, ChangeUser and ChangeServer leave
        /// the order display as it is, while the others redraw it afterwards.
        /// </summary>
        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            Instruction.Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemHoldTime_Click(object sender, EventArgs e)
        {
            Instruction.Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemRepeat_Click(object sender, EventArgs e)
        {
            Instruction.Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemRegen_Click(object sender, EventArgs e)
        {
            Instruction.Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            // MoveItem receives only the order, not the selected line.
            Instruction.Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }



        private void btnItemModify_Click(object sender, EventArgs e)
        {
            Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #endregion

        #region Order button click
        /// <summary>
        /// Order buttons act on the whole CurrentSalesOrder. Reprint, Priority and the change-user
        /// buttons do not redraw the display.
        /// </summary>
        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            Instruction.Order.Reprint(CurrentSalesOrder);
        }

        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            Instruction.Order.MarkSent(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            Instruction.Order.Repeat(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            Instruction.Order.HoldTime(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void gbOrder_Enter(object sender, EventArgs e)
        {

        }

        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            Instruction.Order.Tips(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            // The item list is filled from CurrentSalesOrder.Items before printing, so this button
            // needs a current order.
            Instruction.Order.AddItemList(CurrentSalesOrder.Items);
            Instruction.Order.PrintItemList(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            Instruction.Order.SelectCustomer(CurrentSalesOrder);
            // The customer label is refreshed only when a delivery customer with a non-empty ID is
            // set after the selection.
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                ShowCustomer();
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        private void pnlTotal_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            // Tag 0 means hold; any other value means release. No tag means the button does
            // nothing. A null CurrentSalesOrder also does nothing.
            if (btnHoldOrder.Tag == null || CurrentSalesOrder == null) return;
            // The Tag is converted again for each item. For example, a Tag of "1" releases every
            // item on every pass.
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    //hold order
                    if (!item.FlagSentToKitchen)
                        item.Hold = true;
                    foreach (SalesOrderItem childitem in item.ComboSelectionItems)
                    {
                        if (!childitem.FlagSentToKitchen)
                            childitem.Hold = true;

                        foreach (SalesOrderItem childchilditem in childitem.ModifierItems)
                        {
                            if (!childchilditem.FlagSentToKitchen)
                                childchilditem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem childitem in item.ModifierItems)
                    {
                        if (!childitem.FlagSentToKitchen)
                            childitem.Hold = true;
                    }
                }
                else
                {
                    // This log line is written once per item, and nothing is sent to the kitchen
                    // in this method.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    //unhold order
                    item.Hold = false;
                    foreach (SalesOrderItem childitem in item.ComboSelectionItems)
                    {
                        childitem.Hold = false;

                        foreach (SalesOrderItem childchilditem in childitem.ModifierItems)
                        {
                            childchilditem.Hold = false;
                        }
                    }
                    foreach (SalesOrderItem childitem in item.ModifierItems)
                    {
                        childitem.Hold = false;
                    }
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Closes the current order as one of several on the table and starts a fresh one. Nothing
        /// happens when there is no order.
        /// </summary>
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder != null)
            {
                // Only the first added order marks the table as Saled, with the order Id. ExitPos
                // sets the counter back to 0.
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;

                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Saled, CurrentSalesOrder.Id, false);
                }
                // If sending fails, the counter is already raised but the order stays current.
                if (!Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }
                Instruction.Order.PrintItemList(CurrentSalesOrder);
                App.AppPos.SetMultOrderNumber();
                //reset the SalesOrder
                CurrentSalesOrder = null;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                btnOther_Click(null, null);
            }
        }

        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            Instruction.Order.Priority(CurrentSalesOrder);
        }

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            BtnCustomers_Click(null, null);
        }
        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            Instruction.Item.ChangeUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            Instruction.Item.ChangeServerUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {

            Instruction.Order.ChangeUser(CurrentSalesOrder);
        }

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {

            Instruction.Order.ChangeServerUser(CurrentSalesOrder);

        }
        #endregion

        #region Label

        /// <summary>
        /// Shows the customer name and guest count. When an order exists, its customer name (or the
        /// localized "Customer" text) and its NumberOfPeople are shown, and any delivery customer
        /// is ignored. For example, an order with no customer and 4 people shows "Customer" and 4.
        /// With no order, the count comes from App.CustomerQuantity.
        /// </summary>
        private void ShowCustomer()
        {
            string customerName = Language.Get("Customer", "Customer");
            int custmerQuantity = App.CustomerQuantity;

            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Customer != null)
                {
                    customerName = CurrentSalesOrder.Customer.FullName;
                }
                custmerQuantity = CurrentSalesOrder.NumberOfPeople;

            }
            else if (App.CurrentDeliveryCustomer != null)
            {
                customerName = App.CurrentDeliveryCustomer.FullName;
            }

            LblCustomer.Text = string.Format("{0}", customerName);
            lblGust.Text = custmerQuantity.ToString();
        }

        #endregion

        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            Commom.ChangeUser();
            ShowServer();
        }

        /// <summary>
        /// Shows the server user's full name on the button, or the localized "Server" text when
        /// none is set.
        /// </summary>
        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                btnChangeServer.Text = string.Format("{0}", App.ServerUser.FullName);
            }
            else
            {
                btnChangeServer.Text = Language.Get("Server", "Server");
            }
        }

        /// <summary>
        /// The dialog gets the current order, which may be null, and is disposed after it closes.
        /// </summary>
        private void btnService_Click(object sender, EventArgs e)
        {
            QualityOfService.FrmQualityOfServiceMgt frm = new BELVANIA.QualityOfService.FrmQualityOfServiceMgt(CurrentSalesOrder);
            frm.ShowDialog();
            frm.Dispose();          
        }

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            // The order display is refreshed only when the seat change reports success.
            if (new Commom().ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// The current user acts as manager unless the ManagmentUsePasswordEnabled setting is on.
        /// In that case an authorized user must be returned, and a null result aborts. The dialog
        /// result is ignored, and any exception from the panel is swallowed.
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            Obj.ManageUser = App.CurrentUser;
            if (AppConfiguration.GetValue("ManagmentUsePasswordEnabled", true))
            {
                Obj.ManageUser = Forms.FrmOperationAuth.GetUser("Managment");
                if (Obj.ManageUser == null)
                {
                    return;
                }
            }
            try
            {
                ManagePanel mangeform = new ManagePanel(Obj);
                mangeform.IsFull = true;
                if (mangeform.ShowDialog() == DialogResult.OK)
                {

                }
                mangeform.Dispose();
            }
            catch
            {

            }  


        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            // The console is launched only if it sits in the startup folder. The employee number is
            // its argument, and the password goes in its environment, not on its command line.
            string ExecutePath = System.IO.Path.Combine(Application.StartupPath, "IntelliConsole.exe");
            if (!System.IO.File.Exists(ExecutePath))
            {
                App.Info("IntelliConsole not found.");
                return ;
            }
            // EnvironmentVariables are applied to the started process only when UseShellExecute is
            // false. The console starts alongside this form, and nothing waits for it to exit.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(ExecutePath, App.CurrentUser.EmployeeNumber) { UseShellExecute = false };
            psi.EnvironmentVariables["IntelliConsolePassword"] = App.CurrentUser.UserPassword;
            System.Diagnostics.Process.Start(psi);
        }

        /// <summary>
        /// Opens the take-out list in drive mode while the dine-in order and table Id are put
        /// aside. CurrentSalesOrder is null while the list is open, and the order is restored
        /// afterwards. The mode is then set to Dinning, not back to whatever mode was active
        /// before.
        /// </summary>
        private void btnTakeOut_Click(object sender, EventArgs e)
        {
            // dine in ortake out
            App.OrderDispatchMode = DispatchMode.drive;
            SalesOrder _order = CurrentSalesOrder;
            CurrentSalesOrder = null;

            int _tableid = 0;
            if (App.CurrentTable != null)
            {
                _tableid = App.CurrentTable.Id;
            }

            TakeOut.FrmTakeOutList frm = new BELVANIA.TakeOut.FrmTakeOutList(Obj, 1);
            frm.ShowDialog();
            frm.Dispose();

            CurrentSalesOrder = _order;
            // The saved Id is written back only if a current table object still exists after the
            // list closes.
            if (App.CurrentTable != null)
            {
                App.CurrentTable.Id = _tableid;
            }
            App.OrderDispatchMode = DispatchMode.Dinning ;

        }

        /// <summary>
        /// The guest label forwards to the guest button with the same arguments, so the same mode
        /// checks apply.
        /// </summary>
        private void lblGust_Click(object sender, EventArgs e)
        {
            btnOrderGuest_Click(sender, e);
        }

        /// <summary>
        /// Frees the designer-created components when disposing is true, then lets the base form
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }


}
