/*
 * Runs a customer-facing ordering screen built from category, product, related-product,
 * quick-order and order-list panels. On load it reads the customer's latest gift card balance and
 * reopens any order of theirs started within the last 120 minutes; otherwise it creates a new
 * order. The product panels raise ProductClick with the updated order, which replaces the shared
 * CurrentSalesOrder field and is redisplayed. The send button checks that the card can cover the
 * amount, sends the order, then settles it from bonus and gift balances through CheckOut.
 * SetButtonStatus enables or disables the item buttons from the selected item's state.
 */
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.QuickMeal
{
	public partial class POSFormCustomer : Form
	{
		#region Member fields

		/// <summary>
		/// The panels are created once in loadContentControls, which the constructor runs before
		/// the form loads.
		/// </summary>
		public Forms.Controls.CategoryPanel2 CategoryContainer;
		public Forms.Controls.ProductPanelCust ProductCustContainer;
		public Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;
		public Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
		public Forms.Controls.QuickOrder _QuickOrder;
		/// <summary>
		/// Stays null until POS_Load. After that, each ProductClick event replaces it with the
		/// order carried by the sender.
		/// </summary>
		private SalesOrder CurrentSalesOrder = null;
		/// <summary>
		/// A Windows Forms timer, so its ticks run on the UI thread. It is wired in the constructor
		/// but started only in POS_Load.
		/// </summary>
		private Timer timer = new Timer();
		/// <summary>
		/// Chooses the numbering mode in CheckNumber: 0 uses a ticket number, 1 uses a table, and
		/// any other value makes CheckNumber fail.
		/// </summary>
		private int _type = 0;
		public ValnoLor.frmValnoLor Obj;
		//QuickMeal专用的订单编号
		private string QuickMealOrderNumber = string.Empty;
		/// <summary>
		/// Ticket number kept as text. It is empty until InitTableNumber or CheckNumber draws one,
		/// and SetOrderNumber parses it into GuestCount.
		/// </summary>
		private string TBNUM = string.Empty;
		//外送地址
		private string TakeoutInfo = string.Empty;
		/// <summary>
		/// Passed to GetTicketNumber whenever a ticket number is drawn.
		/// </summary>
		private int _OrderType = 3;
		#endregion
		#region Constructors

		public POSFormCustomer(ValnoLor.frmValnoLor obj)
		{

			// Must run before loadContentControls, because that method adds the panels to
			// pnlCategory, pnlOrder and pnlProduct, which are created here.
			InitializeComponent();
			Obj = obj;
			loadContentControls();

			timer.Tick += new EventHandler(timer_Tick);
			// Created after the other panels. It is placed into the hidden pnlQO only in POS_Load.
			_QuickOrder = new Forms.Controls.QuickOrder();
			_QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);

		}

		#endregion

		private void POSForm5_KeyPress(object sender, KeyPressEventArgs e)
		{

		}

		#region Events Handlers
		/// <summary>
		/// 时间
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer_Tick(object sender, EventArgs e)
		{
			// With the 500 ms interval set in POS_Load, the displayed seconds lag real time by at
			// most half a second.
			lblNowTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}
		#endregion
		#region Events

		#region POS Form event handlers

		private void POS_Load(object sender, EventArgs e)
		{
			// The timer starts here, so the clock label keeps its designer text until the form
			// loads.
			timer.Interval = 500;
			timer.Enabled = true;

			//窗体显示位置
			this.Location = Screen.PrimaryScreen.Bounds.Location;
			// Centres the form horizontally on the primary screen using its current width. For
			// example, a 1280-pixel-wide screen and a 1024-pixel form give Left = 128.
			this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
			this.Size = new Size(1024, 768);

			//Components location and size
			pnlProduct.Location = new Point(398, 78);
			// These positions and sizes override the ones set in the designer.
			pnlCategory.Location = new Point(398, 433);

			pnlOrder.Top = 70;
			pnlOrder.Height = 590;

			//"快捷下单"面板
			pnlQO.Location = new Point(398, 70);
			pnlQO.Visible = false;
			// The quick-order panel starts hidden; btnQuickOrder_Click toggles it.
			pnlQO.Controls.Add(_QuickOrder);

			//popup form, the form will lost focus, but we need the F key to work
			//on this form. so refocus it again.
			this.Focus();


			// Resets app-wide ordering state so that nothing carries over from a previous order
			// into this session.
			BELVANIA.POS.Commom.IsExitToFloorPlan = true;
			Instruction.Item.IsAddNew = false;
			App.IsExitToLogin = false;
			lblOrderTime.Text = string.Empty;
			App.PrintNumber = 1;
			App.CustomerQuantity = 0;
			App.POS.CurrentSeatNumber = 1;
			CurrentSalesOrder = null;
			// The gift card and recent-order lookups run only when the console terminal's database
			// is reachable. Otherwise lblGiftCard.Tag stays null, which makes btnSendOrder_Click
			// treat the balance as zero.
			SqlServer Sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
			if (Sql.IsConn())
			{
				// Shows a zero balance in the current culture's currency format until a card row
				// is found.
				lblGiftCard.Text = 0.00m.ToString("C2");
				if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
				{
					#region 显示礼卡内余额
					// Picks the customer's non-deleted card with the highest GiftCardID.
					Sql.CmdText = string.Format(@"Select top 1 GiftCardBalance,BonusBalance,GiftCardID from dbo.GiftCard where FlagBeDeleted=0 and [CustomerID]=N'{0}' order by GiftCardID desc", App.CurrentDeliveryCustomer.ID);

					DataRow[] rows = Sql.GetRows();
					if (rows.Length > 0)
					{
						// A value that fails to parse leaves its balance at 0.
						double giftCardBalance = 0, BonusBalance = 0;
						double.TryParse(rows[0]["BonusBalance"].ToString(), out BonusBalance);
						double.TryParse(rows[0]["GiftCardBalance"].ToString(), out giftCardBalance);

						// Takes the currency symbol as the first character of a formatted zero.
						// For example, "$0.00" gives "$", and balances of 20 and 5.5 display as
						// "$25.5"; the sum itself is not currency-formatted.
						lblGiftCard.Text = string.Format("{0}{1}", 0.00m.ToString("C2").Substring(0, 1), giftCardBalance + BonusBalance);
						// btnSendOrder_Click reads this row again, as decimals, to check and
						// charge the balance.
						lblGiftCard.Tag = rows[0];
					}
					#endregion
				}
				#region PV:如果此客户在两个小时内有相同纪录，自动进入此订单,201-09-25
				// Stays empty when there is no delivery customer, so no earlier order is reopened.
				string str = string.Empty;
				if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
				{
					// Matches a non-deleted order for this customer whose start time is less than
					// 120 minutes ago.
					Sql.CmdText = String.Format(@"Select top 1 [SalesOrderID] from [dbo].[SalesOrder] where [FlagBeDeleted]=0 and [CustomerID]=N'{0}' and datediff(Minute,OrderStartDateTime,getdate())<120", App.CurrentDeliveryCustomer.ID);
					str = Sql.GetValue();
				}
				if (str.Length > 0)
				{
					CurrentSalesOrder = new SalesOrder().GetSalesOrderByID(str, App.ConsoleTerminal.TerminalNumber);
					// The reopened order is marked unsettled so that it can be charged again.
					CurrentSalesOrder.FlagOrderSettled = false;
					//读出会员的业务面额优惠券
					int discountID = CurrentSalesOrder.Customer.GetDiscountID();
					if (discountID > 0)
					{
						CurrentSalesOrder.DiscountID = discountID;
						CurrentSalesOrder.OrderDiscount = new Discount().Get(discountID);
						CurrentSalesOrder.calculateDiscount();
					}
					// Each panel is handed the reopened order so that later product clicks build
					// on it.
					CategoryContainer.RefreshOrder(CurrentSalesOrder);
					ProductCustContainer.RefreshOrder(CurrentSalesOrder);
					RelatedProductPaneContainer.RefreshOrder(CurrentSalesOrder);
					_QuickOrder.RefreshOrder(CurrentSalesOrder);
				}
				#endregion

			}
			// Runs whether or not the connection succeeded.
			Sql.Dispose();
			if (CurrentSalesOrder == null)
			{
				// Falls back to a new order for the current table when no recent order was found
				// or the database was unreachable.
				CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
			}
			_QuickOrder.RefreshOrder(CurrentSalesOrder);
			// For an order that already has items, the guest count is restored and the print
			// counter continues. For example, PrintNumber 2 becomes 3.
			if (CurrentSalesOrder.Items.Count > 0)
			{
				App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
				App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
				BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, false);
				App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
			}
			// Must run after CurrentSalesOrder is set, because ShowCustomer reads its Items.
			ShowCustomer();
			CategoryContainer.BindCategoryToButton();
			SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

			if (CurrentSalesOrder.Items.Count == 0)
			{
				// Passing a null order disables the item and send buttons for an empty order.
				SetButtonStatus(null, null);
			}
			this.Focus();
			// Runs last, so that the ticket number is applied to the order that was just set up.
			InitTableNumber();
		}
		/// <summary>
		/// Shared by the quick-order, related-product and product panels. The sender is either the
		/// updated order or an object array whose first element is that order. A null sender is
		/// ignored.
		/// </summary>
		private void QuickOrder_ProductClick(object sender, EventArgs e)
		{
			if (sender != null)
			{
				if (sender is object[])
				{
					CurrentSalesOrder = (sender as object[])[0] as SalesOrder;
				}
				else
				{
					CurrentSalesOrder = sender as SalesOrder;
				}
				SalesOrderContainer.DisplayNew(CurrentSalesOrder);
			}
		}


		private void btnQuickOrder_Click(object sender, EventArgs e)
		{
			// When the panel is opened, it is reinitialised and given the current order; closing
			// it only hides it.
			pnlQO.Visible = !pnlQO.Visible;
			if (pnlQO.Visible)
			{
				_QuickOrder.Init();
				_QuickOrder.RefreshOrder(CurrentSalesOrder);
			}
		}

		#endregion

		#region Buttons event handlers


		#endregion

		#endregion

		#region Private methods

		/// <summary>
		/// Both the category panel and the related-product panel are placed in pnlCategory.
		/// CurrentSalesOrder is still null when these panels are constructed.
		/// </summary>
		private void loadContentControls()
		{
			CategoryContainer = new Forms.Controls.CategoryPanel2(CurrentSalesOrder);
			pnlCategory.Controls.Add(CategoryContainer);

			SalesOrderContainer = new Forms.Controls.SalesOrderPanel2(Forms.Controls.OrderDisplayMode.Ordering);
			// The order list hides its own total.
			SalesOrderContainer.IsShowTotal = false;
			pnlOrder.Controls.Add(SalesOrderContainer);

			RelatedProductPaneContainer = new Forms.Controls.RelatedProductPanel(ref CurrentSalesOrder);
			pnlCategory.Controls.Add(RelatedProductPaneContainer);
			RelatedProductPaneContainer.ProductClick += QuickOrder_ProductClick;


			ProductCustContainer = new Forms.Controls.ProductPanelCust(ref CurrentSalesOrder);
			pnlProduct.Controls.Add(ProductCustContainer);
			ProductCustContainer.ProductClick += new EventHandler(QuickOrder_ProductClick);

		}

		#region 尺寸不够时，改变字体

		public void SetTotal(decimal total)
		{
			// The currency symbol is taken from the first character of the formatted total,
			// followed by the total as a double. For example, 12.50 becomes "$12.5".
			string totalText = total.ToString("c2").Substring(0, 1) + Convert.ToDouble(total);
			lblTotal.Text = totalText;
			float w = lblTotal.Text.Length;
			float baseSize = 26;
			float baseW = 6;
			if (w < baseW)
			{
				lblTotal.Font = new Font(this.Font.FontFamily, baseSize, FontStyle.Bold);
			}
			else
			{
				// Shrinks the font by 2 points for each character beyond 6. For example,
				// "$1234.56" has 8 characters and gives 26 − 2 × 2 = 22 points; anything shorter
				// than 6 characters stays at 26.
				lblTotal.Font = new Font(this.Font.FontFamily, baseSize - (w - baseW) * 2, FontStyle.Bold);
			}
		}
		#endregion

		public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
		{
			// btnBarExit gets its colours reset here but is never disabled by this method.
			Namtuk.MyCommandButtonNET[] btns = new Namtuk.MyCommandButtonNET[] { btnEditItemQty, btnSendOrder, btnOption, btnDeleteItem, btnBarExit };
			for (int i = 0; i < btns.Length; i++)
			{
				btns[i].BackColor = Color.DarkKhaki;
				btns[i].BackColorDisabled = Color.PaleGoldenrod;
			}
			// A null order disables every item button and the send button.
			if (order == null)
			{
				btnDeleteItem.Enabled = false;
				btnEditItemQty.Enabled = false;
				btnOption.Enabled = false;
				btnSendOrder.Enabled = false;
				ShowCustomer();
				return;
			}
			App.CustomerQuantity = order.NumberOfPeople;
			ShowCustomer();
			// Net-sale orders cannot be edited or sent from this screen.
			if (order.FlagNetSale)
			{
				btnDeleteItem.Enabled = false;
				btnEditItemQty.Enabled = false;
				btnOption.Enabled = false;
				btnSendOrder.Enabled = false;
			}
			else
			{
				if (orderItem != null && !orderItem.FlagBeDeleted)
				{
					string holdtime = string.Empty;
					// For a held item, looks up the earliest print time, either from an
					// order-level hold (HoldType 1) for CurrentSalesOrder or an item-level hold
					// (HoldType 0) for this item. The pooled connection is closed before the rows
					// are read.
					if (orderItem.Hold)
					{
						SqlServer Sql = new SqlServer();
						SqlConnection Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
						if (Connection != null)
						{
							Sql.Connection = Connection;
							Sql.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
							Sql.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
							Sql.Param("@ItemGuid", orderItem.GUID);
							DataRow[] rows = Sql.GetRows();
							BELVANIA.ConnectionPool.ConnectionPool.Close(Connection);
							if (rows.Length > 0)
							{
								holdtime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(rows[0][0]).ToLongTimeString());
							}
						}
					}
					// Users that cannot be found leave their part of the label blank.
					string user = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName) : "";
					string server = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName) : "";
					lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), user, server, holdtime);
					// For both sent and unsent items, delete ends up enabled only for items that
					// are not combo parts and not modifiers. Options are allowed only for items
					// not yet sent to the kitchen.
					if (orderItem.FlagSentToKitchen)
					{
						btnDeleteItem.Enabled = false;
						btnOption.Enabled = false;
						// The OR test is true only when the InCombo bit is not already set in
						// Type, so it detects items that are not part of a combo.
						if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
						{
							btnDeleteItem.Enabled = true;
						}
						else
						{
							btnDeleteItem.Enabled = false;
						}
					}
					else
					{
						btnDeleteItem.Enabled = false;
						btnOption.Enabled = true;
						if (!orderItem.FlagIsModifier)
						{
							if ((orderItem.Type | ProductType.InCombo) != orderItem.Type)
							{
								btnDeleteItem.Enabled = true;
							}
							else
							{
								btnDeleteItem.Enabled = false;
							}
						}
						else
						{
							btnDeleteItem.Enabled = false;
						}
					}
					// Quantity editing follows the same rule: no combo parts and no modifiers.
					if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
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
					btnOption.Enabled = false;
					btnDeleteItem.Enabled = false;
					btnEditItemQty.Enabled = false;
				}
				#region
				// Send stays enabled while any item, or any combo selection under a sent item, is
				// still unsent or on hold.
				bool isHold = false;
				foreach (SalesOrderItem oi in order.Items)
				{
					if (!oi.FlagSentToKitchen || oi.Hold)
					{
						isHold = true;
						break;
					}
					else
					{
						foreach (SalesOrderItem osi in oi.ComboSelectionItems)
						{
							if (!osi.FlagSentToKitchen || osi.Hold)
							{
								isHold = true;
								break;
							}
						}
					}
				}
				if (isHold)
				{
					btnSendOrder.Enabled = true;
				}
				else
				{
					btnSendOrder.Enabled = false;
				}
				#endregion
			}
		}

		/// <summary>
		/// Stores the discount, recalculates it on CurrentSalesOrder, saves the order, and then
		/// redisplays it.
		/// </summary>
		private void ApplyDiscount(SalesOrder order, Discount discount)
		{
			if (order != null)
			{
				order.OrderDiscount = discount;
				CurrentSalesOrder.calculateDiscount();
				new App.POS().SalesOrderSave(order);

				//更新
				SalesOrderContainer.Display(CurrentSalesOrder);

			}
		}

		private void btnSendOrder_Click(object sender, EventArgs e)
		{
			MouseEventArgs mev;
			try
			{
				// A click that does not come with MouseEventArgs fails the cast, and the handler
				// returns without sending.
				mev = (MouseEventArgs)e;
			}
			catch
			{
				return;
			}

			// Deducts what earlier settlements already received. For example, a total of 50 with a
			// 10 settlement leaves 40 to charge.
			decimal TotalReceivedAmount = CurrentSalesOrder.ShowTotalReceived;
			if (CurrentSalesOrder.Settlements != null && CurrentSalesOrder.Settlements.Count > 0)
			{
				foreach (Settlement s in CurrentSalesOrder.Settlements)
				{
					TotalReceivedAmount -= s.ReceivedAmount;
				}
			}

			DataRow row = lblGiftCard.Tag as DataRow;
			decimal giftCardBalance = 0;
			decimal BonusBalance = 0;
			int giftCardID = 0;
			// Without the row saved by POS_Load, both balances stay at 0, so any positive amount
			// is refused.
			if (row != null)
			{
				int.TryParse(row["GiftCardID"].ToString(), out giftCardID);
				decimal.TryParse(row["GiftCardBalance"].ToString(), out giftCardBalance);
				decimal.TryParse(row["BonusBalance"].ToString(), out BonusBalance);
			}
			// Bonus and gift balance are pooled. For example, 30 + 15 = 45 covers 40.
			if (giftCardBalance + BonusBalance < TotalReceivedAmount)
			{
				App.POSInfo("卡上余额不足支付本次交易，请先充值....");
				btnSendOrder.Enabled = true;
				return;
			}

			//首先保存数据......
			if (!BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
			{
				App.POSError("数据传送失败！请重试....");
				btnSendOrder.Enabled = true;
				return;
			}

			if (!CheckOut(TotalReceivedAmount, giftCardBalance, BonusBalance, giftCardID))
			{
				App.POSError("扣款失败！请重试....");
				btnSendOrder.Enabled = true;
				return;
			}

			// Closes the modal form with OK only after both sending and settling have succeeded.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Charges bonus first and then the gift balance, with each part capped by what remains.
		/// For example, with 40 due and 15 bonus, it makes a bonus settlement of 15 and a gift
		/// settlement of 25. Each settlement is saved and then recorded as a negative card
		/// transaction. The method returns false at the first failure, before the order's
		/// Settlements list is touched.
		/// </summary>
		private bool CheckOut(decimal TotalReceivedAmount, decimal GiftCardBalance, decimal BonusBalance, int GiftCardID)
		{
			decimal bonus = 0;
			List<Settlement> list = new List<Settlement>();
			//优先使用积分
			if (BonusBalance > 0)
			{
				bonus = Math.Min(BonusBalance, TotalReceivedAmount);
				Settlement ss = App.AppPos.MakeSettlement((int)SettlementTypeEnum.Bonus, CurrentSalesOrder, bonus, bonus);
				ss.SettlementDateTime = App.POS.GetSettlementDatetime(CurrentSalesOrder);
				ss.GiftCardID = GiftCardID;
				list.Add(ss);
				if (ss.Save(App.ConsoleTerminal.TerminalNumber))
				{
					if (BELVANIA.Business.GiftCard.Function.AddTransaction(ss.GiftCardID, App.CurrentUser.Id, CurrentSalesOrder.Customer.ID, 1, -bonus, CurrentSalesOrder.Id))
					{ }
					else { return false; }
				}
				else { return false; }
			}
			// A gift settlement is made only if the bonus did not cover the whole amount.
			if (TotalReceivedAmount > bonus)
			{
				decimal balance = Math.Min(GiftCardBalance, TotalReceivedAmount - bonus);
				Settlement s = App.AppPos.MakeSettlement((int)SettlementTypeEnum.Gift, CurrentSalesOrder, balance, balance);
				s.SettlementDateTime = App.POS.GetSettlementDatetime(CurrentSalesOrder);
				s.GiftCardID = GiftCardID;

				list.Add(s);
				if (s.Save(App.ConsoleTerminal.TerminalNumber))
				{
					if (BELVANIA.Business.GiftCard.Function.AddTransaction(s.GiftCardID, App.CurrentUser.Id, CurrentSalesOrder.Customer.ID, 1, -balance, CurrentSalesOrder.Id))
					{ }
					else
						return false;
				}
				else { return false; }
			}
			// New settlements are appended to any existing ones, so checkout sees every settlement
			// together.
			if (CurrentSalesOrder.Settlements != null)
			{
				CurrentSalesOrder.Settlements.AddRange(list);
			}
			else
			{
				CurrentSalesOrder.Settlements = list;
			}
			if (!App.AppPos.SalesOrderCheckOut(CurrentSalesOrder, CurrentSalesOrder.Settlements))
			{
				App.POSError("数据无法保存，结帐失败！请重试!");
				return false;
			}
			else
			{
				// Printing is on unless the configuration turns it off.
				if (AppConfiguration.GetValue("CheckOutPrint", true))
				{
					BELVANIA.PrintEnginee.PrinterMapping printerMapping = App.GetCheckOutPrinter();
					App.PrintEnginee.PrintByCheckOut(CurrentSalesOrder, CurrentSalesOrder.Settlements, printerMapping);
				}

				// Any exception in the SMS step is swallowed, so a completed checkout still
				// returns true. The balance sent is the pooled balance minus the charge; for
				// example, 45 − 40 = 5.
				if (App.WebService_Register.FlagSms)
				{
					try
					{
						Customer customer = CurrentSalesOrder.Customer;
						if (customer != null && customer.ID != Guid.Empty)
						{
							string mobile = customer.GetMobile();
							if (mobile.Length > 0)
							{
								Dictionary<string, string> dictionary = new Dictionary<string, string>();
								dictionary.Add("顾客", CurrentSalesOrder.Customer.FullName);
								dictionary.Add("卡号", CurrentSalesOrder.Customer.CardNumber);
								dictionary.Add("金额", TotalReceivedAmount.ToString("C2"));
								dictionary.Add("余额", (BonusBalance + GiftCardBalance - TotalReceivedAmount).ToString("C2"));
								App.BridaVo.SendSms(mobile, "Customer.GiftCard.Expense", dictionary);
							}
						}
					}
					catch { }
				}
			}
			return true;
		}

		private void CloneItems(SalesOrderItem item, List<SalesOrderItem> items)
		{
			SalesOrderItem i = item.Clone();
			items.Add(i);
		}

		/// <summary>
		/// DiscountUserID is 0 when the discount is cleared. When the console terminal is
		/// connectable, the item is first updated there, and then updated again against the order's
		/// own server.
		/// </summary>
		private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
		{
			item.LastUpdateTime = DateTime.Now;
			item.SetManualDiscount(discount);
			item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
			if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
			{
				item.Server = App.ConsoleTerminal.TerminalNumber;
				item.Update();
			}
			item.Server = order.Server;
			item.Update();
			new BELVANIA.Instruction.Order().Update(order);
			//更新
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		/// <summary>
		/// Applies the flag recursively to every combo selection and redisplays the order after
		/// each item.
		/// </summary>
		private void SetToGoFlag(SalesOrderItem item, bool isToGoItem)
		{
			item.FlagToGo = isToGoItem;
			foreach (SalesOrderItem si in item.ComboSelectionItems)
			{
				SetToGoFlag(si, isToGoItem);
			}
			//更新
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnDeleteItem_Click(object sender, EventArgs e)
		{
			// Deletes from CurrentSalesOrder, then redraws the list.
			BELVANIA.POS.Commom.DeleteItem(CurrentSalesOrder);
			//更新
			SalesOrderContainer.Display(CurrentSalesOrder);
		}

		private void btnEditItemQty_Click(object sender, EventArgs e)
		{
			// Acts on the item selected in the order list. Nothing happens when no item is
			// selected.
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			if (item != null)
			{
				frmItemQty form = new frmItemQty(item, true);
				// Changes are applied only when the dialog returns OK and reports changed data;
				// the form is disposed in either case.
				if (form.ShowDialog() == DialogResult.OK && form.DataChanged)
				{
					BELVANIA.POS.Commom.SetQtyAndPrice(CurrentSalesOrder, item, form.NewQuantity, form.NewPrice, form.NewName);
					SalesOrderContainer.Display(CurrentSalesOrder);
				}
				form.Dispose();
			}
		}

		private void btnOption_Click(object sender, EventArgs e)
		{
			SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
			// Options are locked once an item is sent to the kitchen, matching the button rule in
			// SetButtonStatus.
			if (item != null && item.FlagSentToKitchen)
				return;
			if (item != null)
			{
				try
				{
					// The dialog receives the item with its order attached. Any exception is shown
					// as an error instead of propagating.
					item.RelatedSalesOrder = CurrentSalesOrder;
					FrmItemOption2 fr = new FrmItemOption2(item);
					if (fr.ShowDialog() == DialogResult.OK)
					{
						item.SetItemOptions(fr.OptionItems);
						item.CalculateSelf();


						//更新口味
						SalesOrderContainer.Display(CurrentSalesOrder);

					}
					fr.Dispose();
				}
				catch (Exception ex)
				{
					App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
				}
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
		public void ShowCustomer()
		{
			// When the order has items, its own customer is preferred over the delivery customer.
			// For an empty order, only the delivery customer is used. Otherwise the localized word
			// "Customer" is shown.
			string CustomerName = Language.Get("Customer", "Customer");
			if (CurrentSalesOrder.Items.Count > 0)
			{
				if (CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty)
				{
					CustomerName = CurrentSalesOrder.Customer.FullName;
				}
				else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
				{ CustomerName = App.CurrentDeliveryCustomer.FullName; }

			}
			else
			{
				if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
				{ CustomerName = App.CurrentDeliveryCustomer.FullName; }
			}
			LblCustomer.Text = CustomerName;
		}
		#endregion

		private void NewOrder()
		{
			btnTakeOut.BackColor = Color.Empty;
			TakeoutInfo = string.Empty;
			// Starts with a blank customer whose ID is Guid.Empty, so ShowCustomer falls back to
			// the default label.
			App.CurrentDeliveryCustomer = new Customer().NewCustomer(Guid.Empty);
			SalesOrder order = App.AppPos.SalesOrderCreate(App.CurrentTable);
			CurrentSalesOrder = order;
			order.Customer = App.CurrentDeliveryCustomer;
			order.CustomerID = App.CurrentDeliveryCustomer.ID;
			CategoryContainer.RefreshOrder(order);
			ProductCustContainer.RefreshOrder(order);
			RelatedProductPaneContainer.RefreshOrder(order);
			SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
			// Passing a null item disables the item buttons while the send state is recomputed for
			// the new order.
			SetButtonStatus(CurrentSalesOrder, null);
			_QuickOrder.RefreshOrder(CurrentSalesOrder);
		}

		/// <summary>
		/// True when at least one non-deleted item has been sent to the kitchen.
		/// </summary>
		private bool IsSent()
		{
			bool IsSent = false;
			foreach (SalesOrderItem item in CurrentSalesOrder.Items)
			{
				if (!item.FlagBeDeleted)
				{
					if (item.FlagSentToKitchen)
					{
						IsSent = true;
						break;
					}
				}
			}
			return IsSent;
		}

		/// <summary>
		/// True only when the non-deleted items include both sent and unsent ones.
		/// </summary>
		private bool IsAddNewItem()
		{
			bool IsSent = false;
			bool mts = false;
			bool test = false;
			foreach (SalesOrderItem item in CurrentSalesOrder.Items)
			{
				if (!item.FlagBeDeleted)
				{
					if (item.FlagSentToKitchen)
						mts = true;
					else
						test = true;
					if (mts && test)
					{
						IsSent = true;
						break;
					}
				}
			}
			return IsSent;
		}

		private void SetOrderNumber()
		{
			// Only an order with items takes the ticket number, stored as GuestCount with the
			// table cleared. The current table is reset in every case, so ShowTableNumber
			// afterwards finds no table.
			if (CurrentSalesOrder.Items.Count > 0)
			{
				if (TBNUM.Length > 0)
				{
					CurrentSalesOrder.GuestCount = Convert.ToInt32(TBNUM);
					CurrentSalesOrder.TableID = 0;
				}
			}
			App.CurrentTable.Id = 0;
			App.CurrentTable.Name = string.Empty;
			ShowTableNumber();
		}


		private void SetTableNumber()
		{
			// Copies the current table onto the order and zeroes GuestCount, the opposite of
			// SetOrderNumber.
			if (CurrentSalesOrder.Items.Count > 0)
			{
				if (App.CurrentTable != null && App.CurrentTable.Id > 0)
				{
					CurrentSalesOrder.GuestCount = 0;
					CurrentSalesOrder.TableID = App.CurrentTable.Id;
					CurrentSalesOrder.RelatedTable = App.CurrentTable;
				}
			}
			ShowTableNumber();
		}

		private BELVANIA.Business.Terminal GetTerminal()
		{
			// Returns null when no take-out terminal exists, or when it is unreachable, in which
			// case an error is shown.
			Terminal server = App.MultipleEngine.GetTakeOutTerminal();
			if (server == null)
			{
				return null;
			}
			else if (!server.Connectable)
			{
				App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), server.TerminalNumber));
				return null;
			}
			return server;
		}

		private int GetOrderNumber()
		{
			// Returns 0 when no terminal is available. Otherwise it stores the drawn ticket in
			// App.CurrentTake Out and returns its number.
			Terminal server = GetTerminal();
			if (server == null)
			{
				return 0;
			}
			TakeOutBusiness business = new TakeOutBusiness();
			business.ConnectString = server.TerminalNumber;
			App.CurrentTakeOut = business.GetTicketNumber(_OrderType);
			return App.CurrentTakeOut.TicketNumber;
		}

		private bool CheckNumber()
		{
			if (_type == 0)
			{
				// Prefixes "0" so that an empty TBNUM parses to 0 and triggers a new draw, while
				// "12" parses as 012 = 12.
				int iNum = Convert.ToInt32(string.Format("0{0}", TBNUM));
				if (iNum < 1)
				{
					TBNUM = GetOrderNumber().ToString();
					SetOrderNumber();
					return true;
				}
				else
				{
					if (iNum != CurrentSalesOrder.GuestCount)
					{
						SetOrderNumber();
					}
					return true;
				}
			}
			else if (_type == 1)
			{
				// In table mode, a table is requested only when the order has none. A table
				// holding a different order is rejected and the current table id is cleared.
				if (CurrentSalesOrder.TableID < 1)
				{
					TableOrderList obj = new TableOrderList();
					if (obj.ShowDialog() == DialogResult.OK)
					{
						Table temp = obj.SelectTable;
						if (temp != null)
						{
							App.CurrentTable = temp;
							if (temp.Order != null)
							{
								if (temp.Order.Id != this.CurrentSalesOrder.Id)
								{
									App.CurrentTable.Id = 0;
									App.POSInfo("此台已有订单,请选别的台！");
									return false;
								}
							}
						}
					}
					else
						return false;
				}
				SetTableNumber();
				return true;
			}
			else
				return false;
		}

		private void ShowTableNumber()
		{
			// When a table is set and the order has items, the table id is copied onto the order.
			string OrderNumber = App.CurrentTable.Id > 0 ? App.CurrentTable.Name : string.Empty;
			if (App.CurrentTable.Id > 0)
			{
				if (CurrentSalesOrder.Items.Count > 0)
				{
					CurrentSalesOrder.TableID = App.CurrentTable.Id;
				}
			}
		}

		private void InitTableNumber()
		{
			// A new number is drawn only when automatic numbering is on.
			if (BELVANIA.Business.AppConfiguration.GetValue("QuickMealAutoOrderNumber", true))
			{
				// A draw happens only while TBNUM is empty. A failed draw stores "0", which is not
				// empty, so later loads do not draw again.
				if (TBNUM.Length < 1)
				{
					TBNUM = GetOrderNumber().ToString();

				}
			}
			// Forces ticket-number mode and applies the number before the order list is refreshed.
			_type = 0;
			SetOrderNumber();
			SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
		}

		private void btnBarExit_Click(object sender, EventArgs e)
		{
			// Exiting returns the same OK result as a successful send.
			this.DialogResult = DialogResult.OK;
		}
	}
}
