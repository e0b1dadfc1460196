/*
 * Shows the open take-out orders of one order type as a paged grid of tiles, and lets staff open,
 * reorder, print, send, deliver, split or settle the selected order. The constructor reads layout
 * and behaviour settings and starts a one-second timer. Load builds the row panels and page
 * buttons for the configured menu position, loads the unsettled models through GetTakeOuts, fills
 * the current page with ShowOrder, colours the page buttons with SetPage and sets up the
 * order-and-pay button. Clicking a tile loads its sales order through GetOrder into
 * CurrentSalesOrder, and the action methods then work on that order. Most actions stop the timer,
 * hand the order to the parent form or a POS dialog, push model changes through App.MultipleEngine
 * and then repeat the GetTakeOuts, ShowOrder, SetPage refresh, which the timer also repeats once
 * more than a minute has passed.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using BELVANIA.Business;
using BELVANIA.Data;
using System.Text;
using System.Collections.Generic;
using BELVANIA.Model;
using BELVANIA.Forms;
using BELVANIA.Other;
#endregion

namespace BELVANIA.TakeOut
{
    public partial class FrmTakeOutList : Form
    {
        /// <summary>
        /// One panel per tile row. ShowPanl creates them and adds them to the form itself, not to
        /// pnlMenu.
        /// </summary>
        private Panel[] Panels;
        /// <summary>
        /// Ticket and Bills are parallel arrays of rows times columns entries. Tile index is row *
        /// HowManyBill + column, so with 5 tiles per row the third tile of the second row is index
        /// 7.
        /// </summary>
        private Label[] Ticket;
        /// <summary>
        /// Each read-only text box shows one order's summary. Its Tag holds the TakeOutModel it
        /// shows, or null when the tile is empty, and that is how the click handlers find their
        /// order.
        /// </summary>
        private TextBox[] Bills;
        /// <summary>
        /// Numbered page buttons, as many as fit in pnlMenu. There can be fewer buttons than pages;
        /// btnFore and btnNext then shift the numbered set.
        /// </summary>
        private Button[] Pages;
        /// <summary>
        /// Sales order loaded for the selected tile by GetOrder, or created and edited by
        /// SalesOrder. Most actions read it and set it back to null afterwards; null means nothing
        /// is loaded.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including while a modal dialog is open. For
        /// that reason the long actions stop it around their dialogs and restart it afterwards.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Parent form. Its CheckOrder, Print and ShowPOS calls do the settling, printing and
        /// ordering, and SalesOrderAndPay closes it through its DialogResult.
        /// </summary>
        private BELVANIA.ValnoLor.frmValnoLor Obj = null;

        /// <summary>
        /// Order type given by the caller. Type 0 uses order-and-pay, type 1 takes the delivery
        /// steps and DispatchMode.Delivery, and type 3 labels tiles with the BarNumberName text and
        /// closes the list to return the picked model.
        /// </summary>
        private int _OrderType = 0;
        /// <summary>
        /// Read from the TakeOutOrderRow setting in the constructor. ShowPanl divides by it, so it
        /// must be at least 1.
        /// </summary>
        private int HowManyPanel = 3;      // 有几行
        /// <summary>
        /// Read from the TakeOutOrderList setting. ShowPanl divides the row width by it, so it must
        /// be at least 1.
        /// </summary>
        private int HowManyBill = 5;       // 每行有几个菜单
        /// <summary>
        /// Page shown, counting from 1. ShowOrder starts at model index (CurrentPage - 1) * rows *
        /// columns.
        /// </summary>
        private int CurrentPage = 1;       // 当前页
        /// <summary>
        /// Number shown on the first page button. btnFore and btnNext move it by Pages.Length.
        /// </summary>
        private int NextPage = 1;          // 下一页
        /// <summary>
        /// Tile text box currently painted DarkBlue as selected. Bill_Click restores its colours
        /// when another tile is picked.
        /// </summary>
        private System.Windows.Forms.TextBox CurrentOrder = null;
        /// <summary>
        /// Colours the selected box had before it was highlighted. Bill_Click puts them back, and a
        /// settled checkout resets them to white and black.
        /// </summary>
        private System.Drawing.Color bg = Color.Empty;
        private System.Drawing.Color fg = Color.Empty;


        /// <summary>
        /// TakeOut投放方式
        /// </summary>
        string TakeOutMenuPosition = "Top";
        /// <summary>
        /// 是否选择客户
        /// </summary>
        bool TakeOutCustomerEnabled = true;
        /// <summary>
        /// 当前TakeOutModel
        /// </summary>
        TakeOutModel CurrentTOM = null;
        /// <summary>
        /// 所有的订单
        /// </summary>
        List<TakeOutModel> TOMS = new List<TakeOutModel>();
        /// <summary>
        /// 最后更新时间
        /// </summary>
        DateTime updateTime = DateTime.Now;
        /// <summary>
        /// 取餐时间
        /// </summary>
        int PickupTime = 10;
        /// <summary>
        /// 当前Button
        /// </summary>
        Button CurrentButton = null;

        /// <summary>
        /// 0 结账, 1 送厨
        /// </summary>
        int action = 0;

        /// <summary>
        /// OrderProcessType 外卖/外带在订单前是否需选择外卖/外带客户（0 不选 1强制选择 2可选择可不选）
        /// </summary>
        bool SelectCustomerBeforeOrdering = false;
        /// <summary>
        /// OrderProcessType 外卖/外带在订单后是否需选择外卖/外带客户（0 否 1是）
        /// </summary>
        bool SelectCustomerAfterOrdering = true;

        /// <summary>
        /// 窗口缩放构造函数
        /// </summary>
        public FrmTakeOutList(BELVANIA.ValnoLor.frmValnoLor obj, int OrderType)
        {
            // GetTerminal shows its own error when the terminal can't be connected. On null, no
            // controls are built and the form's result is set to OK.
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
                base.DialogResult = DialogResult.OK;
            else
            {
                // Kept so the parent's CheckOrder, Print and ShowPOS can be called later.
                this.Obj = obj;
                InitializeComponent();
                // Runs after InitializeComponent because the controls it translates must already
                // exist.
                BELVANIA.Language.Set(this);
                _OrderType = OrderType;
                // The ignored-calls button is shown only when the PhoneOrderEdabled setting is
                // true; the key is read as spelled.
                btnIgnoredCalls.Visible = AppConfiguration.GetValue("PhoneOrderEdabled", false);
                // Each GetValue call passes the field's current value as the default, so the field
                // initializers apply when a key is absent.
                SelectCustomerBeforeOrdering = AppConfiguration.GetValue("SelectCustomerBeforeOrdering", SelectCustomerBeforeOrdering);
                SelectCustomerAfterOrdering = AppConfiguration.GetValue("SelectCustomerAfterOrdering", SelectCustomerAfterOrdering);
                PickupTime = AppConfiguration.GetValue("PickupTimeDefaultValue", PickupTime);

                TakeOutCustomerEnabled = AppConfiguration.GetValue("TakeOutCustomerEnabled", TakeOutCustomerEnabled);
                TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", TakeOutMenuPosition);

                // Rows and columns are read here because the arrays below are sized from them;
                // ShowPanl fills the arrays.
                HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
                HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

                Panels = new Panel[HowManyPanel];
                Bills = new TextBox[HowManyBill * HowManyPanel];
                Ticket = new Label[HowManyBill * HowManyPanel];

                // The one-second interval keeps the clock label live. timer_Tick itself limits the
                // data refresh to once a minute.
                timer.Interval = 1000;
                timer.Enabled = true;
                timer.Tick += new EventHandler(timer_Tick);
            }
         }

        #region 窗口缩放
        /// <summary>
        /// The call order matters. ShowPanl runs before ShowPage because, in LEFT or RIGHT layout,
        /// LeftRight places btnFore and btnNext, which ShowPage measures from. SetPage runs after
        /// ShowOrder because ShowOrder drops stale models from TOMS, which SetPage counts.
        /// SetOrderAndPayEnabled runs last because it shifts buttons that were already placed.
        /// </summary>
        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            // The form is maximized; where that takes no effect (Mono with no window manager) it takes the
            // screen itself, before the tiles are laid out on its size.
            Bounds = Screen.FromControl(this).Bounds;
            // 生成餐台区域
            ShowPanl();

            // 生成分页按钮
            ShowPage();

            // Models are loaded before the first render, since ShowOrder only reads TOMS.
            GetTakeOuts();

            // 生成订单视图
            ShowOrder();

            // 设置分页的颜色
            SetPage();

            // 设置堂食结账的Enabled
            SetOrderAndPayEnabled();
            // Type 3 hides the order-and-pay and send buttons. This runs after
            // SetOrderAndPayEnabled so the hidden state is the one that stays.
            if (_OrderType == 3) {
                btnOrderPay.Visible = false;
                btnSend.Visible = false;
            }
        }
        #endregion

        #region 圆桌对象 SelectTakeOutOrder
        /// <summary>
        /// 圆桌对象
        /// </summary>
        public TakeOutModel SelectTakeOutOrder
        {
            // Read by the caller after a type-3 list closes with OK through Bill_DoubleClick or
            // order(). It is null if no tile with an order was chosen.
            get { return CurrentTOM; }
        }
        #endregion 圆桌对象
        #region 生成餐台区域
        /// <summary>
        /// Splits the free area into HowManyPanel row panels of HowManyBill tiles each; every tile
        /// is a 30-pixel label over a multiline text box. Example: a free area of 1000 x 600 with 3
        /// rows of 5 gives rows 200 high, tiles 200 wide and text boxes 170 high, and rows are
        /// stacked 5 pixels apart. Integer division leaves the remainder pixels unused.
        /// </summary>
        private void ShowPanl()
        {
            int PanelWidth = 0;
            int PanelHeight = 0;
            // Height of the ticket label strip; the text boxes start just below it.
            int BillHeight = 30;
            // Origin of the first row. TOP and the default layout add the menu's bottom edge so
            // the rows start under pnlMenu.
            int Left = 10;
            int Top = 10;
            // The position is compared upper-cased. Any value other than TOP, BOTTOM, LEFT or
            // RIGHT is laid out as TOP.
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    // TOP layout: rows span the width less a 10-pixel margin each side, and the
                    // height below the menu less 30.
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    Top += pnlMenu.Top + pnlMenu.Height;
                    break;
                // BOTTOM layout: the height is computed from the menu's designer position before
                // the menu moves, so rows start at Top 10. The menu then goes 5 pixels above the
                // form's bottom, with the clock at the right end of the same line.
                case "BOTTOM":
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    int y = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, y);
                    lblTime.Location = new Point(this.Width - lblTime.Width, y);
                    break;
                // LEFT layout: rows start right of the clock column, and LeftRight turns the menu
                // into a vertical strip under the clock.
                case "LEFT":
                    PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeight = this.Height - 30;
                    Left = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                // RIGHT layout: the clock is moved to the right edge first, because LeftRight
                // places the menu at lblTime.Left. Rows keep Left 10.
                case "RIGHT":
                    PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeight = this.Height - 30;
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                 // Unknown positions get the TOP layout.
                 default:
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    Top += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            // Example with the 3 x 5 default and a free area of 1000 x 600: PanelHH = 200, BillW =
            // 200, BillH = 170.
            int PanelHH = PanelHeight / HowManyPanel;
            int BillW = PanelWidth / HowManyBill;
            int BillH = PanelHH - BillHeight;
            int p = 0;
            // p is not reset per row, so tile indexes run on across rows.
            for (int i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(Left, Top);
                Panels[i].Size = new Size(PanelWidth, PanelHH);
                Top += PanelHH + 5;
                int j = 0;
                int Lefth = 0;
                // The post-increment test runs the body exactly HowManyBill times.
                while (j++ < HowManyBill)
                {
                    Ticket[p] = new Label();
                    // Labels are inset 1 pixel on each side, so headers of adjacent tiles show a
                    // gap while the text boxes touch.
                    Ticket[p].Location = new Point(Lefth + 1, 0);
                    Ticket[p].Size = new Size(BillW - 2, BillHeight);
                    Ticket[p].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[p].Font = new Font(Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[p]);

                    Bills[p] = new TextBox();
                    Bills[p].Location = new Point(Lefth, BillHeight);
                    Bills[p].Size = new Size(BillW, BillH);
                    Bills[p].Font = new Font(Font.FontFamily, 12, FontStyle.Regular);
                    Bills[p].Multiline = true;
                    // All boxes share the same two handlers, which find the order through the
                    // sender's Tag.
                    Bills[p].Click += new EventHandler(Bill_Click);
                    Bills[p].DoubleClick += new EventHandler(Bill_DoubleClick);
                    // Read-only, since only ShowOrder writes the text.
                    Bills[p].ScrollBars = ScrollBars.None;
                    Bills[p].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[p]);
                    Lefth += BillW;
                    p++;
                }
            }
            Controls.AddRange(Panels);
        }
        #endregion
        #region 生成分页按钮
        /// <summary>
        /// Creates as many 50 x 46 page buttons as fit between btnFore and btnNext, then moves
        /// btnNext past the last one. The button texts set here are overwritten by SetPage from
        /// NextPage.
        /// </summary>
        private void ShowPage()
        {
             
            int left, top, height;
            int p;
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":
                    int PageTop = 1;    // 两个tk button之间的距离
                    int Left = btnNext.Left;
                    int Top = btnFore.Top + btnFore.Height + PageTop;
                    // Vertical layout: the space runs from below btnFore to btnNext's position set
                    // by LeftRight, less 30.
                    height = btnNext.Top - Top - 30;
                    // Each button takes 46 pixels plus a 1-pixel gap. Example: 500 pixels of space
                    // gives 500 / 47 = 10, minus 1 = 9 buttons.
                    int HowManyRow = height / (46 + PageTop) - 1;
                    Pages = new Button[HowManyRow];
                    for (int i = 0; i < HowManyRow; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(Left, Top);
                        Pages[i].Click += new EventHandler(Page_Click);
                        Top += 46 + PageTop;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    // btnNext goes directly under the last page button.
                    btnNext.Location = new Point(Left, Top);
                    break;
                default:
                    int PageLeft = 1;    // 两个tk button之间的距离
                    // Starts at x = 52, right of btnFore (1 + 50 + 1).
                    left = 52;
                    top = btnNext.Top;
                    int Widtht = btnNext.Left;
                    // Example: with btnNext.Left at 320, 320 / 51 = 6, minus 1 = 5 buttons at x
                    // 52, 103, 154, 205 and 256, and btnNext moves to 307.
                    p = Widtht / (50 + PageLeft) - 1;
                    Pages = new Button[p];
                    for (int i = 0; i < p; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(left, top);
                        Pages[i].Click += new EventHandler(Page_Click);
                        left += 50 + PageLeft;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(left, top);
                    break;
            }
        }

        /// <summary>
        /// 设置分页的颜色
        /// </summary>
        private void SetPage()
        {
            // With no page buttons there is nothing to colour, and btnFore and btnNext keep their
            // state.
            if (Pages == null || Pages.Length == 0)
                return;
            // 计算当前订单 可以分几页
            double d = Convert.ToDouble(TOMS.Count) / Bills.Length;
            // 共分页数 
            int PageCount = Convert.ToInt32(Math.Ceiling(d));
            // 找出半满的那一页
            int PageCount1 = Convert.ToInt32(Math.Floor(d));
            // Example: 32 models and 15 tiles give d of about 2.13, PageCount 3 and PageCount1 2.
            // With NextPage 1 and CurrentPage 2, page 2 is HotPink, page 1 Red (full), page 3
            // Yellow (partly filled) and higher pages Green (empty). With exactly 30 models, both
            // counts are 2 and no page is yellow.
            for (int i = 0; i < Pages.Length; i++)
			{
                Pages[i].Text = (NextPage + i).ToString();
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = System.Drawing.Color.HotPink;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if (NextPage + i <= PageCount1)
                {
                    Pages[i].BackColor = System.Drawing.Color.Red;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if (NextPage + i == PageCount)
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
            // Enabled once the current page lies beyond the first set. Example: with 5 buttons,
            // CurrentPage 6 enables it.
            btnFore.Enabled = (CurrentPage > Pages.Length);
            // Enabled while a page exists past the visible set. Example: NextPage 1, 5 buttons and
            // PageCount 6 gives 6 <= 6, so enabled; PageCount 5 disables it.
            btnNext.Enabled = NextPage + Pages.Length <= PageCount;
        }

        /// <summary>
        /// 屏幕 左右
        /// </summary>
        private void LeftRight()
        {
            // Turns pnlMenu into a column as wide as the clock, running from the clock's bottom to
            // the form's bottom. The seven action buttons are stacked upward from btnClose, 30
            // pixels above the panel bottom, each btnClose.Height + 2 apart. btnNext goes above
            // them and btnFore at the top, and ShowPage fills the gap between those two.
            int Top = lblTime.Top + lblTime.Height;
            // Centres buttons in the column. With the designer sizes (clock 99 wide, buttons 80
            // wide) the offset is 9.
            int PageLeft = (lblTime.Width - btnPrint.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - Top);
            pnlMenu.Location = new Point(lblTime.Left, Top);
            int Height = btnClose.Height + 2;
            int PageTop = pnlMenu.Height - Height - 30;
            btnClose.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnOrderPay.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnOrder.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnSend.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnSplitBill.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnCheckout.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            btnPrint.Location = new Point(PageLeft, PageTop);
            PageTop -= Height;
            PageLeft = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new Point(PageLeft, PageTop);
            btnFore.Location = new Point(PageLeft, 2);
        }

        #endregion 生成订单视图上的分页按钮

        #region 生成订单视图
        /// <summary>
        /// 生成订单视图
        /// </summary>
        private void ShowOrder()
        {
            // Fills the tiles of CurrentPage from TOMS, reading each order's current state from
            // the takeout terminal. Models whose order is missing, deleted or settled are dropped
            // from TOMS; for deleted or settled orders the engine is told too. The next model then
            // fills the same tile. Leftover tiles are cleared and the action buttons are set at
            // the end.
            updateTime = DateTime.Now;
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
            {
                // Without a connectable terminal, the Cancel result closes the form.
                DialogResult = DialogResult.Cancel;
                return;
            }

            int j = 0;//当前菜单数量
            // Example: CurrentPage 2 with 3 x 5 tiles gives i = 15 and n = 30; with 22 models n is
            // capped at 22, so tiles 0 to 6 are filled.
            int i = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int n = i + Bills.Length;
            if (n > TOMS.Count)
            {
                n = TOMS.Count;
            }
            while (i < n)
            {
                TakeOutModel model = TOMS[i++];
                // Each tile costs one lookup on the order's terminal.
                SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(model.TerminalNumber, model.SalesOrderID);//订单不存在，删除订单
                if (so == null)
                {
                    // Remove shifts later models down by one. i-- revisits the same index, n--
                    // keeps the end in step, and j is not advanced, so the same tile is reused.
                    // Example: removing index 15 makes the former index 16 the next model loaded.
                    TOMS.Remove(model);
                    i--;
                    n--;
                    continue;
                }
                else if (so.FlagBeDeleted)
                {
                    // Deleted orders go to TakeOutDelete and settled ones to TakeOutCheckOut; a
                    // missing order is only dropped from the local list.
                    App.MultipleEngine.TakeOutDelete(model);
                    TOMS.Remove(model);
                    i--;
                    n--;
                    continue;
                }
                else if (so.FlagOrderSettled)
                {
                    App.MultipleEngine.TakeOutCheckOut(model);
                    TOMS.Remove(model);
                    i--;
                    n--;
                    continue;
                }

                StringBuilder sb = new StringBuilder();
                // Type-3 label: the note if it is non-empty, else the customer's full name when a
                // customer with a non-empty ID is attached, else the ticket number padded to three
                // digits (7 becomes "007").
                if (_OrderType == 3) {
                    string Ticketname = model.Note;
                    if (model.Note.Length > 0) {

                    } else if (so != null && so.Customer != null && so.Customer.ID != Guid.Empty) {
                        Ticketname = so.Customer.FullName;
                    }else{
                        Ticketname = model.TicketNumber.ToString().PadLeft(3, '0');
                    }
                    Ticket[j].Text = string.Format("{0} {1}", Language.Get("BarNumberName", "Bar #:"), Ticketname);
                    Ticket[j].BackColor = Color.DarkBlue;
                    Ticket[j].ForeColor = Color.White;
                } else {
                    // FlagShowTicketNumber defaults to true; when it is false the order's ShortID
                    // is shown instead.
                    if (AppConfiguration.GetValue("FlagShowTicketNumber", true))
                        Ticket[j].Text = model.TicketNumber.ToString().PadLeft(3, '0');
                    else
                        Ticket[j].Text = so.ShortID;
                }

                //外带
                if (_OrderType != 3) {
                    // For every type except 3: note and customer lines, each written only when its
                    // text is non-empty.
                    if (model.Note.Length > 0)
                    {
                        sb.AppendLine(Language.Get("Note", "Note") + ": " + model.Note);
                    }
                    if (so.CustomerID != Guid.Empty && so.Customer != null)
                    {
                        if (so.Customer.Phone.Length > 0)
                            sb.AppendLine(Language.Get("Phone", "Phone#") + ": " + so.Customer.Phone);
                        if (so.Customer.FullName.Length > 0)
                            sb.AppendLine("客人" + ": " + so.Customer.FullName);
                        if (so.Customer.Address.Length > 0)
                            sb.AppendLine(Language.Get("Address", "Address") + ": " + so.Customer.Address);
                    }
                }

                //外卖
                if (_OrderType == 1)
                {
                    // Type 1 adds the driver when User.Get returns one with Id > 0. The delivered
                    // time appears only at status 4, the value Delivery stores together with
                    // DeliveryStartTime.
                    User deliveryUser = User.Get(model.DeliveryUserID);
                    if (deliveryUser != null && deliveryUser.Id > 0)
                    {
                        sb.AppendLine(Language.Get("DeliveredUser", "Delivered User") + ": " + deliveryUser.FullName);
                    }
                    if (model.StatusType == 4)
                    {
                        sb.AppendLine(Language.Get("DeliveredTime", "Delivered time") + ": " + model.DeliveryStartTime.ToShortTimeString());
                    }
                }
                if (so.Cashier != null)
                    sb.AppendLine(Language.Get("Server", "Server") + ": " + so.Cashier.FullName);

                // This local int hides the form's timer field for the rest of the loop body, and
                // it feeds the colour choice below.
                int timer = 0;
                if (_OrderType == 3)
                {
                    // Type 3 shows minutes since the order started. Convert.ToInt32 rounds halves
                    // to even, so 12.5 minutes shows as 12.
                    timer = Convert.ToInt32(DateTime.Now.Subtract(so.OrderStartDateTime).TotalMinutes);
                    sb.AppendLine(string.Format("{0}:{1}({2}m)", Language.Get("SendTime", "Send time"), so.OrderStartDateTime.ToShortTimeString(), timer));
                    
                }
                else
                {
                    // Example: pickup at 12:30, now 12:10 and PickupOrderPrintTime 15 give timer
                    // 20 and a send time of 12:15, shown with "(5分)". Once timer - 15 drops below
                    // 1, the sent suffix is shown instead.
                    timer = Convert.ToInt32(model.PickupTime.Subtract(DateTime.Now).TotalMinutes);
                    DateTime spt = model.PickupTime.AddMinutes(-App.PickupOrderPrintTime);
                    // The send time is never shown earlier than the order's start.
                    if (spt < so.OrderStartDateTime) spt = so.OrderStartDateTime;
                    if (timer - App.PickupOrderPrintTime < 1)
                        sb.AppendLine(Language.Get("SendTime", "Send time") + ": " + spt.ToShortTimeString() + " (已送厨)");
                    else
                        sb.AppendLine(Language.Get("SendTime", "Send time") + ": " + spt.ToShortTimeString() + " (" + (timer - App.PickupOrderPrintTime).ToString() + "分)");
                    // Delivery countdown. At or below 0 it shows the minutes overdue, so timer -3
                    // shows 3 with the overdue suffix.
                    if (_OrderType == 1)
                    {
                        if (timer < 1)
                            sb.AppendLine(Language.Get("DeliveryTime", "Delivery time") + ": " + model.PickupTime.ToShortTimeString() + " (已过" + (-timer).ToString() + "分)");
                        else
                            sb.AppendLine(Language.Get("DeliveryTime", "Delivery time") + ": " + model.PickupTime.ToShortTimeString() + " (" + timer.ToString() + "分)");
                    }
                    else if (_OrderType == 3)
                    { }
                    else
                    {
                        // Pickup line for the remaining types; it shows the size of the minute
                        // difference in both branches.
                        if (timer < 1)
                            sb.AppendLine(Language.Get("PickupTime", "Pickup time") + ": " + model.PickupTime.ToShortTimeString() + " (" + (-timer).ToString() + "分)");
                        else
                            sb.AppendLine(Language.Get("PickupTime", "Pickup time") + ": " + model.PickupTime.ToShortTimeString() + " (" + timer.ToString() + "分)");
                    }
                }

                // Total with two decimals, so 12.5 shows as 12.50.
                sb.AppendLine(Language.Get("TotalAmount", "Total amount") + ": " + so.ShowTotalReceived.ToString("0.00"));
                sb.AppendLine();
                
                // One line per item, with the quantity text padded to three characters before the
                // product name.
                for (int j2 = 0; j2 < so.Items.Count; j2++)
                {
                    sb.AppendLine(so.Items[j2].QuantityForShow.PadRight(3) + so.Items[j2].ProductName);
                    // Any unsent item clears the order's sent flag, and that flag drives the
                    // colour rules below.
                    if (!so.Items[j2].FlagSentToKitchen)
                    {
                        so.FlagSentToKitchen = false;
                    }
                }

                Bills[j].Text = sb.ToString();
                // The Tag ties the tile to its model for the click handlers.
                Bills[j].Tag = model;

                // Sent orders: status 2 is yellow, status 4 orange-red, and others yellow when
                // CheckoutStatus holds ",3;", else green. Unsent orders: status 2 is pink, status
                // 4 orange-red, others red when the local timer is below 4, else white.
                if (so.FlagSentToKitchen)
                {
                    // IndexOf > 0 does not count a match at position 0.
                    if (so.CheckoutStatus.IndexOf(",3;") > 0)// 送厨未结账
                    {
                        switch (model.StatusType)
                        {
                            case 2:
                                Bills[j].ForeColor = Color.Black;
                                Bills[j].BackColor = Color.Yellow;
                                break;
                            case 4:
                                Bills[j].ForeColor = Color.White;
                                Bills[j].BackColor = Color.OrangeRed;
                                break;
                            default:
                                Bills[j].ForeColor = Color.Black;
                                Bills[j].BackColor = Color.Yellow;
                                break;
                        }
                    }
                    else
                    {
                        switch (model.StatusType)
                        {
                            case 2:
                                Bills[j].ForeColor = Color.Black;
                                Bills[j].BackColor = Color.Yellow;
                                break;
                            case 4:
                                Bills[j].ForeColor = Color.White;
                                Bills[j].BackColor = Color.OrangeRed;
                                break;
                            default:
                                Bills[j].ForeColor = Color.White;
                                Bills[j].BackColor = Color.Green;
                                break;
                        }
                    }
                }
                else
                {
                    if (model.StatusType == 2)
                    {
                        Bills[j].ForeColor = Color.Black;
                        Bills[j].BackColor = Color.Pink;
                    }
                    else if (model.StatusType == 4)
                    {
                        Bills[j].ForeColor = Color.White;
                        Bills[j].BackColor = Color.OrangeRed;
                    }
                    else
                    {
                        Bills[j].ForeColor = Color.Black;
                        // For type 3 the timer counts minutes since the start, so an unsent bar
                        // order 2 minutes old is red and one 10 minutes old is white. For other
                        // types it counts minutes left to pickup.
                        if (timer < 4)
                        {
                            Bills[j].BackColor = Color.Red;
                        }
                        else
                        {
                            Bills[j].BackColor = Color.White;
                        }
                    }
                }
                // j advances only for tiles actually shown.
                j++;
            }

            // Remaining tiles are blanked with a null Tag, so clicking them takes Bill_Click's
            // no-order branch.
            while (j < Bills.Length)
            {
                if (_OrderType == 3) {
                    // Type-3 labels were painted DarkBlue, so blank ones take the clock's colours
                    // back.
                    Ticket[j].BackColor = lblTime.BackColor;
                    Ticket[j].ForeColor = lblTime.ForeColor;
                }
                Ticket[j].Text = string.Empty;
                Bills[j].BackColor = Color.White;
                Bills[j].ForeColor = Color.Black;
                Bills[j].Text = string.Empty;
                Bills[j].Tag = null;
                j++;
            }
            // In single-click mode buttons are enabled by permission. Otherwise they stay disabled
            // until a tile is picked and GetOrder sets them for that order.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Query);
                btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Query);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Query);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Query);
            }
            else
            {
                btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
            }
            // Stamped again at the end, so the next minute counts from when the refresh finished.
            updateTime = DateTime.Now;

        }

        /// <summary>
        /// 1分钟自动刷新
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Any exception in the refresh or the clock update is dropped, and the next tick tries
            // again.
            try
            {
                // The comparison is strict. Example: last refresh at 12:00:00 and a tick at
                // 12:01:01 refreshes.
                if ((DateTime.Now - updateTime).TotalMinutes > 1)
                {
                    GetTakeOuts();

                    ShowOrder();

                    SetPage();

                    updateTime = DateTime.Now;
                }
                // Format example: 2:05 09 PM.
                lblTime.Text = DateTime.Now.ToString("h:mm ss tt");
            }
            catch
            { 
            }
        }
        #endregion

        #region 生成order和圆桌的事件

        #region 左右换页
        private void Page_Click(object sender, EventArgs e)
        {
            // Button texts come from SetPage as NextPage + i, so with NextPage 6 the second button
            // opens page 7. The selection is cleared because the tiles now show other orders.
            CurrentPage = Convert.ToInt32(((Button)sender).Text);
            ShowOrder();
            SetPage();//设置按钮
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion

        #region 点击订单
        /// <summary>
        /// 订单Click Order单击事件
        /// </summary>
        private void Bill_Click(object sender, EventArgs e)
        {
            // Restores the previous tile's colours, highlights the clicked one and loads its order
            // through GetOrder. In single-click mode it then runs the armed action, or the default
            // checkout, split or order. Errors are logged, and the permission-based enabling at
            // the end runs either way.
            try
            {
                // The second screen is blanked until GetOrder displays the picked order.
                if (System.Windows.Forms.Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display((SalesOrder)null);
                }
                // For status 2 and 4 the previous tile's colours are set from the status, not from
                // the saved bg and fg.
                if (CurrentTOM != null && CurrentOrder != null && (CurrentTOM.StatusType == 2 || CurrentTOM.StatusType == 4))
                {
                    switch (CurrentTOM.StatusType)
                    {
                        case 2:
                            CurrentOrder.ForeColor = System.Drawing.Color.Black;
                            CurrentOrder.BackColor = System.Drawing.Color.Yellow;
                            break;
                        case 4:
                            CurrentOrder.ForeColor = System.Drawing.Color.White;
                            CurrentOrder.BackColor = System.Drawing.Color.OrangeRed;
                            break;
                    }
                }
                else if (CurrentOrder != null)
                {
                    CurrentOrder.BackColor = bg;
                    CurrentOrder.ForeColor = fg;
                }
                // The clicked box's colours are saved before it is painted, so the next click can
                // put them back.
                CurrentOrder = (TextBox)sender;
                bg = CurrentOrder.BackColor;
                fg = CurrentOrder.ForeColor;
                CurrentOrder.BackColor = System.Drawing.Color.DarkBlue;
                CurrentOrder.ForeColor = System.Drawing.Color.White;
                // Cleared before loading, so an empty tile leaves nothing selected.
                CurrentTOM = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
                if (CurrentOrder.Tag != null)
                {
                    
                    CurrentTOM = (TakeOutModel)CurrentOrder.Tag;
                    GetOrder();
                    //是否选中
                    if (CurrentSalesOrder != null)
                    {
                        if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                        {
                            if (CurrentButton != null)
                            {
                                // Tags are compared lower-cased. The designer gives Print, Order,
                                // CheckOut and SplitBill, and SetOrderAndPayEnabled gives
                                // btnOrderPay "OrderPay" or "Delivery", so only "Delivery" matches
                                // a case. The armed button is disarmed afterwards whatever ran.
                                switch (CurrentButton.Tag.ToString().ToLower())
                                {
                                    case "print":
                                        print();
                                        break;
                                    case "order":
                                        order();
                                        break;
                                    case "delivery":
                                        Delivery();
                                        break;
                                    case "checkout":
                                        // Orders already split go to split bill even from
                                        // checkout.
                                        if (CurrentSalesOrder.FlagSalesOrderSplitted)
                                            splitbill();
                                        else
                                            checkout();
                                        break;
                                    case "splitbill":
                                        splitbill();
                                        break;
                                }
                                CurrentButton.ForeColor = btnClose.ForeColor;
                                CurrentButton = null;
                            }
                            else
                            {
                                // With no armed button, users with CheckOut permission go to
                                // payment and others go to order editing.
                                if (App.HasPermission("CheckOut", PermissionType.Query))
                                {
                                    if (CurrentSalesOrder.FlagSalesOrderSplitted)
                                        splitbill();
                                    else
                                        checkout();
                                }else {//其实没有结账权限不能进入改单，当点击订单时传入的权限可能就不正确了，我这里保留代码只是明确点击订单时会进入改单。
                                    order();
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Empty tile: the action buttons are disabled, and btnOrderPay stays usable
                    // unless single-click mode is on.
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = false;
                    btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                    if (_OrderType == 3) {
                        btnOrder.Enabled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(ex.Message, "FrmTakeOutList.Bill_Click");
            }
            // Runs even after a logged exception.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Query);
                btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Query);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Query);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Query);
            }
        }
        #endregion

        #region 双击订单
        /// <summary>
        /// 订单Double Click
        /// </summary>
        private void Bill_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the order's next step: type 3 returns it to the caller, a sent
            // order goes to payment or delivery, and an unsent one opens for editing.
            if (System.Windows.Forms.Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display((SalesOrder)null);
            }
            CurrentSalesOrder = null;
            // In single-click mode the double-click only blanks the display and clears the loaded
            // order.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                return;
            }
            else if (_OrderType == 3)
            {   
                // Type 3 closes with OK once a tile with an order is loaded; the caller reads
                // SelectTakeOutOrder.
                Bill_Click(sender, e);
                if (CurrentTOM != null && CurrentSalesOrder != null)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // The timer is stopped so a refresh can't rebuild tiles mid-action; every exit
                // path below restarts it.
                timer.Stop();
                try
                {
                    Bill_Click(sender, e);

                    // Sent orders go to payment; unsent ones fall to SalesOrder for editing.
                    if (CurrentSalesOrder != null && CurrentSalesOrder.FlagSentToKitchen)
                    {
                        // An order with no items is left alone.
                        if (CurrentSalesOrder.Items.Count == 0)
                        {
                            timer.Start();
                            return;
                        }
                        // Only the user on the first item may settle. Their name comes from the
                        // App.Users cache, else from User.Get.
                        if (App.CheckOutByOrderUserEnabled)
                        {
                            if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                            {
                                App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName));
                                timer.Start();
                                return;
                            }
                        }
                        App.OrderDispatchMode = _OrderType == 0 ? DispatchMode.TakeOut : DispatchMode.Delivery;
                        if (_OrderType == 1)
                        {
                            // A delivery below status 3 first gets a driver through Delivery;
                            // otherwise it is paid.
                            if (CurrentTOM.StatusType < 3)
                                Delivery();
                            else
                            {
                                Obj.CheckOrder(CurrentSalesOrder,false);
                                // The order's status after CheckOrder tells whether it was paid; a
                                // settled order is checked out in the engine.
                                if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Settled)
                                {
                                    App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                                    bg = System.Drawing.Color.White;
                                    fg = System.Drawing.Color.Black;
                                }
                            }
                        }
                        else
                        {
                            Obj.CheckOrder(CurrentSalesOrder,false);
                            if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Settled)
                            {

                                App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                                bg = System.Drawing.Color.White;
                                fg = System.Drawing.Color.Black;
                            }
                        }
                    }
                    else
                        SalesOrder();
                    // The refresh runs after every path.
                    GetTakeOuts();
                    ShowOrder();
                    SetPage();
                }
                catch (Exception error)
                {
                    BELVANIA.Business.Utility.WriteErrorLog(error.Message, "Bill_DoubleClick");
                }

                // Selection is cleared because the tiles were rebuilt.
                CurrentTOM = null;
                CurrentOrder = null;
                timer.Start();
            }
        }
        #endregion

        #region 关闭 order checkout splitbill print 获得ticket number
        
        #region 关闭显示
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped so no refresh runs while the form closes.
            timer.Stop();
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 点餐
        /// <summary>
        /// In single-click mode, with an order loaded or for type 3, clicking arms this button (red
        /// text) and clicking it again disarms it. Otherwise order() runs at once, creating a new
        /// order when none is loaded or editing the loaded one.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display((SalesOrder)null);
            }
            try
            {
                if (CurrentSalesOrder != null)
                {
                    // The arm and disarm returns skip the reset at the end, so the loaded order
                    // stays for the armed action.
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        if (CurrentButton != null)
                        {
                            CurrentButton.ForeColor = btnClose.ForeColor;
                            if (CurrentButton == sender)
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
                else if (this._OrderType == 3)
                {
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        if (CurrentButton != null)
                        {
                            CurrentButton.ForeColor = btnClose.ForeColor;
                            if (CurrentButton == sender)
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
                // With nothing loaded outside single-click mode, this starts a new order.
                order();
            }
            catch (Exception error)
            {
                BELVANIA.Business.Utility.WriteErrorLog(error.Message, "TakeOutList.btnOrder_Click");
            }
            // After ordering, selection and the reservation customer are reset.
            CurrentTOM = null;
            CurrentSalesOrder = null;
            BELVANIA.Reservation.Data.CurrentCustomer = null;
        }

        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display((SalesOrder)null);
            }
            // Single-click mode: toggles this button as the armed action instead of acting.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == sender)
                    {
                        CurrentButton = null;

                        return;
                    }
                }

                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                timer.Stop();
                // While this runs, App.PickupOrderPrintTime reads -1. The saved value is put back
                // afterwards, even when an exception was swallowed.
                int PickupOrderPrintTime = App.PickupOrderPrintTime;
                App.PickupOrderPrintTime = -1;
                try
                {
                    // Type 0 with action 1 creates the order and refreshes; action 0 goes through
                    // SalesOrderAndPay; other types send the selected order out for delivery.
                    if (_OrderType == 0)
                    {
                        if (action == 1)
                        {
                            SalesOrder();
                            GetTakeOuts();
                            ShowOrder();
                            SetPage();
                            CurrentTOM = null;
                            CurrentSalesOrder = null;
                            CurrentOrder = null;
                        }
                        else
                        {
                            SalesOrderAndPay();
                        }
                    }
                    else
                        Delivery();
                }
                catch
                {
                }
                App.PickupOrderPrintTime = PickupOrderPrintTime;
                timer.Start();
                CurrentSalesOrder = null;
            }
        }

        private void btnFore_Click(object sender, EventArgs e)
        {
            // Example: with 5 buttons, NextPage 11 becomes 6, and 3 is clamped to 1. The current
            // page jumps to the first page of the new set.
            NextPage -= Pages.Length;
            if (NextPage < 1)
                NextPage = 1;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // No upper clamp here; SetPage disables btnNext once no further set exists.
            NextPage += Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion

        #region 结账
        private void btnCheckout_Click(object sender, EventArgs e)
        {
            // Single-click mode toggles the armed action; otherwise the selected order is paid at
            // once.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == sender)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                checkout();
                CurrentSalesOrder = null;
            }
        }

        private void btnSplitBill_Click(object sender, EventArgs e)
        {
            // Single-click mode toggles the armed action; otherwise the selected order opens in
            // split bill.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == sender)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                splitbill();
                CurrentSalesOrder = null;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Single-click mode toggles the armed action; otherwise the selected order prints at
            // once.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                if (CurrentButton != null)
                {
                    CurrentButton.ForeColor = btnClose.ForeColor;
                    if (CurrentButton == sender)
                    {
                        CurrentButton = null;
                        return;
                    }
                }
                CurrentButton = (Button)sender;
                CurrentButton.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                print();
                // After printing, an order not yet at delivery status 4 is marked 2, pushed to the
                // engine and painted yellow.
                if (CurrentTOM != null && CurrentTOM.StatusType != 4)
                {
                   
                     CurrentTOM.StatusType = 2;
                    App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                    if (CurrentOrder != null)
                    {
                        CurrentOrder.BackColor = System.Drawing.Color.Yellow;
                        CurrentOrder.ForeColor = System.Drawing.Color.Black;
                    }
                }
                CurrentSalesOrder = null;
            }
        }

        /// <summary>
        /// Prints every item of the loaded order as new, then saves the order as sent. It reads
        /// CurrentSalesOrder, which GetOrder sets when a tile is clicked.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            SalesOrder so = CurrentSalesOrder;
            SalesOrder soPrintA4 = so.Clone();
            // Every item is marked unsent and unheld before its clone goes into the print copy, so
            // the print run treats all items as new. After printing, the items and the order are
            // marked sent, the order pre-settled, and saved.
            foreach (SalesOrderItem i in so.Items)
            {
                i.SetSentStatus(false);
                i.SetHoldStatus(false);
                soPrintA4.Items.Add(i.Clone());
            }
            App ap = new App();
            ap.Printing(soPrintA4);
            foreach (SalesOrderItem i in so.Items)
                i.SetSentStatus(true);
            so.FlagSentToKitchen = true;
            so.Status = SalesOrderStatus.PreSettled;
            // A receipt time more than a day old is replaced with now.
            if (so.ReceiptDateTime < System.DateTime.Now.AddDays(-1))
            {
                so.ReceiptDateTime = System.DateTime.Now;
            }
            so.OrderEndDateTime = System.DateTime.Now;
            // Saved before the refresh, so the tile shows the new sent state.
            new App.POS().SalesOrderSave(so);
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
        }
        #endregion

        #region 设置 order and pay 的按钮
        /// <summary>
        ///  设置 order and pay 的按钮
        /// </summary>
        private void SetOrderAndPayEnabled()
        {
            // 堂食 TakeOut
            if (_OrderType == 0)
            {
                // 需要选择客户
                if (TakeOutCustomerEnabled)
                {
                    // 屏蔽了【两个button】
                    btnOrderPay.Visible = false;//结账取消
                    // Type 0 with customer selection has no order-and-pay button.
                    btnOrderPay.Enabled = false;
                    // The gap it leaves is closed. In the vertical stack the five buttons above it
                    // move down by its height; in the row the five buttons left of it slide right
                    // by its width.
                    switch (TakeOutMenuPosition.ToUpper())
                    {
                        case "LEFT":
                        case "RIGHT":
                            int h = btnOrderPay.Height;
                            btnPrint.Top += h;
                            btnCheckout.Top += h;
                            btnSplitBill.Top += h;
                            btnSend.Top += h;
                            btnOrder.Top += h;
                            break;
                        default:
                            int w = btnOrderPay.Width;
                            btnPrint.Left += w;
                            btnCheckout.Left += w;
                            btnSplitBill.Left += w;
                            btnSend.Left += w;
                            btnOrder.Left += w;
                            break;
                    }
                }
                else
                {
                    // Without customer selection, an open cash drawer lets the button order and
                    // pay (action 0); otherwise it is relabelled to order and send (action 1).
                    btnOrderPay.Enabled = true;
                    if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
                    {
                        action = 0;
                    }
                    else
                    {
                        btnOrderPay.Text = Language.Get("OrderSend", "Order && Send");
                        action = 1;
                    }
                }
                // Tag read by the single-click dispatch in Bill_Click.
                btnOrderPay.Tag = "OrderPay";
            }
            else
            {
                // Other types use the button to send an order out for delivery; in single-click
                // mode it starts disabled.
                btnOrderPay.Text = Language.Get("Delivery", "Delivery");
                btnOrderPay.Tag = "Delivery";
                btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
            }
        }
        #endregion

        #region 订单
        /// <summary>
        /// 堂食订单
        /// </summary>
        private void SalesOrder()
        {
            // Before a new order, the delivery customer is cleared and, if configured, the
            // customer dialog is shown. Later lines read App.CurrentDeliveryCustomer.
            if (CurrentSalesOrder == null)
            {
                App.CurrentDeliveryCustomer = null;
                if (TakeOutCustomerEnabled)
                {
                    if (SelectCustomerBeforeOrdering)
                    {
                        TakeOutUser tou = new TakeOutUser(Obj,false);
                        if (tou.ShowDialog() == DialogResult.OK) {
                        }
                        tou.Dispose();
                    }
                }

            }

            // 有销售单 但是没有餐台号
            if (CurrentTOM != null && CurrentTOM.SalesOrderID.Length > 7 && CurrentSalesOrder == null)
            {
                // With no loaded order, nothing opens and the selection is reset.
                CurrentTOM = null;
                CurrentSalesOrder = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
            }
            else
            {
                // Marks the new-order path; only there does a POS session that ends with items
                // create a model.
                bool isEnterOrder = false;
                BELVANIA.Business.Terminal ter = GetTerminal();
                if (ter == null)
                {
                    Close();
                    return;
                }
                TakeOutBusiness tob = new TakeOutBusiness();
                tob.ConnectString = ter.TerminalNumber;
                string OldCheckStatus = string.Empty;
                // New order: reserve a ticket number, attach the delivery customer and cached
                // note, and set pickup to now plus PickupTime (12:00 with the default 10 gives
                // 12:10). The note cache is then emptied.
                if (CurrentSalesOrder == null || CurrentTOM == null)
                {
                    App.CurrentTakeOut = tob.GetTicketNumber(_OrderType);
                    App.CurrentTakeOut.TerminalNumber = ter.TerminalNumber;
                    if (App.CurrentDeliveryCustomer != null)
                    {
                        App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.CurrentTakeOut.Note = Cache.OrderNote;
                    App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
                    isEnterOrder = true;
                    Cache.OrderNote = string.Empty;
                }
               
                else
                {
                    // Existing order: the checkout status is kept so a reprint after added items
                    // can restore it, and ticket, pickup and note come from the model.
                    // App.CurrentTakeOut here is the model GetOrder set.
                    OldCheckStatus = CurrentSalesOrder.CheckoutStatus;
                    App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
                    App.CurrentTakeOut.TicketNumber = CurrentSalesOrder.TableID;

                    if (CurrentTOM != null)
                    {
                        CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;

                        App.PickupTime = CurrentTOM.PickupTime;

                        Cache.OrderNote = CurrentTOM.Note;
                    }
                    
                }

                // 2. 点餐
                App.POS po = App.AppPos;
                // The table passed to the POS carries the ticket number as its Id.
                App.CurrentTable = new Table();
                App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
                // 如果不停止的话会导致 this.timer事件激发 造成this.CurrentSalesOrder 部位null
                timer.Stop();
                App.OrderDispatchMode = DispatchMode.TakeOut;
                App.IsOrderingForTakeoutOrDelivery = true;
                // An order is created only when none is loaded.
                if (CurrentSalesOrder == null)
                    CurrentSalesOrder = po.SalesOrderCreate(App.CurrentTable);
                // ShowPOS can replace the order through ref; if it ends up null, it is reloaded by
                // the model's SalesOrderID.
                if (po.ShowPOS(Obj, ref CurrentSalesOrder))
                {
                    if (CurrentSalesOrder == null)
                    {
                        CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(ter.TerminalNumber, App.CurrentTakeOut.SalesOrderID);
                    }
                    if (isEnterOrder && CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0 )
                    {
                        TakeOutModel tom = App.CurrentTakeOut;
                        tom.TicketNumber = CurrentSalesOrder.TableID;
                        tom.SalesOrderID = CurrentSalesOrder.Id;
                        tom.PickupTime = App.PickupTime;
                        tom.OrderType = _OrderType;
                        tom.TerminalNumber = ter.TerminalNumber;
                        // The after-order customer dialog runs here. On OK with a customer, the
                        // customer is written into the order and saved, and the note is read from
                        // the cache after the dialog.
                        if (TakeOutCustomerEnabled)
                        {
                            if (SelectCustomerAfterOrdering)
                            {
                                TakeOutUser tou = new TakeOutUser(Obj,false);
                                if (tou.ShowDialog() == DialogResult.OK)
                                {
                                    if (App.CurrentDeliveryCustomer != null)
                                    {
                                        CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                                        CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                                        new BELVANIA.Instruction.Order().Update(CurrentSalesOrder);
                                    }
                                }
                                tou.Dispose();
                                tom.Note = Cache.OrderNote;
                                if (App.CurrentDeliveryCustomer != null)
                                {
                                    tom.CustomerID = App.CurrentDeliveryCustomer.ID;
                                }
                            }
                        }
                        // The model is pushed before printing, and the receipt time takes the
                        // pickup time.
                        App.MultipleEngine.TakeOutUpdate(tom);
                        CurrentSalesOrder.ReceiptDateTime = tom.PickupTime;
                        // Type 0 prints when TakeOutOrderAndPrint is set. Type 1 with
                        // DeliveryOrderAndPrint (default true) picks a driver, sets status 4 and
                        // the start time even if the picker is cancelled, then prints.
                        if (_OrderType == 0 && App.TakeOutOrderAndPrint)
                            Obj.Print(CurrentSalesOrder, true);
                        else if (_OrderType == 1 && AppConfiguration.GetValue("DeliveryOrderAndPrint", true))
                        {
                            CurrentTOM = tom;
                            BELVANIA.Forms.POS.frmDeliveryUser us = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                            if (us.ShowDialog() == DialogResult.OK)
                            {
                                CurrentTOM.DeliveryUserID = us.SelectedUser.Id;
                                CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;
                                SetDeliveryUser();
                            }
                            us.Dispose();
                            CurrentTOM.StatusType = 4;
                            CurrentTOM.DeliveryStartTime = DateTime.Now;
                            Obj.Print(CurrentSalesOrder, true);
                        }
                    }
                    else if (CurrentSalesOrder != null)
                    {
                        // Zero items also covers a new order left empty, since the first branch
                        // needs items. The model and its DeliveryDetail rows are removed.
                        if (CurrentSalesOrder.Items.Count == 0 )
                        {
                            TakeOutModel tom = App.CurrentTakeOut;
                            tom.TerminalNumber = ter.TerminalNumber;
                            tom.TicketNumber = CurrentSalesOrder.TableID;
                            tom.SalesOrderID = CurrentSalesOrder.Id;
                            tob.Tom = tom;
                            tob.Delete();
                            App.MultipleEngine.TakeOutDelete(tom);
                            DeleteSalesOrder(tom.SalesOrderID);
                        }
                        else if (CurrentSalesOrder.FlagOrderSettled && CurrentTOM != null)
                        {
                            App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                            SetDeliveryed(true, "");
                        }
                        else
                        {
                            // Edited order: the note and pickup time are written back. A reprint
                            // happens only when items were added and
                            // AutomaticallyPrintAfterAddNewItemsToExistingOrder is on, with the
                            // old checkout status restored first.
                            if (CurrentTOM !=null)
                            {
                                CurrentTOM.Note = Cache.OrderNote;
                                CurrentTOM.PickupTime = App.PickupTime;
                                App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                                if (App.TakeOutOrderAndPrint)
                                {
                                    if (BELVANIA.Instruction.Item.IsAddNew)
                                    {
                                        if (AppConfiguration.GetValue("AutomaticallyPrintAfterAddNewItemsToExistingOrder", false))
                                        {
                                            CurrentSalesOrder.CheckoutStatus = OldCheckStatus;
                                            Obj.Print(CurrentSalesOrder, true);
                                        }
                                    }
                                }
                            }
                            CurrentTOM = null;
                            CurrentSalesOrder = null;
                            BELVANIA.Reservation.Data.CurrentCustomer = null;
                        }
                    }
                    else
                    {
                        CurrentTOM = null;
                        CurrentSalesOrder = null;
                        BELVANIA.Reservation.Data.CurrentCustomer = null;
                    }
                }
                else
                {
                    // POS cancelled: the model in App.CurrentTakeOut is passed to RealDelete with
                    // SalesOrderID "0".
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TerminalNumber = ter.TerminalNumber;
                    tom.TicketNumber = App.CurrentTakeOut.TicketNumber;
                    tom.OrderType = _OrderType;
                    tom.SalesOrderID = "0";
                    tob.Tom = tom;
                    tob.RealDelete();
                    App.MultipleEngine.TakeOutRealDelete(tom);
                    CurrentTOM = null;
                    CurrentSalesOrder = null;
                    BELVANIA.Reservation.Data.CurrentCustomer = null;
                }
                // Reached on every path past the terminal check.
                timer.Start();
                App.IsOrderingForTakeoutOrDelivery = false;
            }
        }

        private void NewSalesOrder()
        {
            // Starts a fresh order for the customer set by the ignored-calls dialog. It writes a
            // model only when the POS session ends true with items; there is no customer dialog
            // and no printing.
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
            {
                Close();
                return;
            }
            CurrentSalesOrder = null;
            TakeOutBusiness tob = new TakeOutBusiness();
            tob.ConnectString = ter.TerminalNumber;
            string OldCheckStatus = string.Empty;
            App.CurrentTakeOut = tob.GetTicketNumber(_OrderType);
            App.CurrentTakeOut.TerminalNumber = ter.TerminalNumber;
            if (App.CurrentDeliveryCustomer != null)
            {
                App.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            App.CurrentTakeOut.Note = Cache.OrderNote;
            App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
            Cache.OrderNote = string.Empty;

            App.CurrentTable = new Table();
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            // 如果不停止的话会导致 this.timer事件激发 造成this.CurrentSalesOrder 部位null
            timer.Stop();

            // On any other outcome nothing is written.
            if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TicketNumber = CurrentSalesOrder.TableID;
                    tom.SalesOrderID = CurrentSalesOrder.Id;
                    tom.PickupTime = App.PickupTime;
                    tom.OrderType = _OrderType;
                    tom.TerminalNumber = ter.TerminalNumber;
                    App.MultipleEngine.TakeOutUpdate(tom);
                }
            }
            timer.Start();
        }

        /// <summary>
        /// 开单并支付
        /// </summary>
        private void SalesOrderAndPay()
        {
            // Creates a new type-0 order and goes straight to payment once the POS session ends
            // with items. Printing follows TakeOutOrderAndPrint, and only the first item's user
            // may settle when that check is enabled.
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
            {
                Close();
                return;
            }
            bool isEnterOrder = true;
            TakeOutBusiness tob = new TakeOutBusiness();
            tob.ConnectString = ter.TerminalNumber;
            CurrentSalesOrder = null;
            App.CurrentTakeOut = tob.GetTicketNumber(_OrderType);
            // No note or customer is set on the model before the POS session; the customer is
            // attached afterwards.
            App.PickupTime = DateTime.Now.AddMinutes(PickupTime);

            // 如果不停止的话会导致 this.timer事件激发 造成this.CurrentSalesOrder 部位null
            timer.Stop();

            if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                if (isEnterOrder && CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    TakeOutModel tom = App.CurrentTakeOut;
                    tom.TicketNumber = CurrentSalesOrder.TableID;
                    tom.SalesOrderID = CurrentSalesOrder.Id;

                    tom.OrderTime = DateTime.Now;
                    tom.PickupTime = App.PickupTime;

                    tom.OrderType = _OrderType;
                    // This model is stamped with the local terminal's number.
                    tom.TerminalNumber = App.LocalTerminal.TerminalNumber;
                    if (App.CurrentDeliveryCustomer != null)
                    {
                        tom.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.MultipleEngine.TakeOutUpdate(tom);
                    if (App.TakeOutOrderAndPrint)
                        Obj.Print(CurrentSalesOrder,true);
                    if (CurrentSalesOrder.Items.Count == 0)
                        return;
                    if (App.CheckOutByOrderUserEnabled)
                    {
                        if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                        {
                            App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName));
                            return;
                        }
                    }
                    Obj.CheckOrder(CurrentSalesOrder,false);
                    if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Settled)
                    {
                        // Once settled, the model is checked out both on the takeout terminal and
                        // in the engine.
                        tob.Tom = tom;
                        tob.CheckOut();

                        App.MultipleEngine.TakeOutCheckOut(tom);
                    }
                }
                // With IsExitToLogin set, the parent form closes with OK.
                if (App.IsExitToLogin)
                {
                    Obj.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // POS cancelled: the reserved ticket is released with SalesOrderID "0".
                TakeOutModel tom = App.CurrentTakeOut;
                tom.TerminalNumber = ter.TerminalNumber;
                tom.TicketNumber = App.CurrentTakeOut.TicketNumber;
                tom.OrderType = _OrderType;
                tom.SalesOrderID = "0";
                tob.Tom = tom;
                tob.RealDelete();
                App.MultipleEngine.TakeOutRealDelete(tom);
                CurrentTOM = null;
                CurrentSalesOrder = null;
                BELVANIA.Reservation.Data.CurrentCustomer = null;
            }
            timer.Start();
        }

        #region 外卖发送(只有改变了发送状态)
        /// <summary>
        ///  外卖发送(只有改变了发送状态)
        /// </summary> 
        private void Delivery()
        {
            // Loads the selected order, asks for a driver, and marks the model status 4 with the
            // start time even when the picker is cancelled. It then pushes the model and
            // refreshes.
            GetOrder();
            if (CurrentSalesOrder == null)
                return;
           
            if (CurrentTOM != null)
            {
                BELVANIA.Forms.POS.frmDeliveryUser frm = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    CurrentTOM.DeliveryUserID = frm.SelectedUser.Id;
                    CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;
                    SetDeliveryUser();
                }
                frm.Dispose();
                CurrentTOM.StatusType = 4;
                CurrentTOM.DeliveryStartTime = DateTime.Now;
                App.MultipleEngine.TakeOutUpdate(CurrentTOM);
                GetTakeOuts();
                ShowOrder();
                SetPage();
                // The same text box is repainted with ShowOrder's status-4 colours.
                if (CurrentOrder != null)
                {
                    CurrentOrder.BackColor = System.Drawing.Color.OrangeRed;
                    CurrentOrder.ForeColor = System.Drawing.Color.White;
                }
            }
        }
        #endregion 外卖发送 

        #region 读取TakeOut Table信息
        /// <summary>
        /// 从DB中得到现在Takeout订单的信息
        /// </summary>
        private void GetTakeOuts()
        {
            // Rebuilds TOMS with every model of this order type that is not checked out, as
            // reported by the takeout terminal.
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
            {
                Close();
                return;
            }
            // Cleared first, so models gone from the terminal drop out.
            TOMS.Clear();
            TakeOutBusiness tob = new TakeOutBusiness();
            tob.ConnectString = ter.TerminalNumber;
            Dictionary<string, TakeOutModel> tos = tob.GetAllNonCheckOut(_OrderType);
            foreach (TakeOutModel item in tos.Values)
            {
                // Contains uses the model type's Equals.
                if (!TOMS.Contains(item))
                {
                    TOMS.Add(item);
                }
            }
        }

        #endregion 读取TakeOut Table信息

        #region 得到的新订单赋值查询订单传进CurrentSalesOrder (ShowOrder1)
        /// <summary>
        /// 得到的新订单赋值查询订单传进CurrentSalesOrder
        /// </summary>
        private void GetOrder()
        {
            // Loads the selected model's order into CurrentSalesOrder and sets the action buttons
            // for it. On failure it removes or reports the model.
            BELVANIA.Business.Terminal ter = GetTerminal();
            if (ter == null)
            {
                Close();
                return;
            }
            // With no model selected, CurrentSalesOrder is left unchanged.
            if (CurrentTOM == null)
                return;
            // App.CurrentTakeOut and the note cache are primed for SalesOrder's edit path.
            App.CurrentTakeOut = CurrentTOM;
            Cache.OrderNote = CurrentTOM.Note;
            SalesOrder so = null;
            so = new SalesOrder().GetSalesOrderAndDetailsByID(ter.TerminalNumber, CurrentTOM.SalesOrderID);
            // Falls back to the console terminal, logging each attempt.
            if (so == null)
            {
                BELVANIA.Business.Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form " + ter.TerminalNumber + " fail.","Takeout.get");
                BELVANIA.Business.Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form IC.", "Takeout.get");
                so = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, CurrentTOM.SalesOrderID);
                if (so == null)
                {
                    BELVANIA.Business.Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC fail.", "Takeout.get");
                }
                else {
                    BELVANIA.Business.Utility.WriteLog(" the order " + CurrentTOM.SalesOrderID + " form  IC success.", "Takeout.get");
                }
            }
            if (so != null)
            {
                // Recalculated before the total is displayed.
                so.calculate();

                so.DeliveryUserID = CurrentTOM.DeliveryUserID;
                so.DataTerminal = ter.TerminalNumber;
                so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                // Later overwritten by the model's terminal number, which is the value that stays.
                so.TerminalNumber = App.LocalTerminal.TerminalNumber;
                // The first unsent item clears the sent flag and ends the scan.
                for (int k = 0; k < so.Items.Count; k++)
                {
                    if (!so.Items[k].FlagSentToKitchen)
                    {
                        so.FlagSentToKitchen = false;
                        break;
                    }
                }
                so.TerminalNumber = CurrentTOM.TerminalNumber;
                if (System.Windows.Forms.Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(so);
                }
                DisplayPortData.CustomerDisplay.ShowTotal(so.ShowTotalReceived);
                // Sent order: checkout is allowed only when it is not split, split only with no
                // settlements or when already split, print by permission, and send is off. An
                // unsent order allows only send and order-pay.
                if (so.FlagSentToKitchen)
                {
                    btnCheckout.Enabled = (!so.FlagSalesOrderSplitted) && App.HasPermission("CheckOut", PermissionType.Query);
                    btnSplitBill.Enabled = (so.Settlements.Count == 0 || so.FlagSalesOrderSplitted) && App.HasPermission("SplitBill", PermissionType.Query);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Query);
                    if (_OrderType == 1)
                        btnOrderPay.Enabled = true;
                    btnSend.Enabled = false;
                }
                else
                {
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSend.Enabled = true;
                    btnOrderPay.Enabled = true;
                }

                if (_OrderType == 3)
                {
                    btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Query);
                }
            }
            else if (CurrentTOM.TerminalNumber == ter.TerminalNumber)
            {
                
                // Not found and owned by the takeout terminal: the model is deleted in the engine.
                // Otherwise a connection message is shown.
                App.MultipleEngine.TakeOutDelete(CurrentTOM);
                btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
                btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                if (_OrderType == 3)
                {
                    btnOrder.Enabled = false;
                }
            }
            else
            {
                btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
                btnOrderPay.Enabled = !AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false);
                if (_OrderType == 3)
                {
                    btnOrder.Enabled = false;
                }
                App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), ter.TerminalNumber, App.LocalTerminal.TerminalNumber));
            }
            // Null on failure, so callers stop at their null checks.
            CurrentSalesOrder = so;
        }
        #endregion 得到的新订单赋值查询订单传进CurrentSalesOrder

        #region 获得Takeout订单机器终端(GetOrder.2,ShowOrder2)
        /// <summary>
        /// 获得Takeout订单机器终端
        /// </summary>
        private BELVANIA.Business.Terminal GetTerminal()
        {
            // Returns null silently when the engine gives no terminal, and with an error message
            // when the terminal is not connectable.
            BELVANIA.Business.Terminal ter = App.MultipleEngine.GetTakeOutTerminal();
            if (ter == null)
                return null;
            if (!ter.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), ter.TerminalNumber));
                return null;
            }
            return ter;
        }
        #endregion 获得Takeout订单机器终端

        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        private void print()
        {
            // Loads the selected order and prints it through the parent. A type-1 order with no
            // driver (id below 1) first gets the picker when FlagSelectDeliveryUser is on, and is
            // marked status 4 either way.
            GetOrder();
            if (CurrentSalesOrder == null)
                return;
            timer.Stop();
            if (AppConfiguration.GetValue("FlagSelectDeliveryUser", false))
            {
                if (_OrderType == 1 && CurrentTOM.DeliveryUserID < 1)
                {
                    BELVANIA.Forms.POS.frmDeliveryUser frm = new BELVANIA.Forms.POS.frmDeliveryUser(Language.Get("Delivery", "Delivery"));
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        CurrentTOM.DeliveryUserID = frm.SelectedUser.Id;
                        CurrentSalesOrder.DeliveryUserID = CurrentTOM.DeliveryUserID;
                        SetDeliveryUser();
                    }
                    CurrentTOM.StatusType = 4;
                    CurrentTOM.DeliveryStartTime = DateTime.Now;
                    frm.Dispose();
                }
            }
            Obj.Print(CurrentSalesOrder, true);
            timer.Start();
        }
        #endregion 打印

        #region 订单改单
        /// <summary>
        /// 已有订单改单
        /// </summary>
        private void order()
        {
             // Type 3 with a loaded order closes with OK to return the selection. Otherwise
             // SalesOrder opens a new order when nothing is loaded, or edits the loaded one.
             if (_OrderType == 3)
            {
                if (CurrentSalesOrder != null)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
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
        #endregion 订单改单

        #region 结账
        private void checkout()
        {
            
            // Pays the loaded order through the parent's CheckOrder. Empty orders, and orders
            // whose first item belongs to another user when that check is on, are skipped.
            GetOrder();
            if (CurrentSalesOrder == null)
                return;
            if (CurrentSalesOrder.Items.Count == 0)
                return;
            if (App.CheckOutByOrderUserEnabled)
            {
                if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName));
                    return;
                }
            }
            timer.Stop();
            Obj.CheckOrder(CurrentSalesOrder,false);
                // Settled: delivery is marked done, the engine checks the model out, and the saved
                // colours reset to white and black.
                if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Settled)
                {
                    SetDeliveryed(true, "");
                    App.MultipleEngine.TakeOutCheckOut(CurrentTOM);
                bg = System.Drawing.Color.White;
                fg = System.Drawing.Color.Black;
                CurrentSalesOrder = null;
            }
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
            // Buttons stay off until the next tile click.
            btnCheckout.Enabled = false;
            btnSplitBill.Enabled = false;
            btnPrint.Enabled = false;
            btnSend.Enabled = false;
            timer.Start();
        }
        #endregion 结账

        #region 拆单
        /// <summary>
        /// 拆单
        /// </summary>
        private void splitbill()
        {
            // Same guards as checkout, then opens split bill with the model attached.
            GetOrder();
            if (CurrentSalesOrder == null)
                return;
            if (CurrentSalesOrder.Items.Count == 0)
                return;
            if (App.CheckOutByOrderUserEnabled)
            {
                if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName));
                    return;
                }
            }
            timer.Stop();
            try
            {
                FrmSplitBills frm = new FrmSplitBills(CurrentSalesOrder);
                frm.Model = CurrentTOM;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The order counts as paid only if it is settled after the dialog returns OK.
                    if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Settled)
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
            catch(Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(ex.Message, "Takeout:SplitBill");
            }
            GetTakeOuts();
            ShowOrder();
            SetPage();
            CurrentTOM = null;
            CurrentOrder = null;
            timer.Start();
        }
        #endregion 拆单
        #region 设置外卖送货人
        private void SetDeliveryUser()
        {
            // Writes the chosen driver to the console terminal through spSetDeliveryUser, using
            // the loaded order and model. A pooled connection is taken and closed after the call.
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            SqlConnection ConsoleConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (ConsoleConnection != null)
            {
                SqlServer DB = new SqlServer();
                DB.Connection = ConsoleConnection;
                DB.CmdText = "spSetDeliveryUser";
                DB.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                DB.Param("@UserID", CurrentTOM.DeliveryUserID);
                DB.Param("@CustomerID", CurrentSalesOrder.CustomerID);
                DB.Execute();
                ConnectionPool.ConnectionPool.Close(ConsoleConnection);
            }
        }
        #endregion
        #region 设置外卖送达状态
        private void SetDeliveryed(bool FlagDeliveryed, string FailureReasons)
        {
            // Type 0 has no delivery record. Every caller passes true and an empty reason.
            if (_OrderType == 0)
                return;
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            SqlConnection ConsoleConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (ConsoleConnection != null)
            {
                SqlServer DB = new SqlServer();
                DB.Connection = ConsoleConnection;
                DB.CmdText = "[spSetDeliveryed]";
                DB.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                DB.Param("@FlagDeliveryed", FlagDeliveryed);
                DB.Param("@FailureReasons", FailureReasons,500);
                DB.Execute();
                ConnectionPool.ConnectionPool.Close(ConsoleConnection);
            }
        }
        #endregion 设置外卖送达状态

        /// <summary>
        /// 如果订单中没有任何商品则删除订单，IC中的OrderNo
        /// </summary>
        /// <param name="SalesOrderID"></param>
        private void DeleteSalesOrder(string SalesOrderID)
        {
            // Marks the order's DeliveryDetail rows deleted on the console terminal; type 0 is
            // skipped.
            if (_OrderType == 0)
                return;
            if (App.ConsoleTerminal == null || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }

            SqlConnection ConsoleConnection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCashInCashOut.ShowData");
            if (ConsoleConnection != null)
            {
                SqlServer DB = new SqlServer();
                DB.Connection = ConsoleConnection;
                // Only rows not yet flagged change, so a second run changes nothing.
                DB.CmdText = "Update dbo.[DeliveryDetail] set [FlagBeDeleted]=1 Where SalesOrderID=@SalesOrderID and [FlagBeDeleted] =0 ";
                DB.Param("@SalesOrderID", SalesOrderID, 50);
                DB.Execute();
                ConnectionPool.ConnectionPool.Close(ConsoleConnection);
            }
        }


        private void btnRefound_Click(object sender, EventArgs e)
        {
            // Opens the recent-orders list with the loaded order, which may be null.
            BELVANIA.Other.FrmCheckOutList ckl = new BELVANIA.Other.FrmCheckOutList(CurrentSalesOrder);
            ckl.DefaultType = 1;
            ckl.BeExists = false;
            ckl.ShowDialog();
            // Backdating by a day makes the next tick, within a second, refresh the tiles.
            updateTime = DateTime.Now.AddDays(-1);

        }

        private void btnIgnoredCalls_Click(object sender, EventArgs e)
        {
            // The picked customer becomes the delivery customer, which NewSalesOrder attaches to
            // the new ticket.
            frmPhoneIgnore phone = new frmPhoneIgnore();
            if (phone.ShowDialog() == DialogResult.OK) {
                App.CurrentDeliveryCustomer = phone.GetCustomer;
                NewSalesOrder();
                GetTakeOuts();
                ShowOrder();
                SetPage();
                CurrentTOM = null;
                CurrentSalesOrder = null;
                CurrentOrder = null;
                timer.Start();
            }
            
            
        }
        #endregion
        #endregion
        #endregion
    }
}
