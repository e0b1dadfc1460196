/*
 * Builds a maximized form that lists one terminal's sales orders for a chosen day and order type
 * as a grid of read-only text boxes, with page-number buttons for paging. The constructor reads
 * layout settings and sizes the slot arrays, and Load then builds the panels (ShowPanl) and page
 * buttons (ShowPage) before any data is shown. Every data change runs the same chain: GetOrders
 * fills OrderS, ShowOrder writes the current page into the slots, and SetPage relabels and colours
 * the page buttons. Clicking a filled slot opens the order in a modal preview and then reruns that
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms;
using System.Drawing;
using BELVANIA.ValnoLor;

namespace BELVANIA.Recently
{
    public partial class FrmSearch : Form
    {
        /// <summary>
        /// Passed on to FrmPreviwCheck when an order is opened; not otherwise used here.
        /// </summary>
        private frmValnoLor _Obj;
        /// <summary>
        /// Slot controls, indexed row-major: with 3 rows of 5, row 1 column 0 is index 5. Ticket[k]
        /// is the caption above Bills[k].
        /// </summary>
        private Panel[] Panels;
        private Label[] Ticket;
        private TextBox[] Bills;
        private Button[] Pages;
        /// <summary>
        /// The slot currently highlighted in dark blue, so the next click can restore its colours.
        /// </summary>
        private TextBox CurrentOrder;
        private Table _Table = new Table();

        /// <summary>
        /// Rows and columns default to 3 and 5 and are replaced by configuration in the
        /// constructor.
        /// </summary>
        private int HowManyPanel = 3;
        private int HowManyBill = 5;
        /// <summary>
        /// 1-based page whose orders are shown; page p starts at order (p - 1) * Bills.Length.
        /// </summary>
        private int CurrentPage = 1;
        /// <summary>
        /// Page number written on the first page button; the buttons show NextPage, NextPage + 1
        /// and so on.
        /// </summary>
        private int NextPage = 1;
        List<SalesOrder> OrderS = new List<SalesOrder>();
        /// <summary>
        /// Subtracted from the page count in SetPage; it stays 0 in this class.
        /// </summary>
        private int TC = 0;
        Dictionary<int, Table> TableIDs = new Dictionary<int, Table>();
        string TakeOutMenuPosition = "Top";
        /// <summary>
        /// 1 take out, 2 delivery, 3 dine in, matching the captions in ShowOrder and showorders.
        /// </summary>
        int _OrderType = 3;
        /// <summary>
        /// Number of days before today whose orders are listed; 0 is today.
        /// </summary>
        int _Day = 0;
        public FrmSearch(frmValnoLor Obj, Table tb)
        {
            _Obj = Obj;
            _Table = tb;
            // Must run before Language.Set and the layout code, which read the designer controls.
            InitializeComponent(); 
            Language.Set(this);
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);
            // Sized once from configuration; ShowPanl fills every element, and ShowOrder and
            // SetPage use Bills.Length as the number of orders per page.
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
        }

        private void FrmUnCheck_Load(object sender, EventArgs e)
        {
            //
            //Hide Next Day Button;
            //
            btnNextDay.Enabled = false;

            // ShowPanl must run before ShowPage, because in the LEFT and RIGHT layouts it moves
            // btnNext, and ShowPage places the page buttons from btnNext's position.
            SetDayStatus();
            ShowPanl();
            ShowPage();
            //Get Data
            if (_Table.Id == 0)
            {
                // With no table (Id 0), the table's CostCentreID is taken as the order type;
                // otherwise the default dine-in type 3 is kept.
                _OrderType = _Table.CostCentreID;
                showorders();
            }
            else
            {
                showorders();
            }
            
        }

        /// <summary>
        /// Positions the menu by TakeOutMenuPosition and fills the rest of the form with
        /// HowManyPanel rows, each split into HowManyBill equal columns. Example: 3 rows in 600
        /// pixels of height gives 200-pixel rows, each holding a 30-pixel caption above a 170-pixel
        /// text box.
        /// </summary>
        private void ShowPanl()
        {
            int PanelWidth = 0;
            int PanelHeight = 0;
            int Sec = 30;

            int PanelLeft = 10;
            int PanelTop = 10;

            // Unknown positions fall back to the TOP layout. Only TOP and the default push the
            // rows below the menu; BOTTOM leaves them starting at 10 and moves the menu down
            // instead.
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    PanelTop += pnlMenu.Top + pnlMenu.Height;
                    break;
                case "BOTTOM":
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    int iBottom = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, iBottom);
                    lblTime.Location = new Point(this.Width - lblTime.Width, iBottom);
                    break;
                case "LEFT":
                    PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeight = this.Height - 30;
                    PanelLeft = lblTime.Left + lblTime.Width;
                    // Restacks the menu as a vertical column under lblTime.
                    LeftRight();
                    break;
                case "RIGHT":
                    PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeight = this.Height - 30;
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:
                    PanelWidth = this.Width - 20;
                    PanelHeight = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    PanelTop += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            int iPanelHeight = PanelHeight/HowManyPanel;
            int iPanelWidth = PanelWidth / HowManyBill;
            int iTextHeight = iPanelHeight - Sec;

            int sum = 0;
            for (int i = 0; i < HowManyPanel; i++)
            {

                Panels[i] = new Panel();
                Panels[i].Location = new Point(PanelLeft, PanelTop);
                Panels[i].Size = new Size(PanelWidth, iPanelHeight);
                // Rows are 5 pixels apart, on top of the row height.
                PanelTop += iPanelHeight + 5;

                int x = 0;
                int x1 = 0;
                while (x++ < HowManyBill)
                {
                    //Label
                    Ticket[sum] = new Label();
                    Ticket[sum].Location = new Point(x1 + 1, 0);
                    Ticket[sum].Size = new Size(iPanelWidth - 2, Sec);
                    Ticket[sum].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[sum].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[sum]);

                    //TextBox
                    Bills[sum] = new TextBox();
                    Bills[sum].Location = new Point(x1, Sec);
                    Bills[sum].Size = new Size(iPanelWidth, iTextHeight);
                    Bills[sum].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[sum].Multiline = true;
                    // All slots share one handler; Bill_Click tells them apart by sender and Tag.
                    Bills[sum].Click += new EventHandler(Bill_Click);
                    Bills[sum].ScrollBars = ScrollBars.None;
                    Bills[sum].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[sum]);

                    x1 += iPanelWidth;
                   
                    sum++;
                }
            }

            this.Controls.AddRange(Panels);
        }

        /// <summary>
        /// Creates as many numbered page buttons as fit between btnFore and btnNext, then moves
        /// btnNext just past the last one. Horizontal example: with btnNext at x 134, 134 / 51 - 1
        /// = 1 button, placed at x 52 beside btnFore.
        /// </summary>
        private void ShowPage()
        {
            int Width = 50;
            int Height = 46;
            int Margin = 1;

            int Left;
            int Top;
            int Sec;
            int TextHeight;

            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":
                      Margin = 1;
                      Left = btnNext.Left;
                      Top = btnFore.Top + btnFore.Height + Margin;
                      // Vertical space between btnFore and btnNext, minus 30; each button takes 47
                      // pixels (height 46 plus margin 1), and one fewer than fits is created.
                      Sec = btnNext.Top - Top - 30;
                      TextHeight = (Sec /(Height + Margin)) - 1 ;
                      Pages = new Button[TextHeight];
                     
                      for (int i = 0; i < TextHeight; i++)
                      {
                          Pages[i] = new Button();
                          Pages[i].Text = (i + 1).ToString();
                          Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                          Pages[i].Size = new Size(Width, Height);
                          Pages[i].Location = new Point(Left, Top);
                          Pages[i].Click += new EventHandler(Page_Click);
                          Top += Height + Margin;
                      }

                      pnlMenu.Controls.AddRange(Pages);

                      btnNext.Location = new Point(Left, Top);
                    break;
                default:
                    Margin = 1;
                    int Left1 = 52;
                    int Top1 = btnNext.Top;
                    Left = btnNext.Left;
                    Sec = Left/(Width + Margin) - 1; 
                    Pages = new Button[Sec];
                    for (int i = 0; i < Sec; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(Width, Height);
                        Pages[i].Location = new Point(Left1, Top1);
                        Pages[i].Click += new EventHandler(Page_Click);
                        Left1 += Width + Margin;
                    }

                    pnlMenu.Controls.AddRange(Pages);
                   
                    btnNext.Location = new Point(Left1, Top1);
                    break;
            }
        }

        /// <summary>
        /// With no page buttons there is nothing to label, so paging state is left alone.
        /// </summary>
        private void SetPage()
        {
            if (Pages == null || Pages.Length == 0)
                return;
            // x is the page count as a fraction. Example: 32 orders with 15 slots gives 2.13, so f
            // = 2 full pages and c = 3 pages holding any order.
            double x = (Convert.ToDouble(OrderS.Count) / Bills.Length) - TC;
            int c = Convert.ToInt32(Math.Ceiling(x));
            int f = Convert.ToInt32(Math.Floor(x));
            for (int i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (NextPage + i).ToString();
                // Colours: the current page is pink, full pages red, the last partly filled page
                // (c when it exceeds f) yellow, and pages with no orders green. With exactly 30
                // orders f = c = 2, so no page is yellow.
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = Color.HotPink;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i <= f)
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

            // Back is enabled once the current page lies beyond the first window of buttons.
            // Forward is enabled only if the next window starts at or before page c; example: 5
            // buttons, NextPage 1, c 6 gives 6 <= 6.
            btnFore.Enabled = CurrentPage > Pages.Length;
            btnNext.Enabled = NextPage + Pages.Length <= c;
        }

        /// <summary>
        /// Centres the buttons in a column as wide as lblTime and stacks them 48 pixels apart
        /// (button height + 2): Close near the bottom, Next Day above it, &gt;&gt; above that, and
        /// &lt;&lt; at the top.
        /// </summary>
        private void LeftRight()
        {
            int Top = lblTime.Top + lblTime.Height;
            int Left1 = (lblTime.Width - btnNextDay.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - Top);
            pnlMenu.Location = new Point(lblTime.Left, Top);
            int Sec = btnClose.Height + 2;
            int i1 = pnlMenu.Height - Sec - 30;
            btnClose.Location = new Point(Left1, i1);

            i1 = i1 - Sec;
            btnNextDay.Location = new Point(Left1, i1);

            i1 = i1 - Sec;
            Left1 = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new Point(Left1,i1);
            btnFore.Location = new Point(Left1,2);
            
        }

        /// <summary>
        /// Writes the orders of CurrentPage into the slots from the in-memory OrderS list without
        /// fetching. Example: page 2 with 15 slots and 20 orders fills slots 0-4 from orders 15-19
        /// and clears slots 5-14.
        /// </summary>
        private void ShowOrder()
        {
            string OrderName=string.Empty;
            // Any type other than 1, 2 or 3 leaves the caption prefix empty.
            switch (_OrderType)
            { 
                case 3:
                    OrderName = Language.Get("TableNumberName", "Table#:");
                    break;
                case 1:
                    OrderName = Language.Get("TakeoutNumberName","Ticket #:");
                    break;
                case 2:
                    OrderName = Language.Get("DeliveryNumberName", "Delivery #:");
                    break;
            }
            int index = 0;
            int begin = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int last = begin + Bills.Length;
            if (last > OrderS.Count)
                last = OrderS.Count;

            while (begin < last)
            {
                SalesOrder sales = OrderS[begin++];
                //Set Text

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                try
                {
                    if (_OrderType == 3)
                    {
                        Ticket[index].Text = OrderName + _Table.Name;
                        if (sales.MultipleOrderNumber > 0)
                        {
                            // A seat suffix is added only for a positive MultipleOrderNumber, so
                            // several orders on one table can be told apart.
                            Ticket[index].Text += Cache.GetSeatNumberShowChar(sales.MultipleOrderNumber);
                        }
                    }
                    else
                    {
                        // Non-dine-in captions show TableID padded to three digits, e.g. 7 becomes
                        // "007".
                        Ticket[index].Text = OrderName + sales.TableID.ToString().PadLeft(3, '0');
                    }
                    sb.AppendLine(Language.Get("Order", "Order#") + ": " + sales.ShortID);
                    if(sales.Cashier!=null)  sb.AppendLine(Language.Get("Server", "Server") + ": " + sales.Cashier.FullName);
                    sb.AppendLine(Language.Get("StartTime", "StartTime") + ": " + sales.OrderStartDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("EndTime", "EndTime") + ": " + sales.OrderEndDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("Total", "Total") + ": " + sales.TotalAmount.ToString("0.00"));
                    sb.AppendLine();
                    for (int i = 0; i < sales.Items.Count; i++)
                    {
                        sb.AppendLine(sales.Items[i].QuantityForShow.PadRight(3) + sales.Items[i].ProductName);
                    }
                    Bills[index].Text = sb.ToString();
                    // The order is kept on the box so Bill_Click can open it; unused boxes get a
                    // null Tag.
                    Bills[index].Tag = sales;
                    index++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // index is not advanced, so the next order reuses the same slot and overwrites
                    // whatever was partly written.
                    continue;
                }
            }

            // Clears leftover slots, including any highlight colours and Tag, so clicking an empty
            // slot opens nothing.
            while (index < Bills.Length)
            {
                Ticket[index].Text = string.Empty;
                Bills[index].BackColor = Color.White;
                Bills[index].ForeColor = Color.Black;
                Bills[index].Text = string.Empty;
                Bills[index].Tag = null;
                index++;
            }
        }
           

        private void Page_Click(object sender, EventArgs e)
        {
            // The button text is the page number set by SetPage, so it reflects the current
            // window.
            CurrentPage = Convert.ToInt32(((Button)sender).Text);
            ShowOrder();
            SetPage();
            // The selection reference is dropped because the slot contents have changed.
            CurrentOrder = null;
        }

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
            //open Bill
            SalesOrder so = (SalesOrder)CurrentOrder.Tag;

            // An empty slot is still highlighted but opens nothing.
            if (so == null)
                return;
            try
            {               
                FrmPreviwCheck f1 = new FrmPreviwCheck(so,_Obj);
                f1.ShowDialog();
                // After the modal preview closes, orders are fetched again so the grid shows the
                // current data.
                GetOrders();
                ShowOrder();
                SetPage();              
                f1.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmSearch.Bill_Click");
                App.POSError(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void GetOrders() {
            // Dine-in orders are fetched by table id; take-out and delivery by type. Both use this
            // terminal's number and the _Day offset.
            if (_OrderType == 3)
            {
               OrderS= new SalesOrder().GetSalesOrdersByTable(App.ConsoleTerminal.TerminalNumber, _Table.Id,_Day);
            }
            else
            {
                OrderS = new SalesOrder().GetSalesOrdersByTakeOut(App.ConsoleTerminal.TerminalNumber, _OrderType, _Day);
            }
        }

        private void btnFore_Click(object sender, EventArgs e)
        {
            // Moves the window back by one screen of buttons, not going below page 1. Example: 5
            // buttons and NextPage 6 gives 1, and the first page of the window becomes current.
            NextPage -= Pages.Length;
            if (NextPage < 1)
                NextPage = 1;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();

            
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // No upper bound is checked here; SetPage disables this button when no later window
            // holds orders.
            NextPage += Pages.Length;
            CurrentPage = NextPage;
           
            ShowOrder();
            SetPage();
        }

        private void btnForeDay_Click(object sender, EventArgs e)
        {
            try
            {
                // _Day counts backwards, so Prv Day adds one day and makes Next Day available.
                btnNextDay.Enabled = true;
                _Day++;
                SetDayStatus();
                GetOrders();
                ShowOrder();
                SetPage();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "btnForeDay_Click");
                App.POSError(ex.Message);
            }
           
        }

        private void btnNextDay_Click(object sender, EventArgs e)
        {
            try
            {
                _Day--;
                // Already at today: the offset is restored and nothing is reloaded.
                if (_Day < 0)
                {
                    _Day = 0;
                    return;
                }
                SetDayStatus();
                GetOrders();
                ShowOrder();
                SetPage();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "btnNextDay_Click");
                App.POSError(ex.Message);
            }
        }

        private void SetDayStatus() {
            // Example: _Day 2 shows the date two days before today. This only disables Next Day;
            // btnForeDay_Click is what enables it.
            lblDate.Text = DateTime.Now.AddDays(-_Day).ToShortDateString();
            if (_Day == 0)
            {
                btnNextDay.Enabled = false;
            }
        }

        private void btnOrderType_Click(object sender, EventArgs e)
        {
            // With a table the types cycle 1, 2, 3, 1; without one they cycle 1, 2, 1, so dine in
            // (which needs a table id in GetOrders) is skipped. A type of 3 with no table becomes
            // 1.
            if (_Table.Id > 0)
            {
                _OrderType++;
                if (_OrderType > 3)
                    _OrderType = 1;
            }
            else
            {
                _OrderType++;
                if (_OrderType > 2)
                    _OrderType = 1;
            }

            showorders();
        }

        /// <summary>
        /// Each type change returns to today before fetching and redrawing.
        /// </summary>
        private void showorders() {
            switch (_OrderType)
            {
                case 1:
                    btnOrderType.Text = Language.Get("TakeOut", "Take Out");
                    break;
                case 2:
                    btnOrderType.Text = Language.Get("Delivery", "Delivery");
                    break;
                case 3:
                    btnOrderType.Text = Language.Get("DineIn", "Dine In");
                    break;
            }
            _Day = 0;
            SetDayStatus();
            GetOrders();
            ShowOrder();
            SetPage();
        }
    }
}
