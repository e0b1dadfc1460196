/*
 * Handles the order-level and item-level buttons of the POS ordering screen. Every handler works
 * on CurrentSalesOrder or on App.POS.CurrentSelectedOrderDetailItem, hands the change to helpers
 * such as Commom, Item, Order or App.POS, and then redraws the order through
 * SalesOrderContainer.Display. SetHoldOrderButton works out the hold, print, split and pay button
 * states from the kitchen and hold flags, and stores a mode in the Tag of btnHoldOrder and btnHold
 * that later clicks read. The exit, send, delete, split and pay paths end by calling
 * App.POS.ExitPos and/or setting DialogResult, which closes the modal form and tells the caller
 * how it ended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using BELVANIA.Instruction;
using System.Drawing.Printing;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.ValnoLor;
using BELVANIA.POS;


namespace BELVANIA
{
	public partial class POSForm6 : Form
	{
		/// <summary>
		/// Walks the order items to decide the button states. A top-level item not yet sent to the
		/// kitchen counts by its own Hold flag. For a sent item, only the first unsent combo
		/// selection counts. PayUnCanBeUsed means an unsent, non-held item exists, and the outer
		/// loop stops at the first one. Example: A is sent and B is unsent and held, so UnHoldItem
		/// is true and PayUnCanBeUsed is false. The button then reads "UnHold Order" and print,
		/// split and pay are disabled.
		/// </summary>
		private void SetHoldOrderButton(SalesOrder order) {
			bool PayUnCanBeUsed = false;
			bool UnHoldItem = false;
			bool SendToKitchenItemHasBeenSelected = false;
			foreach (SalesOrderItem item in order.Items) {
				if (!item.FlagSentToKitchen) {
					if (item.Hold)
						UnHoldItem = item.Hold;
					else
						PayUnCanBeUsed = true;
					SendToKitchenItemHasBeenSelected = true;
				} else {
					foreach (SalesOrderItem comboItem in item.ComboSelectionItems) {
						if (!comboItem.FlagSentToKitchen) {
							if (comboItem.Hold)
								UnHoldItem = comboItem.Hold;
							else
								PayUnCanBeUsed = true;
							SendToKitchenItemHasBeenSelected = true;
							break;
						}
					}
				}
				if (PayUnCanBeUsed)
					break;
			}


			// Tag 0 puts the hold buttons in hold mode and Tag 1 puts them in unhold mode.
			// btnHold_Click reads btnHold.Tag the same way. The hold branch leaves btnHold.Tag as
			// it was.
			if (PayUnCanBeUsed) {
				btnHoldOrder.Tag = 0;
				btnHoldOrder.Enabled = true;
				btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
			} else if (UnHoldItem) {
				btnHold.Tag = 1;
				btnHoldOrder.Tag = 1;
				btnHoldOrder.Enabled = true;
				btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
			} else
				btnHoldOrder.Enabled = false;

			// Any unsent item, held or not, blocks printing, splitting and paying until it has
			// been sent.
			if ((SendToKitchenItemHasBeenSelected | PayUnCanBeUsed)) {
				btnPrint.Enabled = false;
				btnSplit.Enabled = false;
				btnPay.Enabled = false;
			} else {
				btnPrint.Enabled = true;
				// Splitting is allowed only when nothing has been settled yet, or when the order
				// is already split.
				btnSplit.Enabled = (order.Settlements != null && order.Settlements.Count == 0) || order.FlagSalesOrderSplitted;
				btnPay.Enabled = true;
			}

		}
		/// <summary>
		/// A null discount removes the order discount. The callers in this file always pass
		/// CurrentSalesOrder, so the recalculation and the redraw act on the same order that was
		/// changed and saved.
		/// </summary>
		private void ApplyDiscount(SalesOrder order, Discount discount) {
			if (order != null) {
				order.OrderDiscount = discount;
				CurrentSalesOrder.calculateDiscount();
				App.AppPos.SalesOrderSave(order);
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}
		/// <summary>
		/// With no current order, the screen just exits with OK. Otherwise the order counts as
		/// saved if it or any of its items was sent to the kitchen, or if it is Pending or Paid. A
		/// saved order needs the "Cancel Order" permission, or another user who authorizes it in
		/// FrmOperationAuth.
		/// </summary>
		private void btnDelOrder_Click(object sender, EventArgs e) {
			User lvuser = App.CurrentUser;
			if (CurrentSalesOrder == null) {
				App.POS.ExitPos(Obj, CurrentSalesOrder);
				DialogResult = DialogResult.OK;
				return;
			}
			//If the order has been sent to the kitchen then verify whether 
			//the user has the permission to delete the order
			bool OrderHasBeenSaved = false;
			if (CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == SalesOrderStatus.Pending || CurrentSalesOrder.Status == SalesOrderStatus.Paid) {
				OrderHasBeenSaved = true;
			} else {
				foreach (SalesOrderItem item in CurrentSalesOrder.Items) {
					if (item.FlagSentToKitchen) {
						OrderHasBeenSaved = true;
						break;
					}
				}
			}
			if (OrderHasBeenSaved) {
				if (!App.HasPermission("Cancel Order", PermissionType.Enabled)) {
					lvuser = FrmOperationAuth.GetUser("Cancel Order");
				}
				// A null user means the authorization dialog was cancelled or failed, so the
				// delete stops here.
				if (lvuser == null)
					return;
			}


			bool confirm = false;

			if (OrderHasBeenSaved)
				confirm = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
			else
				confirm = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
			if (confirm) {
				// The selection is cleared before the order goes away, so no later handler acts on
				// an item of a deleted order.
				App.POS.CurrentSelectedOrderDetailItem = null;
				App.POS.CurrentSelectedOrderDiscountItem = null;
				try {
					Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");

					bool result = false;
					if (App.FlagPrintCancellingOrder) {
						// With no printer mappings, the printer config form opens and the delete
						// is abandoned rather than run without a cancel slip.
						if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0) {
							App.PopPrinterConfigForm();
							return;
						}
						PrinterMapping pm = App.POS.PrinterMappings.Find(delegate (PrinterMapping space) { return space.LogicPrinter.PrinterType == PrinterType.Receipt; });
						CurrentSalesOrder.calculate();
						CurrentSalesOrder.ManageUser = lvuser;

						// A receipt time more than one day old is moved to now before the cancel
						// slip is printed.
						if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1)) {
							CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
						}
						CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;
						try {
							App.PrintEnginee.PrintByCancel(CurrentSalesOrder, pm);
							result = true;
						} catch (Exception printExp) {
							Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printExp.Message, "CancelOrder: ");
						}
					} else {
						result = true;
					}
					// If printing failed, the user must confirm once more. Declining keeps the
					// order.
					if (!result) {
						if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?"))) {
							return;
						}
					}
					App.POS p = new App.POS();
					// The order is deleted with the acting user (the authorizer when one was
					// asked), reason code 2 and the text "Cancel Order".
					p.SalesOrderDelete(CurrentSalesOrder, lvuser.Id, 2, "Cancel Order");
					// The audit dialog is shown only for orders that had already been saved, and
					// only when audit logging is on.
					if (App.AuditlogEnabled & OrderHasBeenSaved) {
						AuditLog.AuditLog audit = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, lvuser.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, new Guid(), CurrentSalesOrder.ShowTotalReceived);
						audit.ShowDialog();
						audit.Dispose();
					}


					// The order is cleared before ExitPos, so the exit is told there is no order
					// left.
					CurrentSalesOrder = null;
					App.POS.ExitPos(Obj, CurrentSalesOrder);
				} catch (Exception exp) {
					Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + exp.Message, "CancelOrder: ");
					// Even when the delete throws, the screen still exits and the form closes with
					// OK.
					App.POS.ExitPos(Obj, CurrentSalesOrder);
				}
				DialogResult = DialogResult.OK;
			}

		}

		/// <summary>
		/// The acting user comes from the "Discount Order" permission or from an authorizer. It is
		/// recorded as OrderDiscountUserID when a discount is applied.
		/// </summary>
		private void btnDiscountOrder_Click(object sender, EventArgs e) {
			User discountUser = App.CurrentUser;
			if (!App.HasPermission("Discount Order", PermissionType.Enabled)) {
				discountUser = FrmOperationAuth.GetUser("Discount Order");
			}
			if (discountUser == null)
				return;

			if (CurrentSalesOrder == null)
				return;

			if (CurrentSalesOrder.Status == SalesOrderStatus.Empty) {
				App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
				return;
			}


			// With no discount yet, one is added. With a discount already in place, the else
			// branch offers to remove it.
			if (CurrentSalesOrder.OrderDiscount == null) {
				// When prize discounts are configured, Order.GetPrizeDiscount handles the whole
				// action and the other discount dialogs are skipped.
				if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false)) {
					Order.GetPrizeDiscount(CurrentSalesOrder, discountUser.Id);
					return;
				}

				int discounttype = 0;

				// The choice between a normal discount (type 0) and a gift card discount is only
				// offered when both gift checkout and gift card discounts are enabled. Otherwise
				// type 0 is used.
				if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false)) {

					BELVANIA.Forms.POS.frmSelectDiscountType selectDiscountType = new BELVANIA.Forms.POS.frmSelectDiscountType();

					selectDiscountType.ShowDialog();
					discounttype = selectDiscountType.DiscountType;
				}
				if (discounttype == 0) {
					frmApplyDiscount frm = new frmApplyDiscount(CurrentSalesOrder);
					if (frm.ShowDialog() == DialogResult.OK) {
						Discount dis = frm.SelectedDiscount;
						if (dis != null) {
							CurrentSalesOrder.OrderDiscountUserID = discountUser.Id;
							ApplyDiscount(CurrentSalesOrder, dis);
						}
					}
					frm.Dispose();

					lblGiftCardDiscount.Text = string.Empty;
				} else {
					Dictionary<int, decimal> cardBalance = new Dictionary<int, decimal>();
					BELVANIA.Forms.POS.FormGiftCard buildGiftCard = new BELVANIA.Forms.POS.FormGiftCard(CurrentSalesOrder, cardBalance);
					buildGiftCard.Payment = CurrentSalesOrder.TotalReceivedAmount;
					buildGiftCard.Order = CurrentSalesOrder;
					if (buildGiftCard.ShowDialog() == DialogResult.OK) {
						// Only a positive DiscountID from the gift card form is looked up. The
						// label shows the card number and balance in currency format with two
						// decimals.
						if (buildGiftCard.DiscountID > 0) {
							Discount order = new Discount().Get(buildGiftCard.DiscountID);
							if (order != null) {
								lblGiftCardDiscount.Text = string.Format("{0}  {1}", buildGiftCard.CardNumber, buildGiftCard.GiftCardBalance.ToString("C2"));
								CurrentSalesOrder.OrderDiscountUserID = discountUser.Id;
								CurrentSalesOrder.GiftCardNumber = buildGiftCard.CardNumber;
								ApplyDiscount(CurrentSalesOrder, order);
							}
						}
					}
					buildGiftCard.Dispose();
				}
			} else {
				string message = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
				if (App.POSConfirm(message)) {
					// Removing the discount also clears who applied it and any gift card number
					// linked to it.
					CurrentSalesOrder.OrderDiscountUserID = 0;
					CurrentSalesOrder.GiftCardNumber = string.Empty;
					ApplyDiscount(CurrentSalesOrder, null);
					Commom.IsExitToFloorPlan = false;
					Item.IsAddNew = true;
					lblGiftCardDiscount.Text = string.Empty;
				}
				return;
			}
		}

		private void btnSendOrder_Click(object sender, EventArgs e) {
			try {
				// The cast succeeds only for mouse or touch clicks. For any other source, such as
				// the Enter key, it throws and the event goes to the number pad's Enter handler.
				MouseEventArgs me = (MouseEventArgs)(e);
			} catch {
				posNumberPad.btnEnter_Click(sender, e);
				return;
			}


			if (CurrentSalesOrder == null)
				return;

			// The button stays disabled while the send runs, so it cannot be sent twice. It is
			// enabled again only when the send fails or throws.
			btnSendOrder.Enabled = false;
			try {
				Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
				if (!Commom.Send(CurrentSalesOrder, true, true)) {
					btnSendOrder.Enabled = true;
					return;
				}
				Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSendOrder_Click");
				if (App.SendButtonMode == 1)//Send and Exit
				{
					App.POS.ExitPos(Obj, CurrentSalesOrder);
					DialogResult = DialogResult.OK;
				} else {
					try {
						// An error while redrawing after a successful send is only logged, because
						// the order was already sent.
						SalesOrderContainer.Display(CurrentSalesOrder);
					} catch (Exception ex) {
						Utility.WriteErrorLog(CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
					}
				}

			} catch (Exception exp) {
				Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + exp.Message, "SendOrder : ");
				btnSendOrder.Enabled = true;
				// The error is shown with the order id so the user can retry the send.
				App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
			}
		}

		private void btnPrint_Click(object sender, EventArgs e) {
			Utility.WriteLog("Start to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
			Obj.Print(CurrentSalesOrder, true);
			Utility.WriteLog("Finished to print customer receipt by OrderingPrintButton", "Ordering.POS.Print");
		}


		private void btnSplit_Click(object sender, EventArgs e) {
			// After the split dialog, the form closes with OK if there is no selected table or no
			// current order, or if the order is now fully settled. Otherwise the order is reloaded
			// into the container and pay is enabled.
			Obj.SplitBills(CurrentSalesOrder, true);

			if ((Obj.intelliObject.CurrentSelectTable != null && CurrentSalesOrder != null) == false ||
				(CurrentSalesOrder != null && CurrentSalesOrder.FlagOrderSettled)) {

				DialogResult = DialogResult.OK;
			}
			SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
			btnPay.Enabled = true;
		}

		private void btnPay_Click(object sender, EventArgs e) {
			// Runs checkout and then closes the form under the same conditions as the split
			// button. When the order stays open, the split button follows the same rule as in
			// SetHoldOrderButton.
			Obj.CheckOrder(CurrentSalesOrder, true, false);

			if ((Obj.intelliObject.CurrentSelectTable != null && CurrentSalesOrder != null) == false ||
				(CurrentSalesOrder != null && CurrentSalesOrder.FlagOrderSettled)) {

				DialogResult = DialogResult.OK;
			}
			try {
				if (CurrentSalesOrder != null && CurrentSalesOrder.Settlements != null) {
					this.btnSplit.Enabled = (CurrentSalesOrder.Settlements.Count == 0 || CurrentSalesOrder.FlagSalesOrderSplitted);
				}
			} catch { }
		}

		/// <summary>
		/// Adds a clone of the item to the given list, leaving the source item in place.
		/// </summary>
		private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items) {
			SalesOrderItem newItem = (item.Clone());
			items.Add(newItem);
		}

		private void sendToKitchenMonitor(SalesOrder order, Printer printer) {
			// 如果厨房显示器没有启用的话，直接返回.
			if (!Properties.Settings.Default.KitchenMonitorEnable) return;
			// If the printer related kitchen monitor does not support enable, return.
			if (!printer.FlagKitchenMonitorEnable) return;

			// 清除所有已送厨的菜
			for (int i = order.Items.Count - 1; i >= 0; i--) {
				// Walks the list from the end, so RemoveAt does not shift items that have not been
				// checked yet.
				if (order.Items[i].FlagSentToKitchen)
					order.Items.RemoveAt(i);
			}
		}
		/// <summary>
		/// Sets or, with null, removes a manual item discount. The discount user is
		/// App.CurrentUser, or 0 when removing. When a console terminal is reachable, the item is
		/// first updated with that terminal as Server, then updated again with the order's own
		/// server. After that the whole order is updated and redrawn.
		/// </summary>
		private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount) {
			item.LastUpdateTime = DateTime.Now;
			item.SetManualDiscount(discount);
			item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
			if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable) {
				item.Server = App.ConsoleTerminal.TerminalNumber;
				item.Update();
			}
			item.Server = order.Server;
			item.Update();
			new Order().Update(order);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		/// <summary>
		/// Sets the take-out flag on the item and, recursively, on every combo selection below it.
		/// Modifiers are left alone. The display is redrawn once for each recursive call.
		/// </summary>
		private void SetToGoFlag(SalesOrderItem item, bool isToGoItem) {
			item.FlagToGo = isToGoItem;
			foreach (SalesOrderItem combo in item.ComboSelectionItems) {
				SetToGoFlag(combo, isToGoItem);
			}
			SalesOrderContainer.Display(CurrentSalesOrder);
		}
		private void btnDeleteItem_Click(object sender, EventArgs e) {
			Commom.DeleteItem(CurrentSalesOrder);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnDiscountItem_Click(object sender, EventArgs e) {
			// Authenticate only approves the action. The discount user stored later is still
			// App.CurrentUser.
			if (!App.HasPermission("Discount Item", PermissionType.Enabled)) {
				if (!FrmOperationAuth.Authenticate("Discount Item")) {
					return;
				}
			}
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				// Combo parts and modifiers cannot carry their own manual discount. The product
				// must also allow discounts.
				if ((item.Type & ProductType.InCombo) == ProductType.InCombo) {
					App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
				} else if (item.FlagIsModifier) {
					App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
				} else if (item.RelatedProduct.FlagDiscountAllowed) {
					if (item.RelatedDiscount == null) {
						frmApplyDiscount frm = new frmApplyDiscount(item);

						if (frm.ShowDialog() == DialogResult.OK) {
							ApplyDiscount(CurrentSalesOrder, item, frm.SelectedDiscount);
							// After any item discount change, IsExitToFloorPlan is set to false
							// and IsAddNew to true, the same pair set when an order discount is
							// removed.
							Commom.IsExitToFloorPlan = false;
							Item.IsAddNew = true;
						}

						frm.Dispose();
					} else {

						string message = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
						if (App.POSConfirm(message)) {
							ApplyDiscount(CurrentSalesOrder, item, null);
							Commom.IsExitToFloorPlan = false;
							Item.IsAddNew = true;
						}
					}
				} else {
					App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
				}
			} else {
				App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
			}
		}

		private void btnRecall_Click(object sender, EventArgs e) {
			Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, Decimal.Zero);
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnToGo_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				if ((item.Type & ProductType.InCombo) == ProductType.InCombo) {
					App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsBelongToAComboPleaseReselectAnItem));
				} else if (item.FlagIsModifier) {
					App.POSInfo(Language.Get("TheSelectedItemIsAModifierPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsAModifierPleaseReselectAnItem));
				} else {
					// Marking an item as take-out happens at once. Removing the mark needs
					// confirmation.
					if (item.FlagToGo == false) {
						SetToGoFlag(item, true);
					} else {
						string message = Language.Get("TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure", Properties.Resources.TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure);
						if (App.POSConfirm(message)) {
							SetToGoFlag(item, false);
						}
					}
				}
			} else {
				App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
			}
		}

		private void btnHold_Click(object sender, EventArgs e) {
			// The Tag is set by SetHoldOrderButton or elsewhere. Tag 0 means hold, and any other
			// value means unhold.
			if (btnHold.Tag == null)
				return;
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;

			if (item == null) {
				return;
			} else {
				// Items already sent to the kitchen are never changed. The hold flag spreads to
				// combo selections, their modifiers and the item's own modifiers.
				if (!item.FlagSentToKitchen) {
					if (Convert.ToInt32(btnHold.Tag) == 0) {
						item.Hold = true;
						foreach (SalesOrderItem combo in item.ComboSelectionItems) {
							combo.Hold = true;
							foreach (SalesOrderItem modify in combo.ModifierItems) {
								modify.Hold = true;
							}
						}
						foreach (SalesOrderItem modifier in item.ModifierItems) {
							modifier.Hold = true;
						}
					} else {
						Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");
						item.Hold = false;
						foreach (SalesOrderItem combo in item.ComboSelectionItems) {
							combo.Hold = false;
							foreach (SalesOrderItem modify in combo.ModifierItems) {
								modify.Hold = false;
							}
						}
						foreach (SalesOrderItem modifier in item.ModifierItems) {
							modifier.Hold = false;
						}
					}
				}
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}

		private void btnMidifier_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;

			if (item != null) {
				// The edit is applied to the selected detail item, and then the order is redrawn.
				Item.Modify(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}

		private void btnEditItemQty_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				// The quantity, price and name are written back only when the dialog ends with OK
				// and reports a change.
				frmItemQty frm = new frmItemQty(item, true);
				if (frm.ShowDialog() == DialogResult.OK) {
					if (frm.DataChanged) {
						Commom.SetQtyAndPrice(CurrentSalesOrder, item, frm.NewQuantity, frm.NewPrice, frm.NewName);
						SalesOrderContainer.Display(CurrentSalesOrder);
					}
				}
				frm.Dispose();
			}
		}

		private void btnAdd_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				// Raises the quantity by one and keeps the current unit price. btnNuims_Click
				// lowers it by one the same way.
				Commom.SetQtyAndPrice(CurrentSalesOrder, item, item.Quantity + Decimal.One, item.UnitPrice, 0);
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}

		private void btnNuims_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				Commom.SetQtyAndPrice(CurrentSalesOrder, item, item.Quantity - Decimal.One, item.UnitPrice, 0);
				SalesOrderContainer.Display(CurrentSalesOrder);
			}
		}


		private void btnOption_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null) {
				try {
					// The item is linked to the current order before the option form opens. After
					// the options are applied, CalculateSelf reprices the item before the redraw.
					item.RelatedSalesOrder = CurrentSalesOrder;
					FrmItemOption2 frmOption = new FrmItemOption2(item);

					if (frmOption.ShowDialog() == DialogResult.OK) {
						item.SetItemOptions(frmOption.OptionItems);
						item.CalculateSelf();
						SalesOrderContainer.Display(CurrentSalesOrder);
					}

					frmOption.Dispose();
				} catch (Exception exp) {
					// Any error while editing options is shown to the user with an "Option"
					// prefix.
					App.POSError(Language.Get("Option", "Option") + ":" + exp.Message);
				}
			}
		}

		private void btnFinish_Click(object sender, EventArgs e) {
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item == null) {
				App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
				return;
			}
			// Removes the item from the kitchen monitor and marks it finished. The buttons are
			// refreshed only once the whole order is finished.
			App.RemoveItemFormKitchenMonitor(item);
			App.POS.SetFinishedFlag(item);
			if (CurrentSalesOrder.IsFinished) {
				SetButtonStatus(CurrentSalesOrder, null);
			}
		}

		private void btnPriority_Click(object sender, EventArgs e) {

			// Setting priority needs the permission or an authorization, and then a current order.
			if (!App.HasPermission("Set Item Priority", PermissionType.Enabled)) {
				if (!FrmOperationAuth.Authenticate("Set Item Priority")) {
					return;
				}
			}
			if (CurrentSalesOrder == null) {
				App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Properties.Resources.ThisTableHasNoSalesOrdersNow));
				return;
			}
			App.SetPriority(CurrentSalesOrder);
		}

		private void btnAbout_Click(object sender, EventArgs e) {
		}

		private void btnConfig_Click(object sender, EventArgs e) {
			App.PopPrinterConfigForm();
		}

		/// <summary>
		/// Exits the ordering screen. What happens depends on the dispatch mode, a net-sale order,
		/// App.ExitButtonMode and whether the order already exists in storage.
		/// </summary>
		private void btnLogout_Click(object sender, EventArgs e) {
			//Mouse click,touch
			try {
				MouseEventArgs me = (MouseEventArgs)(e);
			} catch {
				posNumberPad.btnEnter_Click(sender, e);
				return;
			}

			Utility.WriteLog("Start to exit ordering screen", "Ordering.POS.ExitButton");
			// In queue order display mode, only the sold-out state is saved and the form closes
			// with Cancel.
			if (App.OrderDispatchMode == DispatchMode.QueueOrderDisplay) {
				Commom.SaveSoldOut();
				DialogResult = DialogResult.Cancel;
				return;
			}
			if (CurrentSalesOrder != null && CurrentSalesOrder.FlagNetSale) {
				DialogResult = DialogResult.Cancel;
				return;
			} else {
				if (CurrentSalesOrder != null) {
					// Exit modes 1 and 2 exit without sending. Other modes send the order first
					// and stay on the screen if the send fails.
					if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2) {
						SalesOrder tmpOrder = new Business.SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);

						// A null lookup means the order was never stored, so it is dropped and
						// detached from the current table, after an optional warning.
						if (tmpOrder == null) {
							if (App.ExitWithoutSaveOrderWarningMessageEnabled) {
								if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
									return;
							}
							CurrentSalesOrder = null;
							if (App.CurrentTable != null) App.CurrentTable.Order = null;

						} else {
							tmpOrder.MultipleOrderNumber = App.MultOrderNumber;
							// Removes new items that are neither sent nor held, both from storage
							// and from the list. Held and sent items are kept. Example: with [A
							// sent, B new, C new, D held], B is removed at i=1 and C moves into
							// its place. i -= 1 makes the next pass look at index 1 again, so C is
							// removed too and D is kept.
							for (int i = 0; i < CurrentSalesOrder.Items.Count; i++) {
								SalesOrderItem item = CurrentSalesOrder.Items[i];
								if (!item.FlagSentToKitchen && !item.Hold) {
									Order.DeleteItemList(item);
									CurrentSalesOrder.Items.RemoveAt(i);
									i -= 1; // Resort the index.
								}
							}
						}
					} else {
						Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");

						if (!Commom.Send(CurrentSalesOrder, true, true))
							return;
					}
				} else {
					//两种情况会出现该值为true,例如:
					//1)在楼面图中,不选择桌号情况下,进行送单操作会出现该值为true.
					//2)在VIP独立拨号模式下,进入该模式后,不输入任何号码,按返回键.该值为true.
					Commom.IsExitToFloorPlan = true;
					Item.IsAddNew = false;
				}

				// Exit modes 2 and 4 return to the login screen, unless the exit goes to the floor
				// plan.
				if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && Commom.IsExitToFloorPlan == false) {
					App.IsExitToLogin = true;
				}
				App.POS.ExitPos(Obj, CurrentSalesOrder);
				//为了避免丢弃未送单的空单.
				if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0) {
					DialogResult = DialogResult.OK;
				} else {
					DialogResult = DialogResult.Cancel;
				}
			}
		}

		/// <summary>
		/// Asks whether the new items should be printed. The answer is passed on only through
		/// Commom.FlagSaveAndExit, which is set before Commom.Send runs. An OK answer leaves the
		/// flag as it was.
		/// </summary>
		private void btnSaveExit_Click(object sender, EventArgs e) {
			try {
				MouseEventArgs me = (MouseEventArgs)(e);
			} catch {
				posNumberPad.btnEnter_Click(sender, e);
				return;
			}

			if (App.OrderDispatchMode == DispatchMode.QueueOrderDisplay) {
				Commom.SaveSoldOut();
				DialogResult = DialogResult.Cancel;
				return;
			}
			if (CurrentSalesOrder != null) {
				InfoForm frmInfo = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
				if (frmInfo.ShowDialog() == DialogResult.Cancel) {
					Commom.FlagSaveAndExit = true;
				}
				frmInfo.Dispose();

				Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
				// If the send fails, the screen stays open and the table is kept.
				if (!Commom.Send(CurrentSalesOrder, true, true)) {
					return;
				}
				Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "btnSaveExit_Click");
			}
			App.POS.ExitPos(Obj, CurrentSalesOrder);

			// The current table is released once the order has been sent and the screen exited.
			if (App.CurrentTable != null) {
				App.CurrentTable = null;
			}
			DialogResult = DialogResult.OK;
		}

		private void btnOrderGuest_Click(object sender, EventArgs e) {
			// The guest count cannot be changed in order mode 3 or on an all-you-can-eat table.
			if (App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce)) {
				return;
			} else {
				// After the count is set, App.CustomerQuantity is copied onto the order, if there
				// is one, and shown.
				Commom.SetCustomerQuantity(CurrentSalesOrder, true);
				if (CurrentSalesOrder != null) {
					CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
				}
				ShowCustomer();
			}
		}

		/// <summary>
		/// A mouse click is passed to btnLogout_Click. Any exception thrown inside btnLogout_Click
		/// is also caught here and ends in the number pad's Enter handler.
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e) {
			try {
				MouseEventArgs me = (MouseEventArgs)(e);
				btnLogout_Click(sender, e);
			} catch {
				posNumberPad.btnEnter_Click(sender, e);
			}
		}

		private void btnUp_Click(object sender, EventArgs e) {
			// Moves the selection in the order list to the previous item. btnDown_Click moves it
			// to the next one.
			SalesOrderContainer.ForeItem();
		}

		private void btnDown_Click(object sender, EventArgs e) {
			SalesOrderContainer.NextItem();
		}

		private void btnOther_Click(object sender, EventArgs e) {
			// Toggles the extra button panel.
			pnlOther.Visible = !pnlOther.Visible;
			// in front of the menu panels, also of one whose window is made later (Mono stacks that one on top)
			pnlOther.BringToFront();
		}

		private void btnItemReprint_Click(object sender, EventArgs e) {
			// Reprints the selected item of the current order.
			Item.Reprint(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
		}
	}
}
