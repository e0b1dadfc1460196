/*
 * Runs an ordering screen for one sales order. The constructor builds category, product,
 * related-product and order panels around that order, and POS_Load sizes the window, resets shared
 * App counters and shows the order. A half-second timer keeps the clock current and, when
 * App.PrintHoldTimeOrderID is set, reloads the sent and hold flags from the database. A click in
 * either product panel hands back an updated order, which the form stores and redisplays.
 * SetButtonStatus, together with SetHoldOrderButton, decides which order and item buttons are
 * usable from the order's state and the selected item. The CurrentSalesOrder field is the state
 * all of these share.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using System.Linq;
using BELVANIA.Model;
using BELVANIA.POS;
using BELVANIA.Data;

namespace BELVANIA
{
	public partial class POSForm5 : Form
	{
        /// <summary>
        /// 当前保存的订单
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
		/// <summary>
		/// 保存当前订单的状态
		/// 如果点击了订单菜单里的 “send” 那么 IsSend 为真，否则为假
		/// </summary>
		private bool IsSend = false;
		/// <summary>
		/// 时钟
		/// </summary>
		private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// 订单类型
		/// </summary>
		private int _OrderType = 3;
		/// <summary>
		/// 外卖的数据类
		/// </summary>
		private TakeOutModel CurrentTakeOut = null;
	
		/// <summary>
		/// posNumberPad and the four panel fields below are created in code by loadContentControls,
		/// not laid out with the other controls. Obj keeps the frmValnoLor passed to the
		/// constructor.
		/// </summary>
		public Forms.Controls.POSNumPad4 posNumberPad;
		public Forms.Controls.CategoryPanel2 CategoryContainer;
		public Forms.Controls.ProductPanelCust ProductCustContainer;
		public Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;
		public Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
		public BELVANIA.ValnoLor.frmValnoLor Obj;

		private System.Windows.Forms.Panel pnlTable;
		private System.Windows.Forms.Panel pnlCategory;
		private System.Windows.Forms.Panel pnlProduct;
		private System.Windows.Forms.Panel pnlOrder;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblOrderTime;
		private System.Windows.Forms.Label lblTerminalName;
		private System.Windows.Forms.Label lblNowTime;
		private Namtuk.MyCommandButtonNET myCommandButtonNET1;
		private Namtuk.MyCommandButtonNET btnEditItemQty;
		private Namtuk.MyCommandButtonNET btnSendOrder;
		private Namtuk.MyCommandButtonNET btnRecipes;
		private Namtuk.MyCommandButtonNET btnDelOrder;
		private Namtuk.MyCommandButtonNET btnOption;
		private Namtuk.MyCommandButtonNET btnHold;
		private Namtuk.MyCommandButtonNET btnDeleteItem;
		private Namtuk.MyCommandButtonNET btnModifier;
		private Namtuk.MyCommandButtonNET btnBarPrint;
		private Namtuk.MyCommandButtonNET btnBarExit;
		private Namtuk.MyCommandButtonNET btnOther;
		private Namtuk.MyCommandButtonNET btnBarPay;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.Panel pnlTotal;
		private System.Windows.Forms.Panel pnlOther;
		private System.Windows.Forms.GroupBox gbOrder;
		private System.Windows.Forms.GroupBox gbItem;
		private Namtuk.MyCommandButtonNET btnItemRegen;
		private Namtuk.MyCommandButtonNET btnItemMarkSent;
		private Namtuk.MyCommandButtonNET btnItemHoldTime;
		private Namtuk.MyCommandButtonNET btnItemReprint;
		private Namtuk.MyCommandButtonNET btnItemRepeat;
		private Namtuk.MyCommandButtonNET btnOrderMarkSent;
		private Namtuk.MyCommandButtonNET btnOrderHoldTime;
		private Namtuk.MyCommandButtonNET btnOrderReprint;
		private Namtuk.MyCommandButtonNET btnOrderRepeat;
		private Namtuk.MyCommandButtonNET btnItemMoveItem;
		private Namtuk.MyCommandButtonNET btnOrderChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderTips;
		private Namtuk.MyCommandButtonNET BtnOrderPrintList;
		private Namtuk.MyCommandButtonNET BtnCustomers;
		private System.Windows.Forms.Label LblCustomer;
		private Namtuk.MyCommandButtonNET btnHoldOrder;
		private Namtuk.MyCommandButtonNET btnOrderAddNew;
		private Namtuk.MyCommandButtonNET btnOrderPriority;
		private Namtuk.MyCommandButtonNET btnOrderChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderGuest;
		private Namtuk.MyCommandButtonNET btnService;
		private Namtuk.MyCommandButtonNET btnMergeTable;
		private Namtuk.MyCommandButtonNET btnMoveTable;
		private Namtuk.MyCommandButtonNET btnChangeSeat;
		private Namtuk.MyCommandButtonNET btnLanguage;
		private Namtuk.MyCommandButtonNET btnDiscountOrder;
		private Namtuk.MyCommandButtonNET btnDiscountItem;
		private Namtuk.MyCommandButtonNET btnSplit;
		private Namtuk.MyCommandButtonNET btnChangeServer;
		private System.Windows.Forms.Label lblBarTabName;
		private Namtuk.MyCommandButtonNET btnOrderAddRound;
		private System.Windows.Forms.Label lblPrint;
		private Namtuk.MyCommandButtonNET btnFunc;
		private Namtuk.MyCommandButtonNET btnOpenItem;
		private System.Windows.Forms.Label lblGuest;
		private Namtuk.MyCommandButtonNET btnQuickOrder;
		private System.Windows.Forms.Panel pnlQO;
		private Forms.Controls.QuickOrder QuickOrder;
		private System.ComponentModel.IContainer components = null;

        #region button status

        /// <summary>
        /// Enables or disables every order-level and item-level button from the order and the
        /// selected item. A null order disables the whole list of buttons. A net-sale order gets
        /// only order deletion among the buttons it sets. Any other order is judged button by
        /// button. It also refreshes the customer display and the selected-item caption in
        /// lblOrderTime. Many assignments set a button only in some branches, so the rest keep
        /// whatever state an earlier call left them in.
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            // The printed marker is hidden first and only shown again further down, when the order
            // has items and its checkout status carries the print mark.
            this.lblPrint.Visible = false;
            if (order == null)
            {
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;

                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnBarPrint.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;
                btnSplit.Enabled = false;
                btnBarPay.Enabled = false;
                btnItemReprint.Enabled = false;
                btnItemRepeat.Enabled = false;
                btnItemRegen.Enabled = false;
                btnItemMarkSent.Enabled = false;
                btnItemHoldTime.Enabled = false;
                btnItemMoveItem.Enabled = false;
                btnItemChangeUser.Enabled = false;
                btnItemChangeServer.Enabled = false;
                btnOrderChangeUser.Enabled = false;
                btnOrderChangeServer.Enabled = false;
                btnOrderHoldTime.Enabled = false;
                btnOrderMarkSent.Enabled = false;
                btnOrderRepeat.Enabled = false;
                btnOrderReprint.Enabled = false;
                BtnOrderPrintList.Enabled = false;
                btnHoldOrder.Enabled = false;
                btnOrderAddNew.Enabled = false;
                ShowCustomer();
            }
            else
            {
                // Copies the order's head count into the shared App value before ShowCustomer, so
                // the customer label reflects this order rather than a previous one.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();

                if (order.FlagNetSale)
                {
                    btnDelOrder.Enabled = true;
                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;
                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;
                    btnSplit.Enabled = false;
                    btnHoldOrder.Enabled = false;
                    btnItemReprint.Enabled = false;
                    btnItemRepeat.Enabled = false;
                    btnItemRegen.Enabled = false;
                    btnItemMarkSent.Enabled = false;
                    btnItemHoldTime.Enabled = false;
                    btnItemMoveItem.Enabled = false;
                    btnItemChangeUser.Enabled = false;
                    btnItemChangeServer.Enabled = false;
                    btnOrderChangeUser.Enabled = false;
                    btnOrderChangeServer.Enabled = false;
                    btnOrderHoldTime.Enabled = false;
                    btnOrderMarkSent.Enabled = false;
                    btnOrderRepeat.Enabled = false;
                    btnOrderReprint.Enabled = false;
                    btnOrderAddNew.Enabled = false;
                    BtnOrderPrintList.Enabled = false;

                }
                else
                {
                    #region set disable/enable
                    #region discount order
                    // An order discount can only be changed while the order is still in New
                    // status.
                    if (order.Status == SalesOrderStatus.New)
                        btnDiscountOrder.Enabled = true;
                    else
                        btnDiscountOrder.Enabled = false;
                    #endregion
                    #region other buttons
                    btnDelOrder.Enabled = true;

                    // These order-wide actions only become enabled when there is at least one
                    // item. With an empty order they keep their previous state.
                    if (order.Items.Count > 0)
                    {
                        btnBarPrint.Enabled = true;
                        btnBarPay.Enabled = true;
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;
                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;
                        // Moving items and adding a new order are only offered for dine-in orders.
                        if (order.OrderDispatchType == SalesOrderDispatchType.DineIn)
                        {
                            btnItemMoveItem.Enabled = true;
                            btnOrderAddNew.Enabled = true;
                        }
                        else
                        {
                            btnItemMoveItem.Enabled = false;
                            btnOrderAddNew.Enabled = false;
                        }

                        // IndexOf returns -1 when the text is absent and 0 when it starts the
                        // string, so the label appears only when ",3;" occurs after the first
                        // character. For example, "1,3;" gives 1 and shows it.
                        if (order.CheckoutStatus.IndexOf(",3;") > 0) //是否已经打印
                        {
                            lblPrint.Visible = true;
                        }
                    }

                    // An item marked as deleted falls to the else branch like a missing item,
                    // which there enables only btnItemRegen.
                    if (orderItem != null && !orderItem.FlagBeDeleted)
                    {
                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;
                        string sTime = string.Empty;
                        // For a held item, the earliest PrintTime is looked up from either an
                        // order-level hold row (HoldType 1) for the order or an item-level row
                        // (HoldType 0) for this item's GUID. If no pooled connection is returned,
                        // or no row is found, sTime stays empty and no send time is shown.
                        if (orderItem.Hold) //是否hold，求出hold after发送的时间（发送时间也放入了tholdtime中，当head=1时存的是发送时间）
                        {
                                SqlServer db = new SqlServer();
                                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                                if (Conn != null)
                                {
                                    db.Connection = Conn;
                                    db.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                                    db.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                                    db.Param("@ItemGuid", orderItem.GUID);
                                    DataRow[] rows = db.GetRows();
                                    // The pooled connection is closed as soon as the rows are
                                    // read, before they are used.
                                    ConnectionPool.ConnectionPool.Close(Conn);
                                    if (rows.Length > 0)
                                    {
                                        sTime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(rows[0][0]).ToLongTimeString());
                                    }
                                }
                        }
                        // The user and server parts are left empty when the id is not among
                        // App.Users, so the caption never fails on an unknown user.
                        var User = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName) : "";
                        var Server = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName) : "";

                        // The caption reads product name, order time, then the optional user,
                        // server and send-time parts, separated by spaces.
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}",
                            orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), User, Server, sTime);

                        // (Type | ComboModifier) != Type is true only when the ComboModifier bit
                        // is not already set in Type. OR-ing in a bit that is already present
                        // leaves the value unchanged and makes the two sides equal. So discount
                        // and repeat need a discountable product that is neither a modifier nor a
                        // combo modifier.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed
                            && (!orderItem.FlagIsModifier)
                            & ((orderItem.Type | ProductType.ComboModifier) != orderItem.Type)
                            )
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }

                        // Once an item has gone to the kitchen, it can no longer be held, optioned
                        // or marked sent. A regular item (not a modifier or combo modifier) can
                        // still be deleted or reprinted.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                            if (((orderItem.Type | ProductType.ComboModifier) != orderItem.Type) && !orderItem.FlagIsModifier)
                            {
                                btnDeleteItem.Enabled = true;
                                btnItemReprint.Enabled = true;
                            }
                            else
                            {
                                btnDeleteItem.Enabled = false;
                                btnItemReprint.Enabled = false;
                            }
                        }
                        else
                        {
                            // An unsent item can take options but cannot be reprinted. Only a
                            // non-modifier item can be held, and btnHold's Tag and caption flip
                            // between hold (0) and unhold (1) to match the item's current Hold
                            // flag.
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                btnItemHoldTime.Enabled = true;
                                btnHold.Tag = (orderItem.Hold ? 1 : 0);
                                btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                                // Deleting, recipes and marking as sent are limited to items that
                                // are not combo modifiers. Combo modifiers are handled through
                                // their parent combo.
                                if ((orderItem.Type | ProductType.ComboModifier) != orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnRecipes.Enabled = true;
                                    btnItemMarkSent.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    btnItemMarkSent.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                btnItemHoldTime.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                btnItemMarkSent.Enabled = false;
                            }
                        }
                        // Modifiers of a plain item can be edited only before it is sent. Combo
                        // selections can also be edited after sending when
                        // App.FlagModifyComboForSentToKitchenEnabled is set. Items with neither
                        // have nothing to modify.
                        if (orderItem.ModifierItems.Count > 0)
                        {
                            btnModifier.Enabled = !orderItem.FlagSentToKitchen;
                        }
                        else if (orderItem.ComboSelectionItems.Count > 0)
                        {
                            if (orderItem.FlagSentToKitchen)
                            {
                                if (App.FlagModifyComboForSentToKitchenEnabled)
                                    btnModifier.Enabled = true;
                                else
                                    btnModifier.Enabled = false;
                            }
                            else
                                btnModifier.Enabled = true;
                        }
                        else
                        {
                            btnModifier.Enabled = false;
                        }

                        // Quantity editing follows the same rule as reprinting: regular items
                        // only, never modifiers or combo modifiers.
                        if (((orderItem.Type | ProductType.ComboModifier) != orderItem.Type) && !orderItem.FlagIsModifier)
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
                        // With no usable selected item, every per-item action is switched off.
                        // Regen stays available only when an item is selected, which here means
                        // one flagged as deleted.
                        btnDiscountItem.Enabled = false;
                        btnOption.Enabled = false;

                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnEditItemQty.Enabled = false;
                        btnSplit.Enabled = false;
                        btnItemReprint.Enabled = false;
                        btnItemRepeat.Enabled = false;
                        btnItemMarkSent.Enabled = false;
                        btnItemHoldTime.Enabled = false;
                        if (orderItem != null)
                            btnItemRegen.Enabled = true;
                        else
                            btnItemRegen.Enabled = false;
                    }
                    // SetHoldOrderButton runs after the item branches, so its decision on btnSplit
                    // overrides the disabling done a few lines above.
                    SetHoldOrderButton(order);
                    #region order button
                    {
                        // Scans for any top-level item that is unsent or held. For items already
                        // sent, it looks at their combo selections instead. The inner break leaves
                        // only the combo loop, so the outer scan then moves to the next item.
                        bool bHoldItemBeSent = false;
                        foreach (SalesOrderItem o in order.Items)
                        {
                            if (!o.FlagSentToKitchen || o.Hold)
                            {
                                bHoldItemBeSent = true;
                                break;
                            }
                            else
                            {
                                //添加了对 套餐中单品 是 hold item的判断
                                foreach (SalesOrderItem k in o.ComboSelectionItems)
                                {
                                    if (!k.FlagSentToKitchen || k.Hold)
                                    {
                                        bHoldItemBeSent = true;
                                        break;
                                    }
                                }   
                            }
                        }
                        if (bHoldItemBeSent)
                            btnSendOrder.Enabled = true;
                        else
                            btnSendOrder.Enabled = true;                        
                    }
                    #endregion
                    //手机order 不允许hold单品
                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                    #endregion
                    #endregion
                }
            }
        }


		#region set hold button enable
		/// <summary>
		/// Sets the Hold Order button and the split button from the unsent items of the order.
		/// Unsent top-level items count directly. For items already sent, only the first unsent
		/// combo selection is considered. Scanning stops at the first unsent item that is not held.
		/// </summary>
		private void SetHoldOrderButton(SalesOrder order)
		{
			bool includeUnSentItem = false;
			bool holdToAll = false;
			bool isHoldOrder = false;
			foreach (SalesOrderItem item in order.Items)
			{
				if (!item.FlagSentToKitchen)
				{
					// holdToAll only ever goes from false to true, so it means "at least one
					// unsent item is held". includeUnSentItem means "at least one unsent item is
					// not held".
					if (item.Hold)
					{
						if (holdToAll == false)
							holdToAll = item.Hold;
					}
					else
					{
						includeUnSentItem = true;
					}
					isHoldOrder = true;
				}
				else
				{
					// The break after the first unsent combo selection means later selections of
					// the same combo are not examined.
					foreach (SalesOrderItem sItem in item.ComboSelectionItems)
					{
						if (!sItem.FlagSentToKitchen)
						{
							if (sItem.Hold)
							{
								if (holdToAll == false)
									holdToAll = sItem.Hold;
							}
							else
							{
								includeUnSentItem = true;
							}
							isHoldOrder = true;

							break;
						}
					}

				}

				if (includeUnSentItem)
				{
					break;
				}

			}
			// Any unsent, unheld item turns the button into Hold Order with Tag 0. Only when all
			// unsent items are held does it become UnHold Order with Tag 1, which is also written
			// to btnHold's Tag. With nothing unsent, the button is disabled. For example, one held
			// unsent item and one sent item give UnHold Order.
			if (includeUnSentItem)
			{
				btnHoldOrder.Tag = 0;
				btnHoldOrder.Enabled = true;
				btnHoldOrder.Text = Language.Get("HoldOrder", "Hold Order");
			}
			else if (holdToAll)
			{
				btnHold.Tag = 1;
				btnHoldOrder.Tag = 1;
				btnHoldOrder.Enabled = true;
				btnHoldOrder.Text = Language.Get("UnHoldOrder", "UnHold Order");
			}
			else
				btnHoldOrder.Enabled = false;

			// Splitting is blocked while anything is unsent. Because && binds tighter than ||, the
			// next condition reads (Settlements not null and empty) or already split.
			if (isHoldOrder || includeUnSentItem)
			{
				btnSplit.Enabled = false;
				return;
			}
			else if (order.Settlements != null && order.Settlements.Count == 0 || order.FlagSalesOrderSplitted == true)
			{
				btnSplit.Enabled = true;
				return;
			}
			else
			{
				btnSplit.Enabled = false;
				return;
			}


		}
		#endregion

        /// <summary>
        /// Does nothing for a null order. Otherwise it stores the discount on the order,
        /// recalculates through CurrentSalesOrder, saves the order through App.POS and redraws the
        /// order panel.
        /// </summary>
        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            #region Apply Order Discount
            if (order != null)
            {
                order.OrderDiscount = discount;
                CurrentSalesOrder.calculateDiscount();
                new App.POS().SalesOrderSave(order);
                SalesOrderContainer.Display(CurrentSalesOrder);
            }
            #endregion
        }

        #endregion
            
        #region "版面加载"

        /// <summary>
        /// 构造函数
        /// 加载订单 
        /// 加载开台使用的动态页面信息			
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="_CurrentSalesOrder"></param>
        public POSForm5(BELVANIA.ValnoLor.frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
        {

            // The order is stored before the panels are built, because loadContentControls hands
            // this field to the category and product panels. Assigning the ref parameter copies
            // only the reference, so a later reassignment of the field does not reach the caller's
            // variable.
            this.CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            
            // Language.Set runs after InitializeComponent, once the controls exist, and before the
            // code-built panels are added.
            Language.Set(this);
            //加载右边三个面板的动态面板信息
            loadContentControls();
            //装饰按钮
            decorateButtons();
            Obj = obj;
            // The timer ticks every 500 ms on the UI thread. It drives the clock label, the
            // category button colour and the hold-time refresh in timer_Tick.
            timer.Interval = 500;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
            // KeyPreview lets the form receive key events before the focused child control does.
            this.KeyPreview = true;
        }

        private void POSForm5_KeyPress(object sender, KeyPressEventArgs e)
        {
        	
        }

        /// <summary>
        /// On each tick, it updates the category highlight when CategoryContainer.IsLight() reports
        /// true, and writes the current time to lblNowTime.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (CategoryContainer.IsLight())
                Commom.ChangeButtonBackColor(CategoryContainer.selectedButton, CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);

            lblNowTime.Text = System.DateTime.Now.ToString();
            // App.PrintHoldTimeOrderID is cleared before the reload, so each value set there
            // triggers one refresh. Values of ten characters or fewer are ignored and left in
            // place.
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10)
            {
                App.PrintHoldTimeOrderID = string.Empty;
                if (CurrentSalesOrder == null)
                    return;
                // Reloads the order with its details from the database, then copies only the sent
                // and hold flags onto the matching in-memory items, pairing them by GUID. The rest
                // of the in-memory order is left as it was.
                SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);

                foreach (SalesOrderItem oi in order.Items)
                {
                    foreach (SalesOrderItem ci in CurrentSalesOrder.Items)
                    {
                        if (oi.GUID == ci.GUID)
                        {
                            ci.FlagSentToKitchen = oi.FlagSentToKitchen;
                            ci.Hold = oi.Hold;
                            // Modifier items do not get their own flags from the database; they
                            // inherit the parent's freshly copied sent and hold state.
                            foreach (SalesOrderItem oi2 in ci.ModifierItems)
                            {
                                oi2.FlagSentToKitchen = ci.FlagSentToKitchen;
                                oi2.Hold = ci.Hold;
                            }
                            
                            // Combo selections are paired by GUID as well, and their modifiers
                            // inherit the selection's flags in the same way.
                            foreach (SalesOrderItem oi1 in oi.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem ci1 in ci.ComboSelectionItems)
                                {
                                    if (oi1.GUID == ci1.GUID)
                                    {
                                        ci1.FlagSentToKitchen = oi1.FlagSentToKitchen;
                                        ci1.Hold = oi1.Hold;
                                        foreach (SalesOrderItem oi2 in ci1.ModifierItems)
                                        {
                                            oi2.FlagSentToKitchen = ci1.FlagSentToKitchen;
                                            oi2.Hold = ci1.Hold;
                                        }

                                    }
                                }

                            }
                            // A GUID appears once in the in-memory list, so the search stops after
                            // the first match.
                            break;

                        }

                    }
                }
                // Pushes the updated order back into the order panel so the sent and hold marks
                // are redrawn.
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);


            }
        }

        /// <summary>
        /// Sizes the form to 1024x768, places the panels and resets the shared App counters for
        /// this order. It then shows the order and adjusts optional buttons from configuration. It
        /// runs after the constructor has built the panels it positions.
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            //设置窗口位置大小			
            this.Location = Screen.PrimaryScreen.Bounds.Location;

            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new Size(1024, 768);

            // The language button is hidden unless FlagHideLanguageButtonInMenu is set to false,
            // since the default is true.
            btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);

            this.Height = 768;
            pnlOther.Location = new Point(398, 75);
            // pnlOther and pnlProduct share nearly the same spot, with pnlOther hidden below. The
            // quick-order panel is later placed over pnlOther's bounds.
            pnlProduct.Location = new Point(398, 78);
            pnlCategory.Location = new Point(398, 433);
            ShowServer();

            //将输入光标定位到本Form
            this.Focus();
            Commom.IsExitToFloorPlan = true; //foodbar表示退出后回到floor plan
            Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;

            pnlOther.Visible = false;

            InitLanguage();

            SetTotal(0m);

            lblOrderTime.Text = string.Empty;

            // Print number, customer count and seat are shared App values, so they are reset here
            // before any order values apply. An existing order continues its print count:
            // PrintNumber 2 on the order makes the next print 3.
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
            }
            else if (App.CustomerQuantityEnabled)
            {
                Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            }
            ShowCustomer();

            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

            // Only a missing order gets its buttons set here, all disabled. For an existing order,
            // the button state comes from the later calls to SetButtonStatus.
            if (CurrentSalesOrder == null)
            {
                SetButtonStatus(null, null);
            }

            this.Focus();

            // btnOther moves into the slot of a hidden button. When both are hidden, the later
            // assignment wins, so it ends at btnOpenItem's position.
            if (!AppConfiguration.GetValue("FlagShowFunctionButton", false))
            {
                this.btnFunc.Visible = false;
                this.btnOther.Left = this.btnFunc.Left;
            }

            if (!AppConfiguration.GetValue("FlagShowOpenItemButton", false))
            {
                this.btnOpenItem.Visible = false;
                this.btnOther.Left = this.btnOpenItem.Left;
            }
            #region quick order
            // The quick-order panel takes pnlOther's size and position and starts hidden. Its
            // product click only redraws the current order.
            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;
            QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);
            #endregion
        }

        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles the quick-order panel and reinitialises it each time it is shown, not when it is
        /// hidden.
        /// </summary>
        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            pnlQO.Visible = !pnlQO.Visible;
            if(pnlQO.Visible)
            {
                QuickOrder.Init();
            }
        }
        /// <summary>
        /// Applies the shared App button style to the buttons in the array. Buttons left out of it,
        /// such as btnFunc and btnOpenItem, keep their designer look. It also colours the total
        /// panel from configuration, defaulting to LightSalmon.
        /// </summary>
        private void decorateButtons()
        {
            Namtuk.MyCommandButtonNET[] btns = new Namtuk.MyCommandButtonNET[]{btnEditItemQty,
            btnSendOrder,
            btnRecipes,
            btnOption,
            btnDiscountItem,
            btnDiscountOrder,
            btnDelOrder,
            btnDeleteItem,
            btnHold,
            btnModifier,
            btnBarPrint,
            btnBarPay,
            btnSplit,
            btnBarExit,
            btnOther,
            btnChangeServer,
            btnItemChangeServer,
            btnItemChangeUser,
            btnOrderChangeServer,
            btnOrderChangeUser,
            btnItemHoldTime,
            btnItemMarkSent,
            btnItemRegen,
            btnItemRepeat,
            btnItemReprint,
            btnItemMoveItem,
            btnOrderHoldTime,
            btnOrderMarkSent,
            btnOrderRepeat,
            btnOrderReprint,
            btnOrderTips,
            BtnOrderPrintList,
            btnHoldOrder,
            btnOrderAddNew,
            btnService,
            btnChangeSeat,
            btnLanguage,
                btnQuickOrder
            };

            foreach (Namtuk.MyCommandButtonNET button in btns)
            {
                App.SetButtonStyle(button);
            }

            pnlTotal.BackColor = App.GetColor(AppConfiguration.GetValue("Ordering2PanelTotleBackColor", "LightSalmon"));

            // When MenuLanguageType is 2, the button shows the MenuLanguage1 text ("English" by
            // default). Otherwise it shows the MenuLanguage2 text.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
        }

        /// <summary>
        /// Builds the code-created panels and wires their events. It must run after
        /// InitializeComponent, because it adds the panels into the designer's containers.
        /// </summary>
        private void loadContentControls()
        {
            this.CategoryContainer = new Forms.Controls.CategoryPanel2(this.CurrentSalesOrder);
            this.pnlCategory.Controls.Add(CategoryContainer);

            this.SalesOrderContainer = new Forms.Controls.SalesOrderPanel2(Forms.Controls.OrderDisplayMode.Ordering);
            this.SalesOrderContainer.IsShowTotal = false;
            this.pnlOrder.Controls.Add(this.SalesOrderContainer);

            // Passing the field by ref lets these panel constructors assign to this form's
            // CurrentSalesOrder. The category panel, by contrast, receives only the current
            // reference.
            this.RelatedProductPaneContainer = new Forms.Controls.RelatedProductPanel(ref CurrentSalesOrder);
            // The related-product panel shares pnlCategory with the category panel, and
            // ProductCustContainer_ProductClick switches which of the two is visible.
            this.pnlCategory.Controls.Add(RelatedProductPaneContainer);

            this.ProductCustContainer = new Forms.Controls.ProductPanelCust(ref CurrentSalesOrder);
            this.pnlProduct.Controls.Add(this.ProductCustContainer);

            // The quantity pad stands right of the product panel, as on POSFormBakery.
            this.posNumberPad = new Forms.Controls.POSNumPad4 { Location = new System.Drawing.Point(941, 78) };
            this.Controls.Add(this.posNumberPad);

            // Both product panels report clicks to the same handler, so an order change from
            // either one reaches the form the same way.
            RelatedProductPaneContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
            ProductCustContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
        }

        /// <summary>
        /// Expects sender to be an object[] holding the updated order at index 0 and the clicked
        /// product at index 1. It adopts that order as the form's current one and shows it with
        /// DisplayNew.
        /// </summary>
        private void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                object[] parms = sender as object[];
                CurrentSalesOrder = parms[0] as SalesOrder;
                Product itemProduct = parms[1] as Product;
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                //调整产品列表/关联产品列表和菜单列表可视性
                if (itemProduct.FlagShowRelatedProduct)
                {
                    RelatedProductPaneContainer.LoadProductList(itemProduct);
                    CategoryContainer.Visible = false;
                }
                else
                {
                    RelatedProductPaneContainer.Visible = false;
                    CategoryContainer.Visible = true;
                }
                // The quantity pad is cleared after each product is added, so the next product
                // starts again from the pad's default quantity.
                posNumberPad.ClearQuantity();
            }
        }

        #endregion

        /// <summary>
        /// Shows the total as currency with two decimals, shrinking the bold font as the text gets
        /// longer.
        /// </summary>
        public void SetTotal(decimal total)
        {
            lblTotal.Text = total.ToString("c2");
            float labCount = lblTotal.Text.Length;
            float fontsize = 26;
            float c = 6; //设置临界位数
            // Text shorter than 6 characters uses size 26. Each extra character takes 2 points
            // off. For example, "$1,234.56" has 9 characters and gives 26 − (9 − 6) × 2 = 20.
            if (labCount < c)
            {
                lblTotal.Font = new Font(this.Font.FontFamily, fontsize, FontStyle.Bold);
            }
            else
            {
                lblTotal.Font = new Font(this.Font.FontFamily, fontsize - ((labCount - c) * 2), FontStyle.Bold);
            }
        }

	}
	
}
