/*
 * Runs a Windows Forms point-of-sale ordering screen. It builds category, product and sales-order
 * panels, styles the command buttons, and keeps one current SalesOrder that the product panel, the
 * key handler and the timer all read or replace. Picking a product swaps in the order carried by
 * the product panel's event and redraws it, and SetButtonStatus turns each order and item button
 * on or off from the order's state and the selected item. Keystrokes go to the number pad, and '*'
 * sends the order to the kitchen. A half-second timer refreshes the clock and, when
 * App.PrintHoldTimeOrderID is set, reloads the order's send and hold flags.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Instruction;
using BELVANIA.Forms;
namespace BELVANIA
{
	public partial class POSFormLite : System.Windows.Forms.Form
	{
		public BELVANIA.Forms.Controls.POSNumPad2 posNumberPad;
		public BELVANIA.Forms.Controls.CategoryPanel3 CategoryContainer;
		public BELVANIA.Forms.Controls.ProductPanel3 ProductContainer;
		public BELVANIA.Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
		/// <summary>
		/// Form passed in by the caller and kept for later use; nothing in this file reads it after
		/// the constructor stores it.
		/// </summary>
		public BELVANIA.ValnoLor.frmValnoLor Obj;
        private System.Windows.Forms.Panel pnlTable;
        private System.Windows.Forms.Panel pnlOrder;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblOrderTime;
		private System.Windows.Forms.Label lblTerminalName;
		
		#region Button 
		private Namtuk.MyCommandButtonNET myCommandButtonNET1;
		private Namtuk.MyCommandButtonNET btnEditItemQty;
		private Namtuk.MyCommandButtonNET btnSendOrder;
		private Namtuk.MyCommandButtonNET btnToGo;
		private Namtuk.MyCommandButtonNET btnDiscountOrder;
		private Namtuk.MyCommandButtonNET btnDiscountItem;
		private Namtuk.MyCommandButtonNET btnDelOrder;
		private Namtuk.MyCommandButtonNET btnOption;
		private Namtuk.MyCommandButtonNET btnHold;
		private Namtuk.MyCommandButtonNET btnDeleteItem;
		private Namtuk.MyCommandButtonNET btnModifier;
		private Namtuk.MyCommandButtonNET btnPrint;
		private Namtuk.MyCommandButtonNET btnExit;
		private Namtuk.MyCommandButtonNET btnOther;
		private Namtuk.MyCommandButtonNET btnSplit;
		private Namtuk.MyCommandButtonNET btnPay;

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
        private Namtuk.MyCommandButtonNET btnNuims;
        private Namtuk.MyCommandButtonNET btnUp;
		private Namtuk.MyCommandButtonNET btnDown;
		private Namtuk.MyCommandButtonNET btnAdd;
		private Namtuk.MyCommandButtonNET btnItemMoveItem;
		private Namtuk.MyCommandButtonNET btnOrderChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderTips;
		private Namtuk.MyCommandButtonNET BtnOrderPrintList;
		private Namtuk.MyCommandButtonNET BtnCustomers;
		private System.Windows.Forms.Label LblCustomer;
		private System.Windows.Forms.Label lblNowTime;
		private Namtuk.MyCommandButtonNET btnHoldOrder;
		private Namtuk.MyCommandButtonNET btnOrderAddNew;
		private Namtuk.MyCommandButtonNET btnOrderPriority;
		private Namtuk.MyCommandButtonNET btnOrderChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderGuest;
		private Namtuk.MyCommandButtonNET btnChangeServer;
		private Namtuk.MyCommandButtonNET btnService;
		public System.Windows.Forms.Panel pnlProduct;
		public System.Windows.Forms.Panel pnlCategory;
		private Namtuk.MyCommandButtonNET btnChangeSeat;
		private Namtuk.MyCommandButtonNET btnManage;
		private Namtuk.MyCommandButtonNET btnSetup;
        private Namtuk.MyCommandButtonNET btnQuickOrder;
        private System.Windows.Forms.Panel pnlQO;
        private Forms.Controls.QuickOrder2 QuickOrder;
        #endregion
        /// <summary>
        /// Half-second UI timer; its Tick handler redraws the clock, updates the selected category
        /// button and applies pending hold-time refreshes.
        /// </summary>
        Timer timer = new Timer();
        private System.ComponentModel.IContainer components = null;
        private Namtuk.MyCommandButtonNET btnTakeOut;
        private System.Windows.Forms.Label lblGust;
        private bool IsSend = false;
		#region Constructor & Destructor

		/// <summary>
		/// The order arrives by ref but is copied into the CurrentSalesOrder field, so later
		/// reassignments of that field inside the form do not reach the caller's variable.
		/// </summary>
		public POSFormLite(BELVANIA.ValnoLor.frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
		{
			// Must run before loadContentControls, which hands CurrentSalesOrder to the new
			// ProductPanel3 by ref; otherwise the product panel would see the field's initial
			// null.
			CurrentSalesOrder = _CurrentSalesOrder;
			InitializeComponent();
            // Applies the current language to the form's controls, so it has to run after
            // InitializeComponent has created them.
            Language.Set(this);
			loadContentControls();
			decorateButtons();
			Obj = obj;

            // 500 ms lets the clock label and the category button colour refresh twice a second.
            timer.Interval = 500;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
          
            // KeyPreview lets the form see keystrokes before the focused child control does, so
            // typing works wherever the focus is.
            KeyPreview = true;
            KeyPress += POSFormLite_KeyPress;
		}

        /// <summary>
        /// Routes typed keys on the ordering screen: digits, '+' and '-' go to the number pad, '*'
        /// sends the order to the kitchen, Backspace deletes a pad character and Enter presses the
        /// pad's Enter button.
        /// </summary>
        private void POSFormLite_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Focus moves to the pad's text box first, so the pad receives the input that follows.
            posNumberPad.txtValue.Focus();
            string str = e.KeyChar.ToString();
            string MyString = "`0123456789+-";

            // The test is > 0, and '`' sits at index 0, so only the digits, '+' and '-' are passed
            // on. For example '7' has index 8 and is forwarded, while '`' is not.
            if (MyString.IndexOf(str) > 0)
            {
                posNumberPad.SetValue(str);
            }
            else if (str == "*")
            {
                // With no current order there is nothing to send, so the key is ignored.
                if (CurrentSalesOrder == null) return;
                try
                {
                    Business.Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "KeyPress.*");
                    // Send is called with both flags true; a false result leaves the screen
                    // unchanged, and exceptions are caught below.
                    if (BELVANIA.POS.Commom.Send(CurrentSalesOrder, true, true))
                    {
                        // Mode 1 closes the ordering screen after a successful send with
                        // DialogResult.OK; any other mode stays on the screen and redraws the
                        // order so the new sent flags show.
                        if (App.SendButtonMode == 1)
                        {
                            ExitPos();
                            DialogResult = DialogResult.OK;
                        }
                        else SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                }
                catch (System.Exception exc)
                {
                    // The failure is logged with the order id and shown to the user in a localized
                    // message, and the screen stays open for a retry.
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + exc.Message, "KeyPress.* ");
                    App.POSError (string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
                }
            }
            else if (str == "\b") posNumberPad.DelValue();
            else if (str == "\r") posNumberPad.btnEnter_Click(sender, e);
        }

        /// <summary>
        /// Timer handler: updates the selected category button through Commom.ChangeButtonBackColor
        /// when CategoryContainer.IsLight() is true, redraws the clock, and applies a pending
        /// hold-time refresh.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if(CategoryContainer.IsLight())
                BELVANIA.POS.Commom.ChangeButtonBackColor(CategoryContainer.selectedButton, CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);
            lblNowTime.Text = System.DateTime.Now.ToString();

            #region ≥Ê¥Ð§U¬d∫°©I¡Ádisplayß·º∆
            // Only an id longer than 10 characters starts the refresh. The shared id is cleared
            // straight away, so each request is handled by a single tick rather than reloading the
            // order every 500 ms.
            if (CurrentSalesOrder != null && App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10)
            {
                App.PrintHoldTimeOrderID = string.Empty;
                // Loads a fresh copy of the order and its details from the order's server; only
                // its flags are copied, and the on-screen item objects are kept.
                SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                foreach (SalesOrderItem newitem in order.Items)
                {
                    #region update salesorderitem status
                    foreach (SalesOrderItem item in CurrentSalesOrder.Items)
                    {
                        // Items are matched by GUID. The break below stops the inner search once
                        // the matching on-screen item has been updated.
                        if (newitem.GUID == item.GUID)
                        {
                            item.FlagSentToKitchen = newitem.FlagSentToKitchen;
                            item.Hold = newitem.Hold;
                            // Modifiers are not matched against the reloaded data; each one simply
                            // takes the parent item's freshly copied sent and hold flags.
                            foreach (SalesOrderItem newmodifier in item.ModifierItems)
                            {
                                newmodifier.FlagSentToKitchen = item.FlagSentToKitchen;
                                newmodifier.Hold = item.Hold;
                            }
                            foreach (SalesOrderItem newcombo in newitem.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem combo in item.ComboSelectionItems)
                                {
                                    // Combo selections are matched by GUID inside their parent,
                                    // and each selection's modifiers then inherit that selection's
                                    // flags.
                                    if (newcombo.GUID == combo.GUID)
                                    {
                                        combo.FlagSentToKitchen = newcombo.FlagSentToKitchen;
                                        combo.Hold = newcombo.Hold;
                                        foreach (SalesOrderItem newmodifier in combo.ModifierItems)
                                        {
                                            newmodifier.FlagSentToKitchen = combo.FlagSentToKitchen;
                                            newmodifier.Hold = combo.Hold;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                    #endregion

                }
                // Pushes the updated order back into the order panel so the new sent and hold
                // states are shown.
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
            #endregion
        }
		#endregion

		#region Events
		/// <summary>
		/// Prepares the screen each time it loads: places and sizes the form, resets shared App
		/// ordering state, loads people count and print number from an existing order, hooks up the
		/// quick-order panel and hides buttons that some dispatch modes do not use.
		/// </summary>
		private void POS_Load(object sender, System.EventArgs e)
		{
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            // Centres the form across the primary screen using its width at this moment. For
            // example, a 1280-pixel screen and a 1024-pixel form give Left = 128.
            Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
            this.Size = new System.Drawing.Size(1024, 768);
            // pnlOther is moved to a fixed spot; the quick-order panel below copies its size and
            // location.
            pnlOther.Location = new System.Drawing.Point(396, 78);
			ShowServer();
			this.Focus();
			// These are shared static flags, so they are reset here to keep an earlier ordering
			// session from affecting this one.
			BELVANIA.POS.Commom.IsExitToFloorPlan = true;
			BELVANIA.Instruction.Item.IsAddNew = false;
			App.IsExitToLogin = false;

			pnlOther.Visible = false;
			SetTotal(0);
			lblOrderTime.Text = string.Empty;

			// Defaults for a new order: print number 1, no customers yet and seat 1.
			App.PrintNumber = 1;

			App.CustomerQuantity = 0;
			App.POS.CurrentSeatNumber = 1;

			if( CurrentSalesOrder != null)
			{
				App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;

				// The next print number is one past the order's stored count. For example, an
				// order printed twice gets App.PrintNumber 3.
				App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
				BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, false);

				App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
			}
			else
			{
				if( App.CustomerQuantityEnabled )
				{
					// For a new order, SetCustomerQuantity is called with true only when
					// App.CustomerQuantityEnabled is set; it is called with the null order.
					BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true);
				}

			}


			ShowCustomer();
			SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
			if (CurrentSalesOrder == null)
			{
				// With no order, every order and item button is turned off until a product click
				// creates one.
				SetButtonStatus(null, null);
			}

			this.Focus();
            #region QuickOrder
            // The quick-order panel sits exactly over pnlOther and starts hidden; btnQuickOrder
            // toggles it.
            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;
            QuickOrder.ProductClick += QuickOrder_ProductClick;
            #endregion

            // The HotDog and Canteen dispatch modes hide the to-go, take-out, setup and manage
            // buttons.
            if (App.OrderDispatchMode == DispatchMode.HotDog || App.OrderDispatchMode == DispatchMode.Canteen)
            {
                btnToGo.Visible = false;
                btnTakeOut.Visible = false;
                btnSetup.Visible = false;
                btnManage.Visible = false;
            }
        }

        /// <summary>
        /// After a product is added from the quick-order panel, the current order is redrawn so the
        /// new line shows.
        /// </summary>
        private void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles the quick-order panel. Init runs only when the panel is shown, not when it is
        /// hidden.
        /// </summary>
        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            pnlQO.Visible = !pnlQO.Visible;
            if (pnlQO.Visible)
            {
                QuickOrder.Init();
            }
        }

        /// <summary>
        /// Applies the shared App button style to the listed buttons and colours the total panel.
        /// Buttons left out of this array keep their designer look.
        /// </summary>
        private void decorateButtons()
		{
            Namtuk.MyCommandButtonNET[] btns = new Namtuk.MyCommandButtonNET[]
            {
                btnEditItemQty, btnSendOrder, btnToGo, btnOption,
                btnDiscountItem, btnDiscountOrder, btnDelOrder,
                btnDeleteItem, btnHold, btnModifier, btnPrint,
				btnPay, btnSplit, btnExit, btnOther, btnAdd, btnNuims,
				btnUp, btnDown,	btnChangeServer,btnItemChangeServer,
				btnItemChangeUser,btnOrderChangeServer,btnOrderChangeUser,
				btnItemHoldTime,btnItemMarkSent,btnItemRegen,btnItemRepeat,
				btnItemReprint,btnItemMoveItem,btnOrderHoldTime,btnOrderMarkSent,
				btnOrderRepeat,btnOrderReprint,btnOrderTips,BtnOrderPrintList,btnHoldOrder,
				btnOrderAddNew,btnService,btnChangeSeat, btnQuickOrder,btnSetup, btnManage
            };

			foreach(Namtuk.MyCommandButtonNET btn in btns)
			{				
                App.SetButtonStyle(btn);
            }

			// The colour name comes from configuration, with "LightSalmon" used when the key has
			// no value.
			pnlTotal.BackColor  = App.GetColor( AppConfiguration.GetValue("Ordering2PanelTotleBackColor","LightSalmon"));
		}

		/// <summary>
		/// Creates the category, product and order panels, puts them into their host panels and
		/// loads the first category's products. The category panel covers the same area as the
		/// product panel and starts hidden.
		/// </summary>
		private void loadContentControls()
		{
			CategoryContainer = new Forms.Controls.CategoryPanel3();
			// The product panel receives the order field by ref; product clicks later hand an
			// order back through the ProductClick event.
			ProductContainer = new Forms.Controls.ProductPanel3(ref CurrentSalesOrder);
			SalesOrderContainer = new Forms.Controls.SalesOrderPanel2( Forms.Controls.OrderDisplayMode.Ordering);

			pnlCategory.Controls.Add(CategoryContainer);
			pnlProduct.Controls.Add(ProductContainer);
			pnlOrder.Controls.Add(SalesOrderContainer);

            pnlProduct.Size = new System.Drawing.Size(534, 647);
            // Category and product panels share the same 534x647 area, so only one is visible at a
            // time.
            pnlCategory.Location = pnlProduct.Location;
            pnlCategory.Size = pnlProduct.Size;

			pnlCategory.Visible = false;

            // Starts the product view on the first category that CategoryContainer.GetFirst
            // returns.
            ProductContainer.LoadProductList(CategoryContainer.GetFirst);
			ProductContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);

		}
        /// <summary>
        /// The order currently being edited. It is null until an order is passed in or a product
        /// click supplies one, and most handlers check for null first.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Handles a product pick. The sender must be an object array whose first element is the
        /// updated SalesOrder, which then becomes the current order; a null sender is ignored.
        /// </summary>
        private void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                object[] o = sender as object[];
                CurrentSalesOrder = o[0] as SalesOrder;

                #region orgin code

                // DisplayNew redraws the order, and the pad quantity is cleared so the next
                // product starts from the default quantity.
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                posNumberPad.ClearQuantity();

                #endregion
            }
        }
 
		/// <summary>
		/// Shows the total as currency with two decimals in the current culture. For example, 12.5
		/// shows as "$12.50" under en-US.
		/// </summary>
		public void SetTotal(decimal total)
		{
            lblTotal.Text = total.ToString("c2");
		}      
		/// <summary>
		/// Sets which buttons are usable for an order and an optional selected item. A null order
		/// disables all of them; a net-sale order enables only delete order; otherwise each button
		/// follows the order status, item count, dispatch type and the item's sent, hold, modifier
		/// and combo flags.
		/// </summary>
		public void SetButtonStatus(SalesOrder order,SalesOrderItem orderItem)
		{
			if( order == null)
			{
                // No order: every order and item button is disabled and the customer display is
                // refreshed.
                btnToGo.Enabled = false;
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;

                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnPrint.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;

                btnAdd.Enabled = false;
                btnNuims.Enabled = false;

                btnSplit.Enabled = false;
                btnPay.Enabled = false;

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
			    
				// The people count shown comes from the order each time a new selection is made.
				App.CustomerQuantity = order.NumberOfPeople;
				ShowCustomer();


                // Net-sale orders are locked for editing: delete order stays on, and every other
                // button here is turned off.
                if (order.FlagNetSale)
                {
                    btnDelOrder.Enabled = true;
                    btnPrint.Enabled = false;
                    btnToGo.Enabled = false;
                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;

                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;

                    btnAdd.Enabled = false;
                    btnNuims.Enabled = false;

                    btnSplit.Enabled = false;
                    btnPay.Enabled = false;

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
                    // Order discounts are allowed only while the order status is NoSent.
                    switch (order.Status)
                    {
                        case SalesOrderStatus.NoSent:
                            btnDiscountOrder.Enabled = true;
                            break;
                        default:
                            btnDiscountOrder.Enabled = false;
                            break;
                    }

                    btnDelOrder.Enabled = true;


                    // Order-wide actions need at least one item. Move item and add new also need
                    // the Nomarl dispatch type.
                    if (order.Items.Count > 0)
                    {
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;

                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;

                        if (order.OrderDispatchType == SalesOrderDispatchType.Nomarl)
                        {
                            btnItemMoveItem.Enabled = true;
                            btnOrderAddNew.Enabled = true;
                        }
                        else
                        {
                            btnItemMoveItem.Enabled = false;
                            btnOrderAddNew.Enabled = false;
                        }
                    }
                    // An item that is selected and not deleted drives the item buttons; a null or
                    // deleted item falls to the else branch below.
                    if (orderItem != null && !orderItem.FlagBeDeleted)
                    {

                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;

                        string stime = string.Empty;
                        // For a held item, the earliest PrintTime is read from HoldTime, matching
                        // either the whole order (HoldType 1) or this item's GUID (HoldType 0). It
                        // is shown as a localized send time, and the pooled connection is closed
                        // right after the read.
                        if (orderItem.Hold == true)
                        {
                            //§]©w HoldTime
                            SqlServer sqlserver = new SqlServer();
                            sqlserver.Connection = ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                            if (sqlserver.Connection != null)
                            {
                                sqlserver.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                                sqlserver.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                                sqlserver.Param("@ItemGuid", orderItem.GUID);
                                DataRow[] rows = sqlserver.GetRows();
                                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlserver.Connection);
                                if (rows.Length > 0)
                                {
                                    stime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(rows[0][0]).ToLongTimeString());
                                }
                            }
                        }
                        // The user and server names are shown only when their ids are found in
                        // App.Users; otherwise they are left blank.
                        string UserName = (App.Users.ContainsKey(orderItem.UserID)) ? string.Format("{0}:{1}", Language.Get("Ordering.User","User"), App.Users[orderItem.UserID].FullName) : "";
                        string ServerUserName = (App.Users.ContainsKey(orderItem.ServerUserID)) ? string.Format("{0}:{1}", Language.Get("Ordering.Server","Server"),App.Users[orderItem.ServerUserID].FullName) : "";
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), UserName, ServerUserName, stime);


                        // (Type | InCombo) != Type is true only when the InCombo flag is not set.
                        // For example, with the flag present the OR changes nothing and the test
                        // fails, so combo parts cannot be discounted or repeated.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed &&
                            orderItem.FlagIsModifier == false &&
                            ((orderItem.Type | ProductType.InCombo) != orderItem.Type))
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }



                        // A sent item cannot be held, given options, moved to go or marked sent. A
                        // top-level, non-modifier sent item can still be deleted or reprinted.
                        if (orderItem.FlagSentToKitchen == true)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnToGo.Enabled = false;
                            btnOption.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                            if (((orderItem.Type | ProductType.InCombo) != orderItem.Type) && (orderItem.FlagIsModifier == false))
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
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            // For an unsent item, hold and hold-time need a non-modifier. The hold
                            // button's Tag and text flip between hold and unhold: Tag 1 means the
                            // item is already held.
                            if (orderItem.FlagIsModifier == false)
                            {
                                btnHold.Enabled = true;
                                btnItemHoldTime.Enabled = true;
                                btnHold.Tag = orderItem.Hold == true ? 1 : 0;
                                btnHold.Text = orderItem.Hold == true ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                                if ((orderItem.Type | ProductType.InCombo) != orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnToGo.Enabled = true;
                                    btnItemMarkSent.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    btnToGo.Enabled = false;
                                    btnItemMarkSent.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                btnItemHoldTime.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                btnToGo.Enabled = false;
                                btnItemMarkSent.Enabled = false;
                            }
                        }

                        // Items with modifiers can have them edited only before sending. Combos
                        // can also be edited after sending when
                        // App.FlagModifyComboForSentToKitchenEnabled is set. Items with neither
                        // have no modifier button.
                        if (orderItem.ModifierItems.Count > 0)
                        {
                            btnModifier.Enabled = !orderItem.FlagSentToKitchen;
                        }
                        else if (orderItem.ComboSelectionItems.Count > 0)
                        {
                            if (orderItem.FlagSentToKitchen == true)
                            {
                                if (App.FlagModifyComboForSentToKitchenEnabled)
                                {
                                    btnModifier.Enabled = true;
                                }
                                else
                                {
                                    btnModifier.Enabled = false;
                                }
                            }
                            else
                            {
                                btnModifier.Enabled = true;
                            }
                        }
                        else
                        {
                            btnModifier.Enabled = false;
                        }

                        // Quantity edits need a top-level, non-modifier item. Add and the Nuims
                        // button need it unsent, and Nuims also needs a quantity above 1. For
                        // example, quantity 1 leaves Nuims off.
                        if ((orderItem.Type | ProductType.InCombo) != orderItem.Type)
                        {
                            if (orderItem.FlagIsModifier == false)
                            {
                                btnEditItemQty.Enabled = true;

                                if (orderItem.FlagSentToKitchen == false)
                                {
                                    btnAdd.Enabled = true;
                                    if (orderItem.Quantity > 1)
                                    {
                                        btnNuims.Enabled = true;
                                    }
                                    else
                                    {
                                        btnNuims.Enabled = false;
                                    }
                                }
                                else
                                {
                                    btnAdd.Enabled = false;
                                    btnNuims.Enabled = false;
                                }
                            }
                            else
                            {
                                btnEditItemQty.Enabled = false;
                                btnAdd.Enabled = false;
                                btnNuims.Enabled = false;
                            }
                        }
                        else
                        {
                            btnEditItemQty.Enabled = false;
                            btnAdd.Enabled = false;
                            btnNuims.Enabled = false;
                        }
                    }
                    else
                    {
                        // With no usable item, all item actions are off. Regen is enabled only
                        // when the selected item exists, which here means it was deleted.
                        btnDiscountItem.Enabled = false;
                        btnOption.Enabled = false;
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnToGo.Enabled = false;
                        btnEditItemQty.Enabled = false;
                        btnAdd.Enabled = false;
                        btnNuims.Enabled = false;
                        btnSplit.Enabled = false;
                        btnPay.Enabled = false;
                        btnItemReprint.Enabled = false;
                        btnItemRepeat.Enabled = false;
                        btnItemMarkSent.Enabled = false;
                        btnItemHoldTime.Enabled = false;
                        if (orderItem != null)
                            btnItemRegen.Enabled = true;
                        else
                            btnItemRegen.Enabled = false;
                    }


                    SetHoldOrderButton(order);

                    // Send is enabled when any item is unsent or held, or when an item is fully
                    // sent but one of its combo selections is still unsent or held.
                    bool fg = false;
                    foreach (SalesOrderItem item in order.Items)
                    {
                        if (!item.FlagSentToKitchen || item.Hold)
                        {
                            fg = true;
                            break;
                        }
                        else
                        {
                            foreach (SalesOrderItem combo in item.ComboSelectionItems)
                            {
                                if (!combo.FlagSentToKitchen || combo.Hold)
                                {
                                    fg = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (fg) btnSendOrder.Enabled = true;
                    else btnSendOrder.Enabled = false;


                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }

                }
            }
		}
		#endregion 
    }
}
