/*
 * Runs the buttons of the order-entry form. Most handlers act on the open order in
 * CurrentSalesOrder or on the selected line in App.POS.CurrentSelectedOrderDetailItem. They pass
 * the work to BELVANIA.POS.Commom, BELVANIA.Instruction and App.POS, then redraw the order through
 * SalesOrderContainer. Paying, splitting, printing and the exit paths first push the order through
 * Commom.Send. Handlers close the form by setting DialogResult, and some also set static flags
 * such as Commom.IsExitToFloorPlan, Instruction.Item.IsAddNew, App.IsExitToLogin and
 * App.CurrentTable. Those flags steer later screens and later calls.
 */
using BELVANIA.AuditLog;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.Forms.POS;
using BELVANIA.ValnoLor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.POS;
using BELVANIA.AuditLog;
using BELVANIA.Forms;
using BELVANIA.PrintEnginee;

namespace BELVANIA
{
	public partial class POSForm5 : Form
	{
		/// <summary>
		/// Cancels the whole order after up to two checks. An order counts as "sent" if the order
		/// or any item is flagged sent to the kitchen, or if it is Paid or PartPaid. Only such
		/// orders need the Cancel Order permission. Only they get the stronger warning and an audit
		/// log entry.
		/// </summary>
		private void btnDelOrder_Click(object sender, EventArgs e)
		{

			// Starts as the logged-in user. It is replaced by whoever authorises below, and that
			// person's Id is recorded on the delete and the audit entry.
			User user = App.CurrentUser;
			#region 没有任何点菜的情况

			// With no order there is nothing to delete, so the screen is left and the form closes
			// with OK.
			if (this.CurrentSalesOrder == null)
			{
				App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
				DialogResult = System.Windows.Forms.DialogResult.OK;
				return;
			}
			#endregion
			#region 取消点菜需要确认
			bool isCancelSentOrder = false;
			if (CurrentSalesOrder.FlagSentToKitchen == true || CurrentSalesOrder.Status == SalesOrderStatus.Paid || CurrentSalesOrder.Status == SalesOrderStatus.PartPaid)
			{
				isCancelSentOrder = true;
			}
			else
			{
				// Any single sent item is enough to treat the whole order as sent, so the loop
				// stops at the first one.
				foreach (SalesOrderItem soi in CurrentSalesOrder.Items)
				{
					if (soi.FlagSentToKitchen)
					{
						isCancelSentOrder = true;
						break;
					}
				}
			}
			if (isCancelSentOrder)
			{
				// If the current user lacks the permission, another user can authorise. A null
				// from the dialog means nobody authorised, and the cancel is abandoned.
				if (!App.HasPermission("Cancel Order", PermissionType.Add))
				{
					user = FrmOperationAuth.GetUser("Cancel Order");

				}

				if (user == null)
				{
					return;
				}
			}

			bool isCancel = false;
			if (isCancelSentOrder)
			{
				isCancel = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
			}
			else
			{
				isCancel = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
			}

			#endregion

			if (isCancel)
			{
				// Clears the selected line and selected discount line first, so nothing still
				// points into the order being deleted.
				App.POS.CurrentSelectedOrderDetailItem = null;
				App.POS.CurrentSelectedOrderDiscountItem = null;
				try
				{
					Utility.WriteLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");

					bool printSucceed = false;
					// When cancel printing is on, a cancel slip must print before the delete. With
					// no printer mappings the printer setup form opens and the handler returns
					// with nothing deleted and the form left open.
					if (App.FlagPrintCancellingOrder)
					{
						if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
						{
							App.PopPrinterConfigForm();
							return;
						}
						// Uses the first mapping whose logic printer has PrinterType 1. Find
						// returns null if there is none, and that null goes straight to
						// PrintByCancel.
						PrinterMapping pm = App.POS.PrinterMappings.Find(x => x.LogicPrinter.PrinterType == 1);
						// The order is recalculated and stamped with the authorising user so the
						// cancel slip shows current totals and who cancelled.
						this.CurrentSalesOrder.calculate();
						this.CurrentSalesOrder.ManageUser = user;
						// A receipt time more than one day old is replaced with now. For example,
						// an order opened 30 hours ago prints with the current time, while one
						// opened 5 hours ago keeps its time.
						if (this.CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
						{
							this.CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
						}
						this.CurrentSalesOrder.IsAyce = this.CurrentSalesOrder.IsAyce;
						// A print failure is only logged here. The user then chooses below whether
						// to delete anyway.
						try
						{
							App.PrintEnginee.PrintByCancel(CurrentSalesOrder, pm);
							printSucceed = true;
						}
						catch (Exception printEx)
						{
							Utility.WriteErrorLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printEx.Message, "CancelOrder: ");
						}
					}
					else
					{
						printSucceed = true;
					}
					if (!printSucceed)
					{
						// Declining leaves the order intact and the form open, because no
						// DialogResult is set on this path.
						if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
						{
							return;
						}
					}

					App.POS pos = new App.POS();

					pos.SalesOrderDelete(this.CurrentSalesOrder, user.Id, 2, "Cancel Order");

					// The audit dialog is shown only for sent orders. It gets the short ID, the
					// order Id and the amount shown as received.
					if (App.AuditlogEnabled && isCancelSentOrder)
					{
						BELVANIA.AuditLog.AuditLog adt = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, user.Id, this.CurrentSalesOrder.ShortID, this.CurrentSalesOrder.Id, Guid.Empty, this.CurrentSalesOrder.ShowTotalReceived);
						adt.ShowDialog();
						adt.Dispose();
					}
					// The field is cleared before ExitPos, so the screen is left with no order
					// attached.
					CurrentSalesOrder = null;
					App.POS.ExitPos(this.Obj, CurrentSalesOrder);

				}
				catch (Exception ex)
				{
					Utility.WriteErrorLog(this.CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
					App.POSError(BELVANIA.Language.Get("CancelOrder", "Cancel Order") + ":" + ex.Message);
					App.POS.ExitPos(this.Obj, CurrentSalesOrder);
				}
				// Reached after a confirmed cancel whether or not the try block threw, so the form
				// closes in both cases.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		/// <summary>
		/// Adds a discount to the whole order or removes the one already there. The user who
		/// authorised it is recorded in OrderDiscountUserID.
		/// </summary>
		private void btnDiscountOrder_Click(object sender, EventArgs e)
		{
			User user = App.CurrentUser;

			if (!App.HasPermission("Discount Order", PermissionType.Add))
			{
				user = FrmOperationAuth.GetUser("Discount Order");
			}
			// A null user means the authorisation dialog was cancelled or failed.
			if (user == null)
			{
				return;
			}
			if (this.CurrentSalesOrder != null)
			{
				// An order still in Preparing status is refused with the "order is empty" message.
				if (this.CurrentSalesOrder.Status == SalesOrderStatus.Preparing)
				{
					App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
					return;
				}

				if (this.CurrentSalesOrder.OrderDiscount == null)
				{
					// In prize-discount mode the choice is left entirely to
					// Instruction.Order.GetPrizeDiscount, and no dialog from this form is shown.
					if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
					{
						BELVANIA.Instruction.Order.GetPrizeDiscount(this.CurrentSalesOrder, user.Id);
					}
					else
					{
						// A value of 0 selects the normal discount list. The type picker only
						// appears when gift checkout and gift-card discounts are both enabled, so
						// otherwise the normal list is always used.
						int DiscountType = 0;
						if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))//是gift会显示优惠卡的选择
						{
							BELVANIA.Forms.POS.frmSelectDiscountType f = new BELVANIA.Forms.POS.frmSelectDiscountType();
							f.ShowDialog();
							DiscountType = f.DiscountType;
						}

						if (DiscountType == 0)
						{
							frmApplyDiscount fad = new frmApplyDiscount(this.CurrentSalesOrder);
							if (fad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								// The dialog can return OK with no discount chosen, so null is
								// checked before anything is recorded.
								Discount discount = fad.SelectedDiscount;
								if (discount != null)
								{
									this.CurrentSalesOrder.OrderDiscountUserID = user.Id;
									this.ApplyDiscount(this.CurrentSalesOrder, discount);
								}
							}
							fad.Dispose();
						}
						else
						{
							// An empty dictionary is passed in for the gift card form to use.
							Dictionary<int, decimal> cardlist = new Dictionary<int, decimal>();
							FormGiftCard fgc = new FormGiftCard(this.CurrentSalesOrder,cardlist);
							fgc.Payment = this.CurrentSalesOrder.TotalReceivedAmount;
							fgc.Order = this.CurrentSalesOrder;
							if (fgc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								// A DiscountID of 0 or less means the card gave no discount, and
								// the order is left unchanged.
								if (fgc.DiscountID > 0)
								{
									Discount discount = new Discount().Get(fgc.DiscountID);
									if (discount != null)
									{
										this.CurrentSalesOrder.OrderDiscountUserID = user.Id;
										// The card number is stored with the discount so the
										// discount stays tied to that card.
										this.CurrentSalesOrder.GiftCardNumber = fgc.CardNumber;
										this.ApplyDiscount(this.CurrentSalesOrder, discount);
									}
								}
							}
							fgc.Dispose();
						}
					}
				}
				else
				{
					String message = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
					if (App.POSConfirm(message))
					{
						// Removing the discount also clears its user and gift card number, so
						// nothing points to the old discount.
						this.CurrentSalesOrder.OrderDiscountUserID = 0;
						this.CurrentSalesOrder.GiftCardNumber = string.Empty;
						this.ApplyDiscount(this.CurrentSalesOrder, null);
						// These two static flags are set together after a discount change, the
						// same way the item discount handler sets them.
						BELVANIA.POS.Commom.IsExitToFloorPlan = false;
						BELVANIA.Instruction.Item.IsAddNew = true;
					}
				}
			}
		}


		/// <summary>
		/// Reacts only to mouse clicks. The cast throws for a plain EventArgs, such as one raised
		/// by PerformClick or the keyboard, and the catch then ignores the event.
		/// </summary>
		private void btnSendOrder_Click(object sender, EventArgs e)
		{
			try
			{
				MouseEventArgs me = (MouseEventArgs)e;
			}
			catch
			{ 
				return; 
			}

			SendOrderToKitchen();
		}
		/// <summary>
		/// Sends the current order to the kitchen. What happens next depends on App.SendButtonMode.
		/// </summary>
		private void SendOrderToKitchen()
		{
			if (this.CurrentSalesOrder == null)
			{
				return;
			}
			// The button is disabled during the send to stop a second send. It is turned back on
			// when Send returns false or throws.
			btnSendOrder.Enabled = false;

			try
			{
				Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

				// Send returns false when it did not go through, and the order stays on screen for
				// another try.
				if (!BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
				{
					btnSendOrder.Enabled = true;
					return;
				}
				Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");

				// In mode 1 a successful send leaves the screen and closes the form. In any other
				// mode the form stays open and only the order view is redrawn.
				if (App.SendButtonMode == 1)
				{
					App.POS.ExitPos(this.Obj, CurrentSalesOrder);
					DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					try
					{
						this.SalesOrderContainer.SetSalesOrder(this.CurrentSalesOrder);
					}
					catch (Exception eex)
					{
						Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + eex.Message, "SendOrder.SalesOrderContainer.Display");
					}
				}
			}
			catch (Exception x)
			{
				Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + x.Message, "SendOrder : ");
				btnSendOrder.Enabled = true;
				App.POSError(String.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
			}
		}
		/// <summary>
		/// Sends the order, prints the customer receipt and redraws. Send's result is not checked,
		/// so printing goes ahead even if the send returned false. Any exception is only logged.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
			try
			{
				BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
				Obj.Print(CurrentSalesOrder, true);
				SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
			}
			catch (System.Exception ex)
			{
				Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
			}
			Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
		}

		/// <summary>
		/// Sends the order, then opens the bill split for it. An order with no items is refused
		/// before anything is sent.
		/// </summary>
		private void btnSplit_Click(object sender, EventArgs e)
		{
			if (CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1)
			{
				App.POSInfo(Language.Get("PleaseAddSomeProductFirst", "Please add some products first."));
				return;
			}
			BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);

			this.Obj.SplitBills(CurrentSalesOrder, true);
			// The form closes with OK when no table is selected any more, the order is gone, or
			// the order is fully settled after splitting.
			if (this.Obj.intelliObject.CurrentSelectTable == null || CurrentSalesOrder == null || CurrentSalesOrder.FlagOrderSettled)
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			if (CurrentSalesOrder != null)
			{

				// Pay is enabled again whenever an order is still open after the split.
				btnBarPay.Enabled = true;
				try
				{
					this.SalesOrderContainer.SetSalesOrder(this.CurrentSalesOrder);
				}
				catch (Exception eex)
				{
					Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + eex.Message, "SendOrder.SalesOrderContainer.Display");
				}
			}
			else
			{
				SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
			}
		}
		/// <summary>
		/// Sends the order, then runs checkout through Obj.CheckOrder, with the same close rule as
		/// splitting. Any failure in the whole sequence is only logged.
		/// </summary>
		private void btnPay_Click(object sender, EventArgs e)
		{


			try
			{
				BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true);
				this.Obj.CheckOrder(CurrentSalesOrder, true, false);
				if (this.Obj.intelliObject.CurrentSelectTable == null || CurrentSalesOrder == null || CurrentSalesOrder.FlagOrderSettled)
				{
					DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				if (CurrentSalesOrder != null && CurrentSalesOrder.Settlements != null)
				{
					try
					{
						// Split is disabled once a payment exists on an order that was never
						// split. For example, 1 settlement and FlagSalesOrderSplitted false gives
						// !(true && true) = false, while a split order with settlements keeps
						// Split enabled.
						btnSplit.Enabled = !(CurrentSalesOrder.Settlements.Count > 0 && !CurrentSalesOrder.FlagSalesOrderSplitted);
					}
					catch
					{ }
					try
					{
						this.SalesOrderContainer.SetSalesOrder(this.CurrentSalesOrder);
					}
					catch (Exception eex)
					{
						Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + eex.Message, "POSFORM5.btnPay_Click");
					}
				}
				else
				{
					this.SalesOrderContainer.SetSalesOrder(this.CurrentSalesOrder);
				}
			}
			catch (Exception x)
			{
				Utility.WriteErrorLog(x.Message, "POSFORM5.btnPay_Click");
			}
		}

		/// <summary>
		/// Appends a clone made by item.Clone to the given list.
		/// </summary>
		private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
		{
			SalesOrderItem clonedItem = item.Clone();
			items.Add(clonedItem);
		}

		/// <summary>
		/// Does nothing unless kitchen monitoring is on in settings and on the printer. In that
		/// case it removes from the order every item already flagged as sent to the kitchen.
		/// </summary>
		private void sendToKitchenMonitor(SalesOrder order, Printer printer)
		{
			if (!Properties.Settings.Default.KitchenMonitorEnable)
				return;
			if (!printer.FlagKitchenMonitorEnable)
				return;
			// Walks backwards so RemoveAt only shifts items that have already been checked.
			for (int i = order.Items.Count - 1; i >= 0; i--)
			{
				if (order.Items[i].FlagSentToKitchen)
					order.Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Sets or clears the manual discount on one item. A null discount clears it and sets
		/// DiscountUserID to 0.
		/// </summary>
		private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
		{
			item.LastUpdateTime = DateTime.Now;
			item.SetManualDiscount(discount);
			item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
			// When the console terminal can be reached, the item is first saved with the console's
			// terminal number as Server. It is then saved again with the order's own server.
			if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
			{
				item.Server = App.ConsoleTerminal.TerminalNumber;
				item.Update();
			}
			item.Server = order.Server;
			item.Update();

			// After the item is saved, the order is updated and the list redrawn so totals reflect
			// the change.
			new BELVANIA.Instruction.Order().Update(order);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Sets the take-away flag on the item and, recursively, on every combo selection below it.
		/// The display is redrawn once for each item visited.
		/// </summary>
		private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
		{
			item.FlagToGo = isToGoItem;
			foreach (SalesOrderItem comboITem in item.ComboSelectionItems)
			{
				SetToGoFlag(comboITem, isToGoItem);
			}
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Commom.DeleteItem works out which line to delete from the order. This handler only
		/// redraws afterwards.
		/// </summary>
		private void btnDeleteItem_Click(object sender, EventArgs e)
		{
			BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Adds or removes a manual discount on the selected line. Combo parts, modifiers and
		/// products that don't allow discounts are refused with a message.
		/// </summary>
		private void btnDiscountItem_Click(object sender, EventArgs e)
		{
			if (!App.HasPermission("Discount Item", PermissionType.Add))
			{
				// Authenticate lets another user authorise. If it fails, nothing changes.
				if (!FrmOperationAuth.Authenticate("Discount Item"))
				{
					return;
				}
			}
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem != null)
			{
				// Tests the InCombo flag bit. OR-ing in a bit that is already set leaves Type
				// unchanged, so the equality holds only for items inside a combo.
				if ((orderItem.Type | ProductType.InCombo) == orderItem.Type)
				{
					App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
				}
				else if (orderItem.FlagIsModifier)
				{
					App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
				}
				else if (orderItem.RelatedProduct.FlagDiscountAllowed)
				{
					// An item with no discount gets the selection dialog. One that already has a
					// discount is only offered removal.
					if (orderItem.RelatedDiscount == null)
					{
						frmApplyDiscount fad = new frmApplyDiscount(orderItem);
						if (fad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							ApplyDiscount(CurrentSalesOrder, orderItem, fad.SelectedDiscount);
							BELVANIA.POS.Commom.IsExitToFloorPlan = false;
							BELVANIA.Instruction.Item.IsAddNew = true;
						}
						fad.Dispose();
					}
					else
					{
						String message = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
						if (App.POSConfirm(message))
						{
							ApplyDiscount(CurrentSalesOrder, orderItem, null);
							BELVANIA.POS.Commom.IsExitToFloorPlan = false;
							BELVANIA.Instruction.Item.IsAddNew = true;
						}
					}
				}
				else
				{
					App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));

				}
			}
			else
			{
				App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
			}
		}

		/// <summary>
		/// Passes the selected line and 0 to Commom.Recall, then redraws.
		/// </summary>
		private void btnRecall_Click(object sender, EventArgs e)
		{
			BELVANIA.POS.Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem,0);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Only calls Commom.Recipe. No order or item is passed from this form.
		/// </summary>
		private void btnToGo_Click(object sender, EventArgs e)
		{
			BELVANIA.POS.Commom.Recipe();
		}

		/// <summary>
		/// The button's Tag chooses the action: 0 puts the selected line on hold, and any other
		/// value releases it. A null Tag disables the button.
		/// </summary>
		private void btnHold_Click(object sender, EventArgs e)
		{
			if (btnHold.Tag == null)
				return;
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem == null)
			{
				return;
			}
			// Lines already sent to the kitchen keep their hold state, but the list is still
			// redrawn.
			if (!orderItem.FlagSentToKitchen)
			{
				if (Convert.ToInt32(btnHold.Tag) == 0)
				{
					// Hold is set on the item and its modifiers, and on each combo selection and
					// that selection's modifiers. Deeper levels are not changed here.
					orderItem.Hold = true;
					foreach (SalesOrderItem soi in orderItem.ComboSelectionItems)
					{
						soi.Hold = true;
						foreach (SalesOrderItem soim in soi.ModifierItems)
						{
							soim.Hold = true;
						}
					}
					foreach (SalesOrderItem soim in orderItem.ModifierItems)
					{
						soim.Hold = true;
					}
				}
				else
				{
					// Only the Hold flags are cleared in this branch. No kitchen send is made from
					// this handler.
					Utility.WriteLog(String.Format("Start to send the item({0}) to the kitchen.", orderItem.GUID), "Unhold Item_Click");
					orderItem.Hold = false;
					foreach (SalesOrderItem soi in orderItem.ComboSelectionItems)
					{
						soi.Hold = false;
						foreach (SalesOrderItem soim in soi.ModifierItems)
						{
							soim.Hold = false;
						}
					}
					foreach (SalesOrderItem soim in orderItem.ModifierItems)
					{
						soim.Hold = false;
					}
				}
			}
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Instruction.Item.Modify runs only when a line is selected.
		/// </summary>
		private void btnMidifier_Click(object sender, EventArgs e)
		{
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem != null)
			{
				BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}

		/// <summary>
		/// The quantity dialog edits quantity, price and name. Commom.SetQtyAndPrice is called only
		/// when the dialog returns OK and reports a change.
		/// </summary>
		private void btnEditItemQty_Click(object sender, EventArgs e)
		{
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem != null)
			{
				frmItemQty itemQty = new frmItemQty(orderItem, true);
				if (itemQty.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (itemQty.DataChanged)
					{
						POS.Commom.SetQtyAndPrice(CurrentSalesOrder, orderItem, itemQty.NewQuantity, itemQty.NewPrice, itemQty.NewName);
						SalesOrderContainer.Display(CurrentSalesOrder);
					}
				}
				itemQty.Dispose();
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{

		}

		private void btnNuims_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The selected item is linked to the current order before the options dialog opens, so the
		/// dialog can reach the order through the item.
		/// </summary>
		private void btnOption_Click(object sender, EventArgs e)
		{
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem != null)
			{
				try
				{
					orderItem.RelatedSalesOrder = CurrentSalesOrder;
					FrmItemOption2 io = new FrmItemOption2(orderItem);
					if (io.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// New options are set first and the item's own total recalculated after,
						// so the redraw shows the new price.
						orderItem.SetItemOptions(io.OptionItems);
						orderItem.CalculateSelf();
						SalesOrderContainer.Display(CurrentSalesOrder);
					}
					io.Dispose();
				}
				catch (Exception ex)
				{
					App.POSError(BELVANIA.Language.Get("Option", "Option") + ":" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Marks the selected line finished and removes it from the kitchen monitor. The button
		/// states are refreshed only when this finishes the whole order.
		/// </summary>
		private void btnFinish_Click(object sender, EventArgs e)
		{
			SalesOrderItem orderItem = App.POS.CurrentSelectedOrderDetailItem;
			if (orderItem == null)
			{
				App.POSInfo(BELVANIA.Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
				return;
			}
			App.RemoveItemFormKitchenMonitor(orderItem);
			App.POS.SetFinishedFlag(orderItem);
			if (CurrentSalesOrder.IsFinished)
			{
				SetButtonStatus(CurrentSalesOrder, null);
			}
		}

		/// <summary>
		/// A user without the permission can have another user authorise. The order check comes
		/// after authorisation.
		/// </summary>
		private void btnPriority_Click(object sender, EventArgs e)
		{
			if (!App.HasPermission("Set Item Priority", PermissionType.Add))
			{
				if (!FrmOperationAuth.Authenticate("Set Item Priority"))
				{
					return;
				}
			}
			if (this.CurrentSalesOrder == null)
			{
				App.Info(BELVANIA.Language.Get("ThisTableHasNoSalesOrdersNow", BELVANIA.Properties.Resources.ThisTableHasNoSalesOrdersNow));
				return;
			}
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
		/// Leaves the order screen. What happens to the order depends on App.OrderDispatchMode and
		/// App.ExitButtonMode. Like Send, it ignores events that are not mouse clicks.
		/// </summary>
		private void btnLogout_Click(object sender, EventArgs e)
		{

			try
			{
				MouseEventArgs me = (MouseEventArgs)e;
			}
			catch
			{ 
				return; 
			}

			Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");

			// In sold-list mode there is no order to handle. The sold-out list is saved and the
			// form closes with Cancel.
			if (App.OrderDispatchMode == DispatchMode.SoldList)
			{
				BELVANIA.POS.Commom.SaveSoldOut();
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}

			// Net-sale orders close with Cancel without being sent, trimmed or passed to ExitPos.
			if (CurrentSalesOrder != null && CurrentSalesOrder.FlagNetSale)
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}

			if (CurrentSalesOrder != null)
			{
				// Modes 1 and 2 leave without sending. An order that can't be loaded from its
				// server by Id counts as new and unsaved, and it is discarded.
				if (App.ExitButtonMode == 1||App.ExitButtonMode==2)
				{
					SalesOrder salesOrderTemp = new SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
					if (salesOrderTemp == null)
					{ // 点菜是新开单的
						if (App.ExitWithoutSaveOrderWarningMessageEnabled)
						{
							if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
							{
								return;
							}
						}
						CurrentSalesOrder = null;
                        // The table also drops its reference, so the unsaved order is not shown
                        // again for this table.
                        if(App.CurrentTable!=null)App.CurrentTable.Order = null;
					}
					else
					{
						// Only the loaded copy gets the multiple-order number. The order on screen
						// is trimmed below.
						salesOrderTemp.MultipleOrderNumber = App.MultOrderNumber;

						for (int i = 0; i < CurrentSalesOrder.Items.Count; i++)
						{
							SalesOrderItem item = CurrentSalesOrder.Items[i];
							// Every line neither sent nor on hold is deleted through
							// Instruction.Order.DeleteItemList and removed from the order.
							if (!item.FlagSentToKitchen && !item.Hold)
							{
								BELVANIA.Instruction.Order.DeleteItemList(item);
								CurrentSalesOrder.Items.RemoveAt(i);
								// Stepping back after RemoveAt keeps the next item from being
								// skipped. For example, with [A, B, C] where A and B are unsent, A
								// is removed at i=0, i goes back to 0, and B is removed there too.
								i--;
							}
						}
					}
				}
				else
				{
					Utility.WriteLog(String.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");
					// In the other modes the order is sent before leaving. A failed send keeps the
					// form open.
					if (!BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
						return;
				}
			}
			else
			{
				// With no order, the exit returns to the floor plan and the next entry does not
				// start by adding a new item.
				BELVANIA.POS.Commom.IsExitToFloorPlan = true;
				BELVANIA.Instruction.Item.IsAddNew = false;
			}

			// Modes 2 and 4 go back to the login screen instead, unless the exit was marked as
			// going to the floor plan.
			if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && !BELVANIA.POS.Commom.IsExitToFloorPlan)
			{
				App.IsExitToLogin = true;
			}
			App.POS.ExitPos(this.Obj, CurrentSalesOrder);
			// OK means an order with items is still open. Cancel covers no order, or an order left
			// with no items after the trim.
			if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
		}
		/// <summary>
		/// Sends the order and leaves the screen, and also clears App.CurrentTable. It ignores
		/// events that are not mouse clicks and saves the sold-out list in sold-list mode.
		/// </summary>
		private void btnSaveExit_Click(object sender, EventArgs e)
		{
			try
			{
				MouseEventArgs me = (MouseEventArgs)e;
			}
			catch
			{ 
				return; 
			}
			if (App.OrderDispatchMode == DispatchMode.SoldList)
			{
				BELVANIA.POS.Commom.SaveSoldOut();
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			if (this.CurrentSalesOrder != null)
			{

				InfoForm infoFrm = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
				// Cancel on the prompt sets Commom.FlagSaveAndExit before Send runs. Nothing in
				// this handler sets it back.
				if (infoFrm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				{
					BELVANIA.POS.Commom.FlagSaveAndExit = true;
				}
				infoFrm.Dispose();

				Utility.WriteLog(String.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
				// If Send fails, the form stays open and ExitPos is not called.
				if (!BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
				{
					return;
				}
				Utility.WriteLog(String.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
			}
			App.POS.ExitPos(this.Obj, CurrentSalesOrder);

			if (App.CurrentTable != null)
			{
				App.CurrentTable = null;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnOrderGuest_Click(object sender, EventArgs e)
		{
			if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce))
			{
				//ayce或takeway 不用改变人数
				return;
			}
			// The guest count is chosen in Commom.SetCustomerQuantity. It is then copied from
			// App.CustomerQuantity into the order, if there is one, and shown.
			BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true);
			if (CurrentSalesOrder != null)
			{
				CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
			}
			ShowCustomer();
		}
		/// <summary>
		/// Passes null arguments. btnOrderGuest_Click does not read its arguments.
		/// </summary>
		private void lblGuest_Click(object sender, EventArgs e)
		{
			btnOrderGuest_Click(null, null);
		}

		/// <summary>
		/// Forwards mouse clicks to the logout handler. The empty catch also swallows any exception
		/// thrown during that logout.
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
		{
			try
			{
				MouseEventArgs me = (MouseEventArgs)e;
				btnLogout_Click(sender, e);
			}
			catch
			{ }
		}
		/// <summary>
		/// Moves the selection in the order list up one line. The handler below moves it down.
		/// </summary>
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

		/// <summary>
		/// Reprints the selected line. Unlike the other item instructions, it does not redraw.
		/// </summary>
		private void btnItemReprint_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
		}

		private void btnItemMarkSent_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.MarkSent(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnItemHoldTime_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.HoldTime(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnItemRepeat_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.Repeat(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Each item instruction below receives the order and the selected line, except MoveItem,
		/// which gets only the order. Each redraw follows its call.
		/// </summary>
		private void btnItemRegen_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.Regen(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnItemMoveItem_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.MoveItem(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnItemModify_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Reprints the whole order without redrawing. The order instructions below each redraw
		/// after their call.
		/// </summary>
		private void btnOrderReprint_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.Reprint(CurrentSalesOrder);
		}

		private void btnOrderMarkSent_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.MarkSent(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnOrderRepeat_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.Repeat(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnOrderHoldTime_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.HoldTime(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void gbOrder_Enter(object sender, EventArgs e)
		{

		}

		private void btnOrderTips_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.Tips(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// All current items are handed to AddItemList first, then the item list is printed for the
		/// order.
		/// </summary>
		private void BtnOrderPrintList_Click(object sender, EventArgs e)
		{
			BELVANIA.Instruction.Order.AddItemList(CurrentSalesOrder.Items);
			BELVANIA.Instruction.Order.PrintItemList(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

	}
}
