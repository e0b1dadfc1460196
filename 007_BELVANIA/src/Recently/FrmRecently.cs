/*
 * Shows a paged grid of order cards for the orders that GetBringBackOrderIDS returns for the local
 * terminal, and reopens an order that is picked from the grid or typed in, with a clock label
 * updated once a second. The constructor reads the grid shape and menu position from
 * configuration. Load must then run ShowPanl before ShowPage, and GetOrders before ShowOrder and
 * SetPage, because each step uses controls or data the step before it created. Clicking a card
 * copies its order and table into the two text boxes, and btnBringBack_Click looks the order up by
 * that short number, reopens it, then reloads the grid. CurrentPage picks which slice of OrderIDS
 * fills the cards, while NextPage is the page number on the first page button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Reservation.Business;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;

namespace BELVANIA.Recently
{
    /// <summary>
    /// Borderless, maximized form whose card grid and page buttons are built in code at load time
    /// rather than in InitializeComponent.
    /// </summary>
    public class FrmRecently : Form
    {
        /// <summary>
        /// Owning form; supplies the manager user for the reopen and is asked to stop and restart
        /// its background process around each reopen call.
        /// </summary>
        private frmValnoLor Obj;

        /// <summary>
        /// Drives the clock in lblTime; started in the constructor, so it ticks even before Load
        /// runs.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// One panel per grid row; length is HowManyPanel.
        /// </summary>
        System.Windows.Forms.Panel[] Panels;
        /// <summary>
        /// Header label of each card, indexed the same way as Bills: row * HowManyBill + column.
        /// </summary>
        System.Windows.Forms.Label[] Ticket;
        /// <summary>
        /// Read-only multiline boxes holding each card's order text; Tag holds "tableId,orderId"
        /// for a filled card and null for an empty one.
        /// </summary>
        System.Windows.Forms.TextBox[] Bills;
        /// <summary>
        /// Numbered page buttons created by ShowPage; their count depends on the space left in
        /// pnlMenu, not on the number of orders.
        /// </summary>
        System.Windows.Forms.Button[] Pages;

        /// <summary>
        /// The card box currently highlighted in dark blue, so the next click can restore its
        /// colors.
        /// </summary>
        private TextBox CurrentOrder;

        /// <summary>
        /// Number of grid rows; default 3, overridden by the TakeOutOrderRow setting.
        /// </summary>
        private int HowManyPanel = 3;
        /// <summary>
        /// Cards per row; default 5, overridden by TakeOutOrderList. Cards per page is this times
        /// HowManyPanel.
        /// </summary>
        private int HowManyBill = 5;

        /// <summary>
        /// 1-based page whose orders are shown; ShowOrder turns it into an index into OrderIDS.
        /// </summary>
        private int CurrentPage = 1;
        /// <summary>
        /// Page number carried by the first page button; moved by btnFore and btnNext in steps of
        /// Pages.Length.
        /// </summary>
        private int NextPage = 1;

        /// <summary>
        /// Where the menu strip goes: "Top", "Bottom", "Left" or "Right", matched
        /// case-insensitively; any other value lays out like Top.
        /// </summary>
        private string TakeOutMenuPosition = "Top";

        /// <summary>
        /// Order ids listed on the cards, replaced as a whole by GetOrders.
        /// </summary>
        private List<string> OrderIDS = new List<string>();
        /// <summary>
        /// Enabled tables keyed by Id; an order whose table is missing here is left off the grid by
        /// ShowOrder.
        /// </summary>
        private Dictionary<int, Table> TableIDs = new Dictionary<int, Table>();
        private Panel pnlMenu;
        private Button btnNext;
        private Button btnFore;
        private Button btnClose;
        private Button btnBringBack;
        private Label lblTime;

        /// <summary>
        /// Set while Page_Click runs so a second click arriving during the reload is ignored.
        /// </summary>
        private bool isClickPage = false;
        #region Constructor
        public FrmRecently(frmValnoLor obj)
        {
            Obj = obj;
            InitializeComponent();
            BELVANIA.Language.Set(this);

            // These settings must be read before the arrays below are sized, since every later
            // index depends on them.
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

            // Arrays are only allocated here; ShowPanl fills them with controls.
            this.Panels = new System.Windows.Forms.Panel[HowManyPanel];
            this.Bills = new System.Windows.Forms.TextBox[HowManyBill * HowManyPanel];
            this.Ticket = new System.Windows.Forms.Label[HowManyBill * HowManyPanel];

            // 1000 ms keeps the seconds field of the clock current.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
        }
        #endregion

        private void FrmRecently_Load(object sender, EventArgs e)
        {
            btnBringBack.Enabled = false;
            txtOrderID.Focus();

            // Dictionary.Add throws if two enabled tables share an Id.
            List<Table> ts = new Table().GetAll("FlagEnabled=1");
            foreach (Table tab in ts)
            {
                TableIDs.Add(tab.Id, tab);
            }
            // ShowPanl must come first: for Left/Right it moves btnFore and btnNext, and ShowPage
            // places the page buttons between them.
            ShowPanl();
            ShowPage();
            // Orders are fetched only after the grid exists, because ShowOrder writes into Bills
            // and Ticket.
            GetOrders();
            ShowOrder();
            SetPage();
            txtOrderID.Focus();
        }
        #region ShowPage

        /// <summary>
        /// Carves the client area not used by the menu into HowManyPanel rows of HowManyBill cards.
        /// Example: areah 450 with 3 rows gives h = 150, so each text box is 150 - 30 = 120 high;
        /// areaw 716 with 5 cards gives w = 143, and integer division drops the remainder.
        /// </summary>
        private void ShowPanl()
        {
            int areaw = 0;
            int areah = 0;
            // Height of each card's header label; the text box starts directly below it.
            int headerh = 30;
            // Left and top offset of the first row; Left and Top layouts move them past the clock
            // or the menu.
            int l = 10;  
            int t = 10;
            switch (TakeOutMenuPosition.ToUpper()) 
            {
                case "TOP":
                    {
                        areaw = this.Width - 20;
                        areah = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                        t += pnlMenu.Top + pnlMenu.Height;
                        break;
                    }
                // The menu moves to the bottom edge, so rows start at the default top of 10; areah
                // still uses pnlMenu.Top as it was before the move.
                case "BOTTOM":
                    {
                        areaw = this.Width - 20;
                        areah = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                        int bottom = this.Height - pnlMenu.Height - 5;
                        pnlMenu.Location = new Point(10, bottom);
                        lblTime.Location = new Point(this.Width - lblTime.Width, bottom);
                        break;
                    }
                case "LEFT":
                    {
                        // The clock column is removed from the width, and rows start to its right.
                        areaw = this.Width - lblTime.Width- 20;
                        areah = this.Height - 30;
                        l = lblTime.Left + lblTime.Width;
                        LeftRight();
                        break;
                    }
                case "RIGHT":
                    {
                        areaw = this.Width - lblTime.Width - 20;
                        areah = this.Height - 30;
                        // The clock moves to the right edge first, so LeftRight places the menu
                        // column under it there.
                        lblTime.Left = this.Width - lblTime.Width;
                        LeftRight();
                        break;
                    }
                default:
                    {
                        areaw = this.Width - 20;
                        areah = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                        t += pnlMenu.Top + pnlMenu.Height;
                        break;
                    }
            }
            int h = areah / HowManyPanel;
            int w = areaw / HowManyBill;
            int ch = h - headerh;

            int bc = 0;
            for (int r = 0; r < HowManyPanel; r++)
            {
                Panels[r] = new System.Windows.Forms.Panel();
                Panels[r].Location = new System.Drawing.Point(l, t);
                Panels[r].Size = new System.Drawing.Size(areaw, h);
                // Rows are stacked with a 5-pixel gap.
                t += h + 5;
                int c = 0;
                int lx = 0;
                // Post-increment runs the body exactly HowManyBill times, while bc carries on
                // across rows, so each row uses the next HowManyBill slots of Bills and Ticket.
                while(c++<HowManyBill)
                {
                    Ticket[bc] = new System.Windows.Forms.Label();
                    // One pixel inset on each side (width w - 2) keeps adjacent headers from
                    // touching.
                    Ticket[bc].Location = new System.Drawing.Point(lx + 1, 0);
                    Ticket[bc].Size = new System.Drawing.Size(w-2, headerh);
                    Ticket[bc].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[bc].Font = new Font(this.Font.FontFamily, 18, System.Drawing.FontStyle.Bold);
                    Panels[r].Controls.Add(Ticket[bc]);

                    Bills[bc] = new System.Windows.Forms.TextBox();
                    Bills[bc].Location = new System.Drawing.Point(lx, headerh);
                    Bills[bc].Size = new System.Drawing.Size(w, ch);
                    Bills[bc].Font = new Font(this.Font.FontFamily, 12);
                    Bills[bc].Multiline = true;
                    // Click selects the card for reopening; the double-click handler does nothing.
                    Bills[bc].Click += new System.EventHandler(this.Bill_Click);
                    Bills[bc].DoubleClick += new EventHandler(this.Bill_DoubleClick);
                    Bills[bc].ScrollBars = System.Windows.Forms.ScrollBars.None;
                    Bills[bc].ReadOnly = true;
                    Panels[r].Controls.Add(Bills[bc]);
                    lx += w;
                    bc++;
                }
            }
            this.Controls.AddRange(Panels);
        } 

        /// <summary>
        /// Creates as many page buttons as fit between btnFore and btnNext, then moves btnNext to
        /// just after the last one. Vertical example: btnFore at top 2, 46 high, gives y = 49; with
        /// btnNext.Top 400, (400 - 49 - 30) / 47 = 6, minus 1 leaves 5 buttons.
        /// </summary>
        private void ShowPage()
        {
            if (this.TakeOutMenuPosition.ToUpper() == "LEFT" || this.TakeOutMenuPosition.ToUpper() == "RIGHT")
            {
                int l = 1;
                int x = this.btnNext.Left;
                int y = this.btnFore.Top + btnFore.Height + l;
                int buttonHeigth = this.btnNext.Top - y - 30;

                // Each button takes 46 pixels plus a 1-pixel gap; one slot is held back.
                int maxCount = buttonHeigth / (46 + l) - 1;
                this.Pages = new System.Windows.Forms.Button[maxCount];
                for (int i = 0; i < maxCount; i++)
                {
                    this.Pages[i] = new System.Windows.Forms.Button();
                    this.Pages[i].Text = (i + 1).ToString();
                    this.Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    this.Pages[i].Size = new System.Drawing.Size(50, 46);
                    this.Pages[i].Location = new System.Drawing.Point(x, y);
                    this.Pages[i].Click += new System.EventHandler(this.Page_Click);
                    y += 46 + l;
                }
                this.pnlMenu.Controls.AddRange(Pages);
                this.btnNext.Location = new System.Drawing.Point(x, y);
            }
            else
            {
                int l = 1;
                // Starts just right of btnFore, which sits at x 1 and is 50 wide.
                int x = 52;
                int y = this.btnNext.Top;
                int x1 = this.btnNext.Left;
                // Example: btnNext.Left 400 gives 400 / 51 = 7, minus 1 = 6 buttons. If the result
                // is 0, Pages is empty and SetPage returns at once.
                int maxCount = x1 / (50 + l) - 1;
                this.Pages = new System.Windows.Forms.Button[maxCount];
                for (int i = 0; i < maxCount; i++)
                {
                    this.Pages[i] = new System.Windows.Forms.Button();
                    this.Pages[i].Text = (i + 1).ToString();
                    this.Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    this.Pages[i].Size = new System.Drawing.Size(50, 46);
                    this.Pages[i].Location = new System.Drawing.Point(x, y);
                    this.Pages[i].Click += new System.EventHandler(this.Page_Click);
                    x += 50 + l;
                }
                this.pnlMenu.Controls.AddRange(Pages);
                btnNext.Location = new System.Drawing.Point(x, y);
            }
        }

        /// <summary>
        /// Renumbers the page buttons from NextPage and colors them by what they hold. Example with
        /// 15 cards per page: 23 orders give s = 1.53, maxPage 1 and lastPage 2, so page 1 is red,
        /// page 2 yellow and page 3 on green. With 30 orders, s = 2 and page 2 is red, because the
        /// full-page test comes before the last-page test.
        /// </summary>
        private void SetPage()
        {
            if (this.Pages == null || this.Pages.Length == 0)
            {
                return;
            }
            double s = Convert.ToDouble(this.OrderIDS.Count) / Bills.Length;
            int lastPage = Convert.ToInt32(Math.Ceiling(s));
            int maxPage = Convert.ToInt32(Math.Floor(s));
            for (int i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (this.NextPage + i).ToString();
                // The current page is pink even if it is full or beyond the last page.
                if (this.NextPage + i == this.CurrentPage)
                {
                    Pages[i].BackColor = System.Drawing.Color.HotPink;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((this.NextPage + i) <= maxPage)
                {
                    Pages[i].BackColor = System.Drawing.Color.Red;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((this.NextPage + i) == lastPage)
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

            // Enabled once the current page lies past the first window of buttons, e.g.
            // CurrentPage 7 with 6 buttons.
            this.btnFore.Enabled = CurrentPage > Pages.Length;
            // Enabled only if a page exists after this window. Example: NextPage 1 with 6 buttons
            // and lastPage 7 gives 7 <= 7.
            this.btnNext.Enabled = this.NextPage + Pages.Length <= lastPage;
        }

        /// <summary>
        /// For Left/Right layouts, turns pnlMenu into a column under the clock, as wide as the
        /// clock and reaching the form bottom. It stacks Close, Reopen and btnNext upward from 30
        /// pixels above the panel bottom, and puts btnFore at the top, all centered.
        /// </summary>
        private void LeftRight()
        {
            int ctl = lblTime.Top + lblTime.Height;
            int x = (lblTime.Width - btnBringBack.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - ctl);
            pnlMenu.Location = new Point(lblTime.Left, ctl);

            // Vertical step per button: button height plus a 2-pixel gap.
            int th = this.btnClose.Height + 2;
            int yy = pnlMenu.Height - th - 30;

            this.btnClose.Location = new Point(x, yy);
            yy -= th;
            this.btnBringBack.Location = new Point(x, yy);
            yy -= th;
            x = (lblTime.Width - btnFore.Width) / 2;
            this.btnNext.Location = new Point(x, yy);
            this.btnFore.Location = new Point(x, 2);
        }

        /// <summary>
        /// Fills the cards from the OrderIDS slice for CurrentPage, then blanks the cards that are
        /// left. Example: page 2 with 15 cards and 23 orders reads indexes 15 to 22, fills up to 8
        /// cards and clears the rest. r counts filled cards and moves on only when an order is
        /// shown.
        /// </summary>
        private void ShowOrder()
        {
            string tablename = Language.Get("TableNumberName", "Table#:");
            int bt = 12;
            int r = 0;
            // First order index for the page: (page - 1) * cards per page.
            int l = (CurrentPage - 1) * this.HowManyPanel * HowManyBill;
            int a = l + Bills.Length;
            // Clamps the end so the last page does not read past OrderIDS.
            if (a > OrderIDS.Count)
            {
                a = OrderIDS.Count;
            }
            while (l < a)
            {
                string cashierName;
                SalesOrder so = null;
                try
                {
                    so = new SalesOrder().GetSalesOrderAndDetailsByID(
                        App.ConsoleTerminal.TerminalNumber, OrderIDS[l]);
                    // l moves forward before the null check, so a missing order is skipped without
                    // a card.
                    l++;
                    if (so == null) continue;//订单不存在
                    if (so.Cashier == null)
                    {
                        cashierName = string.Format(Language.Get("CannotGetTheUserById", "Cannot get the user by id<{0}>"), so.CashierID);
                    }
                    else
                    {
                        cashierName = so.Cashier.FullName;
                    }
                }
                catch
                {
                    Bills[r].Text = Language.Get("GetTheOrderError", "Get the order error...");
                    // l must still move forward here, or the loop would retry the same id forever.
                    l++;
                    continue;
                }

                // Any failure in this block, including a TableID missing from TableIDs, is
                // swallowed; the order gets no card and r stays put.
                try
                {
                    StringBuilder sb = new StringBuilder();
                    Ticket[r].Text = tablename + TableIDs[so.TableID].Name;
                    sb.AppendLine(Language.Get("Order", "Order#") + ": " + so.ShortID);
                    if (so.Cashier != null) sb.AppendLine(Language.Get("Server", "Server") + ": " + so.Cashier.FullName);

                    TimeSpan ts = DateTime.Now.Subtract(so.OrderEndDateTime);
                    int tt = Convert.ToInt32(ts.TotalMinutes);

                    sb.AppendLine(Language.Get("StartTime", "StartTime") + ": " + so.OrderStartDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("EndTime", "EndTime") + ": " + so.OrderEndDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("Total", "Total") + ": " + so.TotalAmount.ToString("0.00"));
                    sb.AppendLine();
                    for (int i = 0; i < so.Items.Count; i++)
                    {
                        // Quantity is padded to 3 characters so product names line up.
                        sb.AppendLine(so.Items[i].QuantityForShow.PadRight(3) + so.Items[i].ProductName);
                    }
                    Bills[r].Text = sb.ToString();
                    // Stored as "tableId,orderId"; Bill_Click splits it on the comma.
                    Bills[r].Tag = TableIDs[so.TableID].Id.ToString() + "," + so.Id;
                    r++;
                }
                catch
                {
                }
            }
            // Remaining cards lose text, colors and Tag, so clicking one disables reopening.
            while (r < Bills.Length)
            {
                Ticket[r].Text = string.Empty;
                Bills[r].BackColor = System.Drawing.Color.White;
                Bills[r].ForeColor = System.Drawing.Color.Black;
                Bills[r].Text = string.Empty;
                Bills[r].Tag = null;
                r++;
            }
        }
        #endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            // Format "h:mm ss tt", e.g. 3:07 09 PM.
            lblTime.Text = DateTime.Now.ToString("h:mm ss tt");
        }

        #region Events

        /// <summary>
        /// Shows the page whose number is on the clicked button. Errors are swallowed, and the
        /// guard flag is reset afterward.
        /// </summary>
        private void Page_Click(object sender, EventArgs e)
        {
            if (isClickPage)
                return;
            this.isClickPage = true;
            try
            {
                CurrentPage = Convert.ToInt32(((Button)sender).Text);
                ShowOrder();
                SetPage();
                // Drops the selection reference, so the next click does not recolor a box from the
                // old page.
                this.CurrentOrder = null;
            }
            catch
            { }
            this.isClickPage = false;
        }

        /// <summary>
        /// Bill Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bill_Click(object sender, EventArgs e)
        {
            // Restores the colors of the previously selected card before highlighting the new one.
            if (CurrentOrder != null)
            {
                CurrentOrder.BackColor = System.Drawing.Color.White;
                CurrentOrder.ForeColor = System.Drawing.Color.Black;
            }
            this.CurrentOrder = (TextBox)sender;
            CurrentOrder.BackColor = System.Drawing.Color.DarkBlue;
            CurrentOrder.ForeColor = System.Drawing.Color.White;

            if (CurrentOrder.Tag != null)
            {
                btnBringBack.Enabled = true;
                string s = Convert.ToString(CurrentOrder.Tag);
                string[] ss = s.Split(',');
                // Shows characters 8 to 14 of the stored order id; ids shorter than 15 characters
                // throw here.
                this.txtOrderID.Text = ss[1].Substring(8, 7);
                this.txtOrderID.Tag = ss[1];
                // Linear search for the table whose Id matches the first Tag field; if none
                // matches, the table box keeps its old text.
                foreach (Table tab in TableIDs.Values)
                {
                    if (tab.Id == Convert.ToInt32(ss[0]))
                    {
                        this.txtTableID.Text = tab.Name;
                        this.txtTableID.Tag = tab.Id;
                        break;
                    }
                }
                // Set after the text boxes are written, because their TextChanged handlers reset
                // isSelect to false.
                this.isSelect = true;
            }
            else
            {
                this.txtOrderID.Text = string.Empty;
                this.txtTableID.Text = string.Empty;
                // Set after clearing the boxes, since their TextChanged handlers would enable the
                // button again.
                btnBringBack.Enabled = false;
                this.isSelect = false;
            }
        }

        /// <summary>
        /// Bill DoubleBlick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bill_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        /// <summary>
        /// True when the boxes were filled by a card click, false after any change to their text.
        /// </summary>
        private bool isSelect = true;
        /// <summary>
        /// Any edit, typed or set in code, enables reopening with whatever is in the box.
        /// </summary>
        private void txtOrderID_TextChanged(object sender, EventArgs e)
        {
            this.isSelect = false;
            this.btnBringBack.Enabled = true;
        }

        private void txtTableID_TextChanged(object sender, EventArgs e)
        {
            this.isSelect = false;
            this.btnBringBack.Enabled = true;
        }
        //返回
        private void btnBringBack_Click(object sender, EventArgs e)
        {
            // Every step below queries through the console terminal, so nothing is tried without a
            // connection to it.
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            // A manager user on the owner form takes precedence over the logged-in user for the
            // reopen and the audit log.
            int userid = Obj.ManageUser != null ? Obj.ManageUser.Id : App.CurrentUser.Id;
            string shortID = this.txtOrderID.Text.Trim();
            string tableName = this.txtTableID.Text.Trim();
            // 得到 SalesOrder
            SalesOrder so = new SalesOrder().GetByShortID(shortID, App.ConsoleTerminal.TerminalNumber);
            if (so == null)
            {
                App.POSError(Language.Get("OrderIsIncorrect", "Order # is incorrect."));
                this.txtOrderID.Focus();
                return;
            }
            // Booking and take-out orders are reopened directly, with no table check and no grid
            // reload. Success is reported only when the call returns 1.
            if (so.OrderDispatchType == SalesOrderDispatchType.Booking ||
                so.OrderDispatchType == SalesOrderDispatchType.TakeOut)
            {
                // The owner's background process is stopped for the reopen and restarted
                // afterward.
                Obj.StopBackgroundProcess("btnBringBack_Click");
                if (Order.ReOpenCheckTakeOutOrder(userid, so) == 1)
                {
                    App.POSInfo(Language.Get("OrderReopenCheckSuccessfully", "Order reopen check successfully."));
                }
                Obj.StartBackgroundProcess();
                return;
            }
            //的到Table ID
            Table tbl = new Table().Get(so.TableID);
            // The table name typed or filled in must match the order's table, ignoring case.
            if (tbl == null || !tbl.Name.Equals(tableName, StringComparison.CurrentCultureIgnoreCase))
            {
                App.POSError(Language.Get("TableIsIncorrect", "Table # is incorrect."));
                txtTableID.Focus();
                return;
            }
            string soId = so.Id;
            // Outcome: 0 if no terminal returned the order, 1 if it was reopened, -1 if the reopen
            // was refused.
            int flag = 0;
            List<string> terminals = App.POS.GetTerminalNumbers(4);
            // Only the first terminal that returns the order is used; the loop breaks after trying
            // it.
            foreach (string terminal in terminals)
            {
                so = new SalesOrder().GetSalesOrderAndDetailsByID(terminal, soId);
                if (so != null)
                {
                    so.DataTerminal = terminal;
                    so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                    so.TerminalNumber = App.LocalTerminal.TerminalNumber;
                    UsedTable ust = new UsedTable(tbl.Id, TableStaus.Occupied, terminal, so.Id);
                    ust.FlagPrinted = false;
                    Obj.StopBackgroundProcess("btnBringBack_Click");
                    // The first reopen runs with the order's server value. Only if it succeeds is
                    // the table saved as occupied, and the reopen repeated with the console
                    // terminal number.
                    bool flag2 = so.ReOpenCheck(userid, so.Id, so.Server);
                    if (flag2)
                    {
                        App.CurrentHandleSalesOrder = so;
                        App.AppPos.SaveTableStatus(ust);
                        so.ReOpenCheck(userid, so.Id, App.ConsoleTerminal.TerminalNumber);
                        flag = 1;
                        bool hasGiftCard = false;
                        foreach (Settlement settlement in so.Settlements)
                        {
                            if (settlement.Type == SettlementTypeEnum.GiftCard && settlement.GiftCardID > 0)
                            {
                                hasGiftCard =true;
                            }
                        }
                    }
                    else
                    {
                        flag = -1;
                        // Cleared so the switch below does not use a refused order.
                        so = null;
                    }
                    Obj.StartBackgroundProcess();
                    break;
                }
            }
            switch (flag)
            {
                case -1:
                    App.POSError(string.Format(Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."), tableName, shortID));
                    break;
                case 0:
                    // Only the short id ({1}) appears in this message; tableName fills the unused
                    // {0}.
                    App.POSError(string.Format(Language.Get("CannotConnectToTheOrderTerminalOrderCannotBeBroughtBack", "Cannot connect to the order terminal, Order {1} cannot be brought back."), tableName, shortID));
                    break;
                case 1:
                    // On success the audit dialog runs modally, then the list is fetched again and
                    // the current page redrawn, so the reopened order's status is reflected.
                    BELVANIA.AuditLog.AuditLog log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ReopenCheck, userid, so.ShortID, so.Id, Guid.Empty, so.TotalAmount);
                    log.ShowDialog();
                    log.Dispose();
                    GetOrders();
                    ShowOrder();
                    SetPage();
                    break;
            }
        }

        private void GetOrders()
        {
            // Orders come from the local terminal, while ShowOrder loads each one through the
            // console terminal.
            this.OrderIDS = new SalesOrder().GetBringBackOrderIDS(App.LocalTerminal.TerminalNumber);
        }


        /// <summary>
        /// Moves the button window back one full window, not below page 1, and shows its first
        /// page. Example: NextPage 7 with 6 buttons gives 1.
        /// </summary>
        private void btnFore_Click(object sender, EventArgs e)
        {
            NextPage -= Pages.Length;
            if (NextPage < 1)
                NextPage = 1;

            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Moves forward one full window and shows its first page. Example: 1 + 6 = 7. SetPage
            // disables btnNext when no such page exists.
            NextPage += Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
        }

        /// <summary>
        /// Holds designer components so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox txtTableID;
        private TextBox txtOrderID;
        private Label label2;
        private Label label1;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including those built in ShowPanl and
            // ShowPage.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
		{
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.txtTableID = new System.Windows.Forms.TextBox();
            this.txtOrderID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnBringBack = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMenu.Controls.Add(this.txtTableID);
            this.pnlMenu.Controls.Add(this.txtOrderID);
            this.pnlMenu.Controls.Add(this.label2);
            this.pnlMenu.Controls.Add(this.label1);
            this.pnlMenu.Controls.Add(this.btnNext);
            this.pnlMenu.Controls.Add(this.btnFore);
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnBringBack);
            this.pnlMenu.Location = new System.Drawing.Point(108, 12);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(622, 55);
            this.pnlMenu.TabIndex = 14;
            // 
            // txtTableID
            // 
            this.txtTableID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTableID.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTableID.Location = new System.Drawing.Point(334, 11);
            this.txtTableID.Name = "txtTableID";
            this.txtTableID.Size = new System.Drawing.Size(46, 29);
            this.txtTableID.TabIndex = 24;
            this.txtTableID.TextChanged += new System.EventHandler(this.txtTableID_TextChanged);
            // 
            // txtOrderID
            // 
            this.txtOrderID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderID.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderID.Location = new System.Drawing.Point(183, 10);
            this.txtOrderID.Name = "txtOrderID";
            this.txtOrderID.Size = new System.Drawing.Size(84, 29);
            this.txtOrderID.TabIndex = 23;
            this.txtOrderID.TextChanged += new System.EventHandler(this.txtOrderID_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(270, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 22;
            this.label2.Text = "Table #:";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(121, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 21;
            this.label1.Text = "Order #:";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(51, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 46);
            this.btnNext.TabIndex = 20;
            this.btnNext.Text = ">>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFore
            // 
            this.btnFore.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFore.Location = new System.Drawing.Point(1, 5);
            this.btnFore.Name = "btnFore";
            this.btnFore.Size = new System.Drawing.Size(50, 46);
            this.btnFore.TabIndex = 19;
            this.btnFore.Text = "<<";
            this.btnFore.UseVisualStyleBackColor = true;
            this.btnFore.Click += new System.EventHandler(this.btnFore_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(507, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 46);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBringBack
            // 
            this.btnBringBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBringBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBringBack.Location = new System.Drawing.Point(389, 3);
            this.btnBringBack.Name = "btnBringBack";
            this.btnBringBack.Size = new System.Drawing.Size(112, 46);
            this.btnBringBack.TabIndex = 14;
            this.btnBringBack.Text = "ReOpen Check";
            this.btnBringBack.UseVisualStyleBackColor = true;
            this.btnBringBack.Click += new System.EventHandler(this.btnBringBack_Click);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(5, 13);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(99, 45);
            this.lblTime.TabIndex = 15;
            this.lblTime.Text = "12:30 50 PM";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmRecently
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 543);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRecently";
            this.ShowInTaskbar = false;
            this.Text = "Recently";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmRecently_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
