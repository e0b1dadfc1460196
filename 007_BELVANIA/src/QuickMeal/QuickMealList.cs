/*
 * Shows the held quick-meal orders in Program.QuickMealHold as a paged grid of read-only text
 * boxes and lets the user pick one. The constructor sizes the slot arrays from configuration. On
 * load, ShowPanl builds the grid, ShowPage adds numbered page buttons to the menu panel, ShowOrder
 * fills the slots for CurrentPage, and SetPage colors the buttons. The page, previous and next
 * clicks change CurrentPage or the NextPage window and then rerun ShowOrder and SetPage. Clicking
 * a slot stores its tagged order for SelectSalesOrder and closes the dialog with OK, while Close
 * returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;


namespace BELVANIA.QuickMeal
{
    public partial class QuickMealList : Form
    {
        public QuickMealList()
        {
            InitializeComponent();
            // Field initializers have already run, so each GetValue call receives the field's
            // declared value (true, 3, 5) as its second argument.
            TakeOutCustomerEnabled      = AppConfiguration.GetValue("TakeOutCustomerEnabled", TakeOutCustomerEnabled);
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);

            // The arrays are sized only after the row and column counts are read, because every
            // slot index depends on them. With 3 rows of 5 there are 15 ticket labels and 15 text
            // boxes, filled row by row.
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
        }
        #region Variable
        private SalesOrder CurrentSalesOrder = null;
        private Panel[] Panels;
        private Label[] Ticket;
        private TextBox[] Bills;
        private Button[] Pages;

        private Int32 HowManyPanel = 3;
        private Int32 HowManyBill = 5;

        /// <summary>
        /// CurrentPage is the 1-based page whose orders are on screen. NextPage is the page number
        /// shown on the first page button, so the buttons show NextPage to NextPage + Pages.Length
        /// - 1.
        /// </summary>
        private Int32 CurrentPage = 1;
        private Int32 NextPage = 1;

        private TextBox CurrentOrder = null;

        private Color bg = Color.Empty;
        private Color fg = Color.Empty;

        private String TakeOutMenuPosition = "Top";
        private Boolean TakeOutCustomerEnabled = true;

        #endregion

        #region Form Events
        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            // The order matters. ShowPanl creates the slot controls that ShowOrder writes into,
            // and it may move btnNext and btnFore through LeftRight before ShowPage reads their
            // positions. ShowPage must also create Pages before SetPage colors them.
            ShowPanl();
            ShowPage();
            ShowOrder();
            SetPage();
        }
        #endregion

        #region Overall

        private void ShowPanl()
        {

            Int32 Width = 0;
            Int32 Height = 0;
            Int32 OtherH = 30;
            Int32 Left = 10;
            Int32 Top = 10;

            // Each case chooses the grid area and its top-left corner and may move the menu panel
            // and the clock label. Any value not in the list is laid out like "TOP".
            switch(TakeOutMenuPosition.ToUpper())
            {
                case "TOP":
                    Width       = this.Width - 20;
                    // The grid fills the space below the menu panel. For example, a 768-pixel-high
                    // form with the menu at top 9 and height 60 gives 768 - 9 - 60 - 30 = 669, so
                    // with 3 rows each panel is 223 high and each text box 223 - 30 = 193.
                    Height      = this.Height-pnlMenu.Top-  pnlMenu.Height -30;
                    Top         += pnlMenu.Top + pnlMenu.Height;
                    break;
                case "BOTTOM":
                    Width       = this.Width - 20;
                    // The height is computed from the menu's designer position before the panel is
                    // moved to the bottom. Top stays at 10, so the grid starts at the top of the
                    // form.
                    Height      = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    Int32 MenuTop = this.Height - pnlMenu.Height - 5;
                    
                    pnlMenu.Location = new Point(10, MenuTop);
                    lblTime.Location = new Point(this.Width - lblTime.Width, MenuTop);
                    break;
                case "LEFT":
                    Width       = this.Width - lblTime.Width - 20;
                    Height      = this.Height - 30;
                    // The grid starts at the clock label's right edge, and LeftRight then stacks
                    // the menu buttons in a column under the clock.
                    Left        = lblTime.Left + lblTime.Width;

                    LeftRight();
                    break;
                case "RIGHT":
                    Width       = this.Width  - lblTime.Width - 20;
                    Height      = this.Height - 30;

                    // The clock must be moved to the right edge before LeftRight runs, because
                    // LeftRight places the menu panel at lblTime.Left.
                    lblTime.Left = this.Width - lblTime.Width;

                    LeftRight();
                    break;
                default:
                    Width       = this.Width - 20;
                    Height      = this.Height-pnlMenu.Top-  pnlMenu.Height -30;
                    Top += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            // Integer division can leave a few pixels unused at the right or bottom edge.
            Int32 PanelH = Height / HowManyPanel;
            Int32 PanelW = Width / HowManyBill;

            Int32 panelBillH = PanelH - OtherH;
            Int32 CountBill = 0;

            for (Int32 i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(Left, Top);
                Panels[i].Size = new Size(Width, PanelH);
                Top += PanelH + 5;

                

                Int32 j = 0;
                Int32 Count = 0;
                while (j++ < HowManyBill)
                {
                    // CountBill runs across all rows, so slot k sits in row k / HowManyBill and
                    // column k % HowManyBill. Each ticket label is 2 pixels narrower than its text
                    // box and offset by 1, which leaves a gap between neighboring labels.
                    Ticket[CountBill] = new Label();
                    Ticket[CountBill].Location = new Point(Count + 1, 0);
                    Ticket[CountBill].Size = new Size(PanelW - 2, OtherH);
                    Ticket[CountBill].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[CountBill].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[CountBill]);

                    Bills[CountBill] = new TextBox();
                    Bills[CountBill].Location = new Point(Count, OtherH);
                    Bills[CountBill].Size = new Size(PanelW, panelBillH);
                    Bills[CountBill].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[CountBill].Multiline = true;
                    Bills[CountBill].Click += new EventHandler(Bill_Click);
                    Bills[CountBill].ScrollBars = ScrollBars.None;
                    // The box is read-only so that a click only selects the order and the text
                    // cannot be edited.
                    Bills[CountBill].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[CountBill]);
                    Count += PanelW;
                    CountBill++;
                }
               
            }
            Controls.AddRange(Panels);
          
        }

        private void ShowPage()
        {
            Int32 Left   =0;
            Int32 Top    =0;

            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":

                    // In the side layouts the page buttons are stacked vertically between btnFore
                    // and btnNext, 47 pixels apart (a 46-pixel button plus a 1-pixel gap). One row
                    // is subtracted so the stack ends before btnNext, which is then moved to just
                    // below the last button.
                    Int32 SplitH = 1;
                    
                    Left = btnNext.Left;
                    Top = btnFore.Top + btnFore.Height+SplitH;

                    Int32 Height = btnNext.Top - Top - 30;

                    Int32 rowH = Height / (46+SplitH) - 1;
                    Pages = new Button[rowH];

                    for (Int32 i = 0; i < rowH; i++)
                    {
                        Pages[i]        = new Button();
                        Pages[i].Text   = (i + 1).ToString();

                        Pages[i].Font      = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size      = new Size(50, 46);
                        Pages[i].Location   = new Point(Left, Top);
                        Pages[i].Click += new EventHandler(Page_Click);
                        Top += 46 +SplitH;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(Left, Top);
                    break;
                
                default:
                    SplitH = 1;
                    Int32 W = 50;
                    Int32 H = 46;
                    
                    Top = btnNext.Top;
                    Left = btnNext.Left;

                    // The number of buttons is how many 51-pixel steps fit left of btnNext, minus
                    // one. For example, with btnNext.Left at 520, 520 / 51 = 10, which gives 9
                    // buttons starting at x = 52 (just right of btnFore), and btnNext moves to 52
                    // + 9 * 51 = 511.
                    Int32 Colomn = Left / (W + SplitH) - 1;
                    Pages = new Button[Colomn];

                    Left = 52; 
                    for (Int32 i = 0; i < Colomn; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();

                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        Pages[i].Size = new Size(W, H);
                        Pages[i].Location = new Point(Left, Top);
                        Pages[i].Click += new EventHandler(Page_Click);
                        Left += W +SplitH;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(Left, Top);
                    break;
            }
        }

        private void SetPage()
        {
            if (Pages == null || Pages.Length == 0)
            {
                return;
            }

            // AllHold is the number of pages the held orders fill, with a fraction for a partial
            // page. For example, 17 orders over 15 slots give 1.13, so Page = 2 pages in total and
            // eated = 1 full page.
            Double AllHold = Convert.ToDouble(Program.QuickMealHold.Count) / Bills.Length;
            // 当前订单需要多少页
            Int32 Page = Convert.ToInt32(Math.Ceiling(AllHold));
            Int32  eated = Convert.ToInt32(Math.Floor(AllHold));

            for (Int32 i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (NextPage + i).ToString();
                // The current page is hot pink, full pages are red, the last partial page is
                // yellow, and pages with no orders are green. The checks run in that order, so the
                // current page keeps its color even when it is full.
                if (NextPage + i == CurrentPage)
                {
                    Pages[i].BackColor = System.Drawing.Color.HotPink;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((NextPage + i) <= eated)
                {
                    Pages[i].BackColor = System.Drawing.Color.Red;
                    Pages[i].ForeColor = System.Drawing.Color.White;
                }
                else if ((NextPage + i) == Page)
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


            btnFore.Enabled = CurrentPage > Pages.Length;
            // Next is enabled only while the page after the visible window is still within the
            // total page count Page.
            btnNext.Enabled = (NextPage + Pages.Length) <= Page;
        }

        private void LeftRight()
        {
            // Turns the menu panel into a column under the clock, as wide as the clock and
            // reaching to the bottom of the form. Close sits near the bottom, btnNext one button
            // height plus 2 pixels above it, and btnFore at the top, all centered.
            Int32 Top = lblTime.Top + lblTime.Height;
            Int32 Left = (lblTime.Width - btnClose.Width) / 2;

            pnlMenu.Size = new Size(lblTime.Width, this.Height - Top);
            pnlMenu.Location = new Point(lblTime.Left, Top);

            Int32 H = btnClose.Height+2;

            Int32 btnNext_Top = pnlMenu.Height - H - 30;

            btnClose.Location = new Point(Left, btnNext_Top);

            btnNext_Top -= H;

            Left = (lblTime.Width - btnFore.Width) / 2;

            btnNext.Location = new Point(Left, btnNext_Top);

            btnFore.Location = new Point(Left, 2);
 

        }
        #endregion

        #region OrderList
        private void ShowOrder()
        {
            Int32 CountBill = 0;
            // Slots for page n start at index (n - 1) * slots per page. For example, page 2 with
            // 15 slots reads indexes 15 to 29, capped at the list count, so 17 held orders fill
            // only slots 0 and 1.
            Int32 Position = (CurrentPage -1) * HowManyPanel * HowManyBill;
            Int32 MaxPosition = Position + Bills.Length;
            if (MaxPosition > Program.QuickMealHold.Count)
            {
                MaxPosition = Program.QuickMealHold.Count;
            }

            while (Position < MaxPosition)
            {
                SalesOrder Order = Program.QuickMealHold[Position++];
                // A null entry takes no slot, so the orders after it move forward on this page.
                if (Order == null)
                {
                    continue;
                }

                Ticket[CountBill].Text = Order.GuestCount.ToString();

                Ticket[CountBill].BackColor = System.Drawing.Color.DarkBlue;
                Ticket[CountBill].ForeColor = System.Drawing.Color.White;

                StringBuilder Names = new StringBuilder();
                
                if (Order.Cashier != null)
                    Names.AppendLine(Language.Get("Server", "Server") +": " + Order.Cashier.FullName);


                Int32 minute = 0;
                TimeSpan ts = DateTime.Now.Subtract(Order.OrderStartDateTime);
                // Convert.ToInt32 rounds the elapsed minutes to the nearest whole number, and a
                // tie goes to the even number: 12.5 becomes 12.
                minute = Convert.ToInt32(ts.TotalMinutes);
                Names.AppendLine(String.Format("{0}:{1}({2}m)", Language.Get("SendTime", "Send time"), Order.OrderStartDateTime.ToShortTimeString(), minute));

                Names.AppendLine(Language.Get("TotalAmount", "Total amount") + ": " + Order.TotalAmount.ToString("0.00"));
                
                Names.AppendLine();


                for (Int32 i = 0; i < Order.Items.Count; i++)
                {
                    Names.AppendLine(Order.Items[i].QuantityForShow.PadRight(3) + Order.Items[i].ProductName);
                    // Any item not yet sent clears the order-level sent flag. The order object
                    // itself is changed, not only its display.
                    if (!Order.Items[i].FlagSentToKitchen)
                    {
                        Order.FlagSentToKitchen = false;
                    }
                }


                Bills[CountBill].Text = Names.ToString();
                // The Tag links the slot to its order for Bill_Click. The clearing loop below sets
                // the Tag of each unused slot to null.
                Bills[CountBill].Tag = Order;

                CountBill++;
            }


            // Clears the slots left over from a previous page so that no old order stays visible
            // or can be selected.
            while (CountBill < Bills.Length)
            {
                Ticket[CountBill].Text = String.Empty;
                Bills[CountBill].BackColor = System.Drawing.Color.White;
                Bills[CountBill].ForeColor = System.Drawing.Color.Black;
                Bills[CountBill].Text = String.Empty;
                Bills[CountBill].Tag = null;
                CountBill++;
            }
        }

        private void Page_Click(object sender, EventArgs e)
        {
            // Each page button's text holds its page number, which SetPage rewrites whenever the
            // window moves.
            this.CurrentPage = Convert.ToInt32(((Button)sender).Text);
            ShowOrder();
            SetPage();
        }

        private void Bill_Click(object sender, EventArgs e)
        {
            // A click on an empty slot leaves CurrentSalesOrder null. Setting DialogResult closes
            // a form shown with ShowDialog, and the caller then reads SelectSalesOrder.
            CurrentSalesOrder = (sender as Control).Tag as SalesOrder;

            this.DialogResult = DialogResult.OK;

        }

        public SalesOrder SelectSalesOrder { get { return CurrentSalesOrder; } }


        #endregion

        #region Menu Click
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnFore_Click(object sender, EventArgs e)
        {
            // Moves the window back by one screen of page buttons, not lower than page 1, and
            // shows that window's first page.
            NextPage -= Pages.Length;

            if (NextPage < 1)
                NextPage = 1;

            this.CurrentPage = NextPage;

            ShowOrder();
            SetPage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Moves the window forward by one screen of page buttons and shows its first page. The
            // upper limit comes from SetPage, which disables btnNext when no page lies beyond the
            // window.
            NextPage += Pages.Length;

            this.CurrentPage = NextPage;

            ShowOrder();
            SetPage();

        }
        #endregion

    }
}
