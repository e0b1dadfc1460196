/*
 * Event handlers for the order-entry form's instruction buttons. Most of them pass the current
 * sales order, and for item actions the selected order line held in App.POS, to the static
 * Instruction.Item or Instruction.Order helpers. They then redraw the order list through
 * SalesOrderContainer so the change shows at once. ShowCustomer and InitLanguage refresh the
 * customer, guest-count and salesperson labels and rebind the button containers after a customer,
 * salesperson or language change. The hold button marks every line of the order held or unheld
 * directly, without any helper.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

using BELVANIA.Forms.Controls;
using BELVANIA.Business.MTermEngine;
using BELVANIA.Reservation.Model;
using static BELVANIA.Language;

namespace BELVANIA
{
    public partial class POSForm2 : Form
    {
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
            // Toggles the extra panel; showing it hides the pnlQO panel, so this handler never
            // leaves both visible. Hiding it leaves pnlQO as it was.
            this.pnlOther.Visible = !this.pnlOther.Visible;
            if (this.pnlOther.Visible)
            {
                this.pnlQO.Visible = false;
            }
        }

        private void btnItemReprint_Click(object sender, EventArgs e)
        {
            // Item actions act on App.POS.CurrentSelectedOrderDetailItem, the line selected
            // elsewhere in the UI, not on a value passed by the button. Reprint is not followed by
            // a redraw, so the list is left as shown.
            BELVANIA.Instruction.Item.Reprint(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.MarkSent(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnItemHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.HoldTime(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnItemRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Repeat(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnItemRegen_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Regen(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            // GetDeleteItems runs between the regeneration and the redraw, so the container has
            // collected deleted lines before Display repaints the order.
            SalesOrderContainer.GetDeleteItems();
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnItemMoveItem_Click(object sender, EventArgs e)
        {
            // Moving takes only the order, with no selected line, and the chosen lines are left to
            // the helper.
            BELVANIA.Instruction.Item.MoveItem(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnItemModify_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.Modify(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }


        private void btnOrderReprint_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Reprint(_CurrentSalesOrder);
        }

        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.MarkSent(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Repeat(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.HoldTime(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void gbOrder_Enter(object sender, EventArgs e)
        {

        }

        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Tips(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            // The item list is loaded from the order's items before printing. PrintItemList
            // therefore works from the list just added by AddItemList.
            BELVANIA.Instruction.Order.AddItemList(_CurrentSalesOrder.Items);
            BELVANIA.Instruction.Order.PrintItemList(_CurrentSalesOrder);
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            // The customer label is refreshed only when a delivery customer with a non-empty ID is
            // set after selection. The order list is redrawn in every case.
            BELVANIA.Instruction.Order.SelectCustomer(_CurrentSalesOrder);
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                this.ShowCustomer();
            }
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void pnlTotal_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            // With no Tag set the click does nothing. A Tag equal to 0 means hold, and any other
            // value means release. Tag is converted again on each pass of the loop.
            if (btnHoldOrder.Tag == null) return;
            foreach (SalesOrderItem _item in _CurrentSalesOrder.Items)
            {
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    // Holding skips any line, combo choice or modifier already flagged as sent to
                    // the kitchen, so only unsent parts become held. It goes three levels down:
                    // item, its combo selections with their modifiers, then the item's own
                    // modifiers.
                    if (!_item.FlagSentToKitchen)
                        _item.Hold = true;
                    foreach (SalesOrderItem comboItem in _item.ComboSelectionItems)
                    {
                        if (!comboItem.FlagSentToKitchen)
                            comboItem.Hold = true;
                        foreach (SalesOrderItem modifierComboItem in comboItem.ModifierItems)
                        {
                            if (!modifierComboItem.FlagSentToKitchen)
                                modifierComboItem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in _item.ModifierItems)
                    {
                        if (!modifierItem.FlagSentToKitchen)
                            modifierItem.Hold = true;
                    }
                }
                else
                {
                    // The log entry is written once per top-level item, not once per click.
                    // Releasing clears Hold on every line at all three levels, whether or not it
                    // was already sent.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", _CurrentSalesOrder.Id), "Unhold Order_Click");
                    _item.Hold = false;
                    foreach (SalesOrderItem comboItem in _item.ComboSelectionItems)
                    {
                        comboItem.Hold = false;
                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            modifierItem.Hold = false;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in _item.ModifierItems)
                    {
                        modifierItem.Hold = false;
                    }
                }
            }
            // Redraw after the loop so the list shows the new hold flags. An order with no items
            // only redraws.
            SalesOrderContainer.Display(_CurrentSalesOrder);
        }

        private void btnSalesUserID_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.ChangeSalesUser(_CurrentSalesOrder);
            // The labels are refreshed after the salesperson changes, because ShowCustomer also
            // sets the salesperson button text.
            this.ShowCustomer();
        }

        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.Priority(_CurrentSalesOrder);
            // SetSalesOrder is used here rather than Display, giving the container the whole order
            // again after the priority change.
            SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
        }

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            // A click on the customer label reuses the customer button handler. Null arguments are
            // passed, and that handler does not read them.
            this.BtnCustomers_Click(null, null);
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.ChangeUser(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Item.ChangeServerUser(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.ChangeUser(_CurrentSalesOrder);
        }

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.ChangeServerUser(_CurrentSalesOrder);
        }
        private void ShowCustomer()
        {

            // The label falls back to the localised word for customer when no name is found.
            string msg = Language.Get("Customer", "Customer"); // "客户";
            // App.CustomerQuantity is the guest count only when there is no current order. With an
            // order, its NumberOfPeople is used even when it is 0.
            int guest = App.CustomerQuantity;
            if (_CurrentSalesOrder != null)
            {
                if (_CurrentSalesOrder.Customer != null)
                {
                    // When there is an order, the name comes only from its customer. The delivery
                    // customer is consulted only when there is no order at all.
                    msg = _CurrentSalesOrder.Customer.FullName;
                }
                guest = _CurrentSalesOrder.NumberOfPeople;
            }
            else if (App.CurrentDeliveryCustomer != null)
            {
                msg = App.CurrentDeliveryCustomer.FullName;
            }
            this.LblCustomer.Text = string.Format("{0}", msg);
            // A positive count shows as the number with a suffix, so 4 guests shows "4" followed
            // by the suffix. Zero or a negative count shows the fixed placeholder text instead.
            if (guest > 0)
            {
                this.lblGust.Text = guest.ToString() + "人";
            }
            else
            {
                this.lblGust.Text = "人数";
            }
            if (_CurrentSalesOrder != null && _CurrentSalesOrder.SalesUserID > 0)
            {
                // A SalesUserID of 0 or less, or a user that cannot be loaded, leaves the button
                // with its plain label and no name.
                BELVANIA.Business.User _currentSalesUser = BELVANIA.Business.User.Get(_CurrentSalesOrder.SalesUserID);
                if (_currentSalesUser != null)
                {
                    this.btnSalesUserID.Text = string.Format("销售员  {0}", _currentSalesUser.FullName);
                }
                else
                {
                    this.btnSalesUserID.Text = "销售员";
                }
            }
            else
            {
                this.btnSalesUserID.Text = "销售员";
            }
        }

        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            // ChangeUser is called statically here, while seat changes below need a Commom
            // instance.
            BELVANIA.POS.Commom.ChangeUser();
            ShowServer();
        }

        private void ShowServer()
        {
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            BELVANIA.QualityOfService.FrmQualityOfServiceMgt frm = new QualityOfService.FrmQualityOfServiceMgt(this._CurrentSalesOrder);
            // The service form is modal and is disposed as soon as it closes, because ShowDialog
            // does not dispose the form itself.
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
            BELVANIA.POS.Commom pos = new POS.Commom();
            // The order is rebound only when ChangeSeatNumber reports success. Otherwise the
            // display is left untouched.
            if (pos.ChangeSeatNumber(_CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Standard designer dispose: owned components are released only on an explicit dispose,
        /// not from a finalizer, before the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void btnLanguage_Click(object sender, EventArgs e)
        {

            // Switches between menu language types 1 and 2. Any value other than 2, such as 0,
            // becomes 2.
            Cache.MenuLanguageType = (Cache.MenuLanguageType == 2) ? 1 : 2;

            // The cache value is set before App.POS.SetLanguage and InitLanguage run, since both
            // read the new language type.
            App.POS.SetLanguage();

            this.InitLanguage();

        }

        void InitLanguage()
        {
            // The button shows the name of the other language, the one a click would switch to.
            // With type 2 active it offers English.
            this.btnLanguage.Text = (Cache.MenuLanguageType == 2) ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
            // Language.Set relabels the form's controls first. ShowCustomer then overwrites the
            // customer, guest and salesperson labels with order data.
            Language.Set(this);

            this.ShowCustomer();



            // Category, product and related-product buttons are rebound so their captions follow
            // the new language. The order list and totals are redrawn last.
            this.CategoryContainer.BindCategoryToButton();
            this.ProductCustContainer.bindProductToButton();
            this.RelatedProductPaneContainer.bindProductToButtonForLanguage();
            this.SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
            this.SetTotal(_CurrentSalesOrder);
        }

        private void lblGust_Click(object sender, EventArgs e)
        {
            // Clicking the guest label does the same as the order guest button, passing on the
            // same sender and arguments.
            this.btnOrderGuest_Click(sender, e);
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Performs the same priority call and rebind as btnOrderPriority_Click.
            BELVANIA.Instruction.Order.Priority(_CurrentSalesOrder);
            SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
        }

        private void btnParty_Click(object sender, EventArgs e)
        {
            BELVANIA.Instruction.Order.GetParty(_CurrentSalesOrder);
            // PartyDatas is static state on Instruction.Order, filled by GetParty. The order is
            // rebound only when that data is present afterwards.
            if (BELVANIA.Instruction.Order.PartyDatas != null)
            {
                SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
            }
        }
    }
}
