/*
 * Runs a full-screen board of open laundry orders for one order type. Each order comes from the
 * takeout terminal as a TakeOutModel, with its SalesOrder loaded alongside. On Load, ShowPanl
 * builds a grid of cells and ShowPage adds numbered page buttons. GetTakeOuts then fills TOMS,
 * ShowOrder writes the current page into the cells through ShowText, and SetPage colours the page
 * buttons. A click selects a cell: Bill_Click calls GetOrder, which loads CurrentSalesOrder and
 * sets the button states. A double-click or an action button then runs ordering, checkout, split,
 * print or pickup, and the flow ends by reloading through GetTakeOuts, ShowOrder and SetPage.
 * CurrentTOM, CurrentSalesOrder, CurrentOrder, the orders cache and several App globals are shared
 * state, and the clock timer is stopped while modal flows run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.PrintEnginee;

using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Instruction;
using BELVANIA.Reservation;
using BELVANIA.ValnoLor;
using BELVANIA.QuickMeal;

using BELVANIA.Forms.TakeOut;

using BELVANIA.Forms.POS;

namespace BELVANIA.TakeOut
{
    /// <summary>
    /// Holds all state of the board in instance fields, and many methods also read and write App
    /// globals. Most actions therefore assume that the current selection was set by Bill_Click or
    /// GetOrder just before they run.
    /// </summary>
    public class FrmWashing : Form
    {
        // 全局定义下面的变量，其他函数不用重复定义，引用即可。
        SalesOrder CurrentSalesOrder                            = null;
        /// <summary>
        /// Ticks once a second and only refreshes the clock label. Order flows stop it before
        /// opening modal screens and start it again when they finish.
        /// </summary>
        Timer timer                                             = new Timer();

        /// <summary>
        /// Owner form given to the constructor. It is passed to ShowPOS and the customer dialogs,
        /// and its CheckOrder and Print methods carry out checkout and printing.
        /// </summary>
        frmValnoLor Obj                                   = null;
        //外卖单类型：默认1外卖，2是送货上门，3自取
        private int _OrderType                                  = 1;

        /// <summary>
        /// One panel per row of the grid, created by ShowPanl. Ticket, Pickup and Bills are
        /// parallel arrays of HowManyPanel × HowManyBill cells, and cell k sits in row k /
        /// HowManyBill, column k % HowManyBill. With the default 3 rows of 5, cell 7 is row 1,
        /// column 2.
        /// </summary>
        Panel[] Panels;
        /// <summary>
        /// Header label of each cell; ShowText puts the displayed TakeOutModel in its Tag, which
        /// Ticket_Click reads to renumber the ticket.
        /// </summary>
        Label[] Ticket;
        /// <summary>
        /// Reminder button in each cell header; its Tag holds the cell's SalesOrder, which
        /// Pickup_Click uses to send the SMS.
        /// </summary>
        Button[] Pickup;
        /// <summary>
        /// Read-only order text of each cell; its Tag holds the TakeOutModel, which Bill_Click
        /// reads to select the order, and empty cells have a null Tag.
        /// </summary>
        TextBox[] Bills;
        /// <summary>
        /// 每行的Panel:默认三行
        /// </summary>
        int HowManyPanel                                        = 3;
        /// <summary>
        /// 每行的订单数：默认五行
        /// </summary>
        int HowManyBill                                         = 5;
        /// <summary>
        /// 导航条
        /// </summary>
        Button[] Pages;
        /// <summary>
        /// 当前页：默认第一页
        /// </summary>
        int CurrentPage                                         = 1;
        /// <summary>
        /// 下一页
        /// </summary>
        int NextPage                                            = 1;
        /// <summary>
        /// Text box of the selected cell, shown in dark blue; bg and fg below keep its colours from
        /// before the highlight so Bill_Click can restore them when another cell is chosen.
        /// </summary>
        TextBox CurrentOrder                                    = null;
        Color bg                                                = Color.Empty;
        Color fg                                                = Color.Empty;
        /// <summary>
        /// Compared through ToUpper, so the setting is case-insensitive; TOP, BOTTOM, LEFT and
        /// RIGHT change the layout, and any other value lays out like TOP.
        /// </summary>
        string TakeOutMenuPosition                              = "Top";
        /// <summary>
        /// When false, SalesOrder skips both the before-ordering and the after-ordering customer
        /// dialogs.
        /// </summary>
        bool TakeOutCustomerEnabled                             = true;
        /// <summary>
        /// Takeout of the selected cell, or the one just created by SalesOrder; most actions reset
        /// it to null when they finish.
        /// </summary>
        BELVANIA.Model.TakeOutModel CurrentTOM                      = null;
        /// <summary>
        /// All open takeouts for this order type, rebuilt by GetTakeOuts; ShowOrder shows one
        /// page-sized slice of it and may remove entries whose order is missing or deleted.
        /// </summary>
        List<BELVANIA.Model.TakeOutModel> TOMS                      = new List<BELVANIA.Model.TakeOutModel>();
        DateTime updateTime                                     = DateTime.Now;
        /// <summary>
        /// Hours added to the current time to give a new order's pickup time; with the default 24
        /// an order taken at 10:00 is due at 10:00 the next day.
        /// </summary>
        int PickupTime                                          = 24;
        /// <summary>
        /// Only used in single-click mode: the action button currently marked in red, toggled off
        /// by clicking it again.
        /// </summary>
        Button CurrentButton                                    = null;
        /// <summary>
        /// Cache of loaded sales orders keyed by SalesOrderID, so ShowOrder does not reload the
        /// same order on every redraw; SalesOrder and checkout clear it so changed orders are read
        /// fresh.
        /// </summary>
        Dictionary<string, SalesOrder> orders                   = new Dictionary<string, SalesOrder>();
        bool SelectCustomerBeforeOrdering                       = false;
        bool SelectCustomerAfterOrdering                        = true;
        /// <summary>
        /// Reads the layout and customer settings and sizes the cell arrays. If no connectable
        /// takeout terminal is found, it sets DialogResult to OK and returns before
        /// InitializeComponent, so no controls are created and Load is never wired.
        /// </summary>
        public FrmWashing(frmValnoLor obj, int OrderType)
        {
            // Ticket_Click and Bill_Click write App.CurrentTable.Id, so a table object must exist
            // before any cell is clicked.
            if (App.CurrentTable == null) App.CurrentTable = new Table();
            // GetTerminal shows its own error message when the terminal exists but cannot be
            // reached; here both failures end the same way.
            Terminal rTerminal = GetTerminal();
            if (rTerminal == null)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            Obj = obj;
            InitializeComponent();
            // Language.Set runs after InitializeComponent because it works on the controls that
            // call creates.
            Language.Set(this);

            _OrderType = OrderType;

            // appsetting设置是否点单前选择顾客
            SelectCustomerBeforeOrdering = AppConfiguration.GetValue("SelectCustomerBeforeOrdering", SelectCustomerBeforeOrdering);

            // appsetting设置是否点单后选择顾客
            SelectCustomerAfterOrdering = AppConfiguration.GetValue("SelectCustomerAfterOrdering", SelectCustomerAfterOrdering);

            // 待洗衣取衣服提醒时间
            PickupTime = AppConfiguration.GetValue("Washing.PickupTimeDefaultValue", PickupTime);


            // appsetting设置是否允许输入客户信息
            TakeOutCustomerEnabled = AppConfiguration.GetValue("TakeOutCustomerEnabled", TakeOutCustomerEnabled);
            // Read with a literal default; ShowPanl and ShowPage branch on this value.
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");

            // appsetting设置订单显示的行数和每行的订单数
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            // Rows and cells per row come from configuration and fix every array size below; they
            // cannot change while the form is open.
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

            // Stays disabled until a cell with an order is selected; Bill_Click and GetOrder
            // switch it on.
            btnOrderPay.Enabled = false;


            // With the defaults, 3 panels are created, and the three cell arrays below each get 3
            // × 5 = 15 slots, which is also the page size used by ShowOrder and SetPage.
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
            Pickup = new Button[Ticket.Length];

            // The clock updates once a second; timer_Tick only touches lblTime.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);

        }
        /// <summary>
        /// Order matters: ShowPanl creates the cells that ShowOrder fills, ShowPage creates Pages
        /// before SetPage colours them, and GetTakeOuts must load TOMS before ShowOrder and SetPage
        /// read it.
        /// </summary>
        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            ShowPanl();
            ShowPage();
            GetTakeOuts();
            ShowOrder();
            SetPage();
            SetOrderAndPayEnabled();
        }
        /// <summary>
        /// Exposes the selected takeout to the caller; most actions clear CurrentTOM when they
        /// finish, so it is often null once the form closes.
        /// </summary>
        public BELVANIA.Model.TakeOutModel SelectTakeOutOrder
        {
            get
            {
                return CurrentTOM;
            }
        }
        /// <summary>
        /// Lays out HowManyPanel rows of HowManyBill cells inside the area not used by the menu.
        /// Each cell has a 30-pixel header holding the ticket label and the reminder button, with
        /// the multi-line order text underneath.
        /// </summary>
        private void ShowPanl()
        {
            int MainHeigth = 0;
            int MainWidth = 0;
            int FitstY = 30;
            int FitstX = 10;
            int PanlY = 10;
            // Each case sets the usable width and height and the first row's position for a menu
            // placed at that edge.
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    MainWidth = this.Width - 20;
                    // The menu stays at the top, so rows start just below pnlMenu and take the
                    // remaining height.
                    MainHeigth = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    PanlY += pnlMenu.Top + pnlMenu.Height;
                    break;
                // Height is taken from pnlMenu's designer position before the menu is moved to the
                // bottom edge; PanlY keeps its initial 10, so rows start near the top.
                case "BOTTOM":
                    MainWidth = this.Width - 20;
                    MainHeigth = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    int BottomTop = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, BottomTop);
                    lblTime.Location = new Point(this.Width - lblTime.Width, BottomTop);
                    break;
                // The menu becomes a column under the clock, so the grid starts to the right of
                // lblTime and loses that width; LeftRight restacks the buttons.
                case "LEFT":
                    MainWidth = this.Width - lblTime.Width - 20;
                    MainHeigth = this.Height - 30;
                    FitstX = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                // The clock moves to the right edge and LeftRight puts the menu column under it,
                // so rows keep starting at x = 10.
                case "RIGHT":
                    MainWidth = this.Width - lblTime.Width - 20;
                    MainHeigth = this.Height - 30;
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:
                    MainWidth = this.Width - 20;
                    MainHeigth = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    PanlY += pnlMenu.Top + pnlMenu.Height;
                    break;
            }
            // Integer division: for a usable area 1000 × 500 with 3 rows of 5, each row is 166
            // high and each cell 200 wide, leaving a 136-pixel text box under the 30-pixel header.
            int panlHeigth = MainHeigth / HowManyPanel;
            int panlWidth = MainWidth / HowManyBill;
            int billheigth = panlHeigth - FitstY;

            int BillIndex = 0;
            for (int i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(FitstX, PanlY);
                Panels[i].Size = new Size(MainWidth, panlHeigth);
                // Rows are stacked with a 5-pixel gap, and each panel is the full usable width.
                PanlY += panlHeigth + 5;
                int Multiple = 0;
                int startX = 0;
                // The post-increment test runs exactly HowManyBill times. BillIndex carries on
                // across rows, so row i holds cells i × HowManyBill up to (i + 1) × HowManyBill −
                // 1.
                while (Multiple++ < HowManyBill)
                {
                    Pickup[BillIndex] = new Button();
                    // The 90-pixel button sits at the right end of the cell header. With a
                    // 200-pixel cell starting at x = 0, it spans x 110 to 200.
                    Pickup[BillIndex].Location = new Point(startX + panlWidth - 90, 0);
                    Pickup[BillIndex].Size = new Size(90, FitstY);
                    Pickup[BillIndex].Click += Pickup_Click;
                    Pickup[BillIndex].TextAlign = ContentAlignment.MiddleCenter;
                    Pickup[BillIndex].Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                    // The button is added before the label that overlaps it. Controls earlier in a
                    // collection are higher in the z-order, so the button stays visible and
                    // clickable above the label.
                    Panels[i].Controls.Add(Pickup[BillIndex]);

                    Ticket[BillIndex] = new Label();
                    Ticket[BillIndex].Location = new Point(startX + 1, 0);
                    Ticket[BillIndex].Size = new Size(panlWidth - 2, FitstY);
                    Ticket[BillIndex].Click += Ticket_Click;
                    Ticket[BillIndex].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[BillIndex].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[BillIndex]);

                    Bills[BillIndex] = new TextBox();
                    Bills[BillIndex].Location = new Point(startX, FitstY);
                    Bills[BillIndex].Size = new Size(panlWidth, billheigth);
                    Bills[BillIndex].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[BillIndex].Multiline = true;
                    Bills[BillIndex].Click += Bill_Click;
                    // A single click only selects the cell; a double-click starts the pickup,
                    // checkout or ordering flow in Bill_DoubleClick.
                    Bills[BillIndex].DoubleClick += new EventHandler(Bill_DoubleClick);
                    Bills[BillIndex].ScrollBars = ScrollBars.None;
                    // Read-only because the text is rebuilt by ShowText on every redraw and is not
                    // meant to be edited.
                    Bills[BillIndex].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[BillIndex]);
                    startX += panlWidth;
                    BillIndex++;
                }
            }
            // The panels are added last, after all their child controls exist.
            Controls.AddRange(Panels);
        }
        /// <summary>
        /// Creates as many numbered page buttons as fit between btnFore and btnNext, then moves
        /// btnNext after them. Their captions are replaced by SetPage on each redraw.
        /// </summary>
        private void ShowPage()
        {
            int PageY = 0;
            int PageX = 0;
            int PageHeigth = 0;
            int con = 1;
            int PageWidth = 0;
            int addY = 0;

            switch (TakeOutMenuPosition.ToUpper())
            {

                case "LEFT":
                case "RIGHT":
                    // Vertical menu: buttons run downward from under btnFore, 47 pixels apart (46
                    // high plus a 1-pixel gap).
                    PageX = btnNext.Left;
                    PageY = btnFore.Top + btnFore.Height + con;
                    PageHeigth = btnNext.Top - PageY - 30;
                    int mainheigth = 46 + con;
                    // One fewer than fit, to leave room for btnNext. A 400-pixel gap gives 400 /
                    // 47 = 8, minus 1, so 7 buttons.
                    int temp = PageHeigth / mainheigth - 1;
                    Pages = new Button[temp];

                    for (int i = 0; i < temp; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(PageX, PageY);
                        Pages[i].Click += new EventHandler(Page_Click);
                        PageY += 46 + con;
                    }
                    // Page buttons go into pnlMenu so they move with the menu wherever ShowPanl
                    // placed it.
                    pnlMenu.Controls.AddRange(Pages);
                    // btnNext is moved to just below the last page button.
                    btnNext.Location = new Point(PageX, PageY);
                    break;
                default:
                    addY = 52;
                    PageY = btnNext.Top;
                    PageX = btnNext.Left;
                    // Horizontal menu: the number of 51-pixel slots to the left of btnNext, minus
                    // one. If btnNext.Left is 400, then 400 / 51 = 7, minus 1, gives 6 buttons. A
                    // result of 0 leaves Pages empty, and SetPage then returns at once.
                    PageWidth = PageX / (50 + con) - 1;
                    Pages = new Button[PageWidth];
                    for (int i = 0; i < PageWidth; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        // Buttons start at x = 52, just right of btnFore, and each is 51 pixels
                        // further along.
                        Pages[i].Location = new Point(addY, PageY);
                        Pages[i].Click += new EventHandler(Page_Click);
                        addY += 50 + con;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    // btnNext moves to after the last button: with 6 buttons it lands at 52 + 6 ×
                    // 51 = 358.
                    btnNext.Location = new Point(addY, PageY);
                    break;
            }
        }
        /// <summary>
        /// Relabels the page buttons to the block starting at NextPage and colours each one by how
        /// full that page is. It then enables the arrows only when another block exists.
        /// </summary>
        private void SetPage()
        {

            if ((Pages == null) || (Pages.Length == 0)) return;
            // Fractional page count. 32 orders on 15-cell pages gives 2.13, so Ceiling is 3 (the
            // last page that has orders) and Floor is 2 (the number of completely full pages).
            double PagesCount = Convert.ToDouble(TOMS.Count) / Bills.Length;

            int CeilingPasges = Convert.ToInt32(Math.Ceiling(PagesCount));
            int MixPasges = Convert.ToInt32(Math.Floor(PagesCount));

            for (int i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (NextPage + i).ToString();
                // The current page is always pink, whatever its fill.
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = Color.HotPink;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i <= MixPasges)
                {
                    Pages[i].BackColor = Color.Red;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i == CeilingPasges)
                {
                    Pages[i].BackColor = Color.Yellow;
                    Pages[i].ForeColor = Color.White;
                }
                else
                {
                    // Green marks a page beyond the last order, which shows empty cells.
                    Pages[i].BackColor = Color.Green;
                    Pages[i].ForeColor = Color.White;
                }
            }
            // Going back is possible only when the first page of the block is beyond the first
            // block. With 6 buttons, pages 7 to 12 enable it and pages 1 to 6 do not.
            btnFore.Enabled = CurrentPage > Pages.Length;
            // Going forward is possible only when a page past this block holds orders. With
            // NextPage 1, 6 buttons and 3 pages, 7 ≤ 3 is false, so the button is disabled.
            btnNext.Enabled = NextPage + Pages.Length <= CeilingPasges;
        }
        /// <summary>
        /// Turns pnlMenu into a column under the clock. It stacks the action buttons upward from
        /// the bottom, in the order close, pickup, order, send, split, checkout, print, then the
        /// next-page arrow, and puts the back arrow at the top.
        /// </summary>
        private void LeftRight()
        {
            int y = lblTime.Top + lblTime.Height;
            // Centres the buttons in the column: an 84-pixel clock and 80-pixel buttons give x =
            // 2.
            int x = (lblTime.Width - btnPrint.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - y);
            pnlMenu.Location = new Point(lblTime.Left, y);
            // Vertical step between buttons: the designer's 50-pixel height plus 2 gives 52.
            int addy = btnClose.Height + 2;
            int bossY = pnlMenu.Height - addy - 30;

            btnClose.Location = new Point(x, bossY);
            bossY -= addy;
            btnOrderPay.Location = new Point(x, bossY);
            bossY -= addy;
            btnOrder.Location = new Point(x, bossY);
            bossY -= addy;
            btnSend.Location = new Point(x, bossY);
            bossY -= addy;
            btnSplitBill.Location = new Point(x, bossY);
            bossY -= addy;
            btnCheckout.Location = new Point(x, bossY);
            bossY -= addy;
            btnPrint.Location = new Point(x, bossY);
            bossY -= addy;
            // The arrows are re-centred using their own width, since they are narrower than the
            // action buttons.
            x = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new Point(x, bossY);
            btnFore.Location = new Point(x, 2);
        }
        /// <summary>
        /// Redraws the cells for the current page and filters them by the search box. It loads each
        /// order through the orders cache and removes takeouts whose order is missing or deleted.
        /// It blanks the cells it does not use and sets the action buttons for the single-click
        /// mode.
        /// </summary>
        private void ShowOrder()
        {
            updateTime = DateTime.Now;
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                // Without a terminal the form ends with Cancel and the cells are left as they
                // were.
                DialogResult = DialogResult.Cancel;
                return;
            }

            string search = tSearch.Text.Trim();
            int tikerNumber = -1;
            // A search that is not a number leaves tikerNumber at 0, because TryParse writes 0
            // when it fails.
            int.TryParse(search, out tikerNumber);

            int BillIndex = 0;
            // Start index of the page in TOMS. Page 2 with 3 × 5 cells starts at 15 and ends
            // before 30, or earlier when TOMS is shorter.
            int i = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int len = i + Bills.Length;
            if (len > TOMS.Count) len = TOMS.Count;

            DataTable dtSmsOrder = new DataTable();
            // Reads which open takeouts (StatusType below 4) already had a pickup SMS, so ShowText
            // can label their reminder buttons. If the connection fails the table stays empty and
            // every button reads as not reminded.
            using (SqlServer Sql = new SqlServer(App.ConsoleTerminal.ConnectionString))
            {
                if (Sql.IsConn())
                {
                    // 获取需要取衣提醒的订单
                    Sql.CmdText = @"select [OrderID] from IntelliConsole.[dbo].[SmsOrder] where OrderID in
                    (select SalesOrderID from ValnoLor.dbo.TakeOut where [StatusType]<4)";
                    dtSmsOrder = Sql.GetTable();
                }
            }
            //查询凭单号
            if (search.Length > 0)
            {
                // First pass: exact ticket-number matches across all of TOMS, not just the current
                // page. Only matches whose order is already in the orders cache are shown.
                foreach (BELVANIA.Model.TakeOutModel tom in TOMS)
                {
                    if (tom.TicketNumber == tikerNumber)
                    {
                        if (orders.ContainsKey(tom.SalesOrderID))
                        {
                            // 有凭单号的订单，只显示一个
                            SalesOrder order = null;
                            if (orders.ContainsKey(tom.SalesOrderID))
                            {
                                order = orders[tom.SalesOrderID];
                            }
                            else
                            {
                                order = new SalesOrder().GetSalesOrderAndDetailsByID(tom.TerminalNumber, tom.SalesOrderID);
                                orders.Add(tom.SalesOrderID, order);
                            }
                            ShowText(BillIndex, tom, order, dtSmsOrder);
                            BillIndex++;
                        }
                    }
                }
            }
            //查询不到
            if (BillIndex == 0)
            {
                while (i < len)
                {
                    SalesOrder order = null;
                    BELVANIA.Model.TakeOutModel currentTOM = TOMS[i++];
                    // The cache avoids a database read per cell on each redraw. A miss loads the
                    // order from the takeout's own terminal and caches it, even when it is null.
                    if (orders.ContainsKey(currentTOM.SalesOrderID))
                    {
                        order = orders[currentTOM.SalesOrderID];
                    }
                    else
                    {
                        order = new SalesOrder().GetSalesOrderAndDetailsByID(currentTOM.TerminalNumber, currentTOM.SalesOrderID);
                        orders.Add(currentTOM.SalesOrderID, order);
                    }

                    // A searched order stays when its note contains the text and its ticket equals
                    // the number. It also stays when its SalesOrderID contains the text, or when
                    // its customer has a non-empty ID and a mobile or phone number containing the
                    // text. Every other order is skipped.
                    if (search.Length > 0)
                    {
                        if (
                            currentTOM.Note.IndexOf(search) < 0 || currentTOM.TicketNumber != tikerNumber)
                        {
                            if (currentTOM.SalesOrderID.IndexOf(search) < 0) //取衣管理筛选订单水洗订单号已经完整
                            {
                                if (order != null && order.Customer != null)
                                {
                                    if (order.Customer.ID != System.Guid.Empty)
                                    {
                                        if (order.Customer.Mobile.IndexOf(search) < 0
                                            && order.Customer.Phone.IndexOf(search) < 0)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // An order that cannot be loaded is dropped from TOMS. Because the list shifts
                    // left, i and len are both stepped back so the next element is not skipped.
                    // For example, after reading index 4, i is 5; the removal moves element 5 to
                    // index 4, and i-- points there.
                    if (order == null)
                    {
                        TOMS.Remove(currentTOM);
                        i--;
                        len--;
                        continue;
                    }
                    // An order flagged as deleted is also removed from the takeout store through
                    // TakeOutDelete, then dropped from TOMS in the same way.
                    if (order.FlagBeDeleted)
                    {
                        App.MultipleEngine.TakeOutDelete(currentTOM);
                        TOMS.Remove(currentTOM);
                        i--;
                        len--;
                        continue;
                    }
                    ShowText(BillIndex, currentTOM, order, dtSmsOrder);
                    BillIndex++;
                }
            }
            // Clears every unused cell, including its Tags. Clicks on blank cells then find a null
            // Tag: Ticket_Click does nothing, and Bill_Click takes its empty-cell branch.
            while (BillIndex < Bills.Length)
            {
                Pickup[BillIndex].Visible = false;
                Pickup[BillIndex].Tag = null;
                Ticket[BillIndex].Tag = null;
                Ticket[BillIndex].Text = string.Empty;
                Bills[BillIndex].BackColor = Color.White;
                Bills[BillIndex].ForeColor = Color.Black;
                Bills[BillIndex].Text = string.Empty;
                Bills[BillIndex].Tag = null;
                BillIndex++;
            }

            // In single-click mode the action buttons depend only on permissions, since an action
            // is chosen first and a cell after. Otherwise they stay disabled until a cell is
            // selected.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Process);
                btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Process);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Process);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Process);
            }
            else
            {
                btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
            }
            updateTime = DateTime.Now;
        }


        /// <summary>
        /// Fills cell BillIndex for one takeout and its order: the header, the reminder button, the
        /// detail text, and colours set by kitchen state, payment, status and time left until
        /// pickup.
        /// </summary>
        private void ShowText(int BillIndex,
                             Model.TakeOutModel currentTOM,
                             SalesOrder order,
                             DataTable dtSmsOrder)
        {
            // 使用StringBuilder,用于频繁重复使用字符串，节省内存销毁时间
            StringBuilder sb = new StringBuilder();
            // Both Tags are set here so the click handlers can find the takeout and the order
            // behind a cell.
            Ticket[BillIndex].Text = App.AppPos.GetTableName(order, currentTOM);
            Ticket[BillIndex].Tag = currentTOM;
            Pickup[BillIndex].Tag = order;
            Pickup[BillIndex].Visible = true;
            Pickup[BillIndex].Enabled = true;
            // Resets any red colour left by an earlier order in this slot before the SMS state
            // sets it again.
            Pickup[BillIndex].ResetForeColor();
            // 从数据集里面读取已发送短信提醒记录
            if (dtSmsOrder.Select(string.Format("OrderID='{0}'", order.Id)).Length < 1)
            {
                Pickup[BillIndex].Text = "取衣提醒";
            }
            else
            {
                Pickup[BillIndex].Text = "已提醒";
                Pickup[BillIndex].ForeColor = Color.Red;
            }


            if (currentTOM.Note.Length > 0)
            {
                sb.AppendLine(Language.Get("Note", "Note") + ": " + currentTOM.Note);
            }
            // Customer lines are added only when the order names a customer and that customer was
            // loaded; empty name, phone or address fields are left out.
            if (order.CustomerID != Guid.Empty && order.Customer != null)
            {
                if (order.Customer.FullName.Length > 0)
                {
                    sb.AppendLine(Language.Get("Customer", "Customer#") + ": " + order.Customer.FullName);
                }
                if (order.Customer.Phone.Length > 0)
                {
                    sb.AppendLine(Language.Get("Phone", "Phone#") + ": " + order.Customer.Phone);// 这个顾客的手机
                }
                if (order.Customer.Address.Length > 0)
                {
                    sb.AppendLine(Language.Get("Address", "Address") + ": " + order.Customer.Address);
                }

            }
            if (order.Cashier != null) sb.AppendLine(Language.Get("Washing.Server", "操作员") + ": " + order.Cashier.FullName);

            sb.AppendLine(Language.Get("Washing.StartTime", "收衣时间") + ": " + order.OrderStartDateTime.ToString("yyyy-MM-dd HH:mm"));
            sb.AppendLine(Language.Get("Washing.PickupTime", "取衣时间") + ": " + currentTOM.PickupTime.ToString("yyyy-MM-dd HH:mm"));
            sb.AppendLine(Language.Get("TotalAmount", "Total amount") + ": " + order.ShowTotalReceived.ToString("0.00"));
            if (order.Settlements != null && order.Settlements.Count > 0)
            {
                // Adds up what was received over all settlements. Payments of 30.00 and 20.00 show
                // as paid 50.00; with no settlements the cell shows the unpaid line instead.
                decimal xPaidAmount = new decimal();
                foreach (Settlement xmoney in order.Settlements)
                {
                    xPaidAmount += xmoney.ReceivedAmount;
                }
                sb.AppendLine(Language.Get("Washing.IsPay.Paid", "已付") + ": " + xPaidAmount.ToString("0.00"));
            }
            else
            {
                sb.AppendLine(Language.Get("Washing.IsPay.No", "付款状态:未付"));
            }
            // The blank line separates the header data from the item list.
            sb.AppendLine();

            // Each item becomes one line: the quantity padded to 3 characters, then the product
            // name, its option names, modifier names and combo selections, separated by spaces. A
            // quantity of "2" shows as "2  Shirt" followed by any extras.
            for (int j = 0; j < order.Items.Count; j++)
            {
                string xItemName = order.Items[j].ProductName;
                if (order.Items[j].Options != null && order.Items[j].Options.Count > 0)
                {
                    foreach (OptionItem xop in order.Items[j].Options)
                    {
                        xItemName += " " + xop.OptionItemName;
                    }
                }
                if (order.Items[j].ModifierItems != null && order.Items[j].ModifierItems.Count > 0)
                {
                    foreach (SalesOrderItem xmd in order.Items[j].ModifierItems)
                    {
                        xItemName += " " + xmd.ProductName;
                    }
                }
                if (order.Items[j].ComboSelectionItems != null && order.Items[j].ComboSelectionItems.Count > 0)
                {
                    foreach (SalesOrderItem xcs in order.Items[j].ComboSelectionItems)
                    {
                        xItemName += " " + xcs.ProductName;
                    }
                }
                sb.AppendLine(order.Items[j].QuantityForShow.PadRight(3) + xItemName);


            
            }

            // 订单详情
            Bills[BillIndex].Text = sb.ToString();
            Bills[BillIndex].Tag = currentTOM;
            // Orange-red warns whenever pickup is less than Washing.PickupTime.WarnHour hours away
            // (1 by default), and this check comes before every other colour rule. A pickup 30
            // minutes ahead gives 0.5 < 1, and an overdue pickup gives a negative number, so both
            // are orange-red.
            if (order.FlagSentToKitchen)
            {
                if ((currentTOM.PickupTime - DateTime.Now).TotalHours < AppConfiguration.GetValue("Washing.PickupTime.WarnHour", 1))
                {
                    Bills[BillIndex].ForeColor = Color.White;
                    Bills[BillIndex].BackColor = Color.OrangeRed;
                }
                else
                {
                    // 已开单，且已付款
                    if (order.CheckoutStatus.IndexOf(",3;") > 0)
                    {
                        switch (currentTOM.StatusType)
                        {
                            case 2:
                                Bills[BillIndex].ForeColor = Color.Black;
                                Bills[BillIndex].BackColor = Color.Yellow;
                                break;
                            default:
                                Bills[BillIndex].ForeColor = Color.Black;
                                Bills[BillIndex].BackColor = Color.Yellow;
                                break;
                        }
                    }
                    // 已开单，未付款
                    else
                    {
                        // Sent but unpaid: status 2 shows yellow, and all other statuses show
                        // white on green.
                        switch (currentTOM.StatusType)
                        {
                            case 2:
                                Bills[BillIndex].ForeColor = Color.Black;
                                Bills[BillIndex].BackColor = Color.Yellow;
                                break;
                            default:
                                Bills[BillIndex].ForeColor = Color.White;
                                Bills[BillIndex].BackColor = Color.Green;
                                break;
                        }
                    }
                }
            }
            else// 还未开单
            {
                // Same time warning for orders not yet sent to the kitchen.
                if ((currentTOM.PickupTime - DateTime.Now).TotalHours <
                   AppConfiguration.GetValue("Washing.PickupTime.WarnHour", 1))
                {
                    Bills[BillIndex].ForeColor = Color.White;
                    Bills[BillIndex].BackColor = Color.OrangeRed;
                }
                else
                {
                    // Status 2 is pink and every other status is white, which differs from the
                    // yellow used for sent orders.
                    if (currentTOM.StatusType == 2)
                    {
                        Bills[BillIndex].ForeColor = Color.Black;
                        Bills[BillIndex].BackColor = Color.Pink;
                    }
                    else
                    {
                        Bills[BillIndex].ForeColor = Color.Black;
                        Bills[BillIndex].BackColor = Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// Shows the time in 12-hour h:mm form without an AM/PM marker; any exception is swallowed
        /// so the tick never interrupts the form.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                lblTime.Text = DateTime.Now.ToString("h:mm");
            }
            catch
            {
            }
        }
        /// <summary>
        /// The page number comes from the button caption, which SetPage sets to NextPage + index.
        /// After the redraw the selection is cleared, because the selected text box may now show
        /// another order.
        /// </summary>
        private void Page_Click(object sender, EventArgs e)
        {
            string TK = ((Button)sender).Text;
            CurrentPage = Convert.ToInt32(TK);
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        /// <summary>
        /// Lets the user give a shown order a new ticket number. The TableNumber dialog starts with
        /// the current number in App.CurrentTable.Id and leaves its result there. A number already
        /// used by another open takeout is refused. A free number is written to the takeout, the
        /// cached order, both terminals and the takeout store.
        /// </summary>
        private void Ticket_Click(object sender, EventArgs e)
        {

            Control bill = (Control)sender;
            if (bill.Tag != null)
            {
                CurrentTOM = bill.Tag as BELVANIA.Model.TakeOutModel;
                App.CurrentTable.Id = CurrentTOM.TicketNumber;
                TableNumber tn = new TableNumber();
                if (tn.ShowDialog() == DialogResult.OK)
                {
                    bool sign = false;
                    // Scans all open takeouts, not only the current page. The takeout being edited
                    // counts too, so keeping its own number ends in the first branch and does
                    // nothing.
                    if (TOMS != null && TOMS.Count > 0)
                    {
                        foreach (var tom in TOMS)
                        {
                            if (tom.TicketNumber == App.CurrentTable.Id)
                            {
                                sign = true;
                                break;
                            }
                        }
                    }

                    if (sign)
                    {
                        if (CurrentTOM.TicketNumber != App.CurrentTable.Id)
                        {
                            App.POSInfo(Language.Get("TheNumberIsUsed", "此编号已在使用中..."));
                            //number textbox has been used
                        }
                    }
                    else
                    {
                        CurrentTOM.TicketNumber = App.CurrentTable.Id;
                        if (orders.ContainsKey(CurrentTOM.SalesOrderID))
                        {
                            CurrentSalesOrder = orders[CurrentTOM.SalesOrderID];
                            CurrentSalesOrder.TableID = App.CurrentTable.Id;
                            // The new number is saved on the local terminal and then on the
                            // console terminal, so both copies of the order match.
                            CurrentSalesOrder.ChangeTableID(ConnectionPool.ConnectionPool.LocalTerminalNumber);
                            CurrentSalesOrder.ChangeTableID(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                        }
                        // The takeout store is updated and TOMS reloaded before the redraw, so the
                        // header shows the new number.
                        App.MultipleEngine.TakeOutUpdateTicketNumber(CurrentTOM);
                        GetTakeOuts();
                        ShowOrder();
                    }



                }

            }
        }


        /// <summary>
        /// 取衣提醒发送短信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pickup_Click(object sender, EventArgs e)
        {
            // Without the registered SMS feature the button only shows a message.
            if (!App.WebService_Register.FlagSms)
            {
                App.POSInfo("未开通短信功能！");
                return;
            }
            if (!App.POSConfirm("确定要发送短信提醒顾客来取衣吗？")) return;
            var d = (Control)sender;
            // The console connection is disposed at the end of the method, after every path that
            // follows the confirmation.
            SqlServer Sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (Sql.IsConn())
            {
                string clothname = string.Empty;
                string Contact="";

                // The button's Tag was set to the cell's SalesOrder by ShowText.
                SalesOrder order = d.Tag as SalesOrder;
                // 获取顾客
                if (order.Customer != null && order.Customer.ID != Guid.Empty)
                {
                    Contact = order.Customer.GetMobile();
                    // Only the length is checked: a mobile number must be exactly 11 characters,
                    // otherwise an error is shown and nothing is sent.
                    if (Contact.Length == 11)
                    {

                        foreach (SalesOrderItem item in order.Items)
                        {
                            clothname += item.ProductName + " ";
                        }

                        // The message template gets the customer's full name and the product names
                        // of all items joined by spaces; the keys are template placeholders and
                        // must match the Washing.Clothes.Pickup template.
                        Dictionary<string, string> patameter = new Dictionary<string, string>();
                        patameter.Add("顾客", order.Customer.FullName);
                        patameter.Add("产品", clothname);
                        string Msg = App.BridaVo.SendSms(Contact, "Washing.Clothes.Pickup", patameter);
                        // SendSms returns an error text, and an empty string means the message was
                        // sent.
                        if (Msg.Length > 0)
                        {
                            App.POSError(Msg);
                        }
                        else
                        {

                            // Recording the order Id in SmsOrder makes later redraws label this
                            // cell as already reminded. The button is disabled straight away so a
                            // second click cannot send twice.
                            Sql.CmdText = "Insert into [dbo].[SmsOrder] ([OrderID])values(@OrderID)";
                            Sql.Param("@OrderID", order.Id, 20);
                            Sql.Execute();


                            d.Text = "已发送";
                            d.Enabled = false;
                            d.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        App.POSError("手机号错号");
                    }
                }
                else
                {
                    App.POSError("没有记录顾客信息，不能发信息!");
                }

            }
            Sql.Dispose();
        }

        /// <summary>
        /// Makes the clicked cell the current selection. It restores the colours of the previously
        /// selected text box, highlights the new one and loads its order through GetOrder. It
        /// enables the action buttons by permission and publishes the selection to
        /// App.CurrentTakeOut and App.CurrentTable.
        /// </summary>
        private void Bill_Click(object sender, EventArgs e)
        {
            //清空数据
            try
            {
                CurrentTOM = null;
                CurrentSalesOrder = null;
                Reservation.Data.CurrentCustomer = null;
                btnOrderPay.Enabled = false;
                // With a second monitor, the customer display is cleared before a new order may be
                // shown on it.
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(null);
                }

                //当前处理订单设置状态
                if (CurrentTOM != null && CurrentOrder != null
                    && (CurrentTOM.StatusType == 2
                        || CurrentTOM.StatusType == 4))
                {
                    switch (CurrentTOM.StatusType)
                    {
                        case 2:
                            CurrentOrder.ForeColor = Color.Black;
                            CurrentOrder.BackColor = Color.Yellow;
                            break;
                        case 4:
                            CurrentOrder.ForeColor = Color.White;
                            CurrentOrder.BackColor = Color.OrangeRed;
                            break;
                    }
                }
                else if (CurrentOrder != null)
                {
                    // Gives the previously selected box back the colours it had before its
                    // highlight.
                    CurrentOrder.BackColor = bg;
                    CurrentOrder.ForeColor = fg;
                }

                //设置当前选中的TakeOut
                CurrentOrder = (TextBox)sender;
                // Colours are saved before the highlight so the next selection can restore them.
                bg = CurrentOrder.BackColor;
                fg = CurrentOrder.ForeColor;
                CurrentOrder.BackColor = Color.DarkBlue;
                CurrentOrder.ForeColor = Color.White;
                CurrentTOM = null;
                Reservation.Data.CurrentCustomer = null;
                // Blank cells have a null Tag: nothing is loaded and the order-dependent buttons
                // are disabled.
                if (CurrentOrder.Tag != null)
                {
                    CurrentTOM = (BELVANIA.Model.TakeOutModel)CurrentOrder.Tag;
                    // GetOrder sets CurrentSalesOrder, or null when the order cannot be found; the
                    // permission checks below then override the buttons it enabled.
                    GetOrder();

                    //开启按钮

                    if (CurrentSalesOrder != null)
                    {
                        btnOrderPay.Enabled = true;

                        btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Process);
                        btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Process);
                        btnPrint.Enabled = App.HasPermission("Print", PermissionType.Process);
                        btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Process);
                    }
                }
                else
                {
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                Utility.WriteErrorLog(exp.Message, "FrmTakeOutList.Bill_Click");
            }

            // Other screens read the selection from App.CurrentTakeOut and App.CurrentTable.Id,
            // the ticket number.
            if (CurrentTOM != null)
            {
                App.CurrentTakeOut = CurrentTOM;
                App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            }
        }
        /// <summary>
        /// Runs the main action for a cell. An order already sent to the kitchen is handed out
        /// through Delivery when its status is below 3, and checked out otherwise. A cell with no
        /// order, or an unsent one, opens the ordering flow in SalesOrder. Afterwards the board
        /// reloads and the selection is cleared.
        /// </summary>
        private void Bill_DoubleClick(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }

            //清空数据
            CurrentSalesOrder = null;

            // In single-click mode a double-click does nothing; this return comes before the timer
            // is stopped.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false)) return;
            timer.Stop();
            try
            {
                // Selects the cell first, so CurrentTOM and CurrentSalesOrder refer to it.
                Bill_Click(sender, e);
                if (CurrentSalesOrder != null && CurrentSalesOrder.FlagSentToKitchen)
                {
                    // An order with no items is not acted on; the timer is restarted because this
                    // return skips the end of the method.
                    if (CurrentSalesOrder.Items.Count == 0)
                    {
                        timer.Start();
                        return;
                    }
                    // When checkout is limited to the user who took the order, the first item's
                    // UserID is the owner. Another user gets a message naming the owner, taken
                    // from App.Users or loaded through User.Get.
                    if (App.CheckOutByOrderUserEnabled)
                    {
                        if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                        {
                            App.POSInfo(string.Format(
                                             App.CheckOutByOrderUserMessage,
                                             App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName)
                                            );
                            timer.Start();
                            return;
                        }
                    }

                    // Marks the order as take-away before checkout, delivery or printing handle
                    // it.
                    App.OrderDispatchMode = BELVANIA.Business.DispatchMode.TakeAway;
                    if (CurrentTOM.StatusType < 3)
                    {
                        Delivery();
                    }
                    else
                    {
                        // Checkout is done in the owner's CheckOrder screen. Only a Finished order
                        // is checked out in the takeout store, and the saved colours are reset to
                        // white on black.
                        Obj.CheckOrder(CurrentSalesOrder, false);
                        if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Finished)
                        {
                            App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                            bg = Color.White;
                            fg = Color.Black;
                        }
                    }

                }
                else
                {
                    // An unsent order, or a blank cell, opens the POS ordering flow for it.
                    SalesOrder();
                }
                // Reloads after any branch, since each may change takeouts or orders.
                GetTakeOuts();
                ShowOrder();
                SetPage();
                
                
            }
            catch (Exception exp)
            {
                Utility.WriteErrorLog(exp.Message, "Bill_DoubleClick");
            }
            CurrentTOM = null;
            CurrentOrder = null;
            timer.Start();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped before the form closes with Cancel.
            timer.Stop();
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Starts the ordering flow for a new or selected order. In single-click mode with an order
        /// selected, the button is only armed in red, and a second click disarms it; that path
        /// returns before the selection is cleared.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }

            try
            {

                if (CurrentSalesOrder != null)
                {
                    Button rButton = (Button)sender;
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        if (CurrentButton != null)
                        {
                            CurrentButton.ForeColor = btnClose.ForeColor;
                            if (CurrentButton == rButton)
                            {
                                CurrentButton = null;
                                return;
                            }
                        }
                        CurrentButton = rButton;
                        CurrentButton.ForeColor = Color.Red;
                        return;
                    }
                }

                // order() stops the timer, runs SalesOrder and reloads the board.
                order();
            }
            catch (Exception exp)
            {
                Utility.WriteErrorLog(exp.Message, "TakeOutList.btnOrder_Click");
            }

            // The selection and the current customer are cleared after every ordering attempt, so
            // the next action starts fresh.
            CurrentTOM = null;
            CurrentSalesOrder = null;
            //清空客户数据
            Reservation.Data.CurrentCustomer = null;
        }
        /// <summary>
        /// Pickup button. A settled order is handed out through Delivery. Otherwise a user with
        /// checkout permission pays first; a Finished order is marked picked up with status 4 and
        /// the current time, and the board reloads.
        /// </summary>
        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            timer.Stop();
            // The printing time setting is saved and set to -1 during this flow, then restored
            // after the try block.
            int PickupOrderPrintTime = App.PickupOrderPrintTime;
            //下单打印的时候不显示下单的打印机
            App.PickupOrderPrintTime = -1;
            try
            {
                if (CurrentSalesOrder.FlagOrderSettled)
                {
                    Delivery();
                }
                else
                {

                    // Without checkout permission nothing happens for an unsettled order.
                    if (App.HasPermission("CheckOut", PermissionType.Process))//先收银再支付
                    {
                        Obj.CheckOrder(CurrentSalesOrder, false);
                        if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Finished)
                        {
                            CurrentTOM.StatusType = 4;
                            CurrentTOM.DeliveryStartTime = DateTime.Now;
                            App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                            GetTakeOuts();
                            ShowOrder();
                            SetPage();

                            // The handled order leaves the selection, so the order-dependent
                            // buttons are switched off.
                            btnCheckout.Enabled = false;
                            btnSplitBill.Enabled = false;
                            btnPrint.Enabled = false;
                            btnSend.Enabled = false;
                        }
                    }
                }
            }
            catch
            { }
            // Runs on every path, because the catch swallows any exception: the print setting
            // comes back, the timer restarts and the order is released.
            App.PickupOrderPrintTime = PickupOrderPrintTime;
            timer.Start();
            CurrentSalesOrder = null;

        }
        /// <summary>
        /// Moves to the first page of the previous block and never goes below page 1. With 6 page
        /// buttons, NextPage 7 becomes 1 and page 1 is shown.
        /// </summary>
        private void btnFore_Click(object sender, EventArgs e)
        {
            NextPage -= Pages.Length;
            if (NextPage < 1) NextPage = 1;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        /// <summary>
        /// Moves to the first page of the next block: with 6 buttons, NextPage 1 becomes 7, and
        /// SetPage then labels the buttons 7 to 12.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            NextPage += Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        /// <summary>
        /// Single-click mode only arms or disarms this button; otherwise checkout() runs for the
        /// selected order, and the order is released afterwards.
        /// </summary>
        private void btnCheckout_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                Button rButton = (Button)sender;
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == rButton)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = rButton;
                CurrentButton.ForeColor = Color.Red;
            }
            else
            {
                checkout();
                CurrentSalesOrder = null;
            }



        }
        /// <summary>
        /// Same arming rule as checkout; otherwise splitbill() runs and the order is released
        /// afterwards.
        /// </summary>
        private void btnSplitBill_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                Button rButton = (Button)sender;
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == rButton)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = rButton;
                CurrentButton.ForeColor = Color.Red;
            }
            else
            {
                splitbill();
                CurrentSalesOrder = null;
            }

        }
        /// <summary>
        /// Same arming rule; otherwise the selected order is printed. A takeout not yet picked up
        /// (status other than 4) is then moved to status 2. Its text box turns black on yellow, the
        /// colour ShowText uses for status 2 on sent orders.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                Button rButton = (Button)sender;
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == rButton)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = rButton;
                CurrentButton.ForeColor = Color.Red;
            }
            else
            {
                print();
                //如果已经发送到吧台
                if (CurrentTOM != null)
                {
                    if (CurrentTOM.StatusType != 4)
                    {
                        CurrentTOM.StatusType = 2;
                        App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                        if (CurrentOrder != null)
                        {
                            CurrentOrder.ForeColor = Color.Black;
                            CurrentOrder.BackColor = Color.Yellow;
                        }
                    }
                }

                CurrentSalesOrder = null;
            }

        }
        /// <summary>
        /// Sends the selected order. A copy whose items are cloned with the sent and hold flags
        /// cleared is printed; the original items are then marked sent, and the order is flagged
        /// sent and saved.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            var newSalesOrder = CurrentSalesOrder;
            var cloneOrder = newSalesOrder.Clone();
            //对象深层复制拿到数据

            foreach (var item in newSalesOrder.Items)
            {
                // Clearing the flags on the original before cloning makes every cloned item count
                // as unsent, so the print covers all items; they are flagged sent again after
                // printing.
                item.SetSentStatus(false);
                item.SetHoldStatus(false);
                cloneOrder.Items.Add(item.Clone());
            }
            new App().Printing(cloneOrder);
            foreach (var item in newSalesOrder.Items)
                item.SetSentStatus(true);

            newSalesOrder.FlagSentToKitchen = true;
            newSalesOrder.Status = SalesOrderStatus.Sent;
            // 收衣时间
            if (newSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                newSalesOrder.ReceiptDateTime = DateTime.Now;
            }
            newSalesOrder.OrderEndDateTime = DateTime.Now;
            // Saved through a new App.POS object; the reload below shows the order in its sent
            // colours.
            new App.POS().SalesOrderSave(newSalesOrder);


            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        /// <summary>
        /// Gives the pay button its pickup caption and the Tag "Delivery".
        /// </summary>
        private void SetOrderAndPayEnabled()
        {
            btnOrderPay.Text = Language.Get("Washing.Pickup.Button", "取衣");
            btnOrderPay.Tag = "Delivery";
        }

        /// <summary>
        /// Runs the POS ordering screen for a new or existing order and then updates the takeout
        /// record. With items, a new order stores its takeout and may ask for a customer and a
        /// delivery user, then prints. An emptied order is deleted, a settled one is checked out,
        /// and an edited one saves its note and pickup time. If the POS screen returns false, the
        /// reserved takeout is removed.
        /// </summary>
        private void SalesOrder()
        {
            // Without a loaded order, the delivery customer is reset. The optional before-ordering
            // dialog may set App.CurrentDeliveryCustomer, which is copied onto the new takeout
            // below.
            if (CurrentSalesOrder == null)
            {
                App.CurrentDeliveryCustomer = null;
                if (TakeOutCustomerEnabled)
                {
                    //1.开全局，有点单前客户管理触发打开
                    if (SelectCustomerBeforeOrdering)
                    {
                        TakeOutUser CustomerMangement = new TakeOutUser(Obj, false);
                        if (CustomerMangement.ShowDialog() == DialogResult.OK)
                        {

                        }
                        CustomerMangement.Dispose();
                    }
                }

            }
            //欲点单   有单号     订单为空 
            if (CurrentTOM != null && CurrentTOM.SalesOrderID.Length > 7 && CurrentSalesOrder == null)
            {
                CurrentTOM = null;
                CurrentSalesOrder = null;
                Reservation.Data.CurrentCustomer = null;
                return;
            }

            bool sign = false;
            Terminal terminal = GetTerminal();
            //获取终端对象
            if (terminal == null)
            {
                // Without a terminal the form closes; nothing has been reserved yet.
                Close();
                return;
            }
            BELVANIA.Business.TakeOutBusiness xTake = new BELVANIA.Business.TakeOutBusiness();
            xTake.ConnectString = terminal.TerminalNumber;
            string xOldStatus = string.Empty;
            //获取订单的号码，比如A000*这样编码  

            if (CurrentSalesOrder == null || CurrentTOM == null)
            {
                // A new order reserves the next ticket of this order type from the terminal. sign
                // = true records that this call created the takeout, so only then is it filled in
                // after ordering.
                App.CurrentTakeOut = xTake.GetTicketNumber(_OrderType, 1);

                App.CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
                if (App.CurrentDeliveryCustomer != null)
                {
                    App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                }

                App.CurrentTakeOut.Note = Cache.OrderNote;
                // The pickup time for a new order is now plus PickupTime hours. The after-ordering
                // branch copies App.PickupTime onto the takeout.
                App.PickupTime = DateTime.Now.AddHours(PickupTime);
                //sign是为了解决收银的时候cancel 把外卖单删除的问题
                sign = true;
                Cache.OrderNote = string.Empty;
            }
            else
            {
                // An existing order passes its checkout status, customer, delivery user, pickup
                // time and note into App and Cache, and the code after ShowPOS reads them back
                // from there.
                xOldStatus = CurrentSalesOrder.CheckoutStatus;
                App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
                if (CurrentTOM != null)
                {
                    CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;
                    App.PickupTime = CurrentTOM.PickupTime;
                    Cache.OrderNote = CurrentTOM.Note;
                }
            }
            App.POS pos = App.AppPos;
            // The POS screen works on App.CurrentTable, whose Id is set to the ticket number.
            App.CurrentTable = new Table();
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            timer.Stop();
            App.OrderDispatchMode = BELVANIA.Business.DispatchMode.TakeAway;
            // The flag stays set during the POS screen and is cleared at the end of the method; no
            // return lies between the two lines.
            App.IsOrderingForTakeoutOrDelivery = true;
            //传递订单实体进去为null是新订单
            if (CurrentSalesOrder == null) CurrentSalesOrder = pos.SalesOrderCreate(App.CurrentTable);
            //选择订单实体，显示已点的商品
            if (pos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                if (CurrentSalesOrder == null)
                {
                    // A null result is reloaded by the SalesOrderID in App.CurrentTakeOut.
                    CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(terminal.TerminalNumber, App.CurrentTakeOut.SalesOrderID);

                }
                if (CurrentSalesOrder != null
                    && CurrentSalesOrder.Items.Count > 0)
                {
                    // Each open item that has a custom-made clothes record is linked to this
                    // order, the item's GUID and the customer. FlagSyncToServer is set to 0 in the
                    // same update.
                    foreach (var OpenProduct in CurrentSalesOrder.Items)
                    {
                        if (OpenProduct.RelatedProduct.FlagOpenItem&& OpenProduct.CustomMadeClotheID>0)
                        {
                            using (SqlServer Sql = new SqlServer(App.ConsoleTerminal.ConnectionString))
                            {
                                if (Sql.IsConn())
                                {
                                    Sql.CmdText = @"Update dbo.[CustomMadeClothes] set  [FlagSyncToServer]=0 ,[SalesOrderID]=@SalesOrderID,[SalesOrderItemID]=@SalesOrderItemID,[CustomerID]=@CustomerID where CustomMadeClotheID=@CustomMadeClotheID";
                                    Sql.Param("@SalesOrderID",CurrentSalesOrder.Id,SqlServer.DbType.VarChar,30);
                                    Sql.Param("@SalesOrderItemID", OpenProduct.GUID);
                                    Sql.Param("@CustomerID", CurrentSalesOrder.CustomerID);
                                    Sql.Param("@CustomMadeClotheID", OpenProduct.CustomMadeClotheID); 
                                    Sql.Execute();
                                }
                            }
                        }
                    }
                }
                // Only a takeout created in this call, with an order that has items, is filled in
                // and stored. Existing orders take the else branches.
                if (sign && CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    BELVANIA.Model.TakeOutModel tm = App.CurrentTakeOut;
                    tm.SalesOrderID= CurrentSalesOrder.Id;
                    tm.PickupTime = App.PickupTime;
                    tm.OrderType = _OrderType;
                    tm.TerminalNumber = terminal.TerminalNumber;
                    if (TakeOutCustomerEnabled)
                    {
                        //2.开全局,在点单选择商品后，关闭的时候，汇弹出客户界面
                        if (SelectCustomerAfterOrdering)
                        {
                            // After-ordering customer dialog. A customer chosen there is written
                            // to the order with Order().Update and copied onto the takeout
                            // together with the note from Cache.
                            TakeOutUser CustomerMangement = new TakeOutUser(Obj, false);
                            if (CustomerMangement.ShowDialog() == DialogResult.OK)
                            {
                                //当前订单客户设置
                                if (App.CurrentDeliveryCustomer != null)
                                {
                                    CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                                    CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                                    new Order().Update(CurrentSalesOrder);
                                }

                            }
                            CustomerMangement.Dispose();
                            tm.Note = Cache.OrderNote;
                            if (App.CurrentDeliveryCustomer != null)
                            {
                                tm.CustomerID = App.CurrentDeliveryCustomer.ID;
                            }
                        }
                    }
                    // Stores the takeout with its order ID, pickup time, type and terminal before
                    // any printing.
                    App.MultipleEngine.TakeOutUpdate(tm);

                    //提醒时间取衣服的时间
                    CurrentSalesOrder.ReceiptDateTime = tm.PickupTime;

                    //是否点单保存并打印，还是需要点击了打印才打印按钮
                    if (App.TakeOutOrderAndPrint)
                    {
                        Obj.Print(CurrentSalesOrder, true);
                    }
                    else
                    {
                        //配送时间
                        if (AppConfiguration.GetValue("DeliveryOrderAndPrint", true))
                        {
                        // Unless the order prints at once, DeliveryOrderAndPrint (default true)
                        // asks for a delivery user. A chosen user is saved with spSetDeliveryUser;
                        // the takeout is then set to status 4 with a start time, and the order is
                        // printed.
                        CurrentTOM = tm;
                        var xFrm = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                        if (xFrm.ShowDialog() == DialogResult.OK)
                        {
                            CurrentTOM.DeliveryUserID = xFrm.SelectedUser.Id;
                            CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;
                            SetDeliveryUser();
                        }
                        xFrm.Dispose();
                        CurrentTOM.StatusType = 4;
                        CurrentTOM.DeliveryStartTime = DateTime.Now;
                        Obj.Print(CurrentSalesOrder, true);
                        }
                    }

                }
                else if (CurrentSalesOrder != null)
                {

                    // An order left with no items removes its takeout locally and in the takeout
                    // store, and soft-deletes its DeliveryDetail rows.
                    if (CurrentSalesOrder.Items.Count == 0)
                    {
                        BELVANIA.Model.TakeOutModel tm=App.CurrentTakeOut;
                        tm.TerminalNumber = terminal.TerminalNumber;
                        tm.SalesOrderID = CurrentSalesOrder.Id;
                        //delete the empty TakeOut
                        xTake.Tom = tm;
                        xTake.Delete();
                        App.MultipleEngine.TakeOutDelete(tm);
                        DeleteSalesOrder(tm.SalesOrderID);
                    }
                    else
                    {
                        // A settled existing order is checked out in the takeout store and marked
                        // delivered.
                        if (CurrentSalesOrder.FlagOrderSettled
                        && CurrentTOM != null)
                        {
                            App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                            SetDeliveryed(true, "");
                        }
                        else
                        {
                            if (CurrentTOM != null)
                            {
                                // An edited order keeps the note and pickup time changed during
                                // ordering. Items added to an existing order are printed only when
                                // both settings allow it; the old checkout status is put back
                                // first.
                                CurrentTOM.Note = Cache.OrderNote;
                                CurrentTOM.PickupTime = App.PickupTime;
                                App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                                if (App.TakeOutOrderAndPrint)
                                {
                                    if (BELVANIA.Instruction.Item.IsAddNew && AppConfiguration.GetValue("AutomaticallyPrintAfterAddNewItemsToExistingOrder", false))
                                    {
                                        CurrentSalesOrder.CheckoutStatus = xOldStatus;
                                        Obj.Print(CurrentSalesOrder, true);
                                    }
                                }
                            }
                            CurrentTOM = null;
                            CurrentSalesOrder = null;
                            Reservation.Data.CurrentCustomer = null;
                        }
                    }
                }
                else
                {
                    CurrentTOM = null;
                    CurrentSalesOrder = null;
                    Reservation.Data.CurrentCustomer = null;
                }
                // The cache is cleared so the next redraw loads the changed orders from the
                // database.
                orders.Clear();
            }
            else
            {
                // The POS screen returned false: the takeout in App.CurrentTakeOut is hard-deleted
                // with RealDelete, locally and in the takeout store, using the order type and an
                // order ID of "0".
                BELVANIA.Model.TakeOutModel tm = App.CurrentTakeOut;
                tm.TerminalNumber = terminal.TerminalNumber;
                tm.TicketNumber = App.CurrentTakeOut.TicketNumber;
                tm.OrderType = _OrderType;
                tm.SalesOrderID = "0";
                xTake.Tom = tm;
                xTake.RealDelete();
                App.MultipleEngine.TakeOutRealDelete(tm);
                CurrentTOM = null;
                CurrentSalesOrder = null;
                Reservation.Data.CurrentCustomer = null;
            }
            timer.Start();


            App.IsOrderingForTakeoutOrDelivery = false;
        }

        /// <summary>
        /// Ordering variant that always starts a new ticket. It stores the takeout only when the
        /// POS screen returns true with at least one item, and it asks for no customer.
        /// </summary>
        private void NewSalesOrder()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                Close();
                return;
            }

            CurrentSalesOrder = null;

            BELVANIA.Business.TakeOutBusiness takeout = new BELVANIA.Business.TakeOutBusiness();
            takeout.ConnectString = terminal.TerminalNumber;


            // Reserves the next ticket for this order type; the pending note moves onto it and
            // Cache.OrderNote is cleared.
            App.CurrentTakeOut = takeout.GetTicketNumber(_OrderType, 1);

            App.CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
            if (App.CurrentDeliveryCustomer != null)
            {
                App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }

            App.CurrentTakeOut.Note = Cache.OrderNote;
            App.PickupTime = DateTime.Now.AddHours(PickupTime);
            Cache.OrderNote = string.Empty;
            App.CurrentTable = new Table();
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;

            timer.Stop();
            // The order starts as null, so the POS screen creates it, and it comes back through
            // ref.
            if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                if (CurrentSalesOrder != null
                    && CurrentSalesOrder.Items.Count > 0)
                {
                    BELVANIA.Model.TakeOutModel tm = App.CurrentTakeOut;
                    tm.SalesOrderID = CurrentSalesOrder.Id;
                    tm.PickupTime = App.PickupTime;
                    tm.OrderType = _OrderType;
                    tm.TerminalNumber = terminal.TerminalNumber;
                    App.MultipleEngine.TakeOutUpdate(tm);
                }
            }

            timer.Start();
        }
        /// <summary>
        /// Order-and-pay variant. It reserves a ticket and runs the POS screen; with items it
        /// stores the takeout, prints if configured and goes straight to checkout. A Finished order
        /// is checked out locally and in the takeout store. If the POS screen returns false, the
        /// ticket is hard-deleted.
        /// </summary>
        private void SalesOrderAndPay()
        {
            Terminal terminal = GetTerminal();
            if (terminal == null)
            {
                Close();
                return;
            }

            bool sign = true;
            BELVANIA.Business.TakeOutBusiness xTake = new BELVANIA.Business.TakeOutBusiness();
            xTake.ConnectString = terminal.TerminalNumber;
            CurrentSalesOrder = null;
            App.CurrentTakeOut = xTake.GetTicketNumber(_OrderType, 1);
            App.PickupTime = DateTime.Now.AddHours(PickupTime);

            timer.Stop();
            if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                if (sign && CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    BELVANIA.Model.TakeOutModel tm = App.CurrentTakeOut;
                    tm.SalesOrderID = CurrentSalesOrder.Id;
                    tm.OrderTime = DateTime.Now;
                    tm.PickupTime = App.PickupTime;
                    tm.OrderType = _OrderType;
                    // The takeout is stored under the local terminal's number, not the takeout
                    // terminal's.
                    tm.TerminalNumber = App.LocalTerminal.TerminalNumber;
                    if (App.CurrentDeliveryCustomer != null)
                    {
                        tm.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.MultipleEngine.TakeOutUpdate(tm);
                    if (App.TakeOutOrderAndPrint)
                    {
                        Obj.Print(CurrentSalesOrder, true);
                    }
                    if (CurrentSalesOrder.Items.Count == 0) return;

                    // Same owner-only checkout rule as the other flows, based on the first item's
                    // UserID.
                    if (App.CheckOutByOrderUserEnabled)
                    {
                        if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                        {
                            App.POSInfo(string.Format(
                                            App.CheckOutByOrderUserMessage,
                                            App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName)
                                           );
                            return;
                        }
                    }
                    Obj.CheckOrder(CurrentSalesOrder, false);
                    if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Finished)
                    {
                        xTake.Tom = tm;
                        xTake.CheckOut();
                        App.MultipleEngine.TakeOutCheckOut(tm);
                    }
                }
                // When the POS flow asked to return to login, the owner form is closed with OK.
                if (App.IsExitToLogin)
                {
                    Obj.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                BELVANIA.Model.TakeOutModel tm = App.CurrentTakeOut;
                tm.TerminalNumber = terminal.TerminalNumber;
                tm.TicketNumber = App.CurrentTakeOut.TicketNumber;
                tm.OrderType = _OrderType;
                tm.SalesOrderID = "0";
                xTake.Tom = tm;
                xTake.RealDelete();
                App.MultipleEngine.TakeOutRealDelete(tm);
                CurrentTOM = null;
                CurrentSalesOrder = null;
                Reservation.Data.CurrentCustomer = null;
            }
            timer.Start();
        }
        /// <summary>
        /// Hands a washed order to the customer. The order is reloaded, the user confirms, the
        /// takeout is set to status 4 with the current time as start of delivery, and the board
        /// reloads. The SMS query in ShowOrder only looks at takeouts below status 4.
        /// </summary>
        private void Delivery()
        {
            GetOrder();
            // Nothing happens when the order cannot be loaded.
            if (CurrentSalesOrder == null) return;
            if (CurrentTOM != null)
            {
                var ques = App.POSConfirm(Language.Get("Washing.Pickup.ConfirmInfo",
                    "确定要取走吗？"));
                if (ques)
                {
                    CurrentTOM.StatusType = 4;
                    CurrentTOM.DeliveryStartTime = DateTime.Now;
                    App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                    GetTakeOuts();
                    ShowOrder();
                    SetPage();
                }
            }

        }
        /// <summary>
        /// Rebuilds TOMS from the open takeouts of this order type on the takeout terminal.
        /// List.Contains uses the model's default equality, so equal entries are added only once.
        /// Without a terminal the form closes.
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
            BELVANIA.Business.TakeOutBusiness takeout = new BELVANIA.Business.TakeOutBusiness();
            takeout.ConnectString = terminal.TerminalNumber;
            Dictionary<string, BELVANIA.Model.TakeOutModel> TOMTemp = takeout.GetAllNonPickup(_OrderType, -4);
            foreach (BELVANIA.Model.TakeOutModel tom in TOMTemp.Values)
            {
                if (!TOMS.Contains(tom))
                {
                    TOMS.Add(tom);
                }
            }
        }
        /// <summary>
        /// Loads the order of CurrentTOM into CurrentSalesOrder. It sets the order's routing fields
        /// and shows the order on the customer displays. It enables the buttons for sent or unsent
        /// orders, and it handles an order that cannot be found. An early return keeps the previous
        /// CurrentSalesOrder; every other path overwrites it, with null on failure.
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
            // The takeout and its note become the App and Cache values that the ordering and
            // printing flows read.
            App.CurrentTakeOut = CurrentTOM;
            Cache.OrderNote = CurrentTOM.Note;

            SalesOrder order = null;
            order = new SalesOrder().GetSalesOrderAndDetailsByID(terminal.TerminalNumber, CurrentTOM.SalesOrderID);

            // When the takeout's own terminal does not return the order, the console terminal is
            // tried, and each attempt is logged.
            if (order == null)
            {
                Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form "+ terminal.TerminalNumber + " fail.", "Takeout.get");
                Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form IC.", "Takeout.get");
                order = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, CurrentTOM.SalesOrderID);
                if(order == null)
                    Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC fail.", "Takeout.get");
                else
                    Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC success.", "Takeout.get");
            }
            if (order != null)
            {
                // Totals are recalculated before they are shown or used for checkout.
                order.calculate();

                //获取配送员
                order.DeliveryUserID = CurrentTOM.DeliveryUserID;

                // Data comes from the takeout terminal and is sent to the console. TerminalNumber
                // is first set to the local terminal and later overwritten with the takeout's
                // terminal, which is the value that stays.
                order.DataTerminal = terminal.TerminalNumber;
                order.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                order.TerminalNumber = App.LocalTerminal.TerminalNumber;
                // One unsent item marks the whole order as not sent, and that decides the button
                // set below.
                for (int i = 0; i < order.Items.Count; i++)
                {
                    if (!order.Items[i].FlagSentToKitchen)
                    {
                        order.FlagSentToKitchen = false;
                        break;
                    }
                }

                order.TerminalNumber = CurrentTOM.TerminalNumber;
                order.TableID = CurrentTOM.TicketNumber;
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(order);
                }

                //发送总额数据
                DisplayPortData.CustomerDisplay.ShowTotal(order.ShowTotalReceived);

                if (order.FlagSentToKitchen)
                {
                    // For a sent order, checkout is offered unless the order was split; split is
                    // offered when nothing is paid yet or it is already split. Send is disabled.
                    btnCheckout.Enabled = !order.FlagSalesOrderSplitted && App.HasPermission("CheckOut", PermissionType.Process);
                    btnSplitBill.Enabled = (order.Settlements.Count == 0 || order.FlagSalesOrderSplitted) && App.HasPermission("SplitBill", PermissionType.Process);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Process);
                    btnOrderPay.Enabled = true;
                    btnSend.Enabled = false;
                }
                else
                {
                    // For an unsent order only send and pickup are enabled.
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = true;
                    btnOrderPay.Enabled = true;
                }
            }
            else
            {
                // An order missing for a takeout of this terminal is removed from the takeout
                // store. For another terminal the user is told to check the connection between the
                // two terminals.
                if (CurrentTOM.TerminalNumber == terminal.TerminalNumber)
                {
                    App.MultipleEngine.TakeOutDelete(CurrentTOM);
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = false;
                    btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                }
                else
                {
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = false;
                    btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                    App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), terminal.TerminalNumber, App.LocalTerminal.TerminalNumber));
                }
            }
            CurrentSalesOrder = order;
        }
        /// <summary>
        /// Returns the takeout terminal, or null when there is none. When it is not connectable, an
        /// error naming the terminal is shown and null is returned; callers then close or cancel.
        /// </summary>
        private Terminal GetTerminal()
        {

            //不能连接就终端无法使用其他功能
            Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
            if (terminal == null)
            {
                return null;
            }
            else if (!terminal.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), terminal.TerminalNumber));
                return null;
            }
            else
            {
                return terminal;
            }


        }
        /// <summary>
        /// Prints the selected order on the customer printer. Each open item is followed by lines
        /// built from its custom-made clothes measurements. Up to two further printers can follow
        /// in a chain, using each logic printer's PrintItemListByProductPrinterToSecondPrinter
        /// setting. An order with no open items is not printed by this method.
        /// </summary>
        private void print()
        {
            PrinterMapping Printer;
            GetOrder();
            if (CurrentSalesOrder == null)
            {
                return;
            }
            Printer = App.GetCustomerPrinter();
            // Works on a copy from the print engine, so replacing Items below leaves
            // CurrentSalesOrder unchanged.
            SalesOrder order = App.PrintEnginee.CloneOrder(CurrentSalesOrder);
            List<SalesOrderItem> ItemsAll = order.Items.FindAll(x => x.RelatedProduct.FlagOpenItem);
            //有非手工取单据的清单项
            if (ItemsAll.Count > 0)
            {
                using (SqlServer Sql = new SqlServer(App.ConsoleTerminal.ConnectionString))
                {
                    if (Sql.IsConn())
                    {
                        // Loads every measurement row of the order once; each open item's row is
                        // then found by its GUID.
                        Sql.CmdText = "select * from dbo.[CustomMadeClothes] where [SalesOrderID]=@SalesOrderID";
                        Sql.Param("@SalesOrderID", order.Id, SqlServer.DbType.VarChar, 30);

                        DataTable dt = Sql.GetTable();
                        List<SalesOrderItem> Items = new List<SalesOrderItem>();
                        List<SalesOrderItem> ItemsHeader = new List<SalesOrderItem>();
                        List<SalesOrderItem> ItemsDis = new List<SalesOrderItem>();
                        foreach (var item in order.Items)
                        {
                            Items.Add(item);
                            if (item.RelatedProduct.FlagOpenItem)
                            {
                                //详细参数
                                DataRow[] dr = dt.Select(string.Format("SalesOrderItemID='{0}'", item.GUID));
                                if (dr.Length > 0)
                                {
                                    // The first printout has every item, and each open item with a
                                    // measurement row is followed by measurement lines laid out
                                    // for the first printer's paper size.
                                    Items.AddRange(getParamItem(order, dr[0], Printer.LogicPrinter));
                                }
                            }
                        }
                        order.Items = Items;
                        App.PrintEnginee.PrintByCustomer(order, Printer);
                        // A second printout runs only when the first logic printer points to
                        // another printer that exists in the POS printer mappings.
                        if (Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0
                            && App.POS.PrinterMappings.Exists(x => x.LogicPrinter.Id == Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                        {
                            PrinterMapping Printer2 = App.POS
                                .PrinterMappings.Find(x => x.LogicPrinter.Id == Printer.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);

                            foreach (var item in ItemsAll)
                            {

                                // The second printout has only the open items, each followed by
                                // measurement lines for the second printer's paper size.
                                ItemsHeader.Add(item);
                                //详细参数
                                DataRow[] dr = dt.Select(string.Format("SalesOrderItemID='{0}'", item.GUID));
                                if (dr.Length > 0)
                                {
                                    ItemsHeader.AddRange(getParamItem(order, dr[0], Printer2.LogicPrinter));
                                }
                            }
                            order.Items = ItemsHeader;
                            App.PrintEnginee.PrintByCustomer(order, Printer2);
                            // A third printer is used only when the second printer also points to
                            // a mapped printer.
                            if (Printer2.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0
                                && App.POS.PrinterMappings.Exists(x => x.LogicPrinter.Id == Printer2.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                            {
                                PrinterMapping Printer3 = App.POS
                                    .PrinterMappings.Find(x => x.LogicPrinter.Id == Printer2.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                                // With the same paper size as the first printer, the first
                                // printout's full list is reused.
                                if (Printer3.LogicPrinter.PagerSize == Printer.LogicPrinter.PagerSize)
                                {
                                    ItemsDis.AddRange(Items);
                                }
                                else
                                {
                                    //详细参数
                                    foreach (var item in order.Items)
                                    {
                                        ItemsDis.Add(item);
                                        if (item.RelatedProduct.FlagOpenItem)
                                        {
                                            //详细参数
                                            DataRow[] dr = dt.Select(string.Format("SalesOrderItemID='{0}'", item.GUID));
                                            if (dr.Length > 0)
                                            {
                                                ItemsDis.AddRange(getParamItem(order, dr[0], Printer3.LogicPrinter));
                                            }
                                        }
                                    }
                                }

                                order.Items = ItemsDis;
                                App.PrintEnginee.PrintByCustomer(order, Printer3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns one measurement row into order items whose product names hold the measurements. An
        /// empty or DBNull value formats as an empty string, so a missing ClotheLength skips the
        /// upper-body block and a missing OutsideLength skips the trouser block.
        /// </summary>
        private List<SalesOrderItem> getParamItem(SalesOrder _CurrentSalesOrder, DataRow Row, Printer _Printer)
        {
            List<SalesOrderItem> li = new List<SalesOrderItem>();
            Product product = new Product();

            //衣长，有长度则必有胸围
            if (string.Format("{0}", Row["ClotheLength"]).Length > 0)
            {
                product = new Product();
                product.Name = string.Format("衣长:{0}", Row["ClotheLength"]);
                // Each line is created through InitSalesOrderItem with a new Product whose only
                // set field is its name.
                li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));
                //5寸已下的小票机打印把单元格宽度位置缩为每个列表项的一半，否则不够显示
                if (_Printer.PagerSize < 75)
                {
                    product = new Product();
                    product.Name = string.Format("胸围:{0}　前胸:{1}"
                                                 , Row["ChestCircumference"], Row["FrontCircumference"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));

                    product = new Product();
                    product.Name = string.Format("后背:{0}　肩膀:{1}"
                                                 , Row["BackCircumference"], Row["Shoulder"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));


                    product = new Product();
                    product.Name = string.Format("袖长:{0}　下摆:{1}"
                                                 , Row["SleeveLength"], Row["LowerHem"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));
                }
                else
                {
                    product = new Product();
                    product.Name = string.Format("胸围:{0}　前胸:{1}　后背:{2}"
                                                 , Row["ChestCircumference"], Row["FrontCircumference"], Row["BackCircumference"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));

                    product = new Product();
                    product.Name = string.Format("肩膀:{0}　袖长:{1}　下摆:{2}"
                                                 , Row["Shoulder"], Row["SleeveLength"], Row["LowerHem"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));
                }
            }
            // The trouser block gives three items with two values each on paper narrower than 75,
            // and two items with three values each otherwise.
            if (string.Format("{0}", Row["OutsideLength"]).Length > 0)
            {
                if (_Printer.PagerSize < 75)
                {
                    product = new Product();
                    product.Name = string.Format("裤长:{0}　裤口:{1}", Row["OutsideLength"], Row["LegOpenging"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));

                    product = new Product();
                    product.Name = string.Format("腰围:{0}　臀围:{1}"
                                                 , Row["WaistCircumference"], Row["HipCircumference"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));

                    product = new Product();
                    product.Name = string.Format("褪围:{0}　中档:{1}"
                                                 , Row["LegCircumference"], Row["MidRange"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));
                }
                else
                {
                    product = new Product();
                    product.Name = string.Format("裤长:{0}　中档:{1}　裤口:{2}", Row["OutsideLength"], Row["MidRange"], Row["LegOpenging"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));

                    product = new Product();
                    product.Name = string.Format("腰围:{0}　臀围:{1}　褪围:{2}"
                                                 , Row["WaistCircumference"], Row["HipCircumference"], Row["LegCircumference"]);
                    li.Add(App.POS.InitSalesOrderItem(ref _CurrentSalesOrder, product));
                }
            }
            return li;
        }

        /// <summary>
        /// Ordering wrapper: the timer is stopped, the ordering flow runs, the board reloads, and
        /// the whole selection is cleared before the timer starts again.
        /// </summary>
        private void order()
        {
            timer.Stop();
            SalesOrder();
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentSalesOrder = null;
            CurrentOrder = null;
            timer.Start();
        }
        /// <summary>
        /// Checks out the selected order in the owner's CheckOrder screen. A Finished order is
        /// marked delivered and checked out in the takeout store. The board then reloads with no
        /// selection and the order buttons disabled. Empty orders and other users' orders under the
        /// owner rule stop before the timer is stopped.
        /// </summary>
        private void checkout()
        {
            GetOrder();
            if (CurrentSalesOrder == null) return;
            if (CurrentSalesOrder.Items.Count == 0) return;
            if (App.CheckOutByOrderUserEnabled)
            {
                if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                {
                    App.POSInfo(
                    string.Format(
                    App.CheckOutByOrderUserMessage,
                    App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName)
                        );
                    return;
                }
            }
            timer.Stop();

            Obj.CheckOrder(CurrentSalesOrder, false);
            //清空缓存数据
            orders.Clear();
            //if settled, then set deliveryError
            if (CurrentSalesOrder != null
                && CurrentSalesOrder.Status == SalesOrderStatus.Finished)
            {
                SetDeliveryed(true, "");
                App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                
                // The saved colours become white on black, so the next selection restores a plain
                // box instead of the old status colour.
                bg = Color.White;
                fg = Color.Black;
                CurrentSalesOrder = null;

            }

            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
            btnCheckout.Enabled = false;
            btnSplitBill.Enabled = false;
            btnPrint.Enabled = false;
            btnSend.Enabled = false;
            timer.Start();
        }
        /// <summary>
        /// Opens the split-bill screen for the selected order and its takeout. When the order ends
        /// Finished, it is marked delivered and checked out in the takeout store. Errors are
        /// logged, and the board always reloads afterwards.
        /// </summary>
        private void splitbill()
        {
            GetOrder();
            if (CurrentSalesOrder == null) return;
            if (CurrentSalesOrder.Items.Count == 0) return;
            if (App.CheckOutByOrderUserEnabled)
            {
                if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                {
                    App.POSInfo(
                    string.Format(
                    App.CheckOutByOrderUserMessage,
                    App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName)
                        );
                    return;
                }
            }
            timer.Stop();
            try
            {
                // The split screen gets the order and the takeout model; only an OK result with a
                // Finished order counts as checked out.
                FrmSplitBills bill = new FrmSplitBills(CurrentSalesOrder);
                bill.Model = CurrentTOM;
                if (bill.ShowDialog() == DialogResult.OK)
                {
                    if (CurrentSalesOrder != null
                        && CurrentSalesOrder.Status == SalesOrderStatus.Finished)
                    {
                        SetDeliveryed(true, "");
                        App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                        bg = Color.White;
                        fg = Color.Black;
                        CurrentOrder = null;

                    }
                }
                bill.Dispose();

            }
            catch (Exception exp)
            {
                Utility.WriteErrorLog(exp.Message, "Takeout:SplitBill");
            }
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
            timer.Start();
        }

        #region 配送设置
        /// <summary>
        /// 修改立即发送配送数据库里面的配送员
        /// </summary>
        private void SetDeliveryUser()
        {
            // Needs a connectable console terminal; otherwise the user is told and nothing is
            // written.
            if (App.ConsoleTerminal == null
                || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            // Takes a pooled connection to the console terminal and passes it back with Close
            // after running spSetDeliveryUser with the order, the takeout's delivery user and the
            // customer.
            SqlConnection rSqlConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,
                "FrmCashInCashOut.ShowData");
            if (rSqlConnection != null)
            {
                SqlServer s = new SqlServer();
                s.Connection = rSqlConnection;
                s.CmdText = "spSetDeliveryUser";
                s.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                s.Param("@UserID", CurrentTOM.DeliveryUserID);
                s.Param("@CustomerID", CurrentSalesOrder.CustomerID);
                s.Execute();
                ConnectionPool.ConnectionPool.Close(rSqlConnection);
            }
        }
        /// <summary>
        /// 修改是否已配送
        /// </summary>
        /// <param name="FlagDeliveryed"></param>
        /// <param name="FailureReasons"></param>
        private void SetDeliveryed(bool FlagDeliveryed, string FailureReasons)
        {
            // Same connection rule as SetDeliveryUser; the delivery state is written by
            // spSetDeliveryed with a failure reason of at most 500 characters.
            if (App.ConsoleTerminal == null
                || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            SqlConnection rSqlConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,
                "FrmCashInCashOut.ShowData");
            if (rSqlConnection != null)
            {
                SqlServer s = new SqlServer();
                s.Connection = rSqlConnection;
                s.CmdText = "[spSetDeliveryed]";
                s.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                s.Param("@FlagDeliveryed", FlagDeliveryed);
                s.Param("@FailureReasons", FailureReasons, 500);
                s.Execute();
                ConnectionPool.ConnectionPool.Close(rSqlConnection);
            }





        }
        /// <summary>
        /// 空单的时候删除配送单里面的记录
        /// </summary>
        /// <param name="SalesOrderID"></param>
        private void DeleteSalesOrder(string SalesOrderID)
        {
            // Marks the order's DeliveryDetail rows deleted. Only rows still at 0 are changed, so
            // repeating the call changes nothing more.
            if (App.ConsoleTerminal == null
                || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            SqlConnection rSqlConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,
                "FrmCashInCashOut.ShowData");
            if (rSqlConnection != null)
            {
                SqlServer Sql = new SqlServer();
                Sql.Connection = rSqlConnection;
                Sql.CmdText = "Update dbo.[DeliveryDetail] set [FlagBeDeleted]=1 Where SalesOrderID=@SalesOrderID and [FlagBeDeleted] =0 ";
                Sql.Param("@SalesOrderID", SalesOrderID, 50);
                Sql.Execute();
                ConnectionPool.ConnectionPool.Close(rSqlConnection);
            }

        }
        #endregion

        /// <summary>
        /// Opens the data management panel full-screen as a modal dialog and disposes it
        /// afterwards.
        /// </summary>
        private void btnRefound_Click(object sender, EventArgs e)
        {
            //转移到数据管理
            ManagePanel z = new ManagePanel(Program.FrmMain);
            z.IsFull = true;
            z.ShowDialog();
            z.Dispose();
        }

        /// <summary>
        /// Opens the custom-made clothes manager, then reloads the board and the pickup button
        /// caption in case orders changed there.
        /// </summary>
        private void btnIgnoredCalls_Click(object sender, EventArgs e)
        {
            //做衣管理
            FrmCustomMadeClotheManage frmIgnore = new FrmCustomMadeClotheManage();
            frmIgnore.ShowDialog();
            GetTakeOuts();
            ShowOrder();
            SetPage();
            SetOrderAndPayEnabled();
        }

        /// <summary>
        /// Each change of the search text redraws the page, and each redraw queries the SMS table
        /// and may load uncached orders.
        /// </summary>
        private void tSearch_TextChanged(object sender, EventArgs e)
        {
            ShowOrder();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the menu panel with search box and buttons, plus the clock label. The
        /// send and split buttons start hidden, and Load is wired to FrmTakeOut_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.tSearch = new System.Windows.Forms.TextBox();
            this.btnZhouyi = new System.Windows.Forms.Button();
            this.btnRecentOrders = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnSplitBill = new System.Windows.Forms.Button();
            this.btnOrderPay = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFore = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCheckout = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMenu.Controls.Add(this.tSearch);
            this.pnlMenu.Controls.Add(this.btnZhouyi);
            this.pnlMenu.Controls.Add(this.btnRecentOrders);
            this.pnlMenu.Controls.Add(this.btnSend);
            this.pnlMenu.Controls.Add(this.btnSplitBill);
            this.pnlMenu.Controls.Add(this.btnOrderPay);
            this.pnlMenu.Controls.Add(this.btnNext);
            this.pnlMenu.Controls.Add(this.btnFore);
            this.pnlMenu.Controls.Add(this.btnOrder);
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnCheckout);
            this.pnlMenu.Controls.Add(this.btnPrint);
            this.pnlMenu.Location = new System.Drawing.Point(95, 9);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(925, 60);
            this.pnlMenu.TabIndex = 14;
            // 
            // tSearch
            // 
            this.tSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSearch.Location = new System.Drawing.Point(139, 5);
            this.tSearch.Multiline = true;
            this.tSearch.Name = "tSearch";
            this.tSearch.Size = new System.Drawing.Size(207, 50);
            this.tSearch.TabIndex = 26;
            this.tSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tSearch.TextChanged += new System.EventHandler(this.tSearch_TextChanged);
            // 
            // btnZhouyi
            // 
            this.btnZhouyi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZhouyi.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZhouyi.Location = new System.Drawing.Point(671, 5);
            this.btnZhouyi.Name = "btnZhouyi";
            this.btnZhouyi.Size = new System.Drawing.Size(80, 50);
            this.btnZhouyi.TabIndex = 25;
            this.btnZhouyi.Tag = "Ignored";
            this.btnZhouyi.Text = "做衣管理";
            this.btnZhouyi.UseVisualStyleBackColor = true;
            this.btnZhouyi.Click += new System.EventHandler(this.btnIgnoredCalls_Click);
            // 
            // btnRecentOrders
            // 
            this.btnRecentOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecentOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecentOrders.Location = new System.Drawing.Point(751, 5);
            this.btnRecentOrders.Name = "btnRecentOrders";
            this.btnRecentOrders.Size = new System.Drawing.Size(80, 50);
            this.btnRecentOrders.TabIndex = 24;
            this.btnRecentOrders.Tag = "Deliver";
            this.btnRecentOrders.Text = "数据管理";
            this.btnRecentOrders.UseVisualStyleBackColor = true;
            this.btnRecentOrders.Click += new System.EventHandler(this.btnRefound_Click);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.Location = new System.Drawing.Point(33, 6);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(80, 50);
            this.btnSend.TabIndex = 23;
            this.btnSend.Tag = "Send";
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Visible = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnSplitBill
            // 
            this.btnSplitBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSplitBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitBill.Location = new System.Drawing.Point(197, 5);
            this.btnSplitBill.Name = "btnSplitBill";
            this.btnSplitBill.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnSplitBill.Size = new System.Drawing.Size(23, 50);
            this.btnSplitBill.TabIndex = 22;
            this.btnSplitBill.Tag = "SplitBill";
            this.btnSplitBill.Text = "Split Bill";
            this.btnSplitBill.UseVisualStyleBackColor = true;
            this.btnSplitBill.Visible = false;
            this.btnSplitBill.Click += new System.EventHandler(this.btnSplitBill_Click);
            // 
            // btnOrderPay
            // 
            this.btnOrderPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrderPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrderPay.Location = new System.Drawing.Point(591, 5);
            this.btnOrderPay.Name = "btnOrderPay";
            this.btnOrderPay.Size = new System.Drawing.Size(80, 50);
            this.btnOrderPay.TabIndex = 21;
            this.btnOrderPay.Tag = "Deliver";
            this.btnOrderPay.Text = "取衣";
            this.btnOrderPay.UseVisualStyleBackColor = true;
            this.btnOrderPay.Click += new System.EventHandler(this.btnOrderPay_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(77, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 50);
            this.btnNext.TabIndex = 20;
            this.btnNext.Text = ">>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFore
            // 
            this.btnFore.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFore.Location = new System.Drawing.Point(1, 4);
            this.btnFore.Name = "btnFore";
            this.btnFore.Size = new System.Drawing.Size(50, 50);
            this.btnFore.TabIndex = 19;
            this.btnFore.Text = "<<";
            this.btnFore.UseVisualStyleBackColor = true;
            this.btnFore.Click += new System.EventHandler(this.btnFore_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrder.Location = new System.Drawing.Point(349, 5);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(80, 50);
            this.btnOrder.TabIndex = 18;
            this.btnOrder.Tag = "Order";
            this.btnOrder.Text = "收衣";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(841, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 50);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckout.Location = new System.Drawing.Point(511, 5);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new System.Drawing.Size(80, 50);
            this.btnCheckout.TabIndex = 15;
            this.btnCheckout.Tag = "CheckOut";
            this.btnCheckout.Text = "收款";
            this.btnCheckout.UseVisualStyleBackColor = true;
            this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(430, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 50);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Tag = "Print";
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(5, 14);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(84, 49);
            this.lblTime.TabIndex = 15;
            this.lblTime.Text = "12:30";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmWashing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 588);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWashing";
            this.ShowInTaskbar = false;
            this.Text = "FrmSplitBills";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTakeOut_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer controls. pnlMenu hosts the action buttons and search box, and ShowPage adds
        /// the numbered page buttons into it.
        /// </summary>
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnSplitBill;
        private System.Windows.Forms.Button btnOrderPay;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFore;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCheckout;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnRecentOrders;
        private System.Windows.Forms.Button btnZhouyi;
        private System.Windows.Forms.TextBox tSearch;
    }
}
