/*
 * Shows the console terminal's unchecked sales orders as a paged grid of read-only text boxes and
 * lets the user recover a selected dine-in order. On load it indexes the enabled tables, builds
 * the panel grid (ShowPanl) and the page buttons (ShowPage), then loads the order IDs (GetOrders),
 * fills the current page (ShowOrder) and numbers and colours the page buttons (SetPage). These
 * calls must run in that order, because ShowOrder writes into the arrays ShowPanl fills and
 * SetPage writes into the buttons ShowPage creates. The fields CurrentPage, NextPage and
 * CurrentOrder carry paging and selection state between the click handlers. Recover either hands
 * the order to App.CurrentHandleSalesOrder and closes, or moves it to a chosen table and refreshes
 * the list.
 */
using BELVANIA.Business;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Linq;
using System.Drawing.Drawing2D;

namespace BELVANIA.Recently
{
    public class FrmUnCheck : Form
    {
        BELVANIA.ValnoLor.frmValnoLor Obj;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Rows and columns of the grid; the defaults are replaced from configuration in the
        /// constructor, and their product is the number of order slots per page, e.g. 3 × 5 = 15.
        /// </summary>
        private int HowManyPanel = 3;
        private int HowManyBill = 5;
        /// <summary>
        /// CurrentPage is the 1-based page being shown, and NextPage is the number printed on the
        /// first page button, so the buttons read NextPage to NextPage + Pages.Length - 1.
        /// </summary>
        private int CurrentPage = 1;
        private int NextPage = 1;
        private string TakeOutMenuPosition = "Top";
        /// <summary>
        /// Used only by SetPage to count how many pages of orders exist.
        /// </summary>
        private List<string> OrderIDS = new List<string>();
        /// <summary>
        /// Subtracted from the page count in SetPage; nothing in this class changes it from 0.
        /// </summary>
        private int TC = 0;

        /// <summary>
        /// Enabled tables keyed by Id; ShowOrder uses it to print a table name instead of a number.
        /// </summary>
        Dictionary<int, Table> TableIDs = new Dictionary<int, Table>();
        /// <summary>
        /// Ticket[k] is the header label above Bills[k], where k = row * HowManyBill + column, so
        /// both arrays have one entry per slot.
        /// </summary>
        Panel[] Panels;
        Label[] Ticket;
        TextBox[] Bills;
        Button[] Pages;

        /// <summary>
        /// The highlighted text box, or null when nothing is selected; its Tag holds the
        /// SalesOrder, if any.
        /// </summary>
        TextBox CurrentOrder;
        bool isSelect = true;

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFore;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Label lblTime;
        private System.ComponentModel.IContainer components = null;

        public FrmUnCheck(BELVANIA.ValnoLor.frmValnoLor obj)
        {
            Obj = obj;
            InitializeComponent();

            Language.Set(this);

            // Configuration must be read before the arrays below are sized, because ShowPanl fills
            // every slot of them.
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];

            // Ticks every second to refresh the clock label.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
        }
        private void FrmUnCheck_Load(object sender, EventArgs e)
        {
            // Stays disabled until Bill_Click selects a slot that holds an order.
            btnRecover.Enabled = false;

            List<Table> list = new Table().GetAll("FlagEnabled=1");
            foreach (Table tb in list)
            {
                // Dictionary.Add throws if two tables share an Id.
                TableIDs.Add(tb.Id, tb);
            }
            ShowPanl();
            ShowPage();

            GetOrders();
            ShowOrder();
            SetPage();
        }
        /// <summary>
        /// Works out the free area from the menu position, splits it into HowManyPanel rows of
        /// HowManyBill columns and creates one label and one text box per slot.
        /// </summary>
        private void ShowPanl()
        {
            int width = 0;
            int height = 0;
            int ty1 = 30;
            int x1 = 10;
            int y1 = 10;

            // TOP and any unknown value give the same layout; BOTTOM moves the menu and clock to
            // the bottom edge; LEFT and RIGHT turn the menu into a vertical column under the clock
            // via LeftRight.
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    width = this.Width - 20;
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    y1 += pnlMenu.Top + pnlMenu.Height;
                    break;
                case "BOTTOM":
                    width = this.Width - 20;
                    // The height is computed from the menu's designer position before the menu is
                    // moved, and y1 stays 10, so the rows start at the top of the form.
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    int nayt = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, nayt);
                    lblTime.Location = new Point(this.Width - lblTime.Width, nayt);
                    break;
                case "LEFT":
                    // With the menu on the left, the rows start just right of the clock column.
                    width = this.Width - lblTime.Width - 20;
                    height = this.Height - 30;
                    x1 = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                case "RIGHT":
                    width = this.Width - lblTime.Width - 20;
                    height = this.Height - 30;
                    // The clock must move before LeftRight runs, because LeftRight places the menu
                    // at lblTime.Left.
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:
                    width = this.Width - 20;
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    y1 += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            // Example: a 450-pixel area with 3 rows gives hp = 150, and after the 30-pixel header
            // huy = 120 for the text box; a 680-pixel width with 5 columns gives wp = 136.
            int hp = height / HowManyPanel;
            int wp = width / HowManyBill;
            int huy = hp - ty1;
            int k = 0;
            for (int i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(x1, y1);
                Panels[i].Size = new Size(width, hp);
                // Each following row starts 5 pixels below the previous one.
                y1 += hp + 5;
                int j = 0;
                int x2 = 0;
                // The post-increment makes this loop run exactly HowManyBill times, while k keeps
                // counting across rows.
                while (j++ < HowManyBill)
                {
                    Ticket[k] = new Label();
                    // The header is inset 1 pixel and made 2 pixels narrower than its column, so
                    // neighbouring headers do not touch.
                    Ticket[k].Location = new Point(x2 + 1, 0);
                    Ticket[k].Size = new Size(wp - 2, ty1);
                    Ticket[k].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[k].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[k]);

                    Bills[k] = new TextBox();
                    Bills[k].Location = new Point(x2, ty1);
                    Bills[k].Size = new Size(wp, huy);
                    Bills[k].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[k].Multiline = true;
                    Bills[k].Click += new EventHandler(Bill_Click);
                    Bills[k].DoubleClick += new EventHandler(Bill_DoubleClick);
                    Bills[k].ScrollBars = ScrollBars.None;
                    // Read-only, so clicking only selects the slot and cannot edit the order text.
                    Bills[k].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[k]);
                    x2 += wp;
                    k++;
                }
            }

            this.Controls.AddRange(Panels);
        }
        /// <summary>
        /// Creates as many 50×46 page buttons as fit between btnFore and btnNext, then moves
        /// btnNext after the last one.
        /// </summary>
        private void ShowPage()
        {
            int c;
            int ty;
            int tx;
            int i;
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":
                    ty = 1;
                    tx = btnNext.Left;
                    int y1 = btnFore.Top + btnFore.Height + ty;
                    int h1 = btnNext.Top - y1 - 30;
                    // Each button takes 47 pixels in height, and one fewer than fit is made; e.g.
                    // h1 = 400 gives 400 / 47 = 8, so 7 buttons.
                    c = h1 / (46 + ty) - 1;
                    Pages = new Button[c];
                    for (i = 0; i < c; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(tx, y1);
                        Pages[i].Click += new EventHandler(Page_Click);
                        y1 += 46 + ty;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(tx, y1);
                    break;
                default:
                    tx = 1;
                    int x = 52;
                    int y = btnNext.Top;
                    int w = btnNext.Left;
                    // Each button takes 51 pixels in width, counted up to btnNext's left edge;
                    // e.g. btnNext.Left = 560 gives 560 / 51 = 10, so 9 buttons starting at x =
                    // 52, just right of btnFore.
                    c = w / (50 + tx) - 1;
                    Pages = new Button[c];
                    for (i = 0; i < c; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(x, y);
                        Pages[i].Click += new EventHandler(Page_Click);
                        x += 50 + tx;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(x, y);
                    break;
            }



        }
        /// <summary>
        /// Numbers the page buttons from NextPage and colours them: the current page hot pink, full
        /// pages red, the last partly filled page yellow, and pages with no orders green.
        /// </summary>
        private void SetPage()
        {

            if (Pages == null || Pages.Length == 0)
            {
                return;
            }
            // Example: 37 orders over 15 slots gives d ≈ 2.47, so c = 3 and s = 2: pages 1 and 2
            // are red, page 3 is yellow and page 4 and above are green. With 30 orders, c = s = 2
            // and no page is yellow.
            double d = Convert.ToDouble(OrderIDS.Count) / Bills.Length - TC;
            int c = Convert.ToInt32(Math.Ceiling(d));
            int s = Convert.ToInt32(Math.Floor(d));
            for (int i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (NextPage + i).ToString();
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = Color.HotPink;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i <= s)
                {
                    Pages[i].BackColor = Color.Red;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i == c)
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
            // Back is only enabled once the current page lies past the first block of buttons;
            // e.g. with 9 buttons, only from page 10 on.
            btnFore.Enabled = CurrentPage > Pages.Length;
            // Forward is enabled only if the page after the visible block exists; e.g. NextPage 1
            // with 9 buttons needs c ≥ 10.
            btnNext.Enabled = (NextPage + Pages.Length) <= c;
        }
        /// <summary>
        /// Makes the menu a column as wide as the clock, directly below it. Close is stacked 30
        /// pixels above its bottom, then Recover and btnNext above that, with btnFore at the top.
        /// ShowPage later fills the gap between btnFore and btnNext with page buttons.
        /// </summary>
        private void LeftRight()
        {
            int y1 = lblTime.Top + lblTime.Height;
            int x = (lblTime.Width - btnRecover.Width) / 2;
            pnlMenu.Size = new System.Drawing.Size(lblTime.Width, this.Height - y1);
            pnlMenu.Location = new System.Drawing.Point(lblTime.Left, y1);

            int hu = btnClose.Height + 2;
            int c = pnlMenu.Height - hu - 30;
            btnClose.Location = new System.Drawing.Point(x, c);
            c -= hu;
            btnRecover.Location = new System.Drawing.Point(x, c);
            c -= hu;

            x = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new System.Drawing.Point(x, c);
            btnFore.Location = new System.Drawing.Point(x, 2);
        }
        /// <summary>
        /// Fetches the unchecked orders again on every call and writes the current page's slice
        /// into the slots.
        /// </summary>
        private void ShowOrder()
        {

            string TS = Language.Get("TableNumberName", "Table#:");
            int itype = 12;
            int i = 0;
            // Example: page 2 with 15 slots gives k = 15 and m = 30, cut back to the list length
            // if fewer orders exist.
            int k = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int m = k + Bills.Length;
            List<SalesOrder> list = new SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 0);
            if (m > list.Count)
            {
                m = list.Count;
            }
            while (k < m)
            {
                SalesOrder tso = list[k];
                k++;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // i only advances when an order is written without error, so an order that throws
                // leaves its slot free for the next order.
                try
                {
                    // Cost centre 3 orders with a known table show the table name; all others show
                    // the takeout label followed by TableID.
                    Ticket[i].Text = tso.CostCentreID == 3 && TableIDs.ContainsKey(tso.TableID) ? TS + TableIDs[tso.TableID].Name : Language.Get("TakeoutNumberName", "Ticket #:") + tso.TableID.ToString();
                    sb.AppendLine(Language.Get("Order", "Order#") + ": " + tso.ShortID);
                    if (tso.Cashier != null) sb.AppendLine(Language.Get("Server", "Server") + ": " + tso.Cashier.FullName);
                    sb.AppendLine(Language.Get("StartTime", "StartTime") + ": " + tso.OrderStartDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("EndTime", "EndTime") + ": " + tso.OrderEndDateTime.ToLongTimeString());

                    sb.AppendLine(Language.Get("Total", "Total") + ": " + tso.TotalAmount.ToString("0.00"));
                    sb.AppendLine();
                    for (int j = 0; j < tso.Items.Count; j++)
                    {

                        // Padding the quantity to three characters keeps the product names in one
                        // column.
                        sb.AppendLine(tso.Items[j].QuantityForShow.PadRight(3) + tso.Items[j].ProductName);

                    }
                    Bills[i].Text = sb.ToString();
                    // Bill_Click and btnRecover_Click read the order back from here.
                    Bills[i].Tag = tso;
                    i++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Clears the slots left over after the last order, including any highlight colour and
            // Tag from an earlier page.
            while (i < Bills.Length)
            {
                Ticket[i].Text = string.Empty;
                Bills[i].BackColor = Color.White;
                Bills[i].ForeColor = Color.Black;
                Bills[i].Text = string.Empty;
                Bills[i].Tag = null;
                i++;
            }


        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Example: 3:07:09 PM shows as "3:07 09 PM".
            lblTime.Text = DateTime.Now.ToString("h:mm ss tt");
        }
        /// <summary>
        /// The page number is read from the button text, which SetPage rewrites, so it is the
        /// absolute page. The selection is cleared because the same text box may now hold a
        /// different order.
        /// </summary>
        private void Page_Click(object sender, EventArgs e)
        {
            CurrentPage = Convert.ToInt32(((Button)sender).Text);
            if (CurrentOrder != null)
            {
                CurrentOrder.BackColor = Color.White;
                CurrentOrder.ForeColor = Color.Black;
            }
            ShowOrder();
            SetPage();
            CurrentOrder = null;
            btnRecover.Enabled = false;
        }

        /// <summary>
        /// Highlights the clicked slot and unhighlights the previous one. Recover is only enabled
        /// when the slot's Tag holds an order, which btnRecover_Click casts.
        /// </summary>
        private void Bill_Click(object sender, EventArgs e)
        {
            if (CurrentOrder != null)
            {
                CurrentOrder.BackColor = Color.White;
                CurrentOrder.ForeColor = Color.Black;
            }
            CurrentOrder = (TextBox)sender;
            CurrentOrder.BackColor = Color.DarkBlue;
            CurrentOrder.ForeColor = Color.White;
            if (CurrentOrder.Tag != null)
            {
                btnRecover.Enabled = true;
                isSelect = true;
            }
            else
            {
                btnRecover.Enabled = false;
                isSelect = false;
            }
        }

        private void Bill_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns Cancel to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

        }

        private void txtOrderID_TextChanged(object sender, EventArgs e)
        {
            isSelect = false;
            btnRecover.Enabled = true;
        }

        private void txtTableID_TextChanged(object sender, EventArgs e)
        {
            isSelect = false;
            btnRecover.Enabled = true;

        }

        /// <summary>
        /// Looks for the selected order on each terminal from GetTerminalNumbers(4) and keeps the
        /// first that returns it with its details, along with that terminal's number. Orders that
        /// are not found or are not dine-in are logged, reported and left alone. Any exception ends
        /// in the catch below, which logs and shows the message.
        /// </summary>
        private void btnRecover_Click(object sender, EventArgs e)
        {

            try
            {
                SalesOrder order = (SalesOrder)CurrentOrder.Tag;
                List<string> lstT = App.POS.GetTerminalNumbers(4);
                SalesOrder so = null;
                string terminal = string.Empty;
                foreach (string str in lstT)
                {
                    so = new SalesOrder().GetSalesOrderAndDetailsByID(str, order.Id);
                    if (so != null)
                    {
                        terminal = str;
                        break;
                    }

                }

                if (so == null)
                {
                    Utility.WriteLog(string.Format("Not found the order terminal ,Cannot recover the order <{0}>.", order.ShortID), "btnRecover_Click");
                    App.POSInfo(string.Format("Not found the order terminal ,Cannot recover the order <{0}>.", order.ShortID));
                    return;
                }
                if (so.OrderDispatchType != SalesOrderDispatchType.DineIn)
                {
                    Utility.WriteLog(string.Format("The order was not DineIn ,Cannot recover the order <{0}>.", order.ShortID), "btnRecover_Click");
                    App.POSInfo(string.Format("The order was not DineIn ,Cannot recover the order <{0}>.", order.ShortID));
                    return;
                }

                // In order style 8 the order is only handed over and the form closes with OK; no
                // table is chosen here.
                if(App.OrderStyle==8)
                {
                    App.CurrentHandleSalesOrder = so;

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }
                
                    
                else

                {
                    Table lastTab = new Table().Get(order.TableID);
                    Forms.POS.FrmSelectTable pst = new Forms.POS.FrmSelectTable(lastTab, order);
                    // The dialog is disposed on both the cancel path and the normal path.
                    if (pst.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        pst.Dispose();
                        return;
                    }
                    Table tbl = pst.SelectTable;
                    pst.Dispose();

                    // The chosen table is marked as paying for this order against the terminal
                    // where it was found, even when the table does not change.
                    UsedTable t = new UsedTable(tbl.Id, TableStaus.Paying, terminal, so.Id);
                    t.FlagPrinted = false;
                    App.AppPos.SaveTableStatus(t);
                    // The order is saved twice only when the table changes: once with the plain
                    // Update and once against the console terminal.
                    if (so.TableID != tbl.Id)
                    {
                        so.TableID = tbl.Id;
                        so.DataTerminal = terminal;
                        so.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                        so.Update();

                        so.Update(App.ConsoleTerminal.TerminalNumber);
                    }

                    App.CurrentHandleSalesOrder = so;
                    // Reloads the order IDs before redrawing, so the page count in SetPage matches
                    // the refreshed list.
                    GetOrders();
                    ShowOrder();
                    SetPage();
                }
            }
            catch (Exception ex)
            {

                Utility.WriteErrorLog(ex.Message, "btnRecover_Click");
                App.POSError(ex.Message);
            }
        }

        private void GetOrders()
        {
            OrderIDS = new SalesOrder().GetUnCheckOrderIDS(App.ConsoleTerminal.TerminalNumber);
        }


        /// <summary>
        /// Moves the page buttons back by one block, clamped so numbering starts at 1, and shows
        /// that block's first page; e.g. with 9 buttons, NextPage 10 becomes 1.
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

        /// <summary>
        /// Moves forward one block with no upper clamp; SetPage only enables this button when a
        /// later page exists.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            NextPage += Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; ShowPanl, LeftRight and ShowPage reposition most of these controls at
        /// load, and the clock text is replaced on the first timer tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRecover = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMenu.Controls.Add(this.btnNext);
            this.pnlMenu.Controls.Add(this.btnFore);
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnRecover);
            this.pnlMenu.Location = new System.Drawing.Point(102, 8);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(597, 55);
            this.pnlMenu.TabIndex = 14;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(52, 5);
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
            this.btnClose.Location = new System.Drawing.Point(490, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 46);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRecover
            // 
            this.btnRecover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecover.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecover.Location = new System.Drawing.Point(391, 3);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(98, 46);
            this.btnRecover.TabIndex = 14;
            this.btnRecover.Text = "Recover";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(3, 13);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(99, 45);
            this.lblTime.TabIndex = 15;
            this.lblTime.Text = "12:30 50 PM";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmUnCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 543);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmUnCheck";
            this.ShowInTaskbar = false;
            this.Text = "cancel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmUnCheck_Load);
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
