/*
 * The quick-meal ordering screen's setup: the constructor stores the order it is given and builds
 * the designer controls. It then creates the category, order, related-product and product panels
 * around that one CurrentSalesOrder, and styles the buttons. POS_Load starts the clock, lays out
 * the overlay panels and resets the App-wide ordering state, creating a new order when none was
 * passed. Only after that does it call InitTableNumber, RefreshOrder and SetButtonStatus. Clicks
 * in the quick-order list, related-product panel and product panel all go to
 * QuickOrder_ProductClick, which swaps in the order carried by the sender and redraws it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Namtuk;
using BELVANIA.Business;

namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// The quick-meal screen (OrderStyle 8): the fields its other pieces and its designer use, its constructor
    /// and the start-up handlers, after its sister POSFormBrinoVia.
    /// </summary>
    public partial class POSFormQuickMeal : Form
    {
        #region 控件声明

        /// <summary>
        /// The order being edited. QuickOrder_ProductClick replaces it outright, and POS_Load fills
        /// it through NewOrder when it is still null. SetTotal and POS_Load read its Items, so it
        /// must be non-null once the form has loaded.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        private SalesOrder order_print = null;
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread. Its handler is attached in the
        /// constructor, but it only starts when POS_Load sets the interval and enables it.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private int _OrderType = 3;
        // 获取当前Idle TakeOut Model
        private BELVANIA.Model.TakeOutModel CurrentTakeOut = new BELVANIA.Model.TakeOutModel();
        public BELVANIA.Forms.Controls.POSNumPad4 posNumberPad;
        public BELVANIA.Forms.Controls.CategoryPanel2 CategoryContainer;
        public BELVANIA.Forms.Controls.ProductPanelCust ProductCustContainer;
        public BELVANIA.Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;
        public BELVANIA.Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
        public BELVANIA.Forms.Controls.QuickOrder _QuickOrder;
        public BELVANIA.ValnoLor.frmValnoLor Obj;
        /// <summary>
        /// SetTotal enables the hold-next button only while this is 0.
        /// </summary>
        private int _type = 0;
        private int index = 0;
        private int ActionType = 0;
        private int ExitCount = 0;
        private string QuickMealOrderNumber = string.Empty;
        private string TBNUM = string.Empty;
        private string TakeoutInfo = string.Empty;
        // 是否是提交/打印/结账按钮
        private bool IsSendClick = false;
        private bool IsPrintClick = false;
        private bool IsPayClick = false;

        private Panel pnlCategory;
        private Panel pnlProduct;
        private Panel pnlOrder;
        private Panel pnlOrderNum;
        private Label lblTableNumberClear;
        private Label lblTableNumberOK;
        private Label lblTableNumberDel;
        private Label lblTableNumber0;
        private Label lblTableNumber9;
        private Label lblTableNumber8;
        private Label lblTableNumber7;
        private Label lblTableNumber6;
        private Label lblTableNumber5;
        private Label lblTableNumber4;
        private Label lblTableNumber3;
        private Label lblTableNumber2;
        private Label lblTableNumber1;
        private Label lblTime;
        private Label lblOrderTime;
        private Label lblTerminalName;
        private Label lblNowTime;
        private MyCommandButtonNET myCommandButtonNET1;
        private MyCommandButtonNET btnEditItemQty;
        private MyCommandButtonNET btnSendOrder;
        private MyCommandButtonNET btnRecipes;
        private MyCommandButtonNET btnDelOrder;
        private MyCommandButtonNET btnHold;
        private MyCommandButtonNET btnDeleteItem;
        private MyCommandButtonNET btnModifier;
        private MyCommandButtonNET btnBarPrint;
        private MyCommandButtonNET btnBarPay;
        private Label lblTotal;
        private Panel pnlTotal;
        private Button btnWx;
        private Label lblGuest;
        private Label lblPrint;
        private Label LblCustomer;
        private Panel pnlOther;
        private GroupBox gbOrder;
        private MyCommandButtonNET btnOrderAddRound;
        private MyCommandButtonNET btnLanguage;
        private MyCommandButtonNET btnChangeServer;
        private MyCommandButtonNET btnDiscountOrder;
        private MyCommandButtonNET btnChangeSeat;
        private MyCommandButtonNET btnMergeTable;
        private MyCommandButtonNET btnMoveTable;
        private MyCommandButtonNET btnService;
        private MyCommandButtonNET btnOrderGuest;
        private MyCommandButtonNET btnOrderChangeServer;
        private MyCommandButtonNET btnOrderPriority;
        private MyCommandButtonNET btnOrderAddNew;
        private MyCommandButtonNET btnHoldOrder;
        private MyCommandButtonNET BtnCustomers;
        private MyCommandButtonNET BtnOrderPrintList;
        private MyCommandButtonNET btnOrderTips;
        private MyCommandButtonNET btnOrderChangeUser;
        private MyCommandButtonNET btnOrderMarkSent;
        private MyCommandButtonNET btnOrderHoldTime;
        private MyCommandButtonNET btnOrderReprint;
        private MyCommandButtonNET btnOrderRepeat;
        private GroupBox gbItem;
        private MyCommandButtonNET btnOpenItem;
        private MyCommandButtonNET btnDiscountItem;
        private MyCommandButtonNET btnItemChangeServer;
        private MyCommandButtonNET btnItemChangeUser;
        private MyCommandButtonNET btnItemMoveItem;
        private MyCommandButtonNET btnItemRegen;
        private MyCommandButtonNET btnItemMarkSent;
        private MyCommandButtonNET btnItemHoldTime;
        private MyCommandButtonNET btnItemReprint;
        private MyCommandButtonNET btnItemRepeat;
        private MyCommandButtonNET btnManage;
        private MyCommandButtonNET btnQuickOrder;
        private MyCommandButtonNET btnTakeOut;
        private MyCommandButtonNET btnOther;
        private Panel pnlQO;
        private MyCommandButtonNET btnOption;
        private Button btnOrderNumber;
        private Button btnTableNumber;
        private Label LblTableTotal;
        private MyCommandButtonNET btnHoldNext;
        private MyCommandButtonNET btnBarExit;
        private Label LblPrinterStatus;
        private MyCommandButtonNET btnDelivery;
        private Panel pnlShowOrder;
        private IContainer components = null;

        #endregion

        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="obj">主界面</param>
        /// <param name="_CurrentSalesOrder">当前订单</param>
        public POSFormQuickMeal(BELVANIA.ValnoLor.frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
        {
            // Stored before loadContentControls runs, because that method passes this field to the
            // panel constructors; setting it later would hand them its old value.
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            // Hold-next starts disabled; SetTotal is what turns it back on.
            btnHoldNext.Enabled = false;
            this.Obj = obj;
            // Must follow InitializeComponent, since it adds the new panels into pnlCategory,
            // pnlOrder and pnlProduct, which have to exist by then.
            this.loadContentControls();
            this.decorateButtons();
            timer.Tick += new System.EventHandler(this.timer_Tick);
            // Created here but neither subscribed nor placed in pnlQO until POS_Load.
            _QuickOrder = new BELVANIA.Forms.Controls.QuickOrder();
            _QuickOrder.RefreshOrder(this.CurrentSalesOrder);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // A 24-hour clock with seconds; with the 500 ms interval the seconds shown never lag
            // by more than about half a second.
            this.lblNowTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 窗体加载中
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            this.timer.Interval = 500;
            this.timer.Enabled = true;
            // 更新界面显示语言，显示分类按钮
            this.InitLanguage();
            this.CategoryContainer.BindCategoryToButton();
            // Left is centred using the form's width at this moment, before Size is fixed to
            // 1024x768. For example, a 1280-wide screen and a 1024-wide form give Left = (1280 -
            // 1024) / 2 = 128.
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new Size(1024, 768);
            // When ordering for takeout or delivery, both the takeout and manage buttons are
            // hidden. Otherwise only the takeout button follows App.TakeOutEnabled and btnManage
            // keeps its designer visibility.
            if (App.IsOrderingForTakeoutOrDelivery)
            {
                btnTakeOut.Visible = false;
                btnManage.Visible = false;
            }
            else
            {
                btnTakeOut.Visible = App.TakeOutEnabled;
            }
            // The flag defaults to true, so the language button stays hidden unless the setting is
            // explicitly false.
            btnLanguage.Visible = !BELVANIA.Business.AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
            // pnlOther is laid over the product panel, and pnlQO below takes the same size and
            // place, so all three share one screen area.
            pnlOther.Location = pnlProduct.Location;
            this.ShowServer();
            BELVANIA.POS.Commom.IsExitToFloorPlan = true;
            BELVANIA.Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            pnlOther.Visible = false;
            this.lblOrderTime.Text = string.Empty;
            // Defaults for an empty order; they are overwritten further down when the order
            // already has items.
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            this.pnlQO.Size = pnlOther.Size;
            this.pnlQO.Location = pnlOther.Location;
            this.pnlQO.Visible = false;
            // Subscribed once here; each click hands over the chosen order as the sender.
            _QuickOrder.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);
            this.pnlQO.Controls.Add(_QuickOrder);
            // NewOrder has to run before InitTableNumber, RefreshOrder and the Items.Count check,
            // which all use CurrentSalesOrder.
            if (CurrentSalesOrder == null)
            {
                NewOrder();
            }
            // 牌号模式：取未结的快餐单或新牌号
            this.InitTableNumber();
            RefreshOrder();
            // For an order already in progress, the guest count and multi-order number are
            // restored, and the next print number is one past the stored one. For example,
            // PrintNumber 2 gives App.PrintNumber 3.
            if (CurrentSalesOrder.Items.Count > 0)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
                SetButtonStatus(CurrentSalesOrder, null);
            }
            else
            {
                // With no items, button states are set as if there were no order and no selected
                // line.
                SetButtonStatus(null, null);
            }
            this.ShowCustomer();
            this.ShowTableTotal();
            this.Focus();
        }

        /// <summary>
        /// Counts and sums this terminal's unchecked table orders on LblTableTotal.
        /// </summary>
        private void ShowTableTotal()
        {
            // Adds up TotalReceivedAmount across the returned orders. For example, orders of 12.50
            // and 7.50 show a count of 2 and a total of 20.00 in the current culture's currency
            // format. The label is hidden when the list is empty.
            List<SalesOrder> orderList = new SalesOrder().GetUnCheckSalesOrderNonDetail(App.ConsoleTerminal.TerminalNumber, 2);
            decimal total = 0;
            foreach (SalesOrder item in orderList)
            {
                total += item.TotalReceivedAmount;
            }
            LblTableTotal.Text = string.Format("{0} {1} {2}", Language.Get("TableTotal", "正在就餐台数:"), orderList.Count, total.ToString("C2"));
            LblTableTotal.Visible = orderList.Count > 0;
        }

        /// <summary>
        /// The sender is either a SalesOrder or an object[] whose first element is the order.
        /// </summary>
        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            // A null sender is ignored. Otherwise the sender becomes the current order, either
            // directly or as the first element of an object array, and is redrawn with its table
            // number.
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
                ShowTableNumber();
            }
        }

        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            // pnlOther is hidden first so it never shows together with the quick-order overlay in
            // the same spot.
            pnlOther.Visible = false;
            this.pnlQO.Visible = !this.pnlQO.Visible;
            // The list is re-initialised and refreshed only when the panel is being shown, not
            // when it is hidden.
            if (pnlQO.Visible)
            {
                _QuickOrder.Init();
                _QuickOrder.RefreshOrder(this.CurrentSalesOrder);
            }
        }

        /// <summary>
        /// 设置按钮样式
        /// </summary>
        private void decorateButtons()
        {
            // Each listed button gets the "QM" style from App.SetButtonStyle; buttons not in this
            // array, such as btnQuickOrder, keep their designer look.
            MyCommandButtonNET[] buttons =
            {
                btnEditItemQty, btnSendOrder, btnRecipes, btnOption, btnDiscountItem,
                btnDiscountOrder, btnDelOrder, btnDeleteItem, btnHold,
                btnModifier, btnBarPrint, btnBarPay,
                btnBarExit, btnOther, btnChangeServer, btnItemChangeServer,
                btnItemChangeUser, btnOrderChangeServer, btnOrderChangeUser,
                btnItemHoldTime, btnItemMarkSent, btnItemRegen, btnItemRepeat, btnItemReprint,
                btnItemMoveItem, btnOrderHoldTime, btnOrderMarkSent, btnOrderRepeat, btnOrderReprint,
                btnOrderTips,
                BtnOrderPrintList, btnHoldOrder, btnOrderAddNew, btnService, btnChangeSeat, btnLanguage,
                btnManage, btnTakeOut, btnDelivery, btnHoldNext };
            for (int i = 0; i < buttons.Length; i++)
            {
                App.SetButtonStyle("QM", buttons[i]);
            }
            // The configured colour name defaults to LightSalmon.
            this.pnlTotal.BackColor = App.GetColor(BELVANIA.Business.AppConfiguration.GetValue("OrderingQMPanelTotleBackColor", "LightSalmon"));
            // When MenuLanguageType is 2 the button shows the MenuLanguage1 text; any other value
            // shows MenuLanguage2.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
        }

        /// <summary>
        /// 为控件绑定数据
        /// </summary>
        private void loadContentControls()
        {
            this.CategoryContainer = new BELVANIA.Forms.Controls.CategoryPanel2(this.CurrentSalesOrder);
            this.pnlCategory.Controls.Add(this.CategoryContainer);

            // IsShowTotal is off here because the total is shown in lblTotal through SetTotal
            // instead.
            this.SalesOrderContainer = new BELVANIA.Forms.Controls.SalesOrderPanel2(BELVANIA.Forms.Controls.OrderDisplayMode.Ordering);
            this.SalesOrderContainer.IsShowTotal = false;
            this.pnlOrder.Controls.Add(this.SalesOrderContainer);

            this.RelatedProductPaneContainer = new BELVANIA.Forms.Controls.RelatedProductPanel(ref this.CurrentSalesOrder);
            // Shares pnlCategory with CategoryContainer.
            this.pnlCategory.Controls.Add(this.RelatedProductPaneContainer);
            // Routed to the same handler as the quick-order list, so a click here also replaces
            // and redraws the current order.
            this.RelatedProductPaneContainer.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);

            this.ProductCustContainer = new BELVANIA.Forms.Controls.ProductPanelCust(ref this.CurrentSalesOrder);
            this.pnlProduct.Controls.Add(this.ProductCustContainer);
            this.ProductCustContainer.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);
        }

        #endregion

        /// <summary>
        /// Shows the total and shrinks the font for long amounts; hold-next is offered in ticket mode when
        /// this order has items or orders are held.
        /// </summary>
        public void SetTotal(decimal total)
        {
            lblTotal.Text = total.ToString("c2");
            // Short amounts keep 26 pt; from the sixth character on, each extra character takes 2
            // pt off. For example, "$12.50" (length 6) stays at 26 pt, while "$1,234.50" (length
            // 9) drops to 26 - 3 * 2 = 20 pt.
            float lenght = lblTotal.Text.Length;
            float normal = 26;
            float criticalLength = 6;
            if (lenght < criticalLength)
            {
                lblTotal.Font = new Font(this.Font.FontFamily, normal, FontStyle.Bold);
            }
            else
            {
                lblTotal.Font = new Font(this.Font.FontFamily, normal - (lenght - criticalLength) * 2f, FontStyle.Bold);
            }
            // Enabled only when _type is 0 and either this order has items or
            // Program.QuickMealHold holds at least one entry; CurrentSalesOrder must not be null
            // here.
            this.btnHoldNext.Enabled = _type == 0 && (CurrentSalesOrder.Items.Count > 0 || Program.QuickMealHold.Count > 0);
        }
    }
}
