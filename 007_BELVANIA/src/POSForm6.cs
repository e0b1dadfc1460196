/*
 * Hosts the point-of-sale ordering screen. It builds the category, product, related-product and
 * order panels into the designer panels and styles the command buttons. It then keeps the buttons'
 * enabled state in step with the current sales order and the selected line. Product clicks from
 * the product and related-product panels replace the current order and redisplay it. Typed keys go
 * to the numeric pad, except an asterisk, which sends the order to the kitchen. A half-second
 * timer refreshes the clock, recolours the selected category button and, when a hold-time print
 * has been flagged globally, reloads the order and copies back each line's sent and hold flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.Business;
using static BELVANIA.Language;
using BELVANIA.Data;
using BridaVo;
using System.Threading;
using BELVANIA.ConnectionPool;
using BELVANIA.Forms;
using static BELVANIA.Business.Terminal;

namespace BELVANIA
{
    public partial class POSForm6 : Form
    {      
        /// <summary>
        /// Created in loadContentControls and placed in pnlCategory. Hidden while the related
        /// products of a clicked product are being shown.
        /// </summary>
        public Forms.Controls.CategoryPanel2 CategoryContainer;
        public Forms.Controls.ProductPanelCust ProductCustContainer;
        /// <summary>
        /// Shares pnlCategory with CategoryContainer. Its ProductClick goes to the same handler as
        /// the product panel's.
        /// </summary>
        public Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;       
        /// <summary>
        /// Created in Ordering display mode inside pnlOrder. The key handler, timer and click
        /// handlers redisplay the current order through this panel.
        /// </summary>
        public Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
        /// <summary>
        /// Passed to App.POS.ExitPos when an order is sent while the send-button mode is 1.
        /// </summary>
        public BELVANIA.ValnoLor.frmValnoLor Obj;
        private Panel pnlTable;
        private Panel pnlCategory;
        private Panel pnlProduct;
        private Panel pnlOrder;
        private Label lblTime;
        private Label lblOrderTime;
        private System.Windows.Forms.Label lblTerminalName;
        private System.Windows.Forms.Label lblNowTime;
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
        private Label LblCustomer;
        private Namtuk.MyCommandButtonNET btnHoldOrder;
        private Namtuk.MyCommandButtonNET btnOrderAddNew;
        private Namtuk.MyCommandButtonNET btnOrderPriority;
        private Namtuk.MyCommandButtonNET btnOrderChangeServer;
        private Namtuk.MyCommandButtonNET btnItemChangeServer;
        private Namtuk.MyCommandButtonNET btnItemChangeUser;
        private Namtuk.MyCommandButtonNET btnOrderGuest;
        private Namtuk.MyCommandButtonNET btnChangeServer;
        private Namtuk.MyCommandButtonNET btnService;
        private Namtuk.MyCommandButtonNET btnMergeTable;
        private Namtuk.MyCommandButtonNET btnMoveTable; 
        private Namtuk.MyCommandButtonNET btnChangeSeat;
        private Namtuk.MyCommandButtonNET btnLanguage;
        private System.Windows.Forms.Label lblGiftCardDiscount;
        private Namtuk.MyCommandButtonNET btnQuickOrder;
        /// <summary>
        /// Receives typed digits, signs, backspace and Enter from the form's key handler. Its
        /// quantity is cleared after each handled product click.
        /// </summary>
        public Forms.Controls.POSNumPad2 posNumberPad;
        /// <summary>
        /// Takes the size and location of pnlOther on load, so the quick order panel covers it when
        /// toggled on.
        /// </summary>
        private Panel pnlQO;
        private Forms.Controls.QuickOrder2 QuickOrder;
        private Namtuk.MyCommandButtonNET btnNextSeat;
        private Namtuk.MyCommandButtonNET btnSeatNumber;
        private System.Windows.Forms.Label lblGust;
        /// <summary>
        /// The order being edited; null means no order exists yet. Product clicks replace it with
        /// the order carried in the click. The asterisk key does nothing while it is null, and the
        /// timer skips its refresh.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        private bool IsSend = false;
        /// <summary>
        /// Enabled in the constructor with a 500 millisecond interval. As a Windows Forms timer,
        /// its Tick runs on the UI thread, so the handler may update controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private int LastSeatNumber = 1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order must be stored before loadContentControls, because the category,
        /// related-product and product panels are built with it. The designer controls must also
        /// exist before panels are added to them and buttons are styled.
        /// </summary>
        public POSForm6(BELVANIA.ValnoLor.frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
        {
            this.CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            Language.Set(this);
            this.loadContentControls();
            this.decorateButtons();
            this.Obj = obj;
            this.timer.Interval = 500;
            this.timer.Enabled = true;            
            this.timer.Tick += new EventHandler(timer_Tick);
            // KeyPreview lets the form see key presses before the focused child control does,
            // which is how POSForm2_KeyPress works as a keyboard shortcut layer.
            this.KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(POSForm2_KeyPress);
        }

        /// <summary>
        /// Focus moves to the pad's text box first. The lookup only passes characters found at
        /// index 1 or later in the string (digits, plus and minus) to the pad; the backtick sits at
        /// index 0 and fails the greater-than-zero test. An asterisk sends the order, backspace
        /// deletes one character and a carriage return acts as the pad's Enter button.
        /// </summary>
        void POSForm2_KeyPress(object sender, KeyPressEventArgs e)
        {
            posNumberPad.txtValue.Focus();            
            string strKey = e.KeyChar.ToString();
            string numberString = "`0123456789+-";
            if (numberString.IndexOf(strKey) > 0)
            {
                posNumberPad.SetValue(strKey);
            }
            else if (strKey == "*")
            {
                // Nothing is sent when no order exists yet.
                if (CurrentSalesOrder == null) return;
                try
                {
                    Business.Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "KeyPress.*");
                    // If Send returns false, the handler stops without changing the screen; only a
                    // successful send continues.
                    if (!POS.Commom.Send(CurrentSalesOrder, true, true)) return;
                    // With send-button mode 1, the form leaves the ordering screen and closes with
                    // OK. Any other mode keeps the screen open and redisplays the order.
                    if (App.SendButtonMode == 1)
                    {
                        App.POS.ExitPos(this.Obj, CurrentSalesOrder);
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged with the order id and reported to the user with a
                    // retry message. The screen stays open on the same order.
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + ex.Message, "KeyPress.* ");
                    App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"),CurrentSalesOrder.Id));
                }
            }
            else if (strKey == "\b")
            {
                posNumberPad.DelValue();
            }
            else if (strKey == "\r")
            {
                posNumberPad.btnEnter_Click(sender, e);
            }
        }

        /// <summary>
        /// Runs on every tick. It recolours the selected category button while the category panel
        /// reports IsLight and updates the clock label. When App.PrintHoldTimeOrderID holds a value
        /// longer than 10 characters and an order is open, it refreshes the order currently on
        /// screen.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (CategoryContainer.IsLight())
                POS.Commom.ChangeButtonBackColor(CategoryContainer.selectedButton, CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);
            lblNowTime.Text = DateTime.Now.ToString();
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10 && CurrentSalesOrder != null)
            {
                // Cleared before the reload, so each flag value triggers a single refresh even if
                // the reload throws.
                App.PrintHoldTimeOrderID = string.Empty;
                // Reads a fresh copy of the same order from its server. Only flags are copied from
                // it, so local lines with no GUID match in the copy keep their values.
                BELVANIA.Business.SalesOrder order = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                foreach (BELVANIA.Business.SalesOrderItem oItem in order.Items)
                {
                    foreach (BELVANIA.Business.SalesOrderItem item in CurrentSalesOrder.Items)
                    {
                        // Lines are matched by GUID, and the copy's sent and hold flags overwrite
                        // the local line's. Each modifier under that line then takes the parent
                        // line's flags, not values of its own.
                        if (oItem.GUID == item.GUID)
                        {
                            item.FlagSentToKitchen = oItem.FlagSentToKitchen;
                            item.Hold = oItem.Hold;
                            foreach (BELVANIA.Business.SalesOrderItem modItem in item.ModifierItems)
                            {
                                modItem.FlagSentToKitchen = item.FlagSentToKitchen;
                                modItem.Hold = item.Hold;
                            }

                            // Combo selections are matched by GUID in the same way, and their
                            // modifiers take the combo selection's flags.
                            foreach (SalesOrderItem comboItem in oItem.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem item2 in item.ComboSelectionItems)
                                {
                                    if (comboItem.GUID == item2.GUID)
                                    {
                                        item2.FlagSentToKitchen = comboItem.FlagSentToKitchen;
                                        item2.Hold = comboItem.Hold;
                                        foreach (SalesOrderItem modItem in item2.ModifierItems)
                                        {
                                            modItem.FlagSentToKitchen = item2.FlagSentToKitchen;
                                            modItem.Hold = item2.Hold;
                                        }
                                    }
                                }
                            }
                            // Only the first local line with a matching GUID is updated for each
                            // line of the copy.
                            break;
                        }
                    }
                }
                // Pushes the updated flags back into the order panel.
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Moves the form to the primary screen's origin and centres it horizontally, using the
        /// width it has before the size is forced to 1024 by 768. It then resets shared ordering
        /// state, loads the current order's people count, print number and gift card, and shows the
        /// order.
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            Size = new Size(1024, 768);
            btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
            
            this.ShowServer();
            this.Focus();           
            
            // Resets shared flags in POS.Commom, Instruction.Item and App for a fresh ordering
            // session.
            BELVANIA.POS.Commom.IsExitToFloorPlan = true;
            BELVANIA.Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            pnlOther.Visible = false;
            InitLanguage();
            SetTotal(0);
            lblGiftCardDiscount.Text = string.Empty;
            lblOrderTime.Text = string.Empty;
            // Defaults for a new order are print number 1, no customers and seat 1; an existing
            // order overrides the first two below.
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                // The next print is numbered one past the order's stored count; for example, an
                // order printed twice gives PrintNumber 3.
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                POS.Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
                lblGiftCardDiscount.Text = CurrentSalesOrder.GiftCardNumber;
            }
            else if (App.CustomerQuantityEnabled)
            {
                POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            }

            ShowCustomer();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

            // With no order, SetButtonStatus disables every order and item button it manages.
            if (CurrentSalesOrder == null)
            {
                SetButtonStatus(null, null);
            }
            this.Focus();
            // The quick order panel takes pnlOther's bounds and starts hidden; btnQuickOrder
            // toggles it.
            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;

            // Each quick order product click redisplays the current order.
            QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);
        }

        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Applies the shared App button style to the listed buttons. Buttons not in the array,
        /// such as btnMergeTable, btnMoveTable, btnOrderGuest, btnOrderPriority, btnNextSeat and
        /// btnSeatNumber, keep their designer look.
        /// </summary>
        private void decorateButtons()
        {
            Namtuk.MyCommandButtonNET[] buttons = { btnEditItemQty, btnSendOrder, btnToGo, btnOption, btnDiscountItem, btnDiscountOrder, btnDelOrder, btnDeleteItem, btnHold, btnModifier, btnPrint, btnPay, btnSplit, btnExit, btnOther, btnAdd, btnNuims, btnUp, btnDown, btnChangeServer, btnItemChangeServer, btnItemChangeUser, btnOrderChangeServer, btnOrderChangeUser
			, btnItemHoldTime, btnItemMarkSent, btnItemRegen, btnItemRepeat, btnItemReprint, btnItemMoveItem, btnOrderHoldTime, btnOrderMarkSent, btnOrderRepeat, btnOrderReprint, btnOrderTips
            , BtnOrderPrintList, btnHoldOrder, btnOrderAddNew, btnService, btnChangeSeat, btnLanguage,btnQuickOrder };
            foreach (Namtuk.MyCommandButtonNET button in buttons)
            {
                App.SetButtonStyle(button);
            }

            // The total panel's colour comes from configuration and defaults to LightSalmon.
            pnlTotal.BackColor = App.GetColor(AppConfiguration.GetValue("Ordering2PanelTotleBackColor", "LightSalmon"));
            
            // The language button offers the other language: when MenuLanguageType is 2 it shows
            // the MenuLanguage1 text, otherwise the MenuLanguage2 text.
            btnLanguage.Text = (Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文"));
        }

        /// <summary>
        /// Builds the four content panels and adds them to the designer panels. The category and
        /// related-product panels share pnlCategory and are swapped by toggling Visible in the
        /// product-click handler. Both the related-product and product panels raise ProductClick to
        /// the same handler, so a click from either updates the current order the same way.
        /// </summary>
        private void loadContentControls()
        {
            
            CategoryContainer = new Forms.Controls.CategoryPanel2(CurrentSalesOrder);
            pnlCategory.Controls.Add(CategoryContainer);
            
            SalesOrderContainer = new Forms.Controls.SalesOrderPanel2(Forms.Controls.OrderDisplayMode.Ordering);
            pnlOrder.Controls.Add(SalesOrderContainer);

            RelatedProductPaneContainer = new Forms.Controls.RelatedProductPanel(ref CurrentSalesOrder);
            pnlCategory.Controls.Add(RelatedProductPaneContainer);

            this.ProductCustContainer = new Forms.Controls.ProductPanelCust(ref CurrentSalesOrder);
            pnlProduct.Controls.Add(ProductCustContainer);

            RelatedProductPaneContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
            ProductCustContainer.ProductClick += new System.EventHandler(ProductCustContainer_ProductClick);
        }  
        //获取当前选择产品主菜单的Related_Products商品
        private void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
          
            // The sender is an object array, not the clicked control: element 0 is the order after
            // the click and element 1 is the clicked product. A null sender is ignored. The order
            // replaces CurrentSalesOrder, so later sends and timer refreshes act on it.
            if (sender != null)
            {  
                     object[] obj = sender as object[];
                     CurrentSalesOrder = obj[0] as SalesOrder;
                     Product P = obj[1] as Product;
                     SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                     // A product flagged to show related products loads them into the related
                     // panel and hides the categories. Any other product hides the related panel
                     // and shows the categories again.
                     if (P.FlagShowRelatedProduct)
                     {                 
                      RelatedProductPaneContainer.LoadProductList(P);
                      CategoryContainer.Visible = false;
                     }
                     else
                     {
                      RelatedProductPaneContainer.Visible = false;
                      CategoryContainer.Visible = true;
                     }
                // Runs after both branches, so any quantity typed on the pad is cleared after each
                // handled product click.
                posNumberPad.ClearQuantity();
            }
        }

        /// <summary>
        /// Toggles the quick order overlay. Init runs each time the overlay becomes visible, and
        /// not when it is hidden.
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
        /// Formats the total in the current culture's currency format with two decimals; for
        /// example, 12.5 becomes $12.50 under en-US. When a line is selected in the order panel,
        /// the seat button text and App.POS.CurrentSeatNumber follow that line's seat.
        /// </summary>
        public void SetTotal(decimal total)
        {
            lblTotal.Text = total.ToString("c2");
            if (SalesOrderContainer.IsSelected && App.POS.CurrentSelectedOrderDetailItem != null)
            {
                btnSeatNumber.Text = App.POS.CurrentSelectedOrderDetailItem.SeatNumber.ToString();
                App.POS.CurrentSeatNumber = App.POS.CurrentSelectedOrderDetailItem.SeatNumber;
            }            
        }

        /// <summary>
        /// Sets the Enabled state of each button from the order and the selected line. With no
        /// order, everything it manages is disabled. A net-sale order leaves delete-order as the
        /// only enabled button among those it sets. Otherwise, order buttons follow the status and
        /// the line count, item buttons follow the selected line's sent, hold, modifier and combo
        /// flags, and Send follows the unsent or held lines. A button not assigned in a branch
        /// keeps the state from the previous call.
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            if (order == null) //没有选择任何销售单
            {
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
                // The customer count is taken from the order before ShowCustomer, so the label
                // reflects this order.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();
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
                    // Discounting the order is allowed only while its status is Dining.
                    if (order.Status == SalesOrderStatus.Dining)
                    {
                        btnDiscountOrder.Enabled = true;
                    }
                    else
                    {
                        btnDiscountOrder.Enabled = false;
                    }
                    btnDelOrder.Enabled = true;
                    // Order-level actions need at least one line; for an empty order they keep the
                    // state they already had.
                    if (order.Items.Count > 0)
                    {
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;
                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;
                        // Moving items and adding a new order are allowed only when the order's
                        // dispatch type is All.
                        if (order.OrderDispatchType == SalesOrderDispatchType.All)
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

                    // Item buttons need a selected line that is not flagged as deleted. A missing
                    // or deleted line goes to the else branch, where only regenerate is offered,
                    // and only for a deleted line.
                    if (orderItem != null && !(orderItem.FlagBeDeleted))
                    {
                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;
                        string sendTime = string.Empty;
                        // For a held line, this looks up the earliest hold print time. That is
                        // either an order-level hold (HoldType 1 for this order) or an item hold
                        // (HoldType 0 for this line's GUID); ordering by PrintTime makes top 1 the
                        // earliest. With no row or no connection, the send time stays empty.
                        if (orderItem.Hold)
                        {
                            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer();
                            System.Data.SqlClient.SqlConnection con = ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server,"SalesOrderDetailDAL.UpdateByGuid");
                            if (con != null)
                            {
                                sqlServer.Connection = con;
                                sqlServer.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                                sqlServer.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                                sqlServer.Param("@ItemGuid",orderItem.GUID);
                                DataRow[] rows = sqlServer.GetRows();
                                
                                if (rows.Length > 0)
                                {
                                    sendTime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(rows[0][0]).ToLongTimeString());
                                }
                                // Returned to the pool after the read. When Get returns null, both
                                // the query and the close are skipped.
                                ConnectionPool.ConnectionPool.Close(con);
                            }
                        }

                        string user = string.Empty;
                        // User and server names are shown only when their ids are in App.Users; an
                        // unknown id leaves that part blank.
                        if (App.Users.ContainsKey(orderItem.UserID))
                            user = string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName);
                        string server = string.Empty;
                        if (App.Users.ContainsKey(orderItem.ServerUserID))
                            server = string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"),App.Users[orderItem.ServerUserID].FullName);

                        // Shows the product name and order time, then the user, server and send
                        // time, with blank slots for any that are empty.
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(),user,server,sendTime);
                        // (Type | InCombo) != Type is true exactly when the InCombo bit is not set
                        // in Type, because OR-ing a bit that is already set leaves the value
                        // unchanged. So item discount and repeat need a product that allows
                        // discounts and a line that is neither a modifier nor part of a combo.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed && !orderItem.FlagIsModifier
                            && ((orderItem.Type | ProductType.InCombo) != orderItem.Type))
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }

                        // Once sent to the kitchen, a line can no longer be held, given options,
                        // made to-go or marked as sent. Delete and reprint remain, but only for
                        // lines that are neither modifiers nor combo parts.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnToGo.Enabled = false;
                            btnOption.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                            if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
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
                            // An unsent line can always take options. Hold and hold-time are
                            // offered only for non-modifier lines, and delete, to-go and mark-sent
                            // additionally need the line to be outside a combo.
                            btnDeleteItem.Enabled = false;
                            btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                btnItemHoldTime.Enabled = true;
                                // Tag records 1 for a held line and 0 otherwise, and the caption
                                // switches between UnHold Item and Hold Item to match.
                                btnHold.Tag = orderItem.Hold ? 1 : 0;
                                btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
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

                        // Modifiers can be edited only before sending. Combo selections can also
                        // be edited after sending when App.FlagModifyComboForSentToKitchenEnabled
                        // is set. A line with neither gets no modifier button.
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

                        // Quantity editing is open for any line that is neither a modifier nor a
                        // combo part, but the plus and minus buttons work only before sending.
                        // Minus also needs a quantity above 1: quantity 2 enables it and quantity
                        // 1 disables it.
                        if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
                        {
                            btnEditItemQty.Enabled = true;
                            if (!orderItem.FlagSentToKitchen)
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
                        // Without a usable line, the item buttons, split and pay are turned off.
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
                        {
                            btnItemRegen.Enabled = true;
                        }
                        else
                        {
                            btnItemRegen.Enabled = false;
                        }
                    }
                    // The hold-order button state comes from SetHoldOrderButton for every order
                    // that is not a net sale.
                    SetHoldOrderButton(order);
                    // Send is enabled when any line, or any combo selection of a line, is unsent
                    // or held. For example, an order whose lines were all sent but one of which is
                    // held still enables Send. The inner break leaves only the combo loop, but
                    // once the flag is true it stays true.
                    bool flagSend = false;
                    foreach (SalesOrderItem item in order.Items)
                    {
                        if (!item.FlagSentToKitchen || item.Hold)
                        {
                            flagSend = true;
                            break;
                        }
                        foreach (SalesOrderItem comItem in item.ComboSelectionItems)
                        {
                            if (!comItem.FlagSentToKitchen || comItem.Hold)
                            {
                                flagSend = true;
                                break;
                            }
                        }
                    }
                    if (flagSend)
                    {
                        btnSendOrder.Enabled = true;
                    }
                    else
                    {
                        btnSendOrder.Enabled = false;
                    }

                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                }//end of if flag netsale
            }// end of if order == null else
        }
    }

}
