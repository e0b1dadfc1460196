/*
 * Shows the outstanding take-out or delivery orders of the take-out terminal as a paged grid of
 * read-only text boxes, and lets the operator open, print, send to the kitchen, dispatch, take a
 * deposit on, split or check out the selected one. The constructor saves App's dispatch mode,
 * table and delivery customer and replaces them, and btnClose_Click puts them back. After almost
 * every action, and on a one-minute timer, the same three steps run in order: GetTakeOuts reloads
 * TOMS from the terminal, ShowOrder filters the list by pickup date and phone prefix and renders
 * one page into the boxes, and SetPage renumbers and colours the page buttons. A click on a box
 * sets CurrentTOM, CurrentOrder and the saved bg/fg colours, and GetOrder loads _order for it. The
 * action methods share those fields and clear them when they finish. With
 * FlagFloorPlanSingleClickMode on, an action button is first armed (painted red), and the next
 * click on a box runs that action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Business.NetSale;
using BELVANIA.Forms;
using BELVANIA.Instruction;
using BELVANIA.Data;
using BELVANIA.ValnoLor;

using BELVANIA.Model;
using BELVANIA.ConnectionPool;


namespace BELVANIA.TakeOut
{
    /// <summary>
    /// Modal list form. When no take-out terminal can be reached, the constructor sets DialogResult
    /// OK and returns at once, before InitializeComponent runs. btnClose_Click sets DialogResult
    /// Cancel.
    /// </summary>
    public class ReservationList : System.Windows.Forms.Form
    {
        #region 屬性定義
        /// <summary>
        /// Field initializers run before the constructor body, so these four fields hold App's
        /// values from before the constructor overwrites them. btnClose_Click writes them back.
        /// </summary>
        private DispatchMode _DispatchMode = App.OrderDispatchMode;
        private SalesOrder _order = null;
        private Table _curt = App.CurrentTable;
        private BELVANIA.Business.Customer _c = App.CurrentDeliveryCustomer;
        /// <summary>
        /// Ticks every 1000 ms. Each tick updates the clock, and a refresh runs once updateTime is
        /// more than a minute old. Actions that open dialogs stop it and start it again afterwards.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Assigned from Program.FrmMain in the constructor. It is the owner passed to ShowPOS and
        /// TakeOutUser, and it does the printing and check-out through Print and CheckOrder.
        /// </summary>
        private frmValnoLor Obj = null;
        /// <summary>
        /// Passed to GetTicketNumber and GetAllNonCheckOut, and checked in many branches. With the
        /// value 1 the delivery branches run (driver, delivered time, Deliver button). With 0 the
        /// take-out branches run, and with 3 no pickup/delivery time line is shown.
        /// </summary>
        private int _OrderType = 1;
        /// <summary>
        /// Number of rows of bills. Overridden by TakeOutOrderRow in the constructor.
        /// </summary>
        private int HowManyPanel = 3;
        /// <summary>
        /// Number of bills per row, overridden by TakeOutOrderList. Rows × bills gives the bills
        /// per page, e.g. 3 × 5 = 15.
        /// </summary>
        private int HowManyBill = 5;
        /// <summary>
        /// One-based page shown in the grid. ShowOrder starts at index (CurrentPage - 1) × bills
        /// per page.
        /// </summary>
        private int CurrentPage = 1;
        /// <summary>
        /// Page number written on the first page button. The buttons show NextPage, NextPage+1, …
        /// and btnFore/btnNext move it by the number of buttons.
        /// </summary>
        private int NextPage = 1;
        /// <summary>
        /// The text box of the selected bill, or null. Bill_Click repaints it when the selection
        /// moves.
        /// </summary>
        private TextBox CurrentOrder = null;

        /// <summary>
        /// Colours the selected box had before it was painted dark blue. The next Bill_Click puts
        /// them back on it, unless its model is print-only or delivered.
        /// </summary>
        private System.Drawing.Color bg = System.Drawing.Color.Empty;
        private System.Drawing.Color fg = System.Drawing.Color.Empty;
        /// <summary>
        /// TOP, BOTTOM, LEFT or RIGHT, compared in upper case. Any other value lays out like TOP.
        /// </summary>
        private string TakeOutMenuPosition = "Top";
        private bool TakeOutCustomerEnabled = true;
        /// <summary>
        /// Model taken from the Tag of the clicked box. It is exposed through SelectTakeOutOrder
        /// and cleared after each action.
        /// </summary>
        private TakeOutModel CurrentTOM = null;
        /// <summary>
        /// Models not yet checked out, loaded by GetTakeOuts. ShowOrder also removes deleted,
        /// settled or missing orders from it while rendering.
        /// </summary>
        private List<TakeOutModel> TOMS = new List<TakeOutModel>();
        /// <summary>
        /// Panels has one entry per row. Ticket and Bills have one entry per slot on the page,
        /// filled row by row at the same index, so Ticket[k] is the header of Bills[k].
        /// </summary>
        private System.Windows.Forms.Panel[] Panels;
        private System.Windows.Forms.Label[] Ticket;
        private System.Windows.Forms.TextBox[] Bills;
        private System.Windows.Forms.Button[] Pages;
        /// <summary>
        /// Time of the last refresh. Handlers set it a day or an hour in the past so the next
        /// one-second tick refreshes at once.
        /// </summary>
        private DateTime updateTime = DateTime.Now;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnDeposit;
        private System.Windows.Forms.Button btnDeliver;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFore;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCheckout;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblTime;
        /// <summary>
        /// Minutes added to the current time to give the default pickup time of a new order.
        /// Overridden by PickupTimeDefaultValue.
        /// </summary>
        private int PickupTime = 10;
        private System.Windows.Forms.Button btnRecentOrders;
        private Button btnIgnoredCalls;
        private Panel pnldate;
        private Label LblEndTime;
        private DateTimePicker dateTimePicker_todate;
        private Label LblStartTime;
        private DateTimePicker dateTimePicker_fromdate;
        /// <summary>
        /// In single-click mode, the armed action button painted red. Its Tag (Print, Order,
        /// CheckOut…) picks what Bill_Click runs on the next bill, and it is then disarmed.
        /// </summary>
        private Button CurrentButton = null;
        /// <summary>
        /// Set by SetOrderAndPayEnabled for take-out orders: 0 when this terminal has an open cash
        /// drawer, 1 otherwise.
        /// </summary>
        private int action = 0;
        /// <summary>
        /// When true, and take-out customers are enabled, the customer dialog opens before the POS
        /// screen for a new order. When SelectCustomerAfterOrdering is true, it opens after a new
        /// order is saved.
        /// </summary>
        private bool SelectCustomerBeforeOrdering = false;
        private bool SelectCustomerAfterOrdering = true;
        private TextBox tPhone;
        private Label label1;
        private Button btnThisweek;
        private Button btnToDay;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Switches the application into delivery mode, reads the layout settings and sizes the
        /// grid arrays. The grid itself is built in the Load handler, because it needs the control
        /// sizes.
        /// </summary>
        public ReservationList()
        {
            // No table and the non-delivery customer, so the orders opened from this list start
            // without a table or delivery customer left over from before.
            App.OrderDispatchMode = DispatchMode.DeliveryOrder;
            App.CurrentTable = null;
            App.CurrentDeliveryCustomer = new BELVANIA.Business.Customer().NonDeliveryCustomer;
            // Each setting falls back to the field's current value when it is not configured.
            SelectCustomerBeforeOrdering = AppConfiguration.GetValue("SelectCustomerBeforeOrdering"
                , SelectCustomerBeforeOrdering);
            SelectCustomerAfterOrdering = AppConfiguration.GetValue("SelectCustomerAfterOrdering"
                , SelectCustomerAfterOrdering);

            // Without a reachable take-out terminal the form ends at once with DialogResult OK.
            // InitializeComponent is skipped, so no controls exist.
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            Obj = Program.FrmMain;
            InitializeComponent();
            Language.Set(this);


            // Layout and default settings are read only after the terminal check has passed.
            PickupTime = AppConfiguration.GetValue("PickupTimeDefaultValue", PickupTime);

            TakeOutCustomerEnabled = AppConfiguration.GetValue("TakeOutCustomerEnabled", TakeOutCustomerEnabled);
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");

            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

            // Arrays sized from the settings. For example 3 rows and 5 bills give 3 panels, 15
            // text boxes and 15 ticket labels, created later by ShowPanl.
            Panels = new System.Windows.Forms.Panel[HowManyPanel];
            Bills = new System.Windows.Forms.TextBox[HowManyBill * HowManyPanel];
            Ticket = new System.Windows.Forms.Label[HowManyBill * HowManyPanel];

            // The timer is enabled here and keeps ticking while the form is open, except where
            // handlers stop it around dialogs.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new System.EventHandler(this.timer_Tick);

        }



        #region Load
        /// <summary>
        /// Order matters. The date pickers get their values before their ValueChanged handlers are
        /// attached, so these assignments do not render. ShowPanl runs before ShowPage, because in
        /// LEFT/RIGHT mode it calls LeftRight, which places btnFore and btnNext, and ShowPage reads
        /// those positions.
        /// </summary>
        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            // Default range runs from midnight today to midnight seven days later. ShowOrder
            // compares inclusively.
            dateTimePicker_fromdate.Value = DateTime.Now.Date;
            dateTimePicker_todate.Value = DateTime.Now.Date.AddDays(7);
            ShowPanl();
            ShowPage();

            GetTakeOuts();
            ShowOrder();
            SetPage();

            SetOrderAndPayEnabled();
            // Attached last, so from now on any change of date re-renders from page 1.
            dateTimePicker_fromdate.ValueChanged += new EventHandler(dateTimePicker_fromdate_ValueChanged);
            dateTimePicker_todate.ValueChanged += new EventHandler(dateTimePicker_todate_ValueChanged);
        

        }
        #endregion

        #region #### 接口定義 ####
        /// <summary>
        /// Model of the selected bill, or null when nothing is selected or an action has just
        /// finished.
        /// </summary>
        public TakeOutModel SelectTakeOutOrder
        {
            get { return CurrentTOM; }
        }
        #endregion

        #region 創建收銀台的Panel和在Panel上創建帳單
        /// <summary>
        /// Splits the space left by the menu into HowManyPanel rows of HowManyBill equal slots.
        /// Each slot is a 30-pixel ticket label above a read-only multiline box, and the panels are
        /// added to the form.
        /// </summary>
        private void ShowPanl()
        {
            #region 變量定義
            // pnlHeightZoom is the running Y position of the next row, starting at 80. topHeight
            // is both the bottom margin and the ticket label height.
            int pnlWidth = 0, pnlHeight = 0, topHeight = 30, pnlLeft = 10
                , pnlHeightZoom = 80
                , ticketHeight = topHeight;
            #endregion
            #region 根據TakeOutMenuPosition配置決定選單的位置
            switch (TakeOutMenuPosition.ToUpper())
            {
                // The rows fill the height below the menu. For example, with a 768-pixel form and
                // the menu at 77 with height 55, pnlHeight is 768-77-55-30 = 606 and the first row
                // starts at 80+132 = 212.
                case "TOP":
                    pnlWidth = this.Width - pnlLeft * 2;
                    pnlHeight = this.Height - pnlMenu.Top - pnlMenu.Height - topHeight;
                    pnlHeightZoom += (pnlMenu.Top + pnlMenu.Height);
                    break;
                // The height is worked out from the menu's old position, and only then is the menu
                // moved to 5 pixels above the bottom edge with the clock at the right. The rows
                // keep starting at Y 80.
                case "BOTTOM":
                    pnlWidth = this.Width - pnlLeft * 2;
                    pnlHeight = this.Height - pnlMenu.Top - pnlMenu.Height - topHeight;
                    int pnlMenuTop = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new System.Drawing.Point(pnlLeft, pnlMenuTop);
                    lblTime.Location = new System.Drawing.Point(this.Width - lblTime.Width, pnlMenuTop);
                    break;
                // The clock's width is taken off for a menu column. The rows start right after the
                // clock, and LeftRight stacks the buttons under it.
                case "LEFT":
                    pnlWidth = this.Width - lblTime.Width - pnlLeft * 2;
                    pnlHeight = this.Height - topHeight;
                    pnlLeft = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                // The clock moves to the right edge. The rows keep their 10-pixel left margin, and
                // LeftRight builds the menu column under the clock.
                case "RIGHT":
                    pnlWidth = this.Width - lblTime.Width - pnlLeft * 2;
                    pnlHeight = this.Height - topHeight;
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                // Any other setting is laid out as TOP.
                default:
                    pnlWidth = this.Width - pnlLeft * 2;
                    pnlHeight = this.Height - pnlMenu.Top - pnlMenu.Height - topHeight;
                    pnlHeightZoom += (pnlMenu.Top + pnlMenu.Height);
                    break;
            }
            #endregion

            #region 根據螢幕寬度和高度計算每張帳單的寬度和高度
            // Integer division, so leftovers are dropped. With pnlHeight 606, a width of 1024 and
            // 3×5 bills: row height 202, bill width (1024-20)/5 = 200, text box height 202-30 =
            // 172.
            int pnlTop = pnlHeight / HowManyPanel;
            int billWidth = pnlWidth / HowManyBill;
            int billHeight = pnlTop - ticketHeight;
            #endregion

            #region 創建帳單的Panel
            // Counts across all rows, so slot k is row k / HowManyBill, column k % HowManyBill.
            // ShowOrder fills the slots in this row-major order.
            int TicketIndex = 0;
            for (int j = 0; j < HowManyPanel; j++)
            {
                Panels[j] = new System.Windows.Forms.Panel();
                Panels[j].Location = new System.Drawing.Point(pnlLeft, pnlHeightZoom);
                Panels[j].Size = new System.Drawing.Size(pnlWidth, pnlTop);
                // Next row goes one row height plus a 5-pixel gap lower.
                pnlHeightZoom += (pnlTop + 5);

                int billLeft = 0;
                int i = 0;
                // Post-increment: runs exactly HowManyBill times, for i = 0 … HowManyBill-1.
                while (i++ < HowManyBill)
                {
                    #region 創建帳單號
                    Ticket[TicketIndex] = new System.Windows.Forms.Label();
                    // The label is inset by one pixel on each side of its slot. The text box below
                    // uses the full slot width.
                    Ticket[TicketIndex].Location = new System.Drawing.Point(billLeft + 1, 0);
                    Ticket[TicketIndex].Size = new System.Drawing.Size(billWidth - 2, ticketHeight);
                    Ticket[TicketIndex].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[TicketIndex].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[j].Controls.Add(Ticket[TicketIndex]);
                    #endregion

                    #region 創建帳單
                    Bills[TicketIndex] = new System.Windows.Forms.TextBox();
                    Bills[TicketIndex].Location = new System.Drawing.Point(billLeft, ticketHeight);
                    Bills[TicketIndex].Size = new System.Drawing.Size(billWidth, billHeight);
                    Bills[TicketIndex].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    // Both handlers go on every box. Bill_DoubleClick calls Bill_Click itself
                    // before acting.
                    Bills[TicketIndex].Click += new EventHandler(Bill_Click);
                    Bills[TicketIndex].DoubleClick += new EventHandler(Bill_DoubleClick);
                    Bills[TicketIndex].ScrollBars = ScrollBars.None;
                    Bills[TicketIndex].ReadOnly = true;
                    Bills[TicketIndex].Multiline = true;
                    Panels[j].Controls.Add(Bills[TicketIndex]);
                    #endregion

                    billLeft += billWidth;
                    TicketIndex++;
                }
            }

            // Rows are added straight to the form, not to pnlMenu.
            this.Controls.AddRange(Panels);
            #endregion
        }
        #endregion

        #region 創建翻頁的按鈕
        /// <summary>
        /// Creates as many numbered 50×46 page buttons as fit in the menu's free space and moves
        /// btnNext after the last one. The numbers set here are replaced by SetPage.
        /// </summary>
        private void ShowPage()
        {
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":
                    {
                        // Vertical layout: the buttons stack 1 pixel apart downwards from just
                        // under btnFore, with 30 pixels kept above btnNext.
                        int btnSpace = 1;
                        int btnLeft = btnNext.Left;
                        int btnTop = btnFore.Top + btnFore.Height + btnSpace;

                        int pageHeight = btnNext.Top - btnTop - 30;
                        // Each button takes 47 pixels and one slot is held back. For example,
                        // btnFore ending at 50 and btnNext at 400 give pageHeight 400-51-30 = 319,
                        // 319/47 = 6, so 5 buttons.
                        int pageCount = (pageHeight / (46 + btnSpace)) - 1;
                        Pages = new System.Windows.Forms.Button[pageCount];
                        for (int i = 0; i < pageCount; i++)
                        {
                            Pages[i] = new System.Windows.Forms.Button();
                            Pages[i].Text = (i + 1).ToString();
                            Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            Pages[i].Size = new System.Drawing.Size(50, 46);
                            Pages[i].Location = new Point(btnLeft, btnTop);
                            Pages[i].Click += new System.EventHandler(this.Page_Click);

                            btnTop += 46 + btnSpace;
                        }
                        pnlMenu.Controls.AddRange(Pages);
                        // btnNext is put right below the last page button.
                        btnNext.Location = new Point(btnLeft, btnTop);
                    }
                    break;
                default:
                    {
                        #region 功能按鈕布局
                        // Order from right to left: each button whose Visible is true is packed to
                        // the left of the one before, starting 3 pixels left of btnClose. btnNext,
                        // which comes last, ends up as the left edge of the action buttons.
                        Control[] btns = new Control[]{btnRecentOrders
                            ,btnDeliver
                            ,btnSend
                            ,btnCheckout
                            ,btnPrint
                            ,btnDeposit
                            ,btnOrder
                            ,btnIgnoredCalls
                            ,btnNext
                        };
                        int left = btnClose.Left;
                        int space = 3;
                        int btnLeft = left - space;
                        for (int i = 0; i < btns.Length; i++)
                        {
                            // Buttons whose Visible is false keep their position and take no
                            // space.
                            if (btns[i].Visible)
                            {
                                btns[i].Left = btnLeft - btns[i].Width;
                                btnLeft = btns[i].Left - space;
                            }
                        }
                        #endregion
                        #region 創建翻頁按鈕
                        int space1 = 1;//按鈕距離
                        int top = 52;
                        int btnTop = btnNext.Top; //按鈕距離頂部的高度
                        int btnRight = btnNext.Left;
                        // The page buttons run right from X 52, 51 pixels apart, up to btnNext's
                        // new left edge, with one slot held back. For example, btnNext at 400
                        // gives 400/51 - 1 = 6 buttons at 52, 103 … 307, and btnNext moves to 358.
                        int pageCount = (btnRight / (50 + space1)) - 1;
                        Pages = new System.Windows.Forms.Button[pageCount];
                        for (int i = 0; i < pageCount; i++)
                        {
                            Pages[i] = new System.Windows.Forms.Button();
                            Pages[i].Text = (i + 1).ToString();
                            Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            Pages[i].Size = new System.Drawing.Size(50, 46);
                            Pages[i].Location = new Point(top, btnTop);
                            Pages[i].Click += new System.EventHandler(this.Page_Click);
                            top += 50 + space1;
                        }

                        pnlMenu.Controls.AddRange(Pages);
                        btnNext.Location = new Point(top, btnTop);
                        #endregion
                    }
                    break;
            }
        }
        #endregion

        #region 設置翻頁按鈕
        /// <summary>
        /// Renumbers the page buttons from NextPage and colours each one by how full its page is.
        /// It also enables the group arrows. It needs Bills and Pages to exist and does nothing
        /// when there are no page buttons.
        /// </summary>
        private void SetPage()
        {
            if (this.Pages == null || this.Pages.Length == 0)
                return;

            // Pages are counted from all models in TOMS. For example, 32 models at 15 per page
            // give 2.13, so RealMaxPage 3 (the last page is partly filled) and MaxPage 2 (full
            // pages). With 30 models both are 2.
            double pc = Convert.ToDouble(this.TOMS.Count) / this.Bills.Length;
            int RealMaxPage = Convert.ToInt32(Math.Ceiling(pc));
            int MaxPage = Convert.ToInt32(Math.Floor(pc));
            #region 根據當前也計算翻頁按鈕的表示
            for (int i = 0; i < this.Pages.Length; i++)
            {
                Pages[i].Text = (this.NextPage + i).ToString();

                // The current page is hot pink. Full pages are red, the one partly filled last
                // page is yellow, and page numbers past it are green.
                if (this.NextPage + i == CurrentPage)
                {//當前頁
                    Pages[i].BackColor = System.Drawing.Color.HotPink;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((this.NextPage + i) <= MaxPage)//小於等於實際可顯示頁
                {
                    Pages[i].BackColor = System.Drawing.Color.Red;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((this.NextPage + i) == RealMaxPage)
                {
                    Pages[i].BackColor = System.Drawing.Color.Yellow;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    Pages[i].BackColor = System.Drawing.Color.Green;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
            }

            // btnFore is enabled only when the current page lies beyond the first group. For
            // example, with 6 buttons it is enabled from page 7 on.
            btnFore.Enabled = this.CurrentPage > this.Pages.Length;
            // btnNext is enabled when the next group's first page still has models. For example,
            // NextPage 1, 6 buttons and RealMaxPage 7 give 7 ≤ 7, so it is enabled.
            btnNext.Enabled = (this.NextPage + this.Pages.Length) <= RealMaxPage;
            #endregion
        }
        #endregion


        /// <summary>
        /// For LEFT/RIGHT layouts: turns pnlMenu into a column under the clock, as wide as the
        /// clock. The action buttons are stacked from the bottom up, starting with btnClose 30
        /// pixels above the panel's bottom. btnNext goes above the stack and btnFore at the top.
        /// </summary>
        private void LeftRight()
        {
            int Top = lblTime.Top + lblTime.Height;
            // Centres the buttons in the column. With the clock's designed width of 99 and
            // 80-pixel buttons, the left edge is (99-80)/2 = 9.
            int Left = (lblTime.Width - btnPrint.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - Top);
            pnlMenu.Location = new Point(lblTime.Left, Top);


            // Each button moves up by its height plus 2 pixels, e.g. 48 for the 46-pixel buttons.
            int height = btnClose.Height + 2;
            int pnlHeight = pnlMenu.Height - height - 30;

            #region 功能按鈕布局
            btnClose.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnDeliver.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnOrder.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnSend.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnDeposit.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnCheckout.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            btnPrint.Location = new Point(Left, pnlHeight);

            pnlHeight -= height;
            #endregion

            #region 創建翻頁按鈕
            // btnFore and btnNext are centred by their own 50-pixel width. ShowPage later fills
            // the space between them with page buttons.
            Left = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new Point(Left, pnlHeight);
            btnFore.Location = new Point(Left, 2);
            #endregion
        }

        #region 獲取帳單的訂單
        /// <summary>
        /// Filters TOMS by pickup date and phone prefix, renders the current page's slice into
        /// Ticket/Bills with status colours, and blanks the unused slots. Along the way it drops
        /// models whose order is deleted, settled or not found. It needs a reachable terminal.
        /// Otherwise it sets DialogResult Cancel, which closes the modal form.
        /// </summary>
        private void ShowOrder()
        {
            #region 顯示帳單
            updateTime = DateTime.Now;
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            string sphone = tPhone.Text.Trim();
            DateTime fromdate = dateTimePicker_fromdate.Value;
            DateTime todate = dateTimePicker_todate.Value;
            List<TakeOutModel> showmodel = new List<TakeOutModel>();
            // Each order is fetched once per call and keyed by SalesOrderID. Models that share an
            // ID reuse the fetched order, and the render loop below looks orders up here. Every
            // model in TOMS is fetched, including those outside the date range, because the fetch
            // comes before the date test.
            Dictionary<string, SalesOrder> dicOrders = new Dictionary<string, SalesOrder>();
            foreach (TakeOutModel model in TOMS)
            {
                SalesOrder order;
                if (!dicOrders.ContainsKey(model.SalesOrderID))
                {
                    order = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(model.TerminalNumber, model.SalesOrderID);
                    dicOrders.Add(model.SalesOrderID, order);
                }
                else
                {
                    order = dicOrders[model.SalesOrderID];
                }

                // Inclusive range on PickupTime. Load's default end is midnight seven days ahead,
                // while btnToDay and btnThisWeek end one tick before midnight.
                if (model.PickupTime >= dateTimePicker_fromdate.Value && model.PickupTime <= dateTimePicker_todate.Value)
                {
                    // The phone filter applies only when something is typed and the order has a
                    // customer with a non-empty ID. Then Phone or Mobile must start with the text,
                    // e.g. "555" matches "5551234". Models with no order or no customer are always
                    // kept.
                    if (order != null && order.Customer != null && order.Customer.ID != Guid.Empty && sphone.Length > 0)
                    {
                        if (order.Customer.Phone.StartsWith(sphone) || order.Customer.Mobile.StartsWith(sphone))
                        {
                            showmodel.Add(model);
                        }
                    }
                    else
                    {
                        showmodel.Add(model);
                    }
                }
            }
            int billIndex = 0;
            // Start and end (exclusive) of the page slice. Page 2 with 3×5 bills starts at index
            // 15, and with 20 matching models the end is clamped from 30 to 20.
            int tabIndex = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int temp0 = tabIndex + this.Bills.Length;
            if (temp0 > showmodel.Count)
            {
                temp0 = showmodel.Count;
            }
            while (tabIndex < temp0)
            {
                TakeOutModel model = showmodel[tabIndex++];
                // Every model in showmodel got an entry in dicOrders above, though the value may
                // be null.
                SalesOrder order = dicOrders[model.SalesOrderID];
                if (order != null)
                {
                    // Settlements are loaded so the deposit line below can add up deposits.
                    order.Settlements = new Settlement().GetPreviwCheck(order, terminal.TerminalNumber);
                    // Deleted orders are reported to the engine and dropped from both lists. Both
                    // cursors step back one, so the model that slid into this index is handled
                    // next, and the slice end moves down with the list.
                    if (order.FlagBeDeleted)
                    {
                        App.MultipleEngine.TakeOutDelete(model);
                        TOMS.Remove(model);
                        showmodel.Remove(model);
                        tabIndex--;
                        temp0--;
                        continue;
                    }
                    // Settled orders leave the list the same way, after the engine has been told
                    // they are checked out.
                    if (order.FlagOrderSettled)
                    {//已結帳訂單
                        App.MultipleEngine.TakeOutCheckOut(model);
                        TOMS.Remove(model);
                        showmodel.Remove(model);
                        tabIndex--;
                        temp0--;
                        continue;
                    }

                    StringBuilder sb = new StringBuilder();
                    // Header is the ticket number padded to three digits (7 becomes "007"). When
                    // FlagShowTicketNumber is off, it is the order's ShortID. The setting is read
                    // again for every bill.
                    if (AppConfiguration.GetValue("FlagShowTicketNumber", true))
                    {
                        Ticket[billIndex].Text = model.TicketNumber.ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        Ticket[billIndex].Text = order.ShortID;
                    }

                    if (model.Note.Length > 0)
                    {
                        sb.AppendLine(Language.Get("Note", "Note") + ": " + model.Note);
                    }

                    // Customer lines appear only for an order with a customer ID, and each line
                    // only when its field is not empty.
                    if (order.CustomerID != Guid.Empty && order.Customer != null)
                    {
                        if (order.Customer.Phone.Length > 0)
                        {
                            sb.AppendLine(Language.Get("Phone", "Phone#") + ": " + order.Customer.Phone);
                        }
                        if (order.Customer.FullName.Length > 0)
                        {
                            sb.AppendLine(Language.Get("Name", "Name") + ": " + order.Customer.FullName);
                        }
                        if (order.Customer.Address.Length > 0)
                        {
                            sb.AppendLine(Language.Get("Address", "Address") + ": " + order.Customer.Address);
                        }
                    }


                    // Delivery orders also list the driver, when DeliveryUserID finds a user with
                    // a positive Id, and the dispatch time once the status is OEdelivered.
                    if (_OrderType == 1)
                    {

                        User u = User.Get(model.DeliveryUserID);
                        if (u != null && u.Id > 0)
                        {
                            sb.AppendLine(BELVANIA.Language.Get("Reservation.DeliveredUser", "Delivered User") + ": " + u.FullName);

                        }

                        if (model.StatusType == (int)OrderStatusType.OEdelivered)
                        {

                            sb.AppendLine(BELVANIA.Language.Get("Reservation.DeliveredTime", "Delivered time") + ": " + model.DeliveryStartTime.ToShortTimeString());

                        }
                    }
                    if (order.Cashier != null) sb.AppendLine(BELVANIA.Language.Get("Server", "Server") + ": " + order.Cashier.FullName);

                    int No = 0;
                    // Minutes until pickup, rounded and negative once overdue. For example, 3.4
                    // minutes gives 3, which makes an unsent order red below.
                    TimeSpan ts = model.PickupTime.Subtract(System.DateTime.Now);
                    No = Convert.ToInt32(ts.TotalMinutes);

                    sb.AppendLine(Language.Get("OrderTime", "Order time") + ": " + model.OrderTime.ToLongDateString() + " " + model.OrderTime.ToLongTimeString());
                    // Type 1 shows the time as a delivery time. Other types except 3 show it as a
                    // pickup time, and type 3 shows no time line.
                    if (_OrderType == 1)
                    {
                        sb.AppendLine(Language.Get("Reservation.DeliveryTime", "Delivery time") + ": "
                           + model.PickupTime.ToLongDateString() + " " + model.PickupTime.ToLongTimeString());
                    }
                    else if (_OrderType != 3)
                    {
                        sb.AppendLine(Language.Get("Reservation.PickupTime", "Pickup time") + ": "
                           + model.PickupTime.ToLongDateString() + " " + model.PickupTime.ToLongTimeString());
                    }
                    sb.AppendLine(Language.Get("TotalAmount", "Total amount") + ": "
                       + order.ShowTotalReceived.ToString("0.00"));

                    // Deposit is the sum of ReceivedAmount over settlements marked FlagBeDeposit.
                    // For example, 10.00 and 5.50 show "15.50". The line is left out when the sum
                    // is zero.
                    if (order.Settlements != null && order.Settlements.Count > 0)
                    {
                        decimal _deposit = 0;
                        foreach (Settlement item in order.Settlements)
                        {
                            if (item.FlagBeDeposit)
                            {
                                _deposit += item.ReceivedAmount;
                            }
                        }
                        if (_deposit > 0)
                        {
                            sb.AppendLine(Language.Get("Reservation.Deposit", "Deposit") + ": "
                                + _deposit.ToString("0.00"));
                        }
                    }

                    sb.AppendLine();
                    // One line per item: the quantity padded to three characters, then the product
                    // name. Any item not yet sent clears the order's FlagSentToKitchen, so the
                    // colouring below treats the whole order as unsent.
                    for (int i = 0; i < order.Items.Count; i++)
                    {
                        sb.AppendLine(order.Items[i].QuantityForShow.PadRight(3) + order.Items[i].ProductName);
                        if (!order.Items[i].FlagSentToKitchen)
                            order.FlagSentToKitchen = false;
                    }
                    Bills[billIndex].Text = sb.ToString();
                    // The Tag carries the model, so Bill_Click can recover it. Blank slots get a
                    // null Tag.
                    Bills[billIndex].Tag = model;

                    #region set status backcolor and font color
                    // Colours: print-only is yellow (pink when not sent), delivered is orange-red.
                    // Otherwise a sent order is yellow when CheckoutStatus contains ",3;" after
                    // its first character, else green. An unsent order is red when pickup is less
                    // than 4 minutes away or already past, else white.
                    if (order.FlagSentToKitchen)
                    {
                        // IndexOf > 0 needs the marker after position 0, so a status string that
                        // begins with ",3;" falls to the green branch.
                        if (order.CheckoutStatus.IndexOf(",3;") > 0)
                        {
                            //有尚未出貨的
                            switch ((OrderStatusType)model.StatusType)
                            {
                                case OrderStatusType.OEprintonly:
                                    Bills[billIndex].ForeColor = Color.Black;
                                    Bills[billIndex].BackColor = Color.Yellow;
                                    break;
                                case OrderStatusType.OEdelivered:
                                    Bills[billIndex].ForeColor = Color.White;
                                    Bills[billIndex].BackColor = Color.OrangeRed;
                                    break;
                                default:
                                    Bills[billIndex].ForeColor = Color.Black;
                                    Bills[billIndex].BackColor = Color.Yellow;
                                    break;
                            }
                        }
                        else
                        {
                            switch ((OrderStatusType)model.StatusType)
                            {
                                case OrderStatusType.OEprintonly:
                                    Bills[billIndex].ForeColor = Color.Black;
                                    Bills[billIndex].BackColor = Color.Yellow;
                                    break;
                                case OrderStatusType.OEdelivered:
                                    Bills[billIndex].ForeColor = Color.White;
                                    Bills[billIndex].BackColor = Color.OrangeRed;
                                    break;
                                default:
                                    Bills[billIndex].ForeColor = Color.White;
                                    Bills[billIndex].BackColor = Color.Green;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (model.StatusType == (int)OrderStatusType.OEprintonly)
                        {
                            Bills[billIndex].ForeColor = Color.Black;
                            Bills[billIndex].BackColor = Color.Pink;
                        }
                        //準備
                        else if (model.StatusType == (int)OrderStatusType.OEdelivered)
                        {
                            //送貨中
                            Bills[billIndex].ForeColor = Color.White;
                            Bills[billIndex].BackColor = Color.OrangeRed;
                        }
                        else
                        {
                            Bills[billIndex].ForeColor = Color.Black;
                            // For example, No = 3 or No = -10 gives red, and No = 4 gives white.
                            if (No < 4)
                            {
                                Bills[billIndex].BackColor = Color.Red;
                            }
                            else
                            {
                                Bills[billIndex].BackColor = Color.White;
                            }
                        }
                    }

                    #endregion

                    // Advances only for rendered bills, so removed models leave no gaps on the
                    // page.
                    billIndex++;
                }
                else
                {
                    // An order that could not be loaded is dropped from both lists in the same
                    // way, without telling the engine.
                    TOMS.Remove(model);
                    showmodel.Remove(model);
                    tabIndex--;
                    temp0--;
                }
            }
            // Clears the slots the page did not fill. A null Tag makes a click on them disable the
            // action buttons.
            while (billIndex < Bills.Length)
            {
                Ticket[billIndex].Text = string.Empty;

                Bills[billIndex].BackColor = Color.White;
                Bills[billIndex].ForeColor = Color.Black;
                Bills[billIndex].Text = string.Empty;
                Bills[billIndex].Tag = null;
                billIndex++;
            }
            #endregion
            // In single-click mode, permissions decide which action buttons can be armed.
            // Otherwise checkout, deposit, print and send stay disabled until GetOrder enables
            // them for a selected bill.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Submit);
                btnDeposit.Enabled = App.HasPermission("SplitBill", PermissionType.Submit);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Submit);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Submit);
            }
            else
            {
                btnCheckout.Enabled = false;
                btnDeposit.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
            }
            updateTime = DateTime.Now;
        }
        #endregion
        #region 定時檢測帳單的訂單
        /// <summary>
        /// Once a minute after the last refresh, reloads the list, re-renders the page and updates
        /// the page buttons. On every tick the clock shows e.g. "3:07 09 PM".
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                #region 每分鐘檢測一次新訂單
                if ((DateTime.Now - updateTime).TotalMinutes > 1)
                {
                    GetTakeOuts();
                    ShowOrder();
                    SetPage();
                    updateTime = DateTime.Now;
                }
                #endregion
                #region 顯示當前的時間
                lblTime.Text = DateTime.Now.ToString("h:mm ss tt");
                #endregion
            }
            catch
            {
            }
        }
        #endregion

        #region 翻頁按鈕的Click事件
        private void Page_Click(object sender, EventArgs e)
        {
            // The page number is read from the button's text, which SetPage keeps in step with
            // NextPage.
            CurrentPage = System.Convert.ToInt32(((System.Windows.Forms.Button)sender).Text);
            ShowOrder();
            SetPage();
            // The boxes now show other models, so the selection is cleared.
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion

        #region 帳單的點擊事件
        /// <summary>
        /// Selects a bill. The previous box gets its colours back, the new one is saved and painted
        /// dark blue, and GetOrder loads its order and enables buttons. In single-click mode the
        /// armed action, or the default action, then runs right away. Errors are logged and the
        /// permission-based button state is applied again.
        /// </summary>
        private void Bill_Click(object sender, EventArgs e)
        {
            try
            {
                // With a second screen, the customer display is cleared first. GetOrder shows the
                // new order on it.
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(null);
                }
                // A previous selection that is print-only or delivered gets its status colours
                // back rather than the saved bg/fg. Those may be stale after an action reset them
                // to white/black.
                if (CurrentTOM != null && CurrentOrder != null && (CurrentTOM.StatusType == (int)OrderStatusType.OEprintonly || CurrentTOM.StatusType == (int)OrderStatusType.OEdelivered))
                {
                    switch ((OrderStatusType)CurrentTOM.StatusType)
                    {
                        case OrderStatusType.OEprintonly:
                            {
                                CurrentOrder.ForeColor = System.Drawing.Color.Black;
                                CurrentOrder.BackColor = System.Drawing.Color.Yellow;
                            }
                            break;
                        case OrderStatusType.OEdelivered:
                            {
                                CurrentOrder.ForeColor = System.Drawing.Color.White;
                                CurrentOrder.BackColor = System.Drawing.Color.OrangeRed;
                            }
                            break;
                    }
                }
                else if (CurrentOrder != null)
                {
                    CurrentOrder.BackColor = bg;
                    CurrentOrder.ForeColor = fg;
                }

                CurrentOrder = (System.Windows.Forms.TextBox)sender;

                #region 更改ticket的背景和字體顏色
                // The box's colours are saved before the highlight, so the next click can restore
                // them.
                bg = CurrentOrder.BackColor;
                fg = CurrentOrder.ForeColor;
                CurrentOrder.BackColor = System.Drawing.Color.DarkBlue;
                CurrentOrder.ForeColor = System.Drawing.Color.White;
                #endregion

                // Selection and the reservation customer are cleared first, so an empty slot
                // leaves nothing selected.
                CurrentTOM = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
                if (CurrentOrder.Tag != null)
                {
                    CurrentTOM = (TakeOutModel)CurrentOrder.Tag;
                    GetOrder();

                    if (_order != null)
                    {
                        // In single-click mode, the armed button's Tag picks the action. CheckOut
                        // goes through splitbill when the order is already split. The button's
                        // text colour is then reset and it is disarmed.
                        if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                        {
                            if (CurrentButton != null)
                            {

                                if (CurrentButton.Tag.ToString().Equals("Print", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //打印
                                    print();
                                }
                                else if (CurrentButton.Tag.ToString().Equals("Order", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //點單
                                    order();
                                }
                                else if (CurrentButton.Tag.ToString().Equals("Delivery", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //准備
                                    Delivery();
                                }
                                else if (CurrentButton.Tag.ToString().Equals("CheckOut", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //結賬
                                    if (_order.FlagSalesOrderSplitted)
                                    {
                                        splitbill();
                                    }
                                    else
                                    {
                                        checkout();
                                    }
                                }
                                else if (CurrentButton.Tag.ToString().Equals("SplitBill", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //拆單
                                    splitbill();
                                }

                                CurrentButton.ForeColor = btnClose.ForeColor;
                                CurrentButton = null;
                            }
                            else
                            {
                                // No armed button: users with CheckOut permission check out (or
                                // split), others reopen the order for ordering.
                                if (App.HasPermission("CheckOut", PermissionType.Submit))
                                {
                                    //結賬
                                    if (_order.FlagSalesOrderSplitted)
                                    {
                                        splitbill();
                                    }
                                    else
                                    {
                                        checkout();
                                    }

                                }
                                else
                                {
                                    order();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Empty slot: nothing to act on. Deliver stays usable outside single-click
                    // mode so a new order can be started.
                    btnCheckout.Enabled = false;
                    btnDeposit.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = false;
                    btnDeliver.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmTakeOutList.Bill_Click");
            }
            // Runs even after an exception. Deposit here follows the CheckOut permission, while
            // ShowOrder uses SplitBill for it.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Submit);
                btnDeposit.Enabled = App.HasPermission("CheckOut", PermissionType.Submit);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Submit);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Submit);
            }
        }
        #endregion
        #region 帳單的雙擊事件
        /// <summary>
        /// Outside single-click mode, opens the bill. An order already sent to the kitchen is
        /// dispatched or checked out. Any other order, or none, goes back to the POS through
        /// SalesOrder. The list is then refreshed. The timer is stopped for the whole sequence and
        /// started again on each exit path.
        /// </summary>
        private void Bill_DoubleClick(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }
            SalesOrder order = null;
            // In single-click mode Bill_Click already acted on the single click, so the double
            // click only clears the customer display.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                return;
            }
            timer.Stop();
            try
            {
                Bill_Click(sender, e);
                order = _order;
                if (order != null && order.FlagSentToKitchen)
                {
                    // An order with no items cannot be checked out. The timer is restarted before
                    // this early return.
                    if (order.Items.Count == 0)
                    {
                        timer.Start();
                        return;
                    }

                    // When check-out is tied to the order taker, only the user who rang up the
                    // first item may proceed. The message names that user, from the App.Users
                    // cache or from User.Get.
                    if (App.CheckOutByOrderUserEnabled)
                    {
                        if (!(order.Items[0].UserID == App.CurrentUser.Id))
                        {
                            App.POSInfo(string.Format(App.CheckOutByOrderUserMessage
                                , ((App.Users.ContainsKey(order.Items[0].UserID)) ? App.Users[order.Items[0].UserID].FullName : User.Get(order.Items[0].UserID).FullName)));
                            timer.Start();
                            return;
                        }
                    }
                    App.OrderDispatchMode = (_OrderType == 0) ? DispatchMode.TakeOut : DispatchMode.DeliveryOrder;

                    if (_OrderType == 1)
                    {//pick by driver
                        // Delivery orders whose status value is at most OEprintonly go to driver
                        // dispatch. Dispatched ones go to check-out.
                        if (CurrentTOM.StatusType <= (int)OrderStatusType.OEprintonly)
                        {//未出貨的
                            Delivery();
                        }
                        else
                        {
                            #region 打印并结账
                            Obj.CheckOrder(order, false);
                            #endregion

                            // After a successful check-out the engine is told, and the saved
                            // colours become white/black for when the selection is restored.
                            if (order != null && order.Status == SalesOrderStatus.Close)
                            {
                                App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                                bg = System.Drawing.Color.White;
                                fg = System.Drawing.Color.Black;
                            }
                        }
                    }
                    else
                    {
                        #region 打印并结账
                        Obj.CheckOrder(order, false);
                        #endregion

                        if (order != null && order.Status == SalesOrderStatus.Close)
                        {
                            App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                            bg = System.Drawing.Color.White;
                            fg = System.Drawing.Color.Black;
                        }
                    }
                }
                else
                {
                    SalesOrder();
                }

                // Refreshed after any branch, because the action may have changed the order's
                // status.
                GetTakeOuts();
                ShowOrder();
                SetPage();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Bill_DoubleClick");
            }

            // Selection is always cleared, even after an exception.
            CurrentTOM = null;
            CurrentOrder = null;
            timer.Start();
        }
        #endregion

        #region 功能按鈕事件
        #region Close按鈕事件
       
        /// <summary>
        /// Restores the dispatch mode, table and delivery customer saved when the form was created,
        /// stops the timer and closes the modal form with Cancel.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            App.OrderDispatchMode = _DispatchMode;
            App.CurrentTable = _curt;
            App.CurrentDeliveryCustomer = _c;
            this.timer.Stop();
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Order按鈕事件
        /// <summary>
        /// In single-click mode with an order loaded, this only arms or disarms the button:
        /// clicking the armed button again disarms it, and clicking another one moves the red mark.
        /// Otherwise it reopens the selected order, or starts a new one, through order().
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }
            try
            {
                if (_order != null)
                {
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        if (CurrentButton != null)
                        {
                            CurrentButton.ForeColor = btnClose.ForeColor;
                            if (CurrentButton == (Button)sender)
                            {
                                CurrentButton = null;
                                return;
                            }
                        }
                        CurrentButton = (Button)sender;
                        CurrentButton.ForeColor = System.Drawing.Color.Red;
                        return;
                    }
                }
                order();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "TakeOutList.btnOrder_Click");
            }
            CurrentTOM = null;
            BELVANIA.Reservation.Data.CurrentCustomer = null;
        }
        #endregion

        #region Delivery
        /// <summary>
        /// Runs driver dispatch for the selected bill. Without a selection GetOrder returns nothing
        /// and Delivery does nothing.
        /// </summary>
        private void btnDelivery_Click(object sender, EventArgs e)
        {
            Delivery();
        }
        #endregion

        #region 點擊上一頁的按鈕事件
        /// <summary>
        /// Moves back one group of page buttons, stopping at 1, and shows that group's first page.
        /// For example, 6 buttons and NextPage 7 give NextPage 1 and CurrentPage 1.
        /// </summary>
        private void btnFore_Click(object sender, EventArgs e)
        {
            NextPage -= this.Pages.Length;
            if (NextPage < 1)
                NextPage = 1;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion
        #region 點擊下一頁的按鈕事件
        /// <summary>
        /// Moves ahead one group and shows its first page. For example, 6 buttons take NextPage
        /// from 1 to 7. SetPage disables the button when that group would be empty.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            NextPage += this.Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion
        #region 點擊結賬的按鈕事件
        /// <summary>
        /// In single-click mode this arms or disarms the button, whether or not a bill is selected.
        /// Otherwise it checks out the selected bill.
        /// </summary>
        private void btnCheckout_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == (Button)sender)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
                return;
            }
            checkout();
            _order = null;
        }
        #endregion

        #region Deposit按鈕事件
        /// <summary>
        /// Opens the check-out dialog in deposit mode for the selected order. On OK, updateTime is
        /// set a day back, so the next tick (within a second) refreshes the list to show the
        /// deposit.
        /// </summary>
        private void btnDeposit_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            GetOrder();
            if (_order == null)
            {
                this.timer.Start();
                return;
            }
            frmCheckOut frm = new frmCheckOut(_order);
            frm.FlagBeDeposit = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.updateTime = System.DateTime.Now.AddDays(-1);
            }
            this.timer.Start();
            _order = null;
        }
        #endregion
        #region 點擊打印的按鈕事件
        /// <summary>
        /// In single-click mode this arms or disarms the button. Otherwise it prints the selected
        /// order and marks its model print-only, unless it is already delivered.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == (Button)sender)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
                return;
            }
            print();

            // The print-only status goes to the engine through TakeOutUpdate, and the box turns
            // yellow at once instead of waiting for the next refresh.
            if (CurrentTOM != null && CurrentTOM.StatusType != (int)OrderStatusType.OEdelivered)
            {
                CurrentTOM.StatusType = (int)OrderStatusType.OEprintonly;
                App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                if (CurrentOrder != null)
                {
                    CurrentOrder.ForeColor = System.Drawing.Color.Black;
                    CurrentOrder.BackColor = System.Drawing.Color.Yellow;
                }
            }
            _order = null;
        }
        #endregion

        /// <summary>
        /// Sends the loaded order to the kitchen. GetOrder enables this button only while the order
        /// has unsent items, and _order is that order.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            SalesOrder tempOrder = _order;
            SalesOrder orderByKitchen = tempOrder.Clone();
            // Each item's sent and hold flags are cleared before a clone of it goes into
            // orderByKitchen, which is then printed through App.Printing.
            foreach (var item in tempOrder.Items)
            {
                item.SetSentStatus(false);
                item.SetHoldStatus(false);

                orderByKitchen.Items.Add(item.Clone());

            }

            new App().Printing(orderByKitchen);
            // After printing, the original items and the order are marked sent and the order
            // becomes Ready, so later renders colour it as sent.
            foreach (var item in tempOrder.Items)
                item.SetSentStatus(true);
            tempOrder.FlagSentToKitchen = true;
            tempOrder.Status = SalesOrderStatus.Ready;
            // A receipt time more than a day old is moved to now. Then the order is saved with an
            // end time of now.
            if (tempOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                tempOrder.ReceiptDateTime = DateTime.Now;
            }
            tempOrder.OrderEndDateTime = DateTime.Now;
            new App.POS().SalesOrderSave(tempOrder);

            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion


        #region 根據設置決定顯示開單和開單並支付或者顯示Delivery按鈕
        /// <summary>
        /// Shapes the Deliver button for the order type. Take-out with customers enabled hides it
        /// and shifts the other buttons into its space. Take-out without customers turns it into
        /// Order &amp; Send when no cash drawer is open. Delivery labels it Delivery.
        /// </summary>
        private void SetOrderAndPayEnabled()
        {
            if (_OrderType == 0)
            {
                if (TakeOutCustomerEnabled)
                {
                    btnDeliver.Visible = false;
                    btnDeliver.Enabled = false;
                    int left, top;
                    switch (TakeOutMenuPosition.ToUpper())
                    {
                        case "LEFT":
                        case "RIGHT":
                            // Shifts down in the vertical menu, or right in the horizontal one, by
                            // Deliver's size, to close the gap it leaves.
                            top = btnDeliver.Height;
                            btnPrint.Top += top;
                            btnCheckout.Top += top;
                            btnDeposit.Top += top;
                            btnSend.Top += top;
                            btnOrder.Top += top;
                            break;
                        default:
                            left = btnDeliver.Width;
                            btnPrint.Left += left;
                            btnCheckout.Left += left;
                            btnDeposit.Left += left;
                            btnSend.Left += left;
                            btnOrder.Left += left;
                            break;
                    }
                }
                else
                {
                    btnDeliver.Enabled = true;
                    // action records which label applies: 0 keeps the designed text when this
                    // terminal's cash drawer is open, 1 switches to "Order & Send".
                    if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
                    {
                        action = 0;
                    }
                    else
                    {
                        btnDeliver.Text = Language.Get("OrderSend", "Order && Send");
                        action = 1;
                    }

                }
                btnDeliver.Tag = "OrderPay";
            }
            else
            {
                btnDeliver.Text = Language.Get("Delivery", "Delivery");
                btnDeliver.Tag = "Delivery";
                // In single-click mode the Deliver button stays disabled, because there is no
                // arming path for it.
                btnDeliver.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
            }
        }
        #endregion
        #region 檢測帳單上Ticket是否是已有帳單
        /// <summary>
        /// 如果是已有帳單打開,不是則開新單
        /// </summary>
        private void SalesOrder()
        {
            #region order  and pay
            // With no order loaded, the delivery customer is cleared, and when configured the
            // customer dialog opens before the POS screen. Its dialog result is not checked here.
            if (_order == null)
            {
                App.CurrentDeliveryCustomer = null;
                if (TakeOutCustomerEnabled)
                {
                    if (SelectCustomerBeforeOrdering)
                    {
                        TakeOutUser s = new TakeOutUser(Obj, false);
                        if (s.ShowDialog() == DialogResult.OK)
                        {
                        }
                        s.Dispose();
                    }
                }
            }

            // A selected model with a SalesOrderID longer than 7 characters whose order could not
            // be loaded ends the call without opening the POS.
            if (CurrentTOM != null && CurrentTOM.SalesOrderID.Length > 7 && _order == null)
            {
                CurrentTOM = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
                return;
            }

            bool Flag = false;
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                this.Close();
                return;
            }
            TakeOutBusiness business = new TakeOutBusiness();
            business.ConnectString = terminal.TerminalNumber;
            string orderStatus = string.Empty;
            // New order: GetTicketNumber supplies the take-out model for _OrderType. The model
            // gets the terminal, customer and pending note, and pickup is set to now plus
            // PickupTime minutes (e.g. 10). Flag marks the new-order path, and the cached note is
            // consumed.
            if (_order == null || CurrentTOM == null)
            {
                #region
                App.CurrentTakeOut = business.GetTicketNumber(_OrderType);
                App.CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
                if (App.CurrentDeliveryCustomer != null)
                {
                    App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                }
                App.CurrentTakeOut.Note = Cache.OrderNote;
                App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
                Flag = true;
                Cache.OrderNote = string.Empty;
                #endregion
            }
            else
            {
                // Existing order: the checkout status is kept to restore before auto-printing, and
                // the customer and ticket come from the order. Pickup time, note and driver come
                // from the selected model.
                orderStatus = _order.CheckoutStatus;
                App.CurrentDeliveryCustomer = _order.Customer;
                App.CurrentTakeOut.TicketNumber = _order.TableID;
                if (CurrentTOM != null)
                {
                    _order.DeliveryUserID = CurrentTOM.DeliveryUserID;
                    App.PickupTime = CurrentTOM.PickupTime;
                    Cache.OrderNote = CurrentTOM.Note;
                }
            }
            // The POS screen sees the ticket number as the current table's Id.
            App.CurrentTable = new Table();
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            timer.Stop();
            // Set while the POS is open and cleared after it returns.
            App.IsOrderingForTakeoutOrDelivery = true;
            // ShowPOS can replace _order through ref, so everything below uses the order as it
            // came back.
            if (App.AppPos.ShowPOS(this.Obj, ref _order))
            {
                // A new order that got items becomes a recorded take-out: the ticket, order ID,
                // pickup time, type and terminal are copied onto the model.
                if (Flag && _order != null && _order.Items.Count > 0)
                {
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TicketNumber = _order.TableID;
                    tom.SalesOrderID = _order.Id;
                    tom.PickupTime = App.PickupTime;
                    tom.OrderType = _OrderType;
                    tom.TerminalNumber = terminal.TerminalNumber;

                    #region
                    // Customer chosen after ordering is written onto the order and saved with
                    // Order.Update, and onto the model together with the cached note.
                    if (TakeOutCustomerEnabled)
                    {
                        if (SelectCustomerAfterOrdering)
                        {
                            TakeOutUser s1 = new TakeOutUser(Obj, false);
                            if (s1.ShowDialog() == DialogResult.OK)
                            {
                                if (App.CurrentDeliveryCustomer != null)
                                {
                                    _order.CustomerID = App.CurrentDeliveryCustomer.ID;
                                    _order.Customer = App.CurrentDeliveryCustomer;
                                    new BELVANIA.Instruction.Order().Update(_order);
                                }
                            }
                            s1.Dispose();
                            tom.Note = Cache.OrderNote;
                            if (App.CurrentDeliveryCustomer != null) tom.CustomerID = App.CurrentDeliveryCustomer.ID;
                        }
                    }
                    #endregion
                    // When PickupOrderPrintTime is positive, the reservation date dialog can
                    // replace the pickup time and note. The pickup time then also becomes the
                    // order's receipt time.
                    if (App.PickupOrderPrintTime > 0)
                    {
                        ReservationDate frm = new ReservationDate();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            tom.PickupTime = frm.PickupDate;
                            tom.Note = frm.Note;
                        }
                        frm.Dispose();
                    }

                    App.MultipleEngine.TakeOutUpdate(tom);

                    _order.ReceiptDateTime = tom.PickupTime;
                    if (this._OrderType == 0)
                    {
                        if (App.TakeOutOrderAndPrint)
                        {
                            Obj.Print(_order, true);
                        }
                    }
                    else if (this._OrderType == 1)
                    {
                        // OrderStyle 9 takes no printing or dispatch step here.
                        if (App.OrderStyle == 9)
                        {

                        }
                        else
                        {

                            // With DeliveryOrderAndPrint on (the default), a driver is picked for
                            // the new delivery order. It is marked delivered from now and printed,
                            // whether or not a driver was chosen.
                            if (AppConfiguration.GetValue("DeliveryOrderAndPrint", true))
                            {
                                //送出
                                this.CurrentTOM = tom;
                                BELVANIA.Forms.POS.frmDeliveryUser frmdelivery = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                                if (frmdelivery.ShowDialog() == DialogResult.OK)
                                {
                                    CurrentTOM.DeliveryUserID = frmdelivery.SelectedUser.Id;
                                    this._order.DeliveryUserID = CurrentTOM.DeliveryUserID;
                                    SetDeliveryUser();

                                }
                                frmdelivery.Dispose();
                                CurrentTOM.StatusType = (int)OrderStatusType.OEdelivered;
                                CurrentTOM.DeliveryStartTime = System.DateTime.Now;
                                Obj.Print(_order, true);
                            }



                        }
                    }

                }
                else if (_order != null)
                {
                    // An order emptied in the POS is removed everywhere: the take-out record, the
                    // engine's copy, and its DeliveryDetail rows.
                    if (_order.Items.Count <= 0)
                    {
                        TakeOutModel tom = App.CurrentTakeOut;
                        tom.TerminalNumber = terminal.TerminalNumber;
                        tom.TicketNumber = _order.TableID;
                        tom.SalesOrderID = _order.Id;
                        business.Tom = tom;
                        business.Delete();
                        App.MultipleEngine.TakeOutDelete(tom);
                        DeleteSalesOrder(tom.SalesOrderID);
                    }
                    else if (_order.FlagOrderSettled && CurrentTOM != null)
                    {
                        App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                        SetDeliveryed(true, "");
                    }
                    else
                    {
                        // Still open: the note and pickup time are pushed to the engine. New items
                        // are printed automatically only when the order-and-print and
                        // add-new-items settings are both on, with the saved checkout status put
                        // back first.
                        if (CurrentTOM != null)
                        {
                            CurrentTOM.Note = Cache.OrderNote;
                            CurrentTOM.PickupTime = App.PickupTime;
                            App.MultipleEngine.TakeOutUpdate(CurrentTOM);

                            if (App.TakeOutOrderAndPrint)
                            {
                                if (Item.IsAddNew)
                                {
                                    if (AppConfiguration.GetValue("AutomaticallyPrintAfterAddNewItemsToExistingOrder", false))
                                    {
                                        _order.CheckoutStatus = orderStatus;
                                        Obj.Print(_order, true);
                                    }
                                }
                            }
                        }
                        CurrentTOM = null;
                        BELVANIA.Reservation.Data.CurrentCustomer = null;
                    }
                }
                else
                {
                    CurrentTOM = null;
                    BELVANIA.Reservation.Data.CurrentCustomer = null;
                }
            }
            else
            {
                // POS cancelled: the model in App.CurrentTakeOut is given SalesOrderID "0" and its
                // ticket is deleted outright, both through the business layer and the engine.
                TakeOutModel tom = App.CurrentTakeOut;
                tom.TerminalNumber = terminal.TerminalNumber;
                tom.TicketNumber = App.CurrentTakeOut.TicketNumber;
                tom.OrderType = _OrderType;
                tom.SalesOrderID = "0";
                business.Tom = tom;
                business.RealDelete();
                App.MultipleEngine.TakeOutRealDelete(tom);
                CurrentTOM = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
            }
            timer.Start();
            App.IsOrderingForTakeoutOrDelivery = false;
            // One hour back, so the next one-second tick reloads the list.
            updateTime = DateTime.Now.AddHours(-1);
            #endregion
        }


        /// <summary>
        /// Starts a new order for the delivery customer already set by the caller
        /// (btnIgnoredCalls_Click), without customer dialogs or printing. The take-out model is
        /// recorded only when the order comes back with items.
        /// </summary>
        private void NewSalesOrder()
        {

            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                this.Close();
                return;
            }

            _order = null;
            TakeOutBusiness business = new TakeOutBusiness();
            business.ConnectString = terminal.TerminalNumber;
            string orderStatus = string.Empty;
            #region
            App.CurrentTakeOut = business.GetTicketNumber(_OrderType);
            App.CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
            if (App.CurrentDeliveryCustomer != null)
            {
                App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            App.CurrentTakeOut.Note = Cache.OrderNote;
            App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
            Cache.OrderNote = string.Empty;
            #endregion

            App.CurrentTable = new Table();
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            timer.Stop();
            if (App.AppPos.ShowPOS(this.Obj, ref _order))
            {
                if (_order != null && _order.Items.Count > 0)
                {
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TicketNumber = _order.TableID;
                    tom.SalesOrderID = _order.Id;
                    tom.PickupTime = App.PickupTime;
                    tom.OrderType = _OrderType;
                    tom.TerminalNumber = terminal.TerminalNumber;


                    App.MultipleEngine.TakeOutUpdate(tom);
                }
            }
            timer.Start();

        }
        /// <summary>
        /// Starts a new order and, when it comes back with items, records it, optionally prints it
        /// and checks it out at once. A closed order is marked checked out in the business layer
        /// and the engine. Cancelling the POS deletes the reserved ticket.
        /// </summary>
        private void SalesOrderAndPay()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                this.Close();
                return;
            }
            bool Flag = true;
            TakeOutBusiness business = new TakeOutBusiness();
            business.ConnectString = terminal.TerminalNumber;

            _order = null;
            #region
            App.CurrentTakeOut = business.GetTicketNumber(_OrderType);
            App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
            #endregion

            timer.Stop();
            if (App.AppPos.ShowPOS(this.Obj, ref _order))
            {
                if (Flag && _order != null && _order.Items.Count > 0)
                {
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TicketNumber = _order.TableID;
                    tom.SalesOrderID = _order.Id;
                    tom.OrderTime = DateTime.Now;
                    tom.PickupTime = App.PickupTime;
                    tom.OrderType = _OrderType;
                    // The model's terminal here is App.LocalTerminal, while the business object
                    // works on the take-out terminal.
                    tom.TerminalNumber = App.LocalTerminal.TerminalNumber; if (App.CurrentDeliveryCustomer != null)
                    {
                        tom.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.MultipleEngine.TakeOutUpdate(tom);
                    if (App.TakeOutOrderAndPrint)
                    {
                        Obj.Print(_order, true);
                    }
                    if (_order.Items.Count == 0)
                        return;

                    if (App.CheckOutByOrderUserEnabled)
                    {
                        if (!(_order.Items[0].UserID == App.CurrentUser.Id))
                        {
                            App.POSInfo(string.Format(App.CheckOutByOrderUserMessage
                                , ((App.Users.ContainsKey(_order.Items[0].UserID)) ? App.Users[_order.Items[0].UserID].FullName : User.Get(_order.Items[0].UserID).FullName)));
                            return;
                        }
                    }

                    #region
                    Obj.CheckOrder(_order, false);
                    #endregion

                    if (_order != null && _order.Status == SalesOrderStatus.Close)
                    {
                        business.Tom = tom;
                        business.CheckOut();
                        App.MultipleEngine.TakeOutCheckOut(tom);
                    }
                }
                // When the POS asked to leave for login, the main form's DialogResult is set to
                // OK.
                if (App.IsExitToLogin)
                {
                    Obj.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                TakeOutModel tom = App.CurrentTakeOut;
                tom.TerminalNumber = terminal.TerminalNumber;
                tom.TicketNumber = App.CurrentTakeOut.TicketNumber;
                tom.OrderType = _OrderType;
                tom.SalesOrderID = "0";
                business.Tom = tom;
                business.RealDelete();
                App.MultipleEngine.TakeOutRealDelete(tom);
                CurrentTOM = null;
                _order = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
            }

            timer.Start();
        }

      

        #endregion

        #region Delivery(點選打印和Deliver按鈕時觸發)
        /// <summary>
        /// Dispatches the selected order. The driver dialog sets the driver on the model and the
        /// order and writes it to the server. Then the model becomes delivered from now, even if
        /// the dialog was cancelled, and is pushed, and the list is refreshed.
        /// </summary>
        private void Delivery()
        {
            GetOrder();
            if (_order == null)
                return;
            if (CurrentTOM != null)
            {
                BELVANIA.Forms.POS.frmDeliveryUser frm = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    CurrentTOM.DeliveryUserID = frm.SelectedUser.Id;
                    this._order.DeliveryUserID = CurrentTOM.DeliveryUserID;
                    SetDeliveryUser();

                }
                frm.Dispose();
                CurrentTOM.StatusType = (int)(int)OrderStatusType.OEdelivered;
                CurrentTOM.DeliveryStartTime = System.DateTime.Now;
                App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                GetTakeOuts();
                ShowOrder();
                SetPage();
                // CurrentOrder is the same text box object after the refresh, so it is repainted
                // orange-red straight away.
                if (CurrentOrder != null)
                {
                    CurrentOrder.ForeColor = System.Drawing.Color.White;
                    CurrentOrder.BackColor = System.Drawing.Color.OrangeRed;
                }

            }
        }
        #endregion
        #region 獲取帳單上的所有訂單
        /// <summary>
        /// Replaces TOMS with the models of this order type that are not checked out on the
        /// take-out terminal. Models already in the list, by Contains, are skipped. Without a
        /// terminal the form is closed.
        /// </summary>
        private void GetTakeOuts()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                Close();
                return;
            }

            TOMS.Clear();
            TakeOutBusiness business = new TakeOutBusiness();
            business.ConnectString = terminal.TerminalNumber;
            Dictionary<string, TakeOutModel> _tmp = business.GetAllNonCheckOut(_OrderType);
            foreach (TakeOutModel tom in _tmp.Values)
            {
                if (!TOMS.Contains(tom))
                {
                    TOMS.Add(tom);
                }
            }
        }
        #endregion
        #region 根據帳單的當前實體建立IM的訂單實體
        /// <summary>
        /// Loads the full order for CurrentTOM into _order and sets the action buttons to match.
        /// _order becomes null when nothing is selected-and-found. App.CurrentTakeOut and
        /// Cache.OrderNote are set from the model first, and SalesOrder relies on them.
        /// </summary>
        private void GetOrder()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                Close();
                return;
            }
            if (CurrentTOM == null)
            {
                return;
            }

            App.CurrentTakeOut = CurrentTOM;
            Cache.OrderNote = CurrentTOM.Note;

            SalesOrder order = null;
            // First tries the take-out terminal, then the console terminal, logging each attempt
            // and its outcome.
            order = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(terminal.TerminalNumber, CurrentTOM.SalesOrderID);

            if (order == null)
            {
                Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form " + terminal.TerminalNumber + " fail.", "Takeout.get");
                Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form IC.", "Takeout.get");
                order = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, CurrentTOM.SalesOrderID);

                if (order == null)
                {
                    Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC fail.", "Takeout.get");
                }
                else
                {
                    Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC success.", "Takeout.get");
                }
            }
            if (order != null)
            {
                // The terminal fields are set in order: DataTerminal is the take-out terminal and
                // TargetTerminal the console. TerminalNumber is set to the local terminal and then
                // overwritten with the model's terminal.
                order.calculate();
                order.DeliveryUserID = CurrentTOM.DeliveryUserID;
                order.DataTerminal = terminal.TerminalNumber;
                order.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                order.TerminalNumber = App.LocalTerminal.TerminalNumber;
                // One unsent item is enough to treat the order as not sent, which makes the Send
                // button available below.
                for (int i = 0; i < order.Items.Count; i++)
                {
                    if (!order.Items[i].FlagSentToKitchen)
                    {
                        order.FlagSentToKitchen = false;
                        break;
                    }
                }
                order.TerminalNumber = CurrentTOM.TerminalNumber;
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(order);
                }
                // Sent orders can be checked out, take a deposit and be printed, as permissions
                // allow, and delivery orders can be dispatched. Unsent ones can only be sent or
                // dispatched.
                if (order.FlagSentToKitchen)
                {
                    order.Settlements = new Settlement().GetPreviwCheck(order, CurrentTOM.TerminalNumber);

                    btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Submit);
                    btnDeposit.Enabled = App.HasPermission("CheckOut", PermissionType.Submit);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Submit);
                    if (_OrderType == 1)
                    {
                        btnDeliver.Enabled = true;
                    }
                    btnSend.Enabled = false;
                }
                else
                {
                    btnCheckout.Enabled = false;
                    btnDeposit.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = true;
                    btnDeliver.Enabled = true;
                }
            }
            else if (CurrentTOM.TerminalNumber == terminal.TerminalNumber)
            {
                App.MultipleEngine.TakeOutDelete(CurrentTOM);
                btnCheckout.Enabled = false;
                btnDeposit.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
                btnDeliver.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
            }
            else
            {
                btnCheckout.Enabled = false;
                btnDeposit.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
                btnDeliver.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd"
                        , "Please check the connection between {0} and {1}")
                        , terminal.TerminalNumber, App.LocalTerminal.TerminalNumber));
            }
            _order = order;
        }
        #endregion

        #region 獲取當前訂單的機器名稱
        /// <summary>
        /// Returns the engine's take-out terminal when it is connectable. Otherwise it returns
        /// null; for a terminal that cannot be connected it first shows an error naming that
        /// terminal. Callers close or cancel the form on null.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
            if (terminal == null)
            {
                return null;
            }
            if (!terminal.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWas"
                +"InterruptedPleaseExitThisOrderAndTryAgain"
                , "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again.")
                    , terminal.TerminalNumber));
                return null;
            }
            return terminal;
        }
        #endregion

        #region 打印
        /// <summary>
        /// Prints the selected order with the timer stopped, so no refresh runs while printing.
        /// Nothing happens when no order loads.
        /// </summary>
        private void print()
        {
            GetOrder();
            if (_order == null)
            {
                return;
            }
            this.timer.Stop();
            Obj.Print(_order, true);
            timer.Start();

        }
        #endregion
        #region 點單
        /// <summary>
        /// Opens the selected order, or a new one, in the POS through SalesOrder, then refreshes
        /// and clears the selection, the loaded order and the selected box.
        /// </summary>
        private void order()
        {
            timer.Stop();
            SalesOrder();
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            _order = null;
            CurrentOrder = null;
            timer.Start();
        }
        #endregion
        #region 結賬
        /// <summary>
        /// Checks out the selected order. Orders with no items, or rung up by another user while
        /// that check is on, stop here. On a closed result, the delivery is marked done, the engine
        /// is told, and the saved colours become white/black. The list is then refreshed and the
        /// buttons disabled until the next selection.
        /// </summary>
        private void checkout()
        {
            GetOrder();
            if (_order == null)
                return;

            if (_order.Items.Count == 0)
                return;
            if (App.CheckOutByOrderUserEnabled)
            {
                if (!(_order.Items[0].UserID == App.CurrentUser.Id))
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage
                        , ((App.Users.ContainsKey(_order.Items[0].UserID)) ? App.Users[_order.Items[0].UserID].FullName : User.Get(_order.Items[0].UserID).FullName)));
                    return;
                }
            }
            timer.Stop();
            #region
            Obj.CheckOrder(_order, false);
            #endregion

            if (_order != null && _order.Status == SalesOrderStatus.Close)
            {
                SetDeliveryed(true, "");
                App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                bg = System.Drawing.Color.White;
                fg = System.Drawing.Color.Black;
                _order = null;
            }
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;

            btnCheckout.Enabled = false;
            btnDeposit.Enabled = false;
            btnPrint.Enabled = false;
            btnSend.Enabled = false;

            timer.Start();
        }

        #endregion
        #region SplitBill
        /// <summary>
        /// Same gatekeeping as checkout, but through the split-bill dialog, which also receives the
        /// model. When it returns OK with the order closed, the delivery is marked done and the
        /// engine is told. Errors are logged, and the list is refreshed either way.
        /// </summary>
        private void splitbill()
        {
            GetOrder();

            if (_order == null)
                return;

            if (_order.Items.Count == 0)
                return;

            if (App.CheckOutByOrderUserEnabled)
            {
                if (!(_order.Items[0].UserID == App.CurrentUser.Id))
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage
                        , ((App.Users.ContainsKey(_order.Items[0].UserID)) ? App.Users[_order.Items[0].UserID].FullName : User.Get(_order.Items[0].UserID).FullName)));
                    return;
                }
            }



            timer.Stop();
            try
            {
                FrmSplitBills frm = new FrmSplitBills(_order);
                frm.Model = CurrentTOM;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (_order != null && _order.Status == SalesOrderStatus.Close)
                    {
                        SetDeliveryed(true, "");
                        App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                        bg = System.Drawing.Color.White;
                        fg = System.Drawing.Color.Black;
                        CurrentOrder = null;
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Takeout:SplitBill");
            }

            GetTakeOuts();
            ShowOrder();
            SetPage();

            CurrentTOM = null;
            CurrentOrder = null;
            timer.Start();
        }
        #endregion
        #region SetDeliveryUser()(點擊打印和Deliver按鈕時觸發)
        /// <summary>
        /// Writes the model's driver and the order's customer for _order through spSetDeliveryUser
        /// on the console terminal. It needs both CurrentTOM and _order, and shows a message and
        /// does nothing when the console terminal cannot be reached.
        /// </summary>
        private void SetDeliveryUser()
        {
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(BELVANIA.Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }

            System.Data.SqlClient.SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (conn != null)
            {
                BELVANIA.Data.SqlServer ss = new Data.SqlServer();
                ss.Connection = conn;

                #region
                ss.CmdText = "spSetDeliveryUser";
                ss.Param("@SalesOrderID", _order.Id, 50);
                ss.Param("@UserID", CurrentTOM.DeliveryUserID);
                ss.Param("@CustomerID", _order.CustomerID);
                #endregion

                ss.Execute();
                // The connection is handed back to the pool after the call.
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion
        #region SetDeliveryed(點擊打印和Deliver按鈕時觸發)
        /// <summary>
        /// Records delivery success and a failure reason (up to 500 characters) for _order on the
        /// console terminal. It is skipped for take-out (type 0) orders.
        /// </summary>
        private void SetDeliveryed(bool FlagDeliveryed,string FailureReasons)
        {
            if (_OrderType == 0)
                return;
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(BELVANIA.Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }

            System.Data.SqlClient.SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (conn != null)
            {
                BELVANIA.Data.SqlServer ss = new Data.SqlServer();
                ss.Connection = conn;

                #region
                ss.CmdText = "[spSetDeliveryed]";
                ss.Param("@SalesOrderID", _order.Id, 50);
                ss.Param("@FlagDeliveryed", FlagDeliveryed);
                ss.Param("@FailureReasons", FailureReasons, 500);
                #endregion

                ss.Execute();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        /// <summary>
        /// Flags the order's DeliveryDetail rows as deleted. Only rows not yet flagged are matched,
        /// so a second call changes nothing. It is skipped for take-out orders.
        /// </summary>
        private void DeleteSalesOrder(string SalesOrderID)
        {
            if (_OrderType == 0)
                return;
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(BELVANIA.Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }

            System.Data.SqlClient.SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (conn != null)
            {
                BELVANIA.Data.SqlServer ss = new Data.SqlServer();
                ss.Connection = conn;

                #region
                ss.CmdText = "Update dbo.[DeliveryDetail] set [FlagBeDeleted]=1 Where SalesOrderID=@SalesOrderID and [FlagBeDeleted] =0 ";
                ss.Param("@SalesOrderID", SalesOrderID, 50);
                #endregion

                ss.Execute();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        #endregion
        /// <summary>
        /// Opens the recent-orders list for the loaded order, or null. Afterwards updateTime is set
        /// a day back, so the next tick refreshes the list.
        /// </summary>
        private void btnRefound_Click(object sender, EventArgs e)
        {
            Other.FrmCheckOutList f = new Other.FrmCheckOutList(_order);
            f.DefaultType = 1;
            f.BeExists = false;
            f.ShowDialog();

            this.updateTime = System.DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// Picks a customer from the ignored-calls dialog and starts a new order for them. It then
        /// refreshes, clears the selection and makes sure the timer runs.
        /// </summary>
        private void btnIgnoredCalls_Click(object sender, EventArgs e)
        {
            frmPhoneIgnore s = new frmPhoneIgnore();
            if (s.ShowDialog() == DialogResult.OK)
            {
                App.CurrentDeliveryCustomer = s.GetCustomer;
                NewSalesOrder();

                GetTakeOuts();
                ShowOrder();
                SetPage();
                CurrentTOM = null;
                _order = null;
                CurrentOrder = null;
                timer.Start();
            }
        }

        /// <summary>
        /// A new range starts again at page 1. The page buttons keep their colours until the next
        /// SetPage.
        /// </summary>
        private void dateTimePicker_fromdate_ValueChanged(object sender, EventArgs e)
        {
            CurrentPage = 1;
            ShowOrder();
        }

        private void dateTimePicker_todate_ValueChanged(object sender, EventArgs e)
        {
            CurrentPage = 1;
            ShowOrder();
        }

        /// <summary>
        /// Sets today from midnight to one tick before the next midnight. Each changed picker
        /// raises ValueChanged, so the list renders once per picker.
        /// </summary>
        private void btnToDay_Click(object sender, EventArgs e)
        {
            dateTimePicker_fromdate.Value = DateTime.Now.Date;
            dateTimePicker_todate.Value = DateTime.Now.Date.AddDays(1).AddTicks(-1);
        }

        private void btnThisWeek_Click(object sender, EventArgs e)
        {
            // Monday-based week: DayOfWeek gives Sunday as 0, which is mapped to 7. On a Wednesday
            // (3) the range is today-2 (Monday) to one tick before today+5, which ends at Sunday
            // 23:59:59.9999999.
            int weeknow;
            weeknow = Convert.ToInt32(DateTime.Today.DayOfWeek);//获取当前日期是本周的第几天
            if (weeknow == 0)// 0代表星期日
            {
                weeknow = 7;
            }
            dateTimePicker_fromdate.Value = DateTime.Now.Date.AddDays(1 - weeknow);
            dateTimePicker_todate.Value = DateTime.Now.Date.AddDays(8 - weeknow).AddTicks(-1);
            
        }

        /// <summary>
        /// Every keystroke re-renders from page 1, fetching the orders of all loaded models again.
        /// </summary>
        private void tPhone_TextChanged(object sender, EventArgs e)
        {
            CurrentPage = 1;
            ShowOrder();
        }

        /// <summary>
        /// Disposes the component container when disposing. The grid controls were added to the
        /// form, so the base Dispose handles them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed controls with positions for a 1024×768 client area. ShowPanl, ShowPage,
        /// LeftRight and SetOrderAndPayEnabled later move, resize or hide several of them at load
        /// time, and btnSend and btnIgnoredCalls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnIgnoredCalls = new System.Windows.Forms.Button();
            this.btnRecentOrders = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnDeposit = new System.Windows.Forms.Button();
            this.btnDeliver = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFore = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCheckout = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnldate = new System.Windows.Forms.Panel();
            this.btnThisweek = new System.Windows.Forms.Button();
            this.btnToDay = new System.Windows.Forms.Button();
            this.tPhone = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LblEndTime = new System.Windows.Forms.Label();
            this.dateTimePicker_todate = new System.Windows.Forms.DateTimePicker();
            this.LblStartTime = new System.Windows.Forms.Label();
            this.dateTimePicker_fromdate = new System.Windows.Forms.DateTimePicker();
            this.pnlMenu.SuspendLayout();
            this.pnldate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMenu.Controls.Add(this.btnIgnoredCalls);
            this.pnlMenu.Controls.Add(this.btnRecentOrders);
            this.pnlMenu.Controls.Add(this.btnSend);
            this.pnlMenu.Controls.Add(this.btnDeposit);
            this.pnlMenu.Controls.Add(this.btnDeliver);
            this.pnlMenu.Controls.Add(this.btnNext);
            this.pnlMenu.Controls.Add(this.btnFore);
            this.pnlMenu.Controls.Add(this.btnOrder);
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnCheckout);
            this.pnlMenu.Controls.Add(this.btnPrint);
            this.pnlMenu.Location = new System.Drawing.Point(108, 77);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(912, 55);
            this.pnlMenu.TabIndex = 14;
            // 
            // btnIgnoredCalls
            // 
            this.btnIgnoredCalls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIgnoredCalls.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnoredCalls.Location = new System.Drawing.Point(189, 4);
            this.btnIgnoredCalls.Name = "btnIgnoredCalls";
            this.btnIgnoredCalls.Size = new System.Drawing.Size(80, 46);
            this.btnIgnoredCalls.TabIndex = 9;
            this.btnIgnoredCalls.Tag = "Ignored";
            this.btnIgnoredCalls.Text = "Ignored Calls";
            this.btnIgnoredCalls.UseVisualStyleBackColor = true;
            this.btnIgnoredCalls.Visible = false;
            this.btnIgnoredCalls.Click += new System.EventHandler(this.btnIgnoredCalls_Click);
            // 
            // btnRecentOrders
            // 
            this.btnRecentOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecentOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecentOrders.Location = new System.Drawing.Point(750, 4);
            this.btnRecentOrders.Name = "btnRecentOrders";
            this.btnRecentOrders.Size = new System.Drawing.Size(80, 46);
            this.btnRecentOrders.TabIndex = 2;
            this.btnRecentOrders.Tag = "Deliver";
            this.btnRecentOrders.Text = "Recent Orders";
            this.btnRecentOrders.UseVisualStyleBackColor = true;
            this.btnRecentOrders.Click += new System.EventHandler(this.btnRefound_Click);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.Location = new System.Drawing.Point(589, 4);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(80, 46);
            this.btnSend.TabIndex = 5;
            this.btnSend.Tag = "Send";
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Visible = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnDeposit
            // 
            this.btnDeposit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeposit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeposit.Location = new System.Drawing.Point(509, 4);
            this.btnDeposit.Name = "btnDeposit";
            this.btnDeposit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnDeposit.Size = new System.Drawing.Size(80, 46);
            this.btnDeposit.TabIndex = 6;
            this.btnDeposit.Tag = "Deposit";
            this.btnDeposit.Text = "Deposit";
            this.btnDeposit.UseVisualStyleBackColor = true;
            this.btnDeposit.Click += new System.EventHandler(this.btnDeposit_Click);
            // 
            // btnDeliver
            // 
            this.btnDeliver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeliver.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeliver.Location = new System.Drawing.Point(268, 4);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new System.Drawing.Size(80, 46);
            this.btnDeliver.TabIndex = 3;
            this.btnDeliver.Tag = "Deliver";
            this.btnDeliver.Text = "Deliver";
            this.btnDeliver.UseVisualStyleBackColor = true;
            this.btnDeliver.Click += new System.EventHandler(this.btnDelivery_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(128, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 46);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = ">>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFore
            // 
            this.btnFore.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFore.Location = new System.Drawing.Point(1, 4);
            this.btnFore.Name = "btnFore";
            this.btnFore.Size = new System.Drawing.Size(50, 46);
            this.btnFore.TabIndex = 11;
            this.btnFore.Text = "<<";
            this.btnFore.UseVisualStyleBackColor = true;
            this.btnFore.Click += new System.EventHandler(this.btnFore_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrder.Location = new System.Drawing.Point(669, 4);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(80, 46);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Tag = "Order";
            this.btnOrder.Text = "Order";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(831, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 46);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckout.Location = new System.Drawing.Point(429, 4);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new System.Drawing.Size(80, 46);
            this.btnCheckout.TabIndex = 7;
            this.btnCheckout.Tag = "CheckOut";
            this.btnCheckout.Text = "CheckOut";
            this.btnCheckout.UseVisualStyleBackColor = true;
            this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(348, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 46);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Tag = "Print";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(5, 82);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(99, 45);
            this.lblTime.TabIndex = 15;
            this.lblTime.Text = "12:30 50 PM";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnldate
            // 
            this.pnldate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnldate.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnldate.Controls.Add(this.btnThisweek);
            this.pnldate.Controls.Add(this.btnToDay);
            this.pnldate.Controls.Add(this.tPhone);
            this.pnldate.Controls.Add(this.label1);
            this.pnldate.Controls.Add(this.LblEndTime);
            this.pnldate.Controls.Add(this.dateTimePicker_todate);
            this.pnldate.Controls.Add(this.LblStartTime);
            this.pnldate.Controls.Add(this.dateTimePicker_fromdate);
            this.pnldate.Location = new System.Drawing.Point(-1, -1);
            this.pnldate.Name = "pnldate";
            this.pnldate.Size = new System.Drawing.Size(1028, 55);
            this.pnldate.TabIndex = 16;
            // 
            // btnThisweek
            // 
            this.btnThisweek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThisweek.Location = new System.Drawing.Point(102, 6);
            this.btnThisweek.Name = "btnThisweek";
            this.btnThisweek.Size = new System.Drawing.Size(80, 46);
            this.btnThisweek.TabIndex = 9;
            this.btnThisweek.Tag = "";
            this.btnThisweek.Text = "This week";
            this.btnThisweek.UseVisualStyleBackColor = true;
            this.btnThisweek.Click += new System.EventHandler(this.btnThisWeek_Click);
            // 
            // btnToDay
            // 
            this.btnToDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToDay.Location = new System.Drawing.Point(12, 6);
            this.btnToDay.Name = "btnToDay";
            this.btnToDay.Size = new System.Drawing.Size(80, 46);
            this.btnToDay.TabIndex = 10;
            this.btnToDay.Tag = "";
            this.btnToDay.Text = "ToDay";
            this.btnToDay.UseVisualStyleBackColor = true;
            this.btnToDay.Click += new System.EventHandler(this.btnToDay_Click);
            // 
            // tPhone
            // 
            this.tPhone.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.tPhone.Location = new System.Drawing.Point(908, 15);
            this.tPhone.Name = "tPhone";
            this.tPhone.Size = new System.Drawing.Size(100, 29);
            this.tPhone.TabIndex = 5;
            this.tPhone.TextChanged += new System.EventHandler(this.tPhone_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(824, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Phone:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblEndTime
            // 
            this.LblEndTime.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblEndTime.Location = new System.Drawing.Point(516, 19);
            this.LblEndTime.Name = "LblEndTime";
            this.LblEndTime.Size = new System.Drawing.Size(101, 23);
            this.LblEndTime.TabIndex = 3;
            this.LblEndTime.Text = "To Date:";
            this.LblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePicker_todate
            // 
            this.dateTimePicker_todate.CalendarFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker_todate.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker_todate.Location = new System.Drawing.Point(626, 16);
            this.dateTimePicker_todate.Name = "dateTimePicker_todate";
            this.dateTimePicker_todate.Size = new System.Drawing.Size(194, 29);
            this.dateTimePicker_todate.TabIndex = 2;
            // 
            // LblStartTime
            // 
            this.LblStartTime.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblStartTime.Location = new System.Drawing.Point(188, 16);
            this.LblStartTime.Name = "LblStartTime";
            this.LblStartTime.Size = new System.Drawing.Size(129, 23);
            this.LblStartTime.TabIndex = 1;
            this.LblStartTime.Text = "Form date:";
            this.LblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePicker_fromdate
            // 
            this.dateTimePicker_fromdate.CalendarFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.dateTimePicker_fromdate.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.dateTimePicker_fromdate.Location = new System.Drawing.Point(323, 16);
            this.dateTimePicker_fromdate.Name = "dateTimePicker_fromdate";
            this.dateTimePicker_fromdate.Size = new System.Drawing.Size(190, 29);
            this.dateTimePicker_fromdate.TabIndex = 0;
            // 
            // ReservationList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnldate);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReservationList";
            this.ShowInTaskbar = false;
            this.Text = "FrmSplitBills";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTakeOut_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnldate.ResumeLayout(false);
            this.pnldate.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
