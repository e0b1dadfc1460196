/*
 * Handles the touchscreen buttons on the sales-order screen. Item buttons act on
 * App.POS.CurrentSelectedOrderDetailItem within CurrentSalesOrder, and order buttons act on
 * CurrentSalesOrder. Most handlers pass the work to Instruction.Item or Instruction.Order and then
 * call SalesOrderContainer.Display, so the order list shows the change. Other handlers put unsent
 * lines on hold or take them off hold, start a further order at the same table, switch the menu
 * language and rebind every button container, and keep App.POS.CurrentSeatNumber in step with the
 * seat button's text.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.QualityOfService;
using BELVANIA.ValnoLor;

namespace BELVANIA
{
	/// <summary>
	/// TouchScreen Interface
	/// </summary>
	public partial class POSForm6 : Form
	{
		private void gbOrder_Enter(object sender, System.EventArgs e)
		{
		
		}

		#region Item

		private void btnItemMarkSent_Click(object sender, System.EventArgs e)
		{
			// The Item handlers pass both the order and the selected line, and redraw the order
			// list once the instruction returns.
			Instruction.Item.MarkSent(CurrentSalesOrder,App.POS.CurrentSelectedOrderDetailItem);
            SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemHoldTime_Click(object sender, System.EventArgs e)
		{
			Instruction.Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemRepeat_Click(object sender, System.EventArgs e)
		{
			Instruction.Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemRegen_Click(object sender, System.EventArgs e)
		{
			Instruction.Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemMoveItem_Click(object sender, System.EventArgs e)
		{
			// MoveItem gets only the order, with no selected line.
			Instruction.Item.MoveItem(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemModify_Click(object sender, System.EventArgs e)
		{
			Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		#endregion

		#region Order

		private void btnOrderReprint_Click(object sender, System.EventArgs e)
		{
			// Reprint does not redraw the order list, unlike the other order actions.
			Instruction.Order.Reprint(CurrentSalesOrder);
		}

		private void btnOrderMarkSent_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.MarkSent(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnOrderRepeat_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.Repeat(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnOrderHoldTime_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.HoldTime(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnOrderTips_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.Tips(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void BtnOrderPrintList_Click(object sender, System.EventArgs e)
		{
			// The order's items are registered with AddItemList before PrintItemList runs for the
			// same order.
			Instruction.Order.AddItemList(CurrentSalesOrder.Items);
			Instruction.Order.PrintItemList(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void BtnCustomers_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.SelectCustomer(CurrentSalesOrder);
            // The customer labels are refreshed only when a delivery customer with a non-empty ID
            // is set; otherwise they keep their previous text.
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                ShowCustomer();
            }
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void pnlTotal_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void btnHoldOrder_Click(object sender, System.EventArgs e)
		{
            // A null Tag makes the button do nothing. A Tag of 0 means hold the unsent lines, and
            // any other number means release every line.
            if (btnHoldOrder.Tag == null) return;
            foreach (SalesOrderItem soi in CurrentSalesOrder.Items)
			{
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    // Hold is set only on lines not yet flagged as sent to the kitchen. This
                    // covers each combo selection, the modifiers of that selection, and the item's
                    // own modifiers, so lines already sent are left unchanged.
                    if(!soi.FlagSentToKitchen)
                     soi.Hold = true;
                    foreach (SalesOrderItem inner in soi.ComboSelectionItems)
                    {
                        if (!inner.FlagSentToKitchen)
                        inner.Hold = true;
                        foreach (SalesOrderItem moditem in inner.ModifierItems)
                        {
                            if (!moditem.FlagSentToKitchen)
                            moditem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem moditem in soi.ModifierItems)
                    {
                        if (!moditem.FlagSentToKitchen)
                          moditem.Hold = true;
                    }

                    // Skips the release branch below, so a hold pass never clears any flag.
                    continue;
                }
                // The release branch clears Hold on every line, whether or not it was sent, and
                // writes one log entry for each top-level item. An order with three items writes
                // three entries.
                Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
				soi.Hold = false;
                foreach (SalesOrderItem inner in soi.ComboSelectionItems)
                {
                    inner.Hold = false;
                    foreach (SalesOrderItem moditem in inner.ModifierItems)
                    {
                        moditem.Hold = false;
                    }
                }
                foreach (SalesOrderItem moditem in soi.ModifierItems)
                {
                    moditem.Hold = false;
                }
			}
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnOrderAdd_Click(object sender, System.EventArgs e)
		{
			if (CurrentSalesOrder != null)
			{
				// On the first additional order, the counter becomes 1 and the table is saved with
				// the MultPepole status against this order's id. This happens before the send, so
				// it stays set even if the send fails.
				if (App.MultOrderNumber < 1)
				{
					App.MultOrderNumber = 1;

					App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.MultPepole, CurrentSalesOrder.Id, false);
				}

				//can't send to kitchen
				if (!POS.Commom.Send(CurrentSalesOrder, true, true))
				{
					// If the send fails, the current order is kept and no list is printed.
					return;
				}

				Instruction.Order.PrintItemList(CurrentSalesOrder);

				App.AppPos.SetMultOrderNumber();

				// The order is cleared and the cleared value is passed to the container, so the
				// screen starts empty for the next order.
				CurrentSalesOrder = null;

				SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
				btnOther_Click(null, null);
			}
		}

		private void btnOrderPriority_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.Priority(CurrentSalesOrder);
		}

		private void LblCustomer_Click(object sender, System.EventArgs e)
		{
			// Clicking the customer label runs the same flow as the Customers button.
			BtnCustomers_Click(null, null);
		}

		#endregion

		#region Item

		private void gbItem_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void btnItemChangeUser_Click(object sender, System.EventArgs e)
		{
			// Changing the user or the server of an item or an order does not redraw the order
			// list.
			Instruction.Item.ChangeUser(CurrentSalesOrder,App.POS.CurrentSelectedOrderDetailItem);
		}

		private void btnItemChangeServer_Click(object sender, System.EventArgs e)
		{
			Instruction.Item.ChangeServerUser(CurrentSalesOrder,App.POS.CurrentSelectedOrderDetailItem);
		}

		private void btnOrderChangeUser_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.ChangeUser(CurrentSalesOrder);
		}

		private void btnOrderChangeServer_Click(object sender, System.EventArgs e)
		{
			Instruction.Order.ChangeServerUser(CurrentSalesOrder);
		}
        #endregion

        private void ShowCustomer()
        {
            // The customer name on the current order wins over the delivery customer. With no
            // order, the guest count falls back to App.CustomerQuantity.
            string cust = Language.Get("Customer", "Customer");
            int customerQuantity = App.CustomerQuantity;
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Customer != null)
                    cust = CurrentSalesOrder.Customer.FullName;
                // When an order exists, its NumberOfPeople is shown even if it has no customer,
                // and the name then stays as the default label.
                customerQuantity = CurrentSalesOrder.NumberOfPeople;
            }else if(App.CurrentDeliveryCustomer != null)
            {
                cust = App.CurrentDeliveryCustomer.FullName;
            }
            LblCustomer.Text = string.Format("{0}", cust);
            lblGust.Text = customerQuantity.ToString();
        }

        private void btnChangeServer_Click(object sender, System.EventArgs e)
        {
            POS.Commom.ChangeUser();
            // The button text is refreshed after the user change, showing the server's full name
            // or the default label when no server is set.
            ShowServer();
        }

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

        #region

        private void btnService_Click(object sender, System.EventArgs e)
        {

            // Opens the service dialog modally for the current order and disposes it once the
            // dialog closes.
            QualityOfService.FrmQualityOfServiceMgt frmQualityOfServiceMgt = new FrmQualityOfServiceMgt(CurrentSalesOrder);
            frmQualityOfServiceMgt.ShowDialog();
            frmQualityOfServiceMgt.Dispose();
        }

        private void btnMoveTable_Click(object sender, System.EventArgs e)
        {
        }

        private void btnMergeTable_Click(object sender, System.EventArgs e)
        {
        }

        #endregion

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {

            // The order list is rebound only when the seat change reports success.
            if (new POS.Commom().ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }

        }

        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // Toggles the menu language between 1 and 2. Any value other than 2, such as 0,
            // becomes 2.
            Cache.MenuLanguageType = (Cache.MenuLanguageType == 2) ? 1 : 2;

            App.POS.SetLanguage();

            InitLanguage();
        }

        private void InitLanguage()
        {
            // The button offers the language that is not active: it shows the English label while
            // language 2 is active, and the Chinese label otherwise.
            btnLanguage.Text = (Cache.MenuLanguageType == 2) ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");

            // Form texts are translated first, then the category, product and related-product
            // buttons and the order list are rebound so they use the new language.
            Language.Set(this);
            ShowCustomer();

            CategoryContainer.BindCategoryToButton();
            ProductCustContainer.bindProductToButton();
            RelatedProductPaneContainer.bindProductToButtonForLanguage();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);


            if (CurrentSalesOrder != null)
            {
                // The total is redrawn from the order's ShowTotalReceived, or from 0 when there is
                // no order.
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0);
            }
        }


        private void btnSeatNumber_Click(object sender, EventArgs e)
        {
            FrmGetNumber frm = new FrmGetNumber(Language.Get("SelectAseatNumber.", "Select a seat number."), App.POS.CurrentSeatNumber);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                App.POS.CurrentSeatNumber = frm.Number;
                btnSeatNumber.Text = App.POS.CurrentSeatNumber.ToString();


                // The new seat is applied to the selected line only if that line has not been
                // sent. The current seat number changes in either case.
                if (SalesOrderContainer.IsSelected &&
                    App.POS.CurrentSelectedOrderDetailItem != null && !App.POS.CurrentSelectedOrderDetailItem.FlagSentToKitchen)
                {
                    App.POS.CurrentSelectedOrderDetailItem.ResetSeatNumber(App.POS.CurrentSeatNumber);

                    SalesOrderContainer.Display(CurrentSalesOrder);
                }
            }
        }

        private void btnNextSeat_Click(object sender, System.EventArgs e)
        {
            // The button text must be numeric, or Convert.ToInt32 throws. If LastSeatNumber is 3
            // and the button shows 3, both become 4. If the button shows 1, the seat jumps to 3.
            if (Convert.ToInt32(btnSeatNumber.Text) == LastSeatNumber)
            {
                LastSeatNumber++;
                App.POS.CurrentSeatNumber = LastSeatNumber;
            }
            else
            {
                App.POS.CurrentSeatNumber = LastSeatNumber;
            }
            btnSeatNumber.Text = App.POS.CurrentSeatNumber.ToString();
        }

        private void lblGust_Click(object sender, EventArgs e)
        {
            // Clicking the guest label runs the guest-count button handler.
            btnOrderGuest_Click(sender, e);
        }


        #region IDispose About
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
            #endregion

        }



}
