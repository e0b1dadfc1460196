using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using System.Threading;
using BELVANIA.POS;
using System.Linq;
using BELVANIA.Forms;

namespace BELVANIA.ValnoLor
{
    public class FrmMultipleOrder : Form
    {
        /// <summary>
        /// One panel per grid row, created in ShowPanl and added to the form.
        /// </summary>
        private Panel[] Panels = null;
        /// <summary>
        /// Header label above each bill box, with the same index as Bills; it shows the table
        /// prefix plus the seat character of the order.
        /// </summary>
        private Label[] Ticket = null;
        /// <summary>
        /// One box per grid slot, indexed row by row: slot = row * HowManyBill + column, so 2 rows
        /// of 5 give indexes 0 to 9. Tag holds the SalesOrder shown, or null when the slot is
        /// empty.
        /// </summary>
        private TextBox[] Bills = null;
        /// <summary>
        /// Page-number buttons built by ShowPage; while it is null or empty, SetPage returns at
        /// once.
        /// </summary>
        private Button[] Pages = null;
        private Panel pnlMenu;
        private Button btnSplitBill;
        private Button btnOrder;
        private Button btnClose;
        private Button btnCheckout;
        private Button btnPrint;
        private Button btnNext;
        private Button btnFore;
        private Label lblTime;

        /// <summary>
        /// Order of the selected bill, set by GetOrder and cleared after most actions; order()
        /// passes it by ref to ShowPOS, which may replace it.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Floor plan form that opened this one; used for printing, the manage user's Id and its
        /// ExitFloorPlanStayDateTime value.
        /// </summary>
        frmValnoLor Obj = null;
        /// <summary>
        /// Usage record of this table, holding the list of its order IDs; RefreshOrders replaces
        /// this reference with the stored copy on each pass.
        /// </summary>
        UsedTable _CurUsedTable = null;

        /// <summary>
        /// Only written by IsAllCheckout, when every shown order is done.
        /// </summary>
        int statusid = (int)TableStaus.Seated;
        /// <summary>
        /// Orders of this table from the last finished GetOrders or RefreshOrders pass;
        /// BandOrderToTextBox reads it, and RefreshOrders swaps in a new list instead of changing
        /// this one.
        /// </summary>
        List<SalesOrder> CurrentOrders = new List<SalesOrder>();

        /// <summary>
        /// Grid rows; the constructor overrides this default from MultipleOrderRowCount.
        /// </summary>
        int HowManyPanel = 1;
        /// <summary>
        /// Bills per row; the constructor overrides this default from MultipleOrderColCount. Rows
        /// times this is the number of bills per page.
        /// </summary>
        int HowManyBill = 5;
        /// <summary>
        /// One-based page of orders being shown; BandOrderToTextBox sets it back to 1 when the page
        /// starts past the last order.
        /// </summary>
        int CurrentPage = 1;
        /// <summary>
        /// First page number shown on the page buttons in SetPage.
        /// </summary>
        int NextPage = 1;

        /// <summary>
        /// Box selected by the last bill click, or null; merge mode and GetOrder work from it.
        /// </summary>
        TextBox CurrentBill = null;
        /// <summary>
        /// Colours the selected box had before it was highlighted; checkout and splitbill reset
        /// them to white and black.
        /// </summary>
        Color bg = Color.Empty;
        Color fg = Color.Empty;

        /// <summary>
        /// Read case-insensitively as TOP, BOTTOM, LEFT or RIGHT; any other value is laid out as
        /// TOP.
        /// </summary>
        string TakeOutMenuPosition = "Top";

        /// <summary>
        /// Seconds without user action before timer_Tick closes the form; 15 unless configured, and
        /// 0 or less turns the auto exit off.
        /// </summary>
        double AutoExitMultipleOrder = AppConfiguration.GetValue("AutoExitMultipleOrderInterval", 15);
        /// <summary>
        /// Reset after each user action; timer_Tick measures the idle time from it.
        /// </summary>
        DateTime ActionLastTime = DateTime.Now;
        Thread th = null;

        /// <summary>
        /// Incremented after each finished RefreshOrders pass and wrapped to 0 at long.MaxValue.
        /// </summary>
        long GetCount = 0;
        /// <summary>
        /// GetCount value the timer last bound; a difference means a pass has finished since then.
        /// </summary>
        long CheckCount = 0;

        /// <summary>
        /// Merge button; a red back colour marks merge mode, which Bill_Click tests.
        /// </summary>
        private Button btnMegre;
        /// <summary>
        /// In single-click mode, the armed action button, marked with red text; its Tag (Print,
        /// Order, CheckOut or SplitBill) picks what the next bill click does.
        /// </summary>
        Button CurrentButton = null;

        /// <summary>
        /// True while a RefreshOrders pass runs; CheckGetIng waits on it.
        /// </summary>
        bool isgeting = false;
        /// <summary>
        /// Guards the test-and-set of isgeting so two passes cannot both start.
        /// </summary>
        object getLock = new object();

        /// <summary>
        /// InitializeComponent must run before Language.Set and before lblTime is used; the arrays
        /// are sized only after the grid size is read from the configuration, and ShowPanl fills
        /// them on load. App.CurrentTable must be set before this form is built.
        /// </summary>
        public FrmMultipleOrder(frmValnoLor obj, UsedTable CurUsedTable, SalesOrder _CurrentSalesOrder)
        {
            this.CurrentSalesOrder = _CurrentSalesOrder;
            this.Obj = obj;
            this._CurUsedTable = CurUsedTable;

            InitializeComponent();

            Language.Set(this);

            // This text is the table prefix that BandOrderToTextBox also puts in every ticket
            // label.
            lblTime.Text = Language.Get("TableNumberName", "Table#:") + App.CurrentTable.Name;

            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            HowManyPanel = AppConfiguration.GetValue("MultipleOrderRowCount", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("MultipleOrderColCount", HowManyBill);

            // For example, 2 rows of 5 columns give 2 panels, 10 bills and 10 tickets.
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
        }

        /// <summary>
        /// ShowPanl must run before BandOrderToTextBox, because the binding indexes the Bills and
        /// Ticket arrays that ShowPanl fills.
        /// </summary>
        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            // Set to -1 while this form is open; IsAllCheckout puts back App.ExitFloorPlanTime
            // when the form is left.
            Obj.ExitFloorPlanStayDateTime = -1;
            ShowPanl();
            GetOrders();
            BandOrderToTextBox();
            // In single-click mode the action buttons only arm an action, so they are enabled by
            // permission with no bill selected; otherwise they stay off until GetOrder enables
            // them for a selected order.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode",false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
            }
            else
            { 
               btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
            }
            btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
            ActionLastTime = DateTime.Now;
        }

        /// <summary>
        /// Sets the table status from the orders on the page shown: CheckOut when none is open,
        /// Printed when an open one is pre-checked or carries the ",3;" marker, else Seated, and
        /// saves it through App.AppPos.SaveTableStatus. Any exception is swallowed, and the resets
        /// at the end still run.
        /// </summary>
        public void IsAllCheckout()
        {
            try
            {
                bool IsAllCheckOutFlag = true;
                bool IsPrinted = false;
                foreach (var item in Bills)
                {
                    // Slots are filled from the first one on, so the first empty box ends the
                    // orders on the page. With no orders at all the flag stays true and the table
                    // is saved as CheckOut.
                    if (item.Tag == null) break;
                    
                    SalesOrder order = (SalesOrder)item.Tag;
                    // Closed and deleted orders count as done; any other order keeps the table
                    // from CheckOut.
                    if (order.Status != SalesOrderStatus.Closed && !order.FlagBeDeleted)
                    {
                        // IndexOf greater than 0 means the marker is found after the first
                        // character of the status text.
                        if (order.PreChecked || order.CheckoutStatus.IndexOf(",3;") > 0)
                        {
                            IsPrinted = true;
                        }
                        IsAllCheckOutFlag = false;
                    }
                }
                if (IsAllCheckOutFlag)
                {
                    statusid = (int)TableStaus.CheckOut;
                    _CurUsedTable.TableStausID = statusid;
                    App.AppPos.SaveTableStatus(_CurUsedTable);
                }
                else
                {
                    if (IsPrinted)
                    {
                        _CurUsedTable.TableStausID = (int)TableStaus.Printed;
                        _CurUsedTable.FlagPrinted = true;
                        App.AppPos.SaveTableStatus(_CurUsedTable);
                    }
                    else
                    {
                        _CurUsedTable.TableStausID = (int)TableStaus.Seated;
                        _CurUsedTable.FlagPrinted = false;
                        App.AppPos.SaveTableStatus(_CurUsedTable);
                    }
                }
            }
            catch { }
            // Runs after the status save, whatever its outcome; the multiple-order number is
            // cleared for the next table.
            Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            CurrentSalesOrder = null;
            App.MultOrderNumber = 0;
        }

        /// <summary>
        /// Works out the grid area w by h and its origin px, py from the menu position, then splits
        /// it into HowManyPanel rows of height say and HowManyBill columns of width sax; each slot
        /// has a ticket label of height ph (40) over a text box of height say - 40. Example: w 1000
        /// and h 500 with 2 rows and 5 columns give say 250, sax 200 and text boxes 210 high.
        /// </summary>
        private void ShowPanl()
        {
            int w = 0, h = 0, ph = 40, px = 10, py = 10;
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    w = this.Width - 20;
                    // For TOP the grid starts below the menu panel.
                    h = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    py += pnlMenu.Top + pnlMenu.Height;
                    break;
                case "BOTTOM":
                    w = this.Width - 20;
                    h = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    // For BOTTOM the menu panel and label move to the bottom edge, and the grid
                    // keeps its top offset of 10.
                    int bw = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, bw);
                    lblTime.Location = new Point(this.Width - lblTime.Width, bw);
                    break;
                case "LEFT":
                    // For LEFT and RIGHT the grid gives up the width of the label column, and
                    // LeftRight stacks the buttons down that column.
                    w = this.Width - lblTime.Width - 20;
                    h = this.Height - 30;
                    // For LEFT the grid starts right of the label column.
                    px = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                case "RIGHT":
                    w = this.Width - lblTime.Width - 20;
                    h = this.Height - 30;
                    // For RIGHT the label column moves to the right edge and the grid stays at x
                    // 10.
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:
                    w = this.Width - 20;
                    h = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    py += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            // Integer division; the leftover pixels stay empty.
            int say = h / HowManyPanel;
            int sax = w / HowManyBill;

            int tsay = say - ph;

            int a = 0;
            for (int i = 0; i < HowManyPanel; ++i)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(px, py);
                Panels[i].Size = new Size(w, say);

                // Leaves 5 pixels between rows.
                py += say + 5;

                int index = 0, bx = 0;

                // The post-increment test runs the body exactly HowManyBill times.
                while (index++ < HowManyBill)
                {
                    Ticket[a] = new Label();
                    // The label is 1 pixel in and 2 pixels narrower than its box, so labels of
                    // next slots do not touch.
                    Ticket[a].Location = new Point(bx + 1, 0);
                    Ticket[a].Size = new Size(sax - 2, ph);
                    Ticket[a].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[a].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[a]);

                    Bills[a] = new TextBox();
                    Bills[a].Location = new Point(bx, ph);
                    Bills[a].Size = new Size(sax, tsay);

                    Bills[a].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[a].Multiline = true;
                    // A click selects the bill, and a double-click runs its default action.
                    Bills[a].Click += new EventHandler(Bill_Click);
                    Bills[a].DoubleClick += new EventHandler(Bill_DoubleClick);
                    Bills[a].ScrollBars = ScrollBars.None;
                    // Read-only and without scroll bars, so the box only displays the text from
                    // ShowInfo.
                    Bills[a].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[a]);

                    bx += sax;
                    // a runs on across rows, giving the row-by-row index the other methods rely
                    // on.
                    ++a;
                }
            }
            this.Controls.AddRange(Panels);
        }

        /// <summary>
        /// Creates as many page buttons as fit between btnFore and btnNext, then moves btnNext
        /// after the last one. Stacked vertically, each takes 46 pixels plus a 1-pixel gap, so 500
        /// pixels of room give 500 / 47 - 1 = 9 buttons. In a row, each takes 51 pixels from x 52,
        /// so btnNext at x 600 gives 600 / 51 - 1 = 10 buttons, and btnNext moves to 52 + 10 * 51 =
        /// 562.
        /// </summary>
        private void ShowPage()
        {
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":
                    int sa = 1;
                    int bw = 50;
                    int lx = btnNext.Left;
                    int ly = btnFore.Top + btnFore.Height + sa;
                    int ph = btnNext.Top - ly - 30;
                    int pages = ph / (46 + sa) - 1;
                    Pages = new Button[pages];

                    for (int i = 0; i < Pages.Length; ++i)
                    {
                        Pages[i] = new Button();
                        // Starting numbers only; SetPage renumbers them from NextPage.
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(bw, 46);
                        Pages[i].Location = new Point(lx, ly);
                        Pages[i].Click += new EventHandler(Page_Click);
                        ly += 46 + sa;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(lx, ly);
                    break;
                default:
                    int a = 1;
                    int b = 52;

                    int y = btnNext.Top;
                    int x = btnNext.Left;
                    int c = (x) / (50 + a) - 1;
                    Pages = new Button[c];

                    for (int i = 0; i < Pages.Length; ++i)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(b, y);
                        Pages[i].Click += new EventHandler(Page_Click);
                        b += 50 + a;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(b, y);
                    break;
            }
        }

        /// <summary>
        /// Colours the page buttons from the count of order IDs on the table: the current page hot
        /// pink, full pages red, the last partly filled page yellow, and later pages green.
        /// Example: 12 IDs with 10 bills per page give pages 1.2, MaxPage 2 and CHPage 1, so page 1
        /// is red, page 2 yellow and page 3 green unless one of them is current.
        /// </summary>
        private void SetPage()
        {
            if (Pages == null || Pages.Length == 0) return;
            double pages = Convert.ToDouble(_CurUsedTable.SalesOrderIDs.Count) / Bills.Length;
            int MaxPage = Convert.ToInt32(Math.Ceiling(pages));
            int CHPage = Convert.ToInt32(Math.Floor(pages));
            for (int i = 0; i < Pages.Length; ++i)
            {
                // Buttons show NextPage, NextPage + 1 and so on.
                Pages[i].Text = (NextPage + i).ToString();
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = Color.HotPink;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i <= CHPage)
                {
                    Pages[i].BackColor = Color.Red;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i == MaxPage)
                {
                    Pages[i].BackColor = Color.Yellow;
                    Pages[i].ForeColor = Color.White;
                }
                else
                {
                    Pages[i].BackColor = Color.Green;
                    Pages[i].ForeColor = Color.White;
                }
            }
            // Back is enabled once the current page is past the count of page buttons, and next is
            // enabled while more pages come after the block shown.
            btnFore.Enabled = CurrentPage > Pages.Length;
            btnNext.Enabled = NextPage + Pages.Length <= MaxPage;
        }

        /// <summary>
        /// Turns the menu panel into a column under lblTime that fills the rest of the form height,
        /// then stacks the buttons from the bottom up: Close lowest, then Merge, Order, Split Bill,
        /// CheckOut and Print, with btnNext above them and btnFore at the top.
        /// </summary>
        void LeftRight()
        {
            int py = lblTime.Top + lblTime.Height;
            // Centres the buttons in the column using btnPrint's width.
            int x = (lblTime.Width - btnPrint.Width) / 2;

            pnlMenu.Size = new Size(lblTime.Width, this.Height - py);
            pnlMenu.Location = new Point(lblTime.Left, py);

            // Each button takes its height plus a 2-pixel gap.
            int dy = btnClose.Height + 2;

            // The stack starts 30 pixels above the bottom of the panel.
            int y = pnlMenu.Height - dy - 30;

            btnClose.Location = new Point(x, y);
            y -= dy;
            btnMegre.Location = new Point(x, y);
            y -= dy;
            btnOrder.Location = new Point(x, y);
            y -= dy;
            btnSplitBill.Location = new Point(x, y);
            y -= dy;
            btnCheckout.Location = new Point(x, y);
            y -= dy;
            btnPrint.Location = new Point(x, y);
            y -= dy;
            x = (lblTime.Width - btnFore.Width) / 2;

            btnNext.Location = new Point(x, y);
            btnFore.Location = new Point(x, 2);
        }

        /// <summary>
        /// Starts RefreshOrders on a new thread on every tick; it returns at once if a pass is
        /// still running. The rebind below uses the result of an earlier finished pass, not the
        /// thread just started, and then the idle time is checked.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Thread bt = new Thread(new ThreadStart(RefreshOrders));
            bt.Start();

            // GetCount differs from CheckCount only when a pass has finished since the last bind.
            if (GetCount != CheckCount)
            {
                CheckCount = GetCount;
                BandOrderToTextBox();
            }
            if (AutoExitMultipleOrder > 0d)
            {
                // With the default of 15, more than 15 idle seconds wait for any running refresh
                // and then close through btnClose_Click, which also saves the table status.
                if ((DateTime.Now - ActionLastTime).TotalSeconds > AutoExitMultipleOrder)
                {
                    
                    CheckGetIng();
                    btnClose_Click(null, null);
                }
            }
        }

        /// <summary>
        /// The page comes from the button text. The refresh runs on the UI thread; if a background
        /// pass is already running it returns at once, and the binding uses the last finished list.
        /// </summary>
        private void Page_Click(object sender, EventArgs e)
        {
            CurrentPage = Convert.ToInt32(((Button)sender).Text);
            RefreshOrders();
            BandOrderToTextBox();
        }

        /// <summary>
        /// Main selection handler. In merge mode a second click merges the order selected first
        /// with the clicked one, turns merge mode off and reloads. Otherwise it highlights the
        /// clicked box, loads its order through GetOrder, and in single-click mode runs the armed
        /// action, or without one runs checkout or split bill when permitted and ordering when not.
        /// Clicking an empty box opens a new order in either mode.
        /// </summary>
        private void Bill_Click(object sender, EventArgs e)
        {
            try
            {
                if (Screen.AllScreens.Length > 1)
                {
                    // With more than one screen, the second display is cleared first.
                    Program.ADSDisplay.Display(null);
                }
                if (CurrentBill != null)
                {
                    if (CurrentBill.Tag != null)
                    {
                        SalesOrder OldOrder = (SalesOrder)CurrentBill.Tag;
                        // The old box gets its status colour back from SetColor, not the saved bg
                        // and fg.
                        SetColor(OldOrder, CurrentBill);
                        if (btnMegre.BackColor == Color.Red)
                        {
                            TextBox ThisText = (TextBox)sender;

                            try
                            {
                                SalesOrder NewOrder = (SalesOrder)ThisText.Tag;
                                // Both orders are on this table; the first argument pair is the
                                // order selected before, the second the order just clicked.
                                App.MultipleEngine.MergeOrder(_CurUsedTable, OldOrder, _CurUsedTable, NewOrder, Obj.ManageUser.Id);
                                // btnMegre_Click turns merge mode off and clears CurrentBill.
                                btnMegre_Click(null, null);
                                RefreshOrders();
                                BandOrderToTextBox();
                                CurrentSalesOrder = null;
                                CurrentBill = null;
                                return;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CurrentBill = (TextBox)sender;
                // The colours from before the highlight are kept in bg and fg.
                bg = CurrentBill.BackColor;
                fg = CurrentBill.ForeColor;
                CurrentBill.BackColor = Color.DarkBlue;
                CurrentBill.ForeColor = Color.White;

                // GetOrder reads the order from CurrentBill.Tag and sets the action buttons.
                GetOrder();
                if (CurrentSalesOrder != null)
                {
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        if (CurrentButton != null)
                        {
                            if (CurrentButton.Tag.ToString().Equals("Print", StringComparison.CurrentCultureIgnoreCase))
                            {
                                print();
                            }
                            else if (CurrentButton.Tag.ToString().Equals("Order", StringComparison.CurrentCultureIgnoreCase))
                            {
                                order();
                            }
                            else if (CurrentButton.Tag.ToString().Equals("CheckOut", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // A split order goes to the split bill dialog even when CheckOut
                                // is armed.
                                if (CurrentSalesOrder.FlagSalesOrderSplitted)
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
                                splitbill();
                            }
                            // Each armed action is used up by one bill click.
                            if (CurrentButton != null)
                            {
                                CurrentButton.ForeColor = btnClose.ForeColor;
                                CurrentButton = null;
                            }
                        }
                        else
                        {
                            // With no armed button, the CheckOut permission picks between checkout
                            // and ordering.
                            if (App.HasPermission("CheckOut", PermissionType.Exec))
                            {
                                if (CurrentSalesOrder.FlagSalesOrderSplitted)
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
                else
                {
                    // GetOrder left CurrentSalesOrder null for an empty box, so order() starts a
                    // new order.
                    order();
                    if (CurrentButton != null)
                    {
                        CurrentButton.ForeColor = btnClose.ForeColor;
                        CurrentButton = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmMultipleOrder.Bill_Click");
            }
            // Every click resets the idle time, even after an error.
            ActionLastTime = DateTime.Now;
        }

        /// <summary>
        /// Runs only outside single-click mode. It selects the bill through Bill_Click, then opens
        /// checkout for an order with the ",3;" marker on a terminal that has a cash drawer and is
        /// opening, and ordering otherwise; locked or closed orders do nothing. An empty box opens
        /// a new order.
        /// </summary>
        private void Bill_DoubleClick(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                return;
            }
            else
            {
                // Waits for a running refresh to finish before acting on the bill.
                CheckGetIng();
                try
                {
                    Bill_Click(sender, e);
                    if (CurrentBill != null)
                    {
                        if (CurrentBill.Tag != null)
                        {
                            // CurrentSalesOrder was just set by GetOrder inside Bill_Click.
                            if (CurrentSalesOrder.LockStatus > 0 || CurrentSalesOrder.Status == SalesOrderStatus.Closed)
                            {
                                ActionLastTime = DateTime.Now;
                                return;
                            }
                            if (CurrentSalesOrder.CheckoutStatus.IndexOf(",3;") > 0 && App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
                            {
                                // Outside single-click mode btnCheckout_Click calls checkout
                                // directly.
                                btnCheckout_Click(sender, e);
                            }
                            else
                            {
                                btnOrder_Click(sender, e);
                            }
                        }
                        else
                        {
                            btnOrder_Click(sender, e);
                        }
                    }

                }
                catch { }
                ActionLastTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Waits for a running refresh, saves the table status, clears App.CurrentTable and sets
        /// DialogResult, which ends a ShowDialog call.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            CheckGetIng();
            IsAllCheckout();
            App.CurrentTable = null;
            CurrentSalesOrder = null;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Toggles merge mode by the button's back colour, gives the selected box its status colour
        /// back, and clears the selection so the next bill click is the first order of a merge.
        /// </summary>
        private void btnMegre_Click(object sender, EventArgs e)
        {
            if (btnMegre.BackColor == Color.Red)
            {
                btnMegre.BackColor = Color.Empty;
                btnMegre.ForeColor = Color.Black;
            }
            else
            {
                btnMegre.BackColor = Color.Red;
                btnMegre.ForeColor = Color.White;
            }
            if (CurrentBill != null)
            {
                if (CurrentBill.Tag != null)
                {
                    SalesOrder OldOrder = (SalesOrder)CurrentBill.Tag;
                    SetColor(OldOrder, CurrentBill);
                }
            }
            CurrentBill = null;
        }

        /// <summary>
        /// Stops at page 1; the selection is cleared because the boxes now show other orders.
        /// </summary>
        private void btnFore_Click(object sender, EventArgs e)
        {
            --CurrentPage;
            if (CurrentPage < 1) CurrentPage = 1;
            BandOrderToTextBox();
            CurrentSalesOrder = null;
            CurrentBill = null;
            ActionLastTime = DateTime.Now;
        }

        /// <summary>
        /// BandOrderToTextBox bounds the page; the selection is cleared because the boxes now show
        /// other orders.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            ++CurrentPage;
            BandOrderToTextBox();
            CurrentSalesOrder = null;
            CurrentBill = null;
            ActionLastTime = DateTime.Now;
        }

        /// <summary>
        /// In single-click mode clicking the armed button again disarms it, and clicking another
        /// moves the red mark to it; outside that mode the selected order is printed at once.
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
                CurrentButton.ForeColor = Color.Red;
            }
            else
                print();
        }

        /// <summary>
        /// Re-reads the selection, refuses dine-in orders locked by another terminal, sends split
        /// orders to the split bill dialog, and otherwise prints through Obj.Print and marks the
        /// box yellow, the colour SetColor gives an order with the ",3;" marker.
        /// </summary>
        private void print()
        {
            GetOrder();
            if (CurrentSalesOrder == null)
            {
                ActionLastTime = DateTime.Now;
                return;
            }

            if (CurrentSalesOrder.LockStatus > 0 && CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.DineInforTable)
            {
                App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
                ActionLastTime = DateTime.Now;
                return;
            }
            else if (CurrentSalesOrder.FlagSalesOrderSplitted)
            {
                FrmSplitBills spb = new FrmSplitBills(CurrentSalesOrder);
                spb.ShowDialog();
                ActionLastTime = DateTime.Now;
                spb.Dispose();
            }
            else
            {
                Obj.Print(CurrentSalesOrder, false);
                CurrentBill.Tag = CurrentSalesOrder;
                CurrentBill.ForeColor = Color.Black;
                CurrentBill.BackColor = Color.Yellow;
                ActionLastTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Same arming toggle as btnPrint_Click; outside single-click mode it runs checkout at
        /// once.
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
                CurrentButton.ForeColor = Color.Red;
            }
            else
                checkout();
        }

        /// <summary>
        /// Waits for a running refresh, then checks out the selected order. An order with no items
        /// returns without resetting the idle time. The order is locked with status 3 while
        /// frmCheckOut is open and set back to 0 after either result; on OK a closed order is
        /// removed from the table's ID list, the table is saved, and the grid reloads.
        /// </summary>
        private void checkout()
        {
            CheckGetIng();

            GetOrder();
            if (CurrentSalesOrder == null)
            {
                ActionLastTime = DateTime.Now;
                return;
            }
            else
            {
                // An order with no items returns with no message.
                if (CurrentSalesOrder.Items.Count == 0) return;

                if (CurrentSalesOrder.LockStatus > 0 && CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.DineInforTable)
                {
                    App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
                    ActionLastTime = DateTime.Now;
                    return;
                }
                else if (CurrentSalesOrder.FlagSalesOrderSplitted)
                {
                    FrmSplitBills spb = new FrmSplitBills(CurrentSalesOrder);
                    spb.ShowDialog();
                    ActionLastTime = DateTime.Now;
                    spb.Dispose();
                }
                else
                {
                    // This form treats LockStatus above 0 as in use elsewhere, so the lock marks
                    // the order while the checkout dialog is open.
                    new Commom().SetOrderLockStatus(CurrentSalesOrder, 3);
                    frmCheckOut fc = new frmCheckOut(CurrentSalesOrder);
                    if (fc.ShowDialog() == DialogResult.OK)
                    {
                        if (CurrentSalesOrder != null)
                        {
                            if (CurrentSalesOrder.Status == SalesOrderStatus.Closed)
                            {
                                bg = Color.White;
                                fg = Color.Black;
                                CurrentBill = null;
                                // Removing the ID keeps later passes from loading the closed
                                // order; the save writes the shorter list.
                                _CurUsedTable.SalesOrderIDs.Remove(CurrentSalesOrder.Id);
                                App.AppPos.SaveTableStatus(_CurUsedTable);

                                string TmpServer = CurrentSalesOrder.Server;
                                CurrentSalesOrder.Server = App.ConsoleTerminal.TerminalNumber;
                                CurrentSalesOrder.Server = TmpServer;
                            }
                        }
                        // The reload runs before the unlock, and CurrentSalesOrder still holds the
                        // checked-out order.
                        RefreshOrders();
                        BandOrderToTextBox();
                        new Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
                        if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                        {
                            btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                            btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                            btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                            btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
                        }
                        else
                        {
                            btnCheckout.Enabled = false;
                            btnSplitBill.Enabled = false;
                            btnPrint.Enabled = false;
                            btnOrder.Enabled = false;
                        }
                        CurrentSalesOrder = null;
                    }
                    else
                    {
                        new Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
                    }
                    fc.Dispose();
                    ActionLastTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Same arming toggle as btnPrint_Click; outside single-click mode it runs splitbill at
        /// once.
        /// </summary>
        private void btnSplitBill_Click(object sender, EventArgs e)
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
                CurrentButton.ForeColor = Color.Red;
            }
            else
                splitbill();
        }

        /// <summary>
        /// Like checkout, but opens FrmSplitBills without setting a lock; an exception from the
        /// dialog is logged, and the reload and resets below still run.
        /// </summary>
        private void splitbill()
        {
            CheckGetIng();

            GetOrder();
            if (CurrentSalesOrder == null)
            {
                ActionLastTime = DateTime.Now;
                return;
            }
            else
            {
                // An order with no items returns with no message.
                if (CurrentSalesOrder.Items.Count == 0) return;
                else if (CurrentSalesOrder.LockStatus > 0 && CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.DineInforTable)
                {
                    App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
                    ActionLastTime = DateTime.Now;
                    return;
                }
                else
                {
                    try
                    {
                        FrmSplitBills spb = new FrmSplitBills(CurrentSalesOrder);
                        if (spb.ShowDialog() == DialogResult.OK)
                        {
                            if (CurrentSalesOrder != null)
                            {
                                if (CurrentSalesOrder.Status == SalesOrderStatus.Closed)
                                {
                                    bg = Color.White;
                                    fg = Color.Black;
                                    CurrentBill = null;
                                    // A closed order leaves the table's ID list, and the table is
                                    // saved.
                                    _CurUsedTable.SalesOrderIDs.Remove(CurrentSalesOrder.Id);
                                    App.AppPos.SaveTableStatus(_CurUsedTable);
                                }
                            }
                        }
                        spb.Dispose();
                    }
                    catch (Exception espb)
                    {
                        Utility.WriteErrorLog(espb.Message, "FrmMultipleOrder:SplitBill");
                    }

                    RefreshOrders();
                    BandOrderToTextBox();
                    CurrentSalesOrder = null;
                    CurrentBill = null;
                    ActionLastTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Clears the second display, then arms the order action in single-click mode or runs
        /// order() at once.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(null);
            }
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
                CurrentButton.ForeColor = Color.Red;
            }
            else
                order();
        }

        /// <summary>
        /// Opens the ordering screen for the selected order, or for a new one when none is
        /// selected, then reloads. For a new order it jumps to the last page so the new bill is
        /// shown.
        /// </summary>
        private void order()
        {
            CheckGetIng();
            GetOrder();

            // Records whether this is a new order before ShowPOS can set CurrentSalesOrder.
            bool flag = CurrentSalesOrder == null;
            // The multiple-order number and dispatch mode are set before ShowPOS opens.
            App.AppPos.SetMultOrderNumber();
            App.OrderDispatchMode = DispatchMode.None;
            App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder);
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
            }
            else
            {
                btnCheckout.Enabled = false;
                btnSplitBill.Enabled = false;
                btnPrint.Enabled = false;
                btnOrder.Enabled = false;
            }
            // The reload runs on the UI thread after the ordering screen closes.
            ActionLastTime = DateTime.Now;
            RefreshOrders();
            if (flag)
            {
                // Last page = ceiling of IDs over bills per page; 11 IDs with 10 bills per page
                // give page 2.
                CurrentPage = (int)Math.Ceiling(Convert.ToDouble(_CurUsedTable.SalesOrderIDs.Count) / (HowManyBill * HowManyPanel));
            }
            BandOrderToTextBox();
            CurrentSalesOrder = null;
        }

        /// <summary>
        /// Turns CurrentBill into CurrentSalesOrder and sets the action buttons. An empty or
        /// unselected box clears the order. A filled box falls into one of three cases: locked,
        /// closed or deleted; sent to the kitchen; or not yet sent. In single-click mode most
        /// buttons follow the permissions alone. The order is then shown on the second screen and
        /// the customer display.
        /// </summary>
        private void GetOrder()
        {
            if (CurrentBill == null || CurrentBill.Tag == null)
            {
                if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                {
                    btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                    btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                }
                else
                {
                    btnCheckout.Enabled = false;
                    btnSplitBill.Enabled = false;
                    btnPrint.Enabled = false;
                }
                btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
                CurrentSalesOrder = null;
            }
            else
            {
                SalesOrder so = (SalesOrder)CurrentBill.Tag;

                // The selected order's multiple-order number is made current before any action;
                // IsAllCheckout sets it back to 0.
                App.MultOrderNumber = so.MultipleOrderNumber;

                // Outside single-click mode every action, ordering included, is off for a locked,
                // closed or deleted order.
                if (so.LockStatus > 0 || so.Status == SalesOrderStatus.Closed || so.FlagBeDeleted)
                {
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                        btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                        btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                        btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
                    }
                    else
                    {
                        btnCheckout.Enabled = false;
                        btnSplitBill.Enabled = false;
                        btnPrint.Enabled = false;
                        btnOrder.Enabled = false;
                    }
                }
                else if (so.FlagSentToKitchen)
                {
                    // Checkout is offered only on a terminal that has a cash drawer and is
                    // opening.
                    if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
                    {
                        if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                        {
                            btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                        }
                        else
                        {
                            // Outside single-click mode a split order is not checked out here; it
                            // goes through split bill.
                            btnCheckout.Enabled = !so.FlagSalesOrderSplitted && App.HasPermission("CheckOut", PermissionType.Exec);
                        }
                    }
                    else
                    {
                        btnCheckout.Enabled = false;
                    }
                    // Split bill is allowed when no settlement exists yet or the order is already
                    // split.
                    btnSplitBill.Enabled = (so.Settlements.Count == 0 || so.FlagSalesOrderSplitted) && App.HasPermission("SplitBill", PermissionType.Exec);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                    btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
                }
                else
                {
                    // An order not yet sent to the kitchen can be checked out only in single-click
                    // mode.
                    if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
                    {
                        btnCheckout.Enabled = App.HasPermission("CheckOut", PermissionType.Exec);
                    }
                    else
                    {
                        btnCheckout.Enabled = false;
                    }
                    btnSplitBill.Enabled = App.HasPermission("SplitBill", PermissionType.Exec);
                    btnPrint.Enabled = App.HasPermission("Print", PermissionType.Exec);
                    btnOrder.Enabled = App.HasPermission("OrderProduct", PermissionType.Exec);
                } 

                CurrentSalesOrder = so;
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(so);
                }
                // The customer display shows the order's ShowTotalReceived value.
                DisplayPortData.CustomerDisplay.ShowTotal(so.ShowTotalReceived);
            }
        }

        /// <summary>
        /// Builds the box text: phone and name, server, start time, short ID, total, split count,
        /// partial payment, a blank line, then one line per item. It also changes the order:
        /// Settlements are reloaded from GetPreviwCheck, and FlagSentToKitchen becomes false when
        /// any item has not been sent, so SetColor, called after it in BandOrderToTextBox, sees
        /// these values.
        /// </summary>
        private string ShowInfo(SalesOrder Order)
        {
            StringBuilder info = new StringBuilder();
            if (Order.Customer != null)
            {
                // Empty phone or name fields are left out.
                if (Order.Customer.Mobile.Length > 0)
                {
                    info.AppendLine(Language.Get("Phone", "Phone#") + ": " + Order.Customer.Mobile);
                }
                if (Order.Customer.LastName.Length > 0)
                {
                    info.AppendLine(Language.Get("Name", "Name") + ": " + Order.Customer.LastName);
                }
            }
            if (Order.Cashier != null)
            {
                // The cashier's name is the default; it is replaced by the user whose Id matches
                // the first item's UserID.
                string cashier = Order.Cashier.FullName;
                if (Order.Items.Count > 0)
                {
                    foreach (User user in App.Users.Values)
                    {
                        if (Order.Items[0].UserID == user.Id)
                        {
                            cashier = user.FullName;
                            break;
                        }
                    }
                }
                info.AppendLine(Language.Get("Server", "Server") + ": " + cashier);
            }
            info.AppendLine(Language.Get("Time", "Time") + ": " + Order.OrderStartDateTime.ToLongTimeString());
            info.AppendLine(Language.Get("OrderID", "Order") + ": " + Order.ShortID);
            info.AppendLine(Language.Get("TotalAmount", "Total amount") + ": " + Order.TotalAmount.ToString("0.00"));

                // The split count is the number of entries from GetCheckOutStatus; none gives no
                // line.
                if (Order.FlagSalesOrderSplitted)
                {
                    Dictionary<int, List<int>> tmp = Order.GetCheckOutStatus();
                    if (tmp.Count > 0)
                    {
                        info.AppendLine(Language.Get("SpiltBill", "Spilt Bill") + ": " + tmp.Count.ToString("0"));
                    }
                }

                // Settlements are reloaded on every bind, and SetColor's orange-red depends on
                // them.
                Order.Settlements = new Settlement().GetPreviwCheck(Order, Order.Server);
                if (Order.Settlements != null && Order.Settlements.Count > 0)
                {
                    decimal total = 0;
                    foreach (Settlement s in Order.Settlements)
                    {
                        // For example, receipts of 20.00 and 15.50 show "Partial Pay: 35.50"; a
                        // sum of zero shows no line.
                        total += s.ReceivedAmount;
                    }
                    if (total > 0)
                    {
                        info.AppendLine(Language.Get("PartialPay", "Partial Pay") + ": " + total.ToString("0.00"));
                    }
                }
            info.AppendLine();
            for (int i = 0; i < Order.Items.Count; ++i)
            {
                // The quantity text is padded to 3 characters, so "2" gives "2  " before the
                // product name.
                info.AppendLine(Order.Items[i].QuantityForShow.PadRight(3) +
                    Order.Items[i].ProductName);
                // One unsent item marks the whole order as not sent; this loop never sets the flag
                // back to true.
                if (Order.Items[i].FlagSentToKitchen==false)
                {
                    Order.FlagSentToKitchen = false;
                }
            }

            return info.ToString();
        }

        /// <summary>
        /// Colours a bill by the first rule that matches: deleted gray, closed red, locked pink;
        /// sent to the kitchen gives orange-red with settlements, hot pink when split, yellow with
        /// the ",3;" marker, and green with white text otherwise; not sent gives white.
        /// </summary>
        private void SetColor(SalesOrder Order, TextBox tbox)
        {
            if (Order.FlagBeDeleted)
            {
                tbox.ForeColor = Color.Black;
                tbox.BackColor = Color.Gray;
            }
            else if (Order.Status == SalesOrderStatus.Closed)
            {
                tbox.ForeColor = Color.Black;
                tbox.BackColor = Color.Red;
            }
            else if (Order.LockStatus > 0)
            {
                tbox.ForeColor = Color.Black;
                tbox.BackColor = Color.Pink;
            }
            else if (Order.FlagSentToKitchen)
            {
                if (Order.Settlements != null && Order.Settlements.Count > 0)
                {
                    tbox.ForeColor = Color.Black;
                    tbox.BackColor = Color.OrangeRed;
                }
                else if (Order.FlagSalesOrderSplitted)
                {
                    tbox.ForeColor = Color.Black;
                    tbox.BackColor = Color.HotPink;
                }
                else if (Order.CheckoutStatus.IndexOf(",3;") > 0)
                {
                    tbox.ForeColor = Color.Black;
                    tbox.BackColor = Color.Yellow;
                }
                else
                {
                    tbox.ForeColor = Color.White;
                    tbox.BackColor = Color.Green;
                }
            }
            else
            {
                tbox.ForeColor = Color.Black;
                tbox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// First load, run once from the Load handler. Each ID is looked up on the table's
        /// terminal, then on the console terminal; orders on this floor plan table go into
        /// CurrentOrders, and IDs that cannot be loaded or are deleted are removed from the usage
        /// record, which is updated.
        /// </summary>
        private void GetOrders()
        {
            try
            {
                // Works on a copy, because IDs are removed from the record during the loop.
                List<string> list = new List<string>();
                list.AddRange(_CurUsedTable.SalesOrderIDs);
                int index = 0;
                int count = list.Count;
                int tbid = 0;

                // tbid stays 0 when the table is not on the floor plan, and then only orders with
                // TableID 0 match.
                Table t = frmValnoLor.FloorplanUsedTable.Find(
                    delegate(Table d)
                    {
                        return d.Id == _CurUsedTable.TableID;
                    }
                    );
                if (t != null)
                {
                    tbid = t.Id;
                }
                CurrentOrders.Clear();

                while (index < count)
                {
                    string soid = list[index++];

                    Terminal strmn = App.GetTerminalByNumber(_CurUsedTable.TerminalNumber);
                    // A terminal that cannot be reached is passed as a null terminal number.
                    string strtn = strmn.Connectable ? _CurUsedTable.TerminalNumber : null;
                    string _cstrotn = App.ConsoleTerminal.Connectable ? App.ConsoleTerminal.TerminalNumber : null;
                    SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(strtn, soid);
                    if (so == null)
                        so = new SalesOrder().GetSalesOrderAndDetailsByID(_cstrotn, soid);
                    if (so != null && so.FlagBeDeleted == false)
                    {
                        if (tbid == so.TableID)
                        {
                            // Orders of other tables are skipped here; RefreshOrders moves them to
                            // their own table.
                            CurrentOrders.Add(so);
                        }
                    }
                    else
                    {
                        if (_CurUsedTable.SalesOrderIDs.Contains(soid))
                        {
                            _CurUsedTable.SalesOrderIDs.Remove(soid);
                            _CurUsedTable.Update();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmMultipleOrder.GetOrders");
            }
        }

        /// <summary>
        /// 隔时调用，刷新桌上所有单据
        /// </summary>
        private void RefreshOrders()
        {
            // Test-and-set under the lock, so a second pass started while one runs returns at
            // once.
            lock (getLock)
            {
                if (isgeting) return;
                isgeting = true;
            }
            try
            {
                // The pass fills a list of its own and puts it in CurrentOrders only when it is
                // complete, so a rebinding meanwhile shows the last finished pass.
                List<SalesOrder> orders = new List<SalesOrder>();
                bool flag = false;
                //读取已保存的使用桌台信息
                UsedTable ut = App.MonkeyUsedTable.Get(_CurUsedTable.TableID);
                if (ut == null)
                {
                    CurrentOrders = orders;
                    // The flag is cleared before this early return so later passes can run;
                    // GetCount is not incremented on this path.
                    isgeting = false;
                    return;
                }
                _CurUsedTable = ut;
                //获取所有已使用台信息，查看是否使用此桌台电脑有改变
                foreach (Terminal rt in App.RemoteTerminals)
                {
                    if (rt.Connectable)
                    {
                        //将获取的SalesOrderID加入已保存信息里
                        UsedTable ut1 = App.MonkeyUsedTable.Get(rt, _CurUsedTable.TableID);
                        if (ut1 != null && ut1.TerminalNumber == _CurUsedTable.TerminalNumber)
                        {
                            for (int i = 0; i < ut1.SalesOrderIDs.Count; ++i)
                            {
                                if (_CurUsedTable.SalesOrderIDs.Contains(ut1.SalesOrderIDs[i]) == false)
                                {
                                    _CurUsedTable.SalesOrderIDs.Add(ut1.SalesOrderIDs[i]);
                                    flag = true;
                                }
                            }
                            if (ut1.SalesOrderIDs.Count != _CurUsedTable.SalesOrderIDs.Count)
                            {
                                flag = true;
                            }
                        }
                    }
                }
                if (flag)
                {
                    App.MonkeyUsedTable.Save(_CurUsedTable);
                }

                // Snapshot of the IDs, because IDs of other tables are removed from the record
                // further down.
                List<string> list = new List<string>();
                list.AddRange(_CurUsedTable.SalesOrderIDs);
                int index = 0;
                int count = list.Count;

                Dictionary<int, List<string>> OtherTable = new Dictionary<int, List<string>>();

                int tbid1 = 0;
                Table t1 = frmValnoLor.FloorplanUsedTable.Find(
                    delegate(Table d)
                    {
                        return d.Id == _CurUsedTable.TableID;
                    }
                    );
                
                if (t1 != null)
                {
                    tbid1 = t1.Id;
                }

                bool AddingNew = false;
                while (index < count)
                {
                    string soid = list[index++];

                    Terminal strmn = App.GetTerminalByNumber(_CurUsedTable.TerminalNumber);
                    string strtn = strmn.Connectable ? _CurUsedTable.TerminalNumber : null;
                    string _cstrotn = App.ConsoleTerminal.Connectable ? App.ConsoleTerminal.TerminalNumber : null;
                    // Orders are read from the console terminal, or with a null terminal number
                    // when it cannot be reached.
                    SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(_cstrotn, soid);

                    if (so != null && so.FlagBeDeleted == false)
                    {
                        // Orders of this table go to the new list; the rest are grouped by their
                        // TableID to be moved.
                        if (tbid1 == so.TableID)
                        {
                            orders.Add(so);
                        }
                        else
                        {
                            if (OtherTable.ContainsKey(so.TableID))
                            {
                                OtherTable[so.TableID].Add(soid);
                            }
                            else
                            {
                                List<string> l = new List<string>();
                                l.Add(soid);
                                OtherTable.Add(so.TableID, l);
                            }
                        }
                    }
                    else
                    {
                        // Skips an order that cannot be loaded or is deleted. The IDs after it are
                        // still loaded in this pass.
                        Utility.WriteErrorLog("Cannot get the order " + soid, "FrmMultipleOrder.RefreshOrders");
                        continue;
                    }

                }
                // The finished list is published in one assignment.
                CurrentOrders = orders;
                if (OtherTable.Count > 0)
                {
                    // Each other table gets its stored usage record, or a new Seated one with this
                    // table's terminal number, and the IDs move from this table to it; it is saved
                    // when it gained an ID.
                    foreach (int TableID in OtherTable.Keys)
                    {
                        UsedTable thut = null;

                        int tbid2 = 0;
                        Table t2 = frmValnoLor.FloorplanUsedTable.Find(
                            delegate(Table d)
                            {
                                return d.Id == TableID;
                            }
                            );
                        if (t2 != null)
                        {
                            tbid2 = t2.Id;
                            
                            thut = App.MonkeyUsedTable.Get(tbid2);
                        }
                        
                        // tbid2 stays 0 when the table is not on the floor plan, but TableID is
                        // set from the order either way.
                        if (thut == null) thut = new UsedTable(tbid2, TableStaus.Seated, _CurUsedTable.TerminalNumber);
                        thut.TableID = TableID;
                        bool Opid = false;
                        foreach (string s in OtherTable[TableID])
                        {
                            _CurUsedTable.SalesOrderIDs.Remove(s);

                            if (thut.SalesOrderIDs.Contains(s) == false)
                            {
                                thut.SalesOrderIDs.Add(s);
                                Opid = true;
                            }
                        }
                        if (Opid)
                        {
                            thut.Save();
                        }
                    }
                    // A table left with no IDs after the move is marked CheckOut before the save.
                    if (_CurUsedTable.SalesOrderIDs.Count == 0) _CurUsedTable.TableStatus = TableStaus.CheckOut;
                    App.AppPos.SaveTableStatus(_CurUsedTable);
                }
                else if (AddingNew)
                {
                    App.AppPos.SaveTableStatus(_CurUsedTable);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmMultipleOrder.RefreshOrders");
            }
            // Runs after errors too; the counter change tells the timer that a pass has finished.
            isgeting = false;
            ++GetCount;
            if (GetCount == long.MaxValue) GetCount = 0;
        }

        /// <summary>
        /// 将单据显示在文本框
        /// </summary>
        private void BandOrderToTextBox()
        {
            // Clears every slot, keeps the orders that are neither settled nor deleted, and fills
            // the slots from index (CurrentPage - 1) * bills per page. Example: 12 such orders
            // with 10 slots on page 2 start at 10, so slots 0 and 1 show orders 10 and 11 and the
            // rest stay empty.
            try
            {
                int index = 0;
                while (index < Bills.Length)
                {
                    Ticket[index].Text = string.Empty;
                    Bills[index].BackColor = Color.White;
                    Bills[index].ForeColor = Color.Black;
                    Bills[index].Text = string.Empty;
                    Bills[index].Tag = null;
                    ++index;
                }
                index = 0;
                int order = (CurrentPage - 1) * HowManyPanel * HowManyBill;
                List<SalesOrder> list = new List<SalesOrder>();
                foreach (SalesOrder ss in CurrentOrders)
                {
                    if (ss.FlagOrderSettled == false && ss.FlagBeDeleted == false)
                    {
                        list.Add(ss);
                    }
                }
                // A page that starts at or past the end of the orders falls back to page 1. btnNext
                // relies on this because it has no upper bound of its own.
                if (order >= list.Count)
                {
                    CurrentPage = 1;
                    order = 0;
                }
                // A merge needs at least two orders.
                btnMegre.Enabled = list.Count > 1;
                while (order < list.Count && index < Bills.Length)
                {
                    SalesOrder so = list[order++];
                    // Numbers below 1 become 1 before Cache.GetSeatNumberShowChar turns them into
                    // the text after the table prefix.
                    if (so.MultipleOrderNumber < 1) so.MultipleOrderNumber = 1;
                    Ticket[index].Text = lblTime.Text + Cache.GetSeatNumberShowChar(so.MultipleOrderNumber);
                    Bills[index].Text = ShowInfo(so);
                    Bills[index].Tag = so;
                    // When the selected box gets an order again, GetOrder re-reads it so the
                    // action buttons match; SetColor then replaces the highlight.
                    if (CurrentBill != null && Bills[index].Equals(CurrentBill))
                    {
                        GetOrder();
                    }
                    SetColor(so, Bills[index]);
                    ++index;
                }
                if (Bills.Length < list.Count)
                {
                    btnFore.Visible = true;
                    btnNext.Visible = true;
                    // order ends as the index after the last order shown. With 10 slots and 12
                    // orders, page 1 ends at 10, so back is off and next on; page 2 ends at 12, so
                    // back is on and next off.
                    btnFore.Enabled = order > Bills.Length;
                    btnNext.Enabled = order < list.Count;
                }
                else
                {
                    btnFore.Visible = false;
                    btnNext.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmMultipleOrder.BandOrderToTextBox");
            }
        }

        /// <summary>
        /// Polls every 10 ms until the running pass clears isgeting. Callers are on the UI thread,
        /// so the form does not respond while it waits.
        /// </summary>
        private void CheckGetIng()
        {
            while (isgeting == true)
            {
                Thread.Sleep(10);
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container when there is one, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnSplitBill = new System.Windows.Forms.Button();
            this.btnMegre = new System.Windows.Forms.Button();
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
            this.pnlMenu.Controls.Add(this.btnSplitBill);
            this.pnlMenu.Controls.Add(this.btnMegre);
            this.pnlMenu.Controls.Add(this.btnNext);
            this.pnlMenu.Controls.Add(this.btnFore);
            this.pnlMenu.Controls.Add(this.btnOrder);
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnCheckout);
            this.pnlMenu.Controls.Add(this.btnPrint);
            this.pnlMenu.Location = new System.Drawing.Point(108, 8);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(678, 55);
            this.pnlMenu.TabIndex = 14;
            // 
            // btnSplitBill
            // 
            this.btnSplitBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSplitBill.Enabled = false;
            this.btnSplitBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitBill.Location = new System.Drawing.Point(276, 4);
            this.btnSplitBill.Name = "btnSplitBill";
            this.btnSplitBill.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnSplitBill.Size = new System.Drawing.Size(80, 46);
            this.btnSplitBill.TabIndex = 22;
            this.btnSplitBill.Tag = "SplitBill";
            this.btnSplitBill.Text = "Split Bill";
            this.btnSplitBill.UseVisualStyleBackColor = true;
            this.btnSplitBill.Click += new System.EventHandler(this.btnSplitBill_Click);
            // 
            // btnMegre
            // 
            this.btnMegre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMegre.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMegre.Location = new System.Drawing.Point(436, 4);
            this.btnMegre.Name = "btnMegre";
            this.btnMegre.Size = new System.Drawing.Size(80, 46);
            this.btnMegre.TabIndex = 21;
            this.btnMegre.Text = "Megre";
            this.btnMegre.UseVisualStyleBackColor = true;
            this.btnMegre.Click += new System.EventHandler(this.btnMegre_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(60, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 46);
            this.btnNext.TabIndex = 20;
            this.btnNext.Text = ">>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFore
            // 
            this.btnFore.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFore.Location = new System.Drawing.Point(1, 4);
            this.btnFore.Name = "btnFore";
            this.btnFore.Size = new System.Drawing.Size(50, 46);
            this.btnFore.TabIndex = 19;
            this.btnFore.Text = "<<";
            this.btnFore.UseVisualStyleBackColor = true;
            this.btnFore.Visible = false;
            this.btnFore.Click += new System.EventHandler(this.btnFore_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrder.Enabled = false;
            this.btnOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrder.Location = new System.Drawing.Point(356, 4);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(80, 46);
            this.btnOrder.TabIndex = 18;
            this.btnOrder.Tag = "Order";
            this.btnOrder.Text = "Order";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(597, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 46);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckout.Enabled = false;
            this.btnCheckout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckout.Location = new System.Drawing.Point(196, 4);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new System.Drawing.Size(80, 46);
            this.btnCheckout.TabIndex = 15;
            this.btnCheckout.Tag = "CheckOut";
            this.btnCheckout.Text = "CheckOut";
            this.btnCheckout.UseVisualStyleBackColor = true;
            this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Enabled = false;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(116, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 46);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Tag = "Print";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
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
            // FrmMultipleOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 543);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMultipleOrder";
            this.ShowInTaskbar = false;
            this.Text = "FrmMultipleOrder";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTakeOut_Load);
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
