/*
 * Wires the POS form's item, order, customer, server and language controls to the shared
 * `Instruction` and `POS.Commom` operations, always acting on `CurrentSalesOrder`. Item handlers
 * also pass `App.POS.CurrentSelectedOrderDetailItem`, and most handlers then call
 * `SalesOrderContainer.Display` so the order panel shows the change. Hold and unhold are done here
 * directly, by walking each item, its combo selections and their modifiers. Adding an order sends
 * and prints the current order, clears it and moves on to the next one. Switching language rebinds
 * the form's text, categories, products, order panel and total.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Reservation.Business;
using static BELVANIA.Business.Terminal;
using BELVANIA.POS;


namespace BELVANIA
{
    #region POSForm


    public partial class POSForm3 : Form
    {
        #region "Item Events"

        /// <summary>
        /// Item handlers act on the row selected in the order panel, then redisplay the whole order
        /// so the grid reflects the new state.
        /// </summary>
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

        /// <summary>
        /// Unlike the other item handlers, `MoveItem` receives only the order and not the selected
        /// line.
        /// </summary>
        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            Instruction.Item.MoveItem(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnItemModify_Click(object sender, EventArgs e)
        {
            Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #endregion

        #region "Order Event"

        /// <summary>
        /// Reprint doesn't change the order, so no redisplay follows it.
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

        /// <summary>
        /// `AddItemList` is given the order's items before `PrintItemList` runs, so the printout is
        /// built from that list.
        /// </summary>
        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            Instruction.Order.AddItemList(CurrentSalesOrder.Items);
            Instruction.Order.PrintItemList(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }


        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            Instruction.Order.SelectCustomer(CurrentSalesOrder);
            // The customer label is refreshed only when the selection left a delivery customer
            // with a non-empty ID; the order panel is redisplayed either way.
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
        /// The button's `Tag` selects the mode: null ignores the click, 0 holds unsent lines and
        /// any other number releases every line.
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            if (btnHoldOrder.Tag == null)
            {
                return;
            }

            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                // The `Tag` is converted again for each item, so the mode stays the same for the
                // whole loop.
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    // Lines already flagged as sent to the kitchen are left untouched, at every
                    // level: the item, its combo selections, their modifiers and the item's own
                    // modifiers.
                    if (!item.FlagSentToKitchen) item.Hold = true;
                    foreach (SalesOrderItem cs in item.ComboSelectionItems)
                    {

                        if (!cs.FlagSentToKitchen) cs.Hold = true;
                        foreach (SalesOrderItem cm in cs.ModifierItems)
                        {
                            if (!cm.FlagSentToKitchen) cm.Hold = true;
                        }
                    }

                    foreach (SalesOrderItem m in item.ModifierItems)
                    {
                        if (!m.FlagSentToKitchen) m.Hold = true;
                    }
                }
                else
                {
                    // The log line sits inside the item loop, so an order with three items writes
                    // it three times.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    // Unholding clears `Hold` on every line at all three levels, whether or not it
                    // was already sent.
                    item.Hold = false;
                    foreach (SalesOrderItem cs in item.ComboSelectionItems)
                    {
                        cs.Hold = false;

                        foreach (SalesOrderItem cm in cs.ModifierItems)
                        {
                            cm.Hold = false;
                        }
                    }
                    foreach (SalesOrderItem m in item.ModifierItems)
                    {
                        m.Hold = false;
                    }

                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);

        }

        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder != null)
            {
                // A `MultOrderNumber` below 1 marks the table's first order. The table is saved as
                // ordered, with this order's `Id`, before the send is attempted. So a failed send
                // still leaves the table ordered and the counter at 1.
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.TableOrdered, CurrentSalesOrder.Id, false);
                }

                // If `Send` fails, the current order is kept and nothing is printed or cleared.
                if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }
                Instruction.Order.PrintItemList(CurrentSalesOrder);
                App.AppPos.SetMultOrderNumber();
                // After a successful send, the counter is advanced and the current order is
                // dropped from the form and the panel. `btnOther_Click` then runs for the next
                // order.
                CurrentSalesOrder = null;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                btnOther_Click(null, null);
            }
        }

        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            Instruction.Order.Priority(CurrentSalesOrder);
        }

        #endregion

        #region "Working For Restaurant Operation"

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            // Clicking the customer label behaves exactly like the customers button.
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

        /// <summary>
        /// Picks the label text with this precedence: the current order's customer, then the
        /// delivery customer when there is no order, then the localized default. An order without a
        /// customer keeps the default name, even if a delivery customer is set. The guest count
        /// comes from the order's `NumberOfPeople` when an order exists, otherwise from
        /// `App.CustomerQuantity`.
        /// </summary>
        private void ShowCustomer()
        {
            string customerNameText = Language.Get("Customer", "Customer");
            int CusNumber = App.CustomerQuantity;
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Customer != null)
                {
                    customerNameText = CurrentSalesOrder.Customer.FullName;
                }
                CusNumber = CurrentSalesOrder.NumberOfPeople;
            }
            else if (App.CurrentDeliveryCustomer != null)
            {
                customerNameText = App.CurrentDeliveryCustomer.FullName;
            }
            LblCustomer.Text = string.Format("{0}", customerNameText);
            lblGust.Text = CusNumber.ToString();
        }

        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            // After the user change, the button caption is rebuilt from `App.ServerUser`, falling
            // back to the localized "Server" text when no server is set.
            POS.Commom.ChangeUser();
            ShowServer();
        }

        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                btnChangeServer.Text = string.Format("{0}", App.ServerUser.FullName); ;
            }
            else
            {
                btnChangeServer.Text = Language.Get("Server", "Server");
            }
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            // Opens the dialog modally for the current order. A form shown with `ShowDialog` isn't
            // disposed when it closes, hence the explicit `Dispose`.
            BELVANIA.QualityOfService.FrmQualityOfServiceMgt frm = new QualityOfService.FrmQualityOfServiceMgt(CurrentSalesOrder);
            frm.ShowDialog();
            frm.Dispose();
        }

        #endregion

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            POS.Commom com = new POS.Commom();
            // The order panel is rebound only when the seat change reports success.
            bool result = com.ChangeSeatNumber(CurrentSalesOrder);
            if (result == true)
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // Toggles between 2 and 1; any value other than 2, e.g. 0, becomes 2.
            Cache.MenuLanguageType = (Cache.MenuLanguageType == 2 ? 1 : 2);
            App.POS.SetLanguage();
            InitLanguage();
        }

        private void InitLanguage()
        {
            // The button names the language it will switch to: while type 2 is active it shows the
            // `MenuLanguage1` text, otherwise the `MenuLanguage2` text.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
            Language.Set(this);
            this.ShowCustomer();
            CategoryContainer.BindCategoryToButton();
            ProductContainer.bindProductToButton();
            // Rebinding the panel, categories and products picks up names in the newly selected
            // menu language. The total falls back to 0 when no order is open.
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            if (CurrentSalesOrder != null)
            {
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0);
            }


        }


        private void lblGust_Click(object sender, EventArgs e)
        {
            // Passes the label's own sender and arguments through to the guest button handler.
            btnOrderGuest_Click(sender, e);
        }

        /// <summary>
        /// Releases the designer-created `components` container only on an explicit dispose, then
        /// lets the base form clean up.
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
    #endregion
}
