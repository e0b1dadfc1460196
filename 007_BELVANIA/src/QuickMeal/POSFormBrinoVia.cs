/*
 * Runs the quick-meal ordering screen. It creates a sales order for App.CurrentTable and builds
 * the category, product, related-product and order panels around it. Product clicks from those
 * panels and from the quick-order overlay all go through QuickOrder_ProductClick, which replaces
 * CurrentSalesOrder with the order the sender carries and redisplays it. On load the form resets
 * shared App state for the new order, places its panels, and shows counts of unsettled takeout and
 * table orders. A 500 ms timer keeps the clock label current, and SetTotal reformats the total
 * label and decides whether the hold-next button is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Namtuk;
using BELVANIA.Business;
using System.Windows.Forms;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormBrinoVia : Form
    {

        #region 控件声明

        /// <summary>
        /// The order being edited. It is passed to the child panels when they are built, some of
        /// them by ref, and QuickOrder_ProductClick reassigns it whenever a panel reports a product
        /// click.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// A Windows Forms timer, so Tick fires on the UI thread and timer_Tick can write to
        /// lblNowTime directly. It is enabled in POS_Load, not in the constructor.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private DateTime CheckTime = DateTime.Now;
        /// <summary>
        /// Counts of unsettled takeout and delivery orders. CheckNonCheckout fills them, and on an
        /// early return or an exception they keep their previous values.
        /// </summary>
        private int IsDisplayTakeOut = 0;
        private int IsDisplayDelivery = 0;
        /// <summary>
        /// The takeout button's base caption, captured in POS_Load before DisplayNonCheckout
        /// appends a count. Each refresh then rebuilds the caption from this text instead of
        /// stacking counts. It stays empty unless the takeout mode setting is List.
        /// </summary>
        private string _TakeOut = string.Empty;
        private string _Delivery = string.Empty;
        private int _OrderType = 3;
        // 获取当前Idle TakeOut Model
        private BELVANIA.Model.TakeOutModel CurrentTakeOut = null;
        public BELVANIA.Forms.Controls.POSNumPad4 posNumberPad;
        public BELVANIA.Forms.Controls.CategoryPanel2 CategoryContainer;
        public BELVANIA.Forms.Controls.ProductPanelCust ProductCustContainer;
        public BELVANIA.Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;
        public BELVANIA.Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
        /// <summary>
        /// The quick-order control. It is created in the constructor but only added to pnlQO and
        /// wired to QuickOrder_ProductClick in POS_Load.
        /// </summary>
        public BELVANIA.Forms.Controls.QuickOrder _QuickOrder;
        /// <summary>
        /// The main screen passed to the constructor.
        /// </summary>
        public BELVANIA.ValnoLor.frmValnoLor Obj;
        private int _type = 0;
        private string QuickMealOrderNumber = string.Empty;
        private string TBNUM = string.Empty;
        private string TakeoutInfo = string.Empty;
        // 是否是提交按钮
        private bool IsSendClick = false;

        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblOrderTime;
        private System.Windows.Forms.Label lblTerminalName;
        private System.Windows.Forms.Label lblNowTime;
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
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel pnlTotal;
        private System.Windows.Forms.Panel pnlOther;
        private System.Windows.Forms.GroupBox gbOrder;
        private System.Windows.Forms.GroupBox gbItem;
        private MyCommandButtonNET btnItemRegen;
        private MyCommandButtonNET btnItemMarkSent;
        private MyCommandButtonNET btnItemHoldTime;
        private MyCommandButtonNET btnItemReprint;
        private MyCommandButtonNET btnItemRepeat;
        private MyCommandButtonNET btnOrderMarkSent;
        private MyCommandButtonNET btnOrderHoldTime;
        private MyCommandButtonNET btnOrderReprint;
        private MyCommandButtonNET btnOrderRepeat;
        private MyCommandButtonNET btnItemMoveItem;
        private MyCommandButtonNET btnOrderChangeUser;
        private MyCommandButtonNET btnOrderTips;
        private MyCommandButtonNET BtnOrderPrintList;
        private MyCommandButtonNET BtnCustomers;
        private System.Windows.Forms.Label LblCustomer;
        private MyCommandButtonNET btnHoldOrder;
        private MyCommandButtonNET btnOrderAddNew;
        private MyCommandButtonNET btnOrderPriority;
        private MyCommandButtonNET btnOrderChangeServer;
        private MyCommandButtonNET btnItemChangeServer;
        private MyCommandButtonNET btnItemChangeUser;
        private MyCommandButtonNET btnOrderGuest;
        private MyCommandButtonNET btnService;
        private MyCommandButtonNET btnMergeTable;
        private MyCommandButtonNET btnMoveTable;
        private MyCommandButtonNET btnChangeSeat;
        private MyCommandButtonNET btnLanguage;
        private MyCommandButtonNET btnDiscountOrder;
        private MyCommandButtonNET btnDiscountItem;
        private MyCommandButtonNET btnChangeServer;
        private MyCommandButtonNET btnOrderAddRound;
        private System.Windows.Forms.Label lblPrint;
        private MyCommandButtonNET btnOpenItem;
        private System.Windows.Forms.Label lblGiftCard;
        private MyCommandButtonNET btnManage;
        private MyCommandButtonNET btnQuickOrder;
        private MyCommandButtonNET btnTakeOut;
        private MyCommandButtonNET btnOther;
        private System.Windows.Forms.Panel pnlQO;
        private MyCommandButtonNET btnOption;
        private System.Windows.Forms.Panel pnlOrderNum;
        private System.Windows.Forms.Label lblTableNumber0;
        private System.Windows.Forms.Label lblTableNumber9;
        private System.Windows.Forms.Label lblTableNumber8;
        private System.Windows.Forms.Label lblTableNumber7;
        private System.Windows.Forms.Label lblTableNumber6;
        private System.Windows.Forms.Label lblTableNumber5;
        private System.Windows.Forms.Label lblTableNumber4;
        private System.Windows.Forms.Label lblTableNumber3;
        private System.Windows.Forms.Label lblTableNumber2;
        private System.Windows.Forms.Label lblTableNumber1;
        private System.Windows.Forms.Label lblTableNumberClear;
        private System.Windows.Forms.Label lblTableNumberOK;
        private System.Windows.Forms.Label lblTableNumberDel;
        private System.Windows.Forms.Panel pnlOrderNumber;
        private System.Windows.Forms.Panel pnlTableNum;
        private System.Windows.Forms.Button btnOrderNumber;
        private System.Windows.Forms.Button btnTableNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlTableTotal;
        private System.Windows.Forms.Label LblTableTotal;
        private MyCommandButtonNET btnHoldNext;
        private MyCommandButtonNET btnBarExit;
        private MyCommandButtonNET btnCustomer;
        private IContainer components = null;

        #endregion

        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="obj">主界面</param>
        public POSFormBrinoVia(BELVANIA.ValnoLor.frmValnoLor obj)
        {
            // The order is created before the panels because loadContentControls hands this field
            // to their constructors.
            CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);


            // This must run before loadContentControls, which adds children to pnlCategory,
            // pnlOrder and pnlProduct, fields that have no initializer here.
            InitializeComponent();

            // 快餐界面进入点餐界面,默认“清台”按钮不可用 但后续富客户端进入默认为“挂单”，所以需要一个可用状态
            btnHoldNext.Enabled = false;
            this.Obj = obj;
            // 加载子控件
            this.loadContentControls();
            // 时间控件 Tick 事件
            timer.Tick += new System.EventHandler(this.timer_Tick);
            // The control is given the current order now, and it is refreshed again each time
            // btnQuickOrder_Click shows the overlay.
            _QuickOrder = new BELVANIA.Forms.Controls.QuickOrder();
            _QuickOrder.RefreshOrder(this.CurrentSalesOrder);
        }

        private void POSForm5_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Writes the time with seconds. With the 500 ms interval set in POS_Load, the label
            // trails the real second by at most half a second.
            this.lblNowTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// 窗体加载中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void POS_Load(object sender, EventArgs e)
        {
            // Currency format of zero for the current culture, for example "$0.00" under en-US.
            this.lblGiftCard.Text = decimal.Zero.ToString("C2");
            this.timer.Interval = 500;
            this.timer.Enabled = true;
            // 更新界面显示语言
            this.InitLanguage();
            // The form is moved to the primary screen's origin and shifted left by the screen
            // width minus the form's width at this moment, halved. The size is then fixed at
            // 1024x768.
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new Size(1024, 768);
            // When the session is ordering for takeout or delivery, the takeout and manage buttons
            // are hidden. Otherwise the takeout button is hidden for OrderStyle 9 and follows
            // App.TakeOutEnabled in every other case.
            if (App.IsOrderingForTakeoutOrDelivery)
            {
                btnTakeOut.Visible = false;
                btnManage.Visible = false;
            }
            else
            {
                if (App.OrderStyle == 9)
                {
                    btnTakeOut.Visible = false;
                }
                else
                {
                    btnTakeOut.Visible = App.TakeOutEnabled;
                }
            }
            
            // With the default of true the language button is hidden, so it appears only when the
            // setting is explicitly false.
            btnLanguage.Visible = !BELVANIA.Business.AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
            pnlOther.Location = new Point(398, 75);
            pnlProduct.Location = new Point(398, 78);
            pnlCategory.Location = new Point(398, 433);
            this.ShowServer();
            this.Focus();
            // These are static values shared across screens. They are reset on every load so
            // values from a previous order do not carry into this one.
            BELVANIA.POS.Commom.IsExitToFloorPlan = true;
            BELVANIA.Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            pnlOther.Visible = false;
            this.lblOrderTime.Text = string.Empty;
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;

            // An order that already has items restores its head count, print sequence and
            // multiple-order number. For example, a stored PrintNumber of 2 makes the next print
            // number 3.
            if (this.CurrentSalesOrder.Items.Count > 0)
            {
                App.CustomerQuantity = this.CurrentSalesOrder.NumberOfPeople;
                App.PrintNumber = this.CurrentSalesOrder.PrintNumber + 1;
                BELVANIA.POS.Commom.SetCustomerQuantity(this.CurrentSalesOrder, false);
                App.MultOrderNumber = this.CurrentSalesOrder.MultipleOrderNumber;
            }
            else if (App.CustomerQuantityEnabled)
            {
                BELVANIA.POS.Commom.SetCustomerQuantity(this.CurrentSalesOrder, false);
            }
            this.ShowCustomer();
            this.SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            // 判断是否是新单（Items.Count == 0）说明是
            if (CurrentSalesOrder.Items.Count == 0)
            {
                this.SetButtonStatus(null, null);
            }
            this.Focus();
            // The mode string is compared ignoring case, and any value other than List leaves
            // takeout counting off. The caption is stored before DisplayNonCheckout rewrites it.
            if (BELVANIA.Business.AppConfiguration.GetValue("QuickMeal.TakeOut.Mode", "Simple").Equals("List", StringComparison.CurrentCultureIgnoreCase))
            {
                _TakeOut = btnTakeOut.Text;
                this.CheckNonCheckout();
                this.DisplayNonCheckout();
                this.CheckTime = DateTime.Now;
            }
            // The quick-order overlay takes exactly pnlOther's rectangle. For that reason
            // btnQuickOrder_Click hides pnlOther before toggling it.
            this.pnlQO.Size = pnlOther.Size;
            this.pnlQO.Location = pnlOther.Location;
            this.pnlQO.Visible = false;
            _QuickOrder.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);
            this.pnlQO.Controls.Add(_QuickOrder);
            btnModifier.Visible = false;
            this.InitTableNumber();
            pnlOrderNum.Location = new Point(9, 152);
            this.ShowTableTotal();
        }

        /// <summary>
        /// Sums the received amounts of this terminal's unsettled orders. When any exist, it shows
        /// a summary strip and shrinks the order panel to fit below it.
        /// </summary>
        private void ShowTableTotal()
        {
            List<SalesOrder> orderList = new SalesOrder().GetUnCheckSalesOrderNonDetail(App.ConsoleTerminal.TerminalNumber, 2);
            if (orderList.Count > 0)
            {
                decimal total = 0;
                foreach (SalesOrder item in orderList)
                {
                    total += item.TotalReceivedAmount;
                }
                // The symbol is the first character of one unit formatted as currency ("$1.00"
                // gives "$"), and the total is printed as a double. For example, three orders
                // totaling 45.50 show "3 $45.5".
                LblTableTotal.Text = string.Format("{0} {1}{2}", orderList.Count, decimal.One.ToString("C2").Substring(0, 1), (double)total);
                pnlTableTotal.Visible = true;
                // Pushes the order list down by 34 pixels to clear pnlTableTotal, and shortens it
                // by 36.
                pnlOrder.Top = 150;
                pnlOrder.Height = 426;
            }
            else
            {
                pnlTableTotal.Visible = false;
                pnlOrder.Top = 116;
                pnlOrder.Height = 462;
            }
        }

        /// <summary>
        /// A shared handler for the quick-order, related-product and product panels, so whichever
        /// panel fires last decides CurrentSalesOrder.
        /// </summary>
        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            // A null sender is ignored and the current order stays as it is.
            if (sender != null)
            {
                // Senders come in two shapes: an object array whose first element is the order, or
                // the order itself.
                if (sender is object[])
                {
                    CurrentSalesOrder = (sender as object[])[0] as BELVANIA.Business.SalesOrder;
                }
                else
                {
                    CurrentSalesOrder = sender as BELVANIA.Business.SalesOrder;
                }

                // Redisplays the order panel with the order just received.
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
            }
        }

        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            pnlOther.Visible = false;
            // Each click flips the overlay, so a second click closes it. pnlOther stays hidden
            // either way.
            this.pnlQO.Visible = !this.pnlQO.Visible;
            if (pnlQO.Visible)
            {
                //对象是否被初始化
                _QuickOrder.Init();
                // Re-syncs the overlay with the order, which may have been replaced by product
                // clicks since the last time it was shown.
                _QuickOrder.RefreshOrder(this.CurrentSalesOrder);
            }
        }
        /// <summary>
        /// 显示未结账的外卖数量，有未结账时按钮颜色交替闪烁
        /// </summary>
        private void DisplayNonCheckout()
        {
            // Each call flips red and green, so the button only flashes if this is called
            // repeatedly. The count shown is IsDisplayTakeOut.
            if (IsDisplayTakeOut > 0)
            {
                btnTakeOut.BackColor = btnTakeOut.BackColor == Color.Red ? Color.Green : Color.Red;
                // For example, a base caption "TakeOut" with two unsettled orders becomes "TakeOut
                // [2]".
                btnTakeOut.Text = string.Format("{0}  [{1}]", _TakeOut, IsDisplayTakeOut);
            }
            else
            {
                // With nothing unsettled, the button returns to fixed colors and the bare caption.
                // The flashing branch never sets ForeColor, so this is the only place that resets
                // it.
                btnTakeOut.BackColor = Color.DarkKhaki;
                btnTakeOut.ForeColor = Color.Black;
                btnTakeOut.Text = string.Format("{0}", _TakeOut);
            }
        }
        #endregion

        #region 初始化控件

        /// <summary>
        /// 检查是否还有没有结账的
        /// </summary>
        private void CheckNonCheckout()
        {
            // When neither takeout nor delivery is enabled, nothing is queried and both counts
            // keep their current values.
            if (!App.TakeOutEnabled && !App.DeliveryEnabled) return;
            try
            {
                Terminal model = App.MultipleEngine.GetTakeOutTerminal();
                // A missing or unreachable takeout terminal also skips the query without changing
                // the counts.
                if (model == null || model.Connectable == false)
                {
                    return;
                }
                TakeOutBusiness bus = new TakeOutBusiness();
                // The business object is pointed at the takeout terminal's number before any query
                // runs.
                bus.ConnectString = model.TerminalNumber;
                // Argument 0 supplies the count kept in IsDisplayTakeOut, and argument 1 the count
                // kept in IsDisplayDelivery. Only the number of dictionary entries is used.
                Dictionary<string, BELVANIA.Model.TakeOutModel> t1 = bus.GetAllNonCheckOut(0);
                IsDisplayTakeOut = t1.Count;
                Dictionary<string, BELVANIA.Model.TakeOutModel> d1 = bus.GetAllNonCheckOut(1);
                IsDisplayDelivery = d1.Count;
            }
            catch (Exception ex)
            {
                // A failure is only logged, tagged with a fixed source name. Counts assigned
                // before the failure stay updated, and the rest keep their old values.
                Business.Utility.WriteErrorLog(ex.Message, "Display.CheckTakeOut");
            }
        }
        /// <summary>
        /// 设置按钮样式
        /// </summary>
        private void decorateButtons()
        {

            // Only the buttons in this array get the "QM" style. Other buttons declared on the
            // form, such as btnQuickOrder or btnHoldNext, keep whatever styling they already have.
            MyCommandButtonNET[] buttons = 
			{
				btnEditItemQty, btnSendOrder, btnRecipes,btnOption, btnDiscountItem,
				btnDiscountOrder, btnDelOrder, btnDeleteItem, btnHold,
				btnModifier, btnBarPrint, btnBarPay,
				btnBarExit, btnOther, btnChangeServer, btnItemChangeServer,
				btnItemChangeUser, btnOrderChangeServer, btnOrderChangeUser,
				btnItemHoldTime, btnItemMarkSent, btnItemRegen, btnItemRepeat, btnItemReprint,
				btnItemMoveItem, btnOrderHoldTime, btnOrderMarkSent, btnOrderRepeat, btnOrderReprint,
				btnOrderTips,
				BtnOrderPrintList,btnHoldOrder, btnOrderAddNew, btnService, btnChangeSeat, btnLanguage,
				btnManage, btnTakeOut };
            for (int i = 0; i < buttons.Length; i++)
            {
                App.SetButtonStyle("QM", buttons[i]);
            }
            // The color name comes from configuration, with LightSalmon as the fallback.
            this.pnlTotal.BackColor = App.GetColor(BELVANIA.Business.AppConfiguration.GetValue("OrderingQMPanelTotleBackColor", "LightSalmon"));
            // The button shows the language to switch to. When MenuLanguageType is 2 it reads
            // MenuLanguage1 (fallback "English"), and otherwise MenuLanguage2.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
        }
        
        /// <summary>
        /// 为控件绑定数据
        /// </summary>
        private void loadContentControls()
        {
            // Both the category panel and the related-product panel are placed inside pnlCategory.
            this.CategoryContainer = new BELVANIA.Forms.Controls.CategoryPanel2(this.CurrentSalesOrder);
            this.pnlCategory.Controls.Add(this.CategoryContainer);

            // The order panel runs in Ordering mode with its own total hidden, since the form
            // shows the total in lblTotal through SetTotal.
            this.SalesOrderContainer = new BELVANIA.Forms.Controls.SalesOrderPanel2(
            BELVANIA.Forms.Controls.OrderDisplayMode.Ordering);
            this.SalesOrderContainer.IsShowTotal = false;
            this.pnlOrder.Controls.Add(this.SalesOrderContainer);

            // The field is passed by ref, which lets the panel's constructor assign to
            // CurrentSalesOrder itself.
            this.RelatedProductPaneContainer = new BELVANIA.Forms.Controls.
                RelatedProductPanel(ref this.CurrentSalesOrder);
            this.pnlCategory.Controls.Add(this.RelatedProductPaneContainer);
            // Related-product clicks go through the same handler as quick-order clicks, so they
            // replace and redisplay the current order the same way.
            this.RelatedProductPaneContainer.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);

            this.ProductCustContainer = new BELVANIA.Forms.Controls.ProductPanelCust(ref this.CurrentSalesOrder);
            this.pnlProduct.Controls.Add(this.ProductCustContainer);
            // Product-panel clicks are routed the same way.
            this.ProductCustContainer.ProductClick += new System.EventHandler(this.QuickOrder_ProductClick);

        } 
        
        #endregion

        public void SetTotal(decimal total)
        {
            // Formats with the culture's currency symbol and two decimals.
            lblTotal.Text = total.ToString("c2");

            #region 设置Total的字体

            // Captions shorter than 6 characters use 26 pt. Each extra character removes 2 pt; for
            // example "$1,234.50" has 9 characters and gets 26 - (9 - 6) * 2 = 20 pt.
            float lenght = lblTotal.Text.Length;
            float normal = 26;
            float criticalLength = 6;
            if (lenght < criticalLength)
            {
                lblTotal.Font = new Font(
                   this.Font.FontFamily,
                   normal, FontStyle.Bold);
            }
            else
            {
                lblTotal.Font = new Font(
                    this.Font.FontFamily,
                    normal - (lenght - criticalLength) * 2f, FontStyle.Bold);
            }

            #endregion

            // Hold-next is enabled only while _type is 0 and either this order has items or
            // Program.QuickMealHold has entries.
            if (_type == 0)
            {
                if (CurrentSalesOrder.Items.Count > 0 || Program.QuickMealHold.Count > 0)
                {
                    this.btnHoldNext.Enabled = true;
                }
                else
                {
                    this.btnHoldNext.Enabled = false;
                }
            }
            else
            {
                this.btnHoldNext.Enabled = false;
            }

        }
    }
}
