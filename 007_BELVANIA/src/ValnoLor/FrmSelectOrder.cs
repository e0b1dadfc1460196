/*
 * Shows the orders of one table as a paged grid of read-only text boxes and lets the user pick one
 * to move to another table. The constructor reads the grid's row and column counts from
 * configuration and sizes the arrays. Load then builds the panels and boxes once, and ShowOrder
 * fills them with the current page's orders. Clicking a box highlights it in dark blue. OK turns
 * the highlighted boxes into moved order IDs and sets the dialog result, and the caller reads
 * SelectedOrders afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    public partial class FrmSelectOrder : Form
    {
        /// <summary>
        /// Filled only by SelectOrderIDS when OK is pressed, so it is empty after Close or when
        /// nothing was highlighted.
        /// </summary>
        public List<SalesOrder> SelectedOrders
        {
            get { return _SelectedOrders; }
        }
        /// <summary>
        /// Table whose SalesOrderIDs are listed on the grid; selected IDs are removed from it.
        /// </summary>
        private UsedTable _CurUsedTable = null;
        /// <summary>
        /// Table that receives the IDs of the selected orders.
        /// </summary>
        private UsedTable _SelUsedTable = null;
        private List<SalesOrder> _SelectedOrders = new List<SalesOrder>();
        /// <summary>
        /// Number of panel rows on a page; configuration can override the default of 3.
        /// </summary>
        private int HowManyPanel = 3;
        /// <summary>
        /// Number of boxes across each panel; configuration can override the default of 5.
        /// </summary>
        private int HowManyBill = 5;
        private int CurrentPage = 1;
        private int NextPage = 1;
        private Panel[] Panels;
        private Label[] Ticket;
        private TextBox[] Bills;
        private Button[] Pages;
        /// <summary>
        /// Box clicked last; bg and fg hold the colours it had before it was turned dark blue, so
        /// the next click can restore them.
        /// </summary>
        private TextBox CurrentOrder = null;
        private Color bg = Color.Empty, fg = Color.Empty;
        /// <summary>
        /// Where the button panel sits: Top, Bottom, Left or Right, compared without case; any
        /// other value is laid out like Top.
        /// </summary>
        string TakeOutMenuPosition = "Top";

        public FrmSelectOrder(UsedTable CurUsedTable, UsedTable SelUsedTable)
        {
            _CurUsedTable = CurUsedTable;
            _SelUsedTable = SelUsedTable;

            InitializeComponent();
            Language.Set(this);

            lblTime.Text = string.Empty;
          
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            // The counts must be read before the arrays below are allocated, because ShowPanl and
            // ShowOrder index them by these lengths; a page holds rows × columns orders.
            HowManyPanel = AppConfiguration.GetValue("MultipleOrderRowCount",  HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("MultipleOrderColCount", HowManyBill);
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
        }

        private void FrmTakeOut_Load(object sender, EventArgs e)
        {
            // OK stays disabled until a box holding an order is clicked.
            btnOK.Enabled = false;

            // The grid must exist before ShowOrder writes into Bills and Ticket.
            ShowPanl();  
            ShowOrder();
        }

        private bool SelectOrderIDS()
        {
            bool OK = false;

            try
            {
                // ShowOrder packs the shown orders into the first boxes and clears the rest, so
                // the first box with no Tag marks the end of the filled boxes.
                for (int i = 0; i < Bills.Length;i++)
                {
                    TextBox tb = Bills[i];
                    if (tb.Tag == null)
                    { break; }

                    // Dark blue is the highlight that Bill_Click gives a box, so the colour itself
                    // marks the selection.
                    if (tb.BackColor == Color.DarkBlue)
                    {
                        SalesOrder so = (SalesOrder)tb.Tag;
                        // The ID moves from the current table to the selected one, and the order
                        // object is also kept for SelectedOrders.
                        _SelUsedTable.SalesOrderIDs.Add(so.Id);
                        _CurUsedTable.SalesOrderIDs.Remove(so.Id);

                        _SelectedOrders.Add(so);
                        OK = true;
                    }
                }
            }
            catch { }

            // True only if at least one highlighted order was moved; an exception stops the loop
            // and keeps whatever was moved before it.
            return OK;
        }

        /// <summary>
        /// Lays out the menu and the grid for TakeOutMenuPosition, then creates one panel per row
        /// and a header label above a text box for each column.
        /// </summary>
        private void ShowPanl()
        {
            int width = 0;
            int height = 0;
            int TicketHeight = 30;
            int left = 10;
            int top = 10;

            switch (TakeOutMenuPosition.ToUpper())
            {
                case "TOP": //top
                    width = this.Width - 20;
                    // With Top on a 790×543 form, the menu at y 8 and 55 high leaves 543 − 8 − 55
                    // − 30 = 450 px, and the grid starts at y 10 + 63 = 73.
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - TicketHeight;
                    top += pnlMenu.Top + pnlMenu.Height;
                    break;
                case "BOTTOM":  //Bottom
                    width = this.Width - 20;
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - TicketHeight;
                                       
                    // The menu is moved to 5 px above the bottom edge, and the time label sits on
                    // the same line at the right.
                    int j = this.Height - (pnlMenu.Height + 5);
                    pnlMenu.Location = new Point(10, j);
                    lblTime.Location = new Point(this.Width - lblTime.Width, j);

                    break;
                case "LEFT":   //Left
                    width = this.Width - lblTime.Width - 20;
                    height = this.Height - TicketHeight;
                    // The grid starts to the right of the time label, which marks the width of the
                    // menu column.
                    left = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                case "RIGHT":   //Right
                    width = this.Width - lblTime.Width - 20;
                    height = this.Height - TicketHeight;
                    // Moves the time label to the right edge; LeftRight then places the menu panel
                    // under it.
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:    //Top
                    width = this.Width - 20;
                    height = this.Height - pnlMenu.Top - pnlMenu.Height - TicketHeight;
                    top += pnlMenu.Top + pnlMenu.Height;
                    break;
            }

            // Example: 450 px over 3 rows gives panels 150 high with boxes 120 high under a 30 px
            // header, and 770 px over 5 columns gives boxes 154 wide.
            int panelheight = height / HowManyPanel;
            int billwidth = width / HowManyBill;
            int BillHeight = panelheight - TicketHeight;
            int count = 0;
            for (int i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(left, top);
                Panels[i].Size = new Size(width, panelheight);
                top += panelheight + 5;

                int row = 0, col = 0;
                // This loop runs once per column; count keeps rising across panels, so box index =
                // row × columns + column.
                while (row++ < HowManyBill)
                {
                    Ticket[count] = new Label();
                    // The header is 1 px inside each column edge, so it is 2 px narrower than the
                    // box under it.
                    Ticket[count].Location = new Point(col + 1, 0);
                    Ticket[count].Size = new Size(billwidth - 2, TicketHeight);
                    Ticket[count].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[count].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[count]);

                    Bills[count] = new TextBox();
                    Bills[count].Location = new Point(col, TicketHeight);
                    Bills[count].Size = new Size(billwidth, BillHeight);
                    Bills[count].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[count].Multiline = true;
                    Bills[count].Click += new EventHandler(Bill_Click);
                    Bills[count].ScrollBars = ScrollBars.None;
                    Bills[count].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[count]);

                    col += billwidth;
                    count++;
                }
            }

            this.Controls.AddRange(Panels);
        }

        private void ShowPage()
        {
            switch (TakeOutMenuPosition.ToUpper())
            {
                case "LEFT":
                case "RIGHT":   //Left
                    int space = 1;
                    int top, left, height;
                    left = btnNext.Left;
                    top = btnFore.Top + btnFore.Height + space;
                    height = btnNext.Top - top - 30;
                    int HowManyPage = (height / (46 + space)) - 1;
                    Pages = new Button[HowManyPage];
                    for (int i = 0; i < HowManyPage; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(left, top);
                        top += 46 + space;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(left, top);
                    break;
                default: //Top, Bottom
                    space = 1;
                    left = 52;
                    int bottom, right;
                    bottom = btnNext.Top;
                    right = btnNext.Left;
                    int HowManyPage2 = (right / (50 + space)) - 1;
                    Pages = new Button[HowManyPage2];
                    for (int i = 0; i < HowManyPage2; i++)
                    {
                        Pages[i] = new Button();
                        Pages[i].Text = (i + 1).ToString();
                        Pages[i].Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        Pages[i].Size = new Size(50, 46);
                        Pages[i].Location = new Point(left, bottom);
                        left += 50 + space;
                    }
                    pnlMenu.Controls.AddRange(Pages);
                    btnNext.Location = new Point(left, bottom);
                    break;
            }
        }

        /// <summary>
        /// Turns the menu panel into a column under the time label, as wide as the label and
        /// reaching the form's bottom, and stacks Close and OK near its foot.
        /// </summary>
        private void LeftRight()
        {
            int top = lblTime.Top + lblTime.Height;
            int width = lblTime.Width / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - top);
            pnlMenu.Location = new Point(lblTime.Left, top);

            int height = btnClose.Height+2;
            // Example: a 99 px label gives x = 49; 46 px buttons plus 2 give a 48 px step, so in a
            // 486 px panel Close is at y 408 and OK at y 360.
            int bottom = pnlMenu.Height - height - 30;

            btnClose.Location = new Point(width, bottom);
            bottom -= height;
            btnOK.Location = new Point(width, bottom);
        }

        /// <summary>
        /// Shows the orders of the current page, sorted by order ID.
        /// </summary>
        private void ShowOrder()
        {
            List<string> orderIDs = new List<string>();
            // A copy is sorted so that paging follows string order of the IDs without reordering
            // the table's own list.
            orderIDs.AddRange(_CurUsedTable.SalesOrderIDs);
            orderIDs.Sort();

            int index3 = 0;
            // Example with 3 × 5 boxes and 22 IDs: page 2 starts at 15 and its end of 30 is cut to
            // 22.
            int startindex = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int endindex = startindex + Bills.Length;
            if (endindex > orderIDs.Count)
            {
                endindex = orderIDs.Count;
            }
            while (startindex < endindex)
            {
                string orderID = orderIDs[startindex++];

                Terminal t = App.GetTerminalByNumber(_CurUsedTable.TerminalNumber);
                // Falls back to the console terminal when the table's terminal is missing or not
                // connectable; if both fail, the ID is skipped and the window is not widened, so
                // the page shows one box fewer.
                if (t == null || !t.Connectable) t = App.ConsoleTerminal;
                if (t == null || !t.Connectable) continue;

                SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(t.TerminalNumber, orderID);
                if (so == null)
                {
                    // An order that cannot be loaded widens the window by one so that a later ID
                    // can take its box, up to the end of the list.
                    endindex++;
                    if (endindex > orderIDs.Count)
                    {
                        endindex = orderIDs.Count;
                    }

                    App.POSError(Language.Get(
                        "CannotGetOrder", string.Format("Cannot get order {0} from {1}...", orderID, t.TerminalNumber)));
                    continue;
                }

                // Deleted and settled orders are skipped the same way, by pulling in the next ID.
                if (so.FlagBeDeleted || so.FlagOrderSettled)
                {
                    endindex++;
                    if (endindex > orderIDs.Count)
                    {
                        endindex = orderIDs.Count;
                    }
                    continue;
                    //不显示已取消的订单
                }

                StringBuilder sb2 = new StringBuilder();
                Ticket[index3].Text = so.ShortID;

                if (so.CustomerID != Guid.Empty)
                {
                    if(so.Customer.Phone.Length>0)
                    { sb2.AppendLine(Language.Get("Phone", "Phone#") + ": " + so.Customer.Phone); }
                    if (so.Customer.LastName.Length > 0)
                    { sb2.AppendLine(Language.Get("Name", "Name") + ": " + so.Customer.LastName); }
                    if (so.Customer.Address.Length > 0)
                    { sb2.AppendLine(Language.Get("Address", "Address") + ": " + so.Customer.Address); }
                }

                // The server shown is the order's cashier, unless a known user matches the first
                // item's UserID, in which case that user's name is used.
                if (so.Cashier != null)
                {
                    string Cashier = so.Cashier.FullName;
                    if (so.Items.Count > 0)
                    {
                        foreach (User u in App.Users.Values)
                        {
                            if (so.Items[0].UserID == u.Id)
                            {
                                Cashier = u.FullName;
                                break;
                            }
                        }
                    }

                    sb2.AppendLine(Language.Get("Server", "Server") + ": " + Cashier);
                }

                sb2.AppendLine(Language.Get("Time", "Time") + ": " + so.OrderStartDateTime.ToLongTimeString());
                sb2.AppendLine(Language.Get("TotalAmount", "Total amount") + ": " + so.TotalAmount.ToString("0.00"));
                sb2.AppendLine();
                
                for (int i2 = 0; i2 < so.Items.Count; i2++)
                {
                    // Each line is the quantity padded to three characters, followed by the
                    // product name.
                    sb2.AppendLine(so.Items[i2].QuantityForShow.PadRight(3) + so.Items[i2].ProductName);
                    if (!so.Items[i2].FlagSentToKitchen)
                    {
                        // One item not yet sent to the kitchen clears the order's flag in memory,
                        // which makes SetColor show it white rather than green, yellow or pink.
                        so.FlagSentToKitchen = false;
                    }
                }

                Bills[index3].Text = sb2.ToString();
                Bills[index3].Tag = so;
                SetColor(Bills[index3], so, true);

                // index3 counts only the orders shown, so skipped IDs leave no gaps between filled
                // boxes.
                index3++;
            }

            // Remaining boxes are blanked and their Tag is cleared, which makes SelectOrderIDS and
            // Bill_Click treat them as empty.
            while (index3 < Bills.Length)
            {
                Ticket[index3].Text = string.Empty;
                Bills[index3].BackColor = Color.White;
                Bills[index3].ForeColor = Color.Black;
                Bills[index3].Text = string.Empty;
                Bills[index3].Tag = null;
                index3++;
            }

            // Next stays enabled only while sorted IDs remain past the last one read for this
            // page.
            btnNext.Enabled = endindex < orderIDs.Count;
            btnFore.Enabled = CurrentPage > 1;
        }

        private void Bill_Click(object sender, EventArgs e)
        {
            try
            {
                // The previous box gets back the colours it had before it was highlighted, so one
                // click leaves one box in dark blue.
                if (CurrentOrder != null)
                {
                    CurrentOrder.BackColor = bg;
                    CurrentOrder.ForeColor = fg;
                }

                SalesOrder so = null;
                CurrentOrder = (TextBox)sender;
                if (CurrentOrder.Tag != null)
                {
                    so = (SalesOrder)CurrentOrder.Tag;
                    btnOK.Enabled = true;
                }
                else
                {
                     so = null;
                    btnOK.Enabled = false;
                }

                // The colours are saved before SetColor turns the box dark blue, so they can be
                // restored on the next click.
                bg = CurrentOrder.BackColor;
                fg = CurrentOrder.ForeColor;
                SetColor(CurrentOrder, so, false);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmSelectOrder.Bill_Click");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// When the form is shown modally, setting DialogResult closes it; Cancel is used when no
        /// highlighted order could be moved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SelectOrderIDS())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The colour is chosen by the first matching case: no order gives white, a click highlight
        /// gives dark blue, then deleted gives gray, dispatched gives red, and sent to kitchen
        /// gives pink for split orders, yellow when CheckoutStatus holds ",3;" or green otherwise;
        /// anything else is white.
        /// </summary>
        private void SetColor(TextBox tBox, SalesOrder order, bool IsInit)
        {
            if (order == null)
            {
                tBox.ForeColor = Color.Black;
                tBox.BackColor = Color.White;
            }
            else if (!IsInit && tBox.BackColor != Color.DarkBlue)
            {
                tBox.ForeColor = Color.White;
                tBox.BackColor = Color.DarkBlue;
            }
            else if (order.FlagBeDeleted)
            {
                tBox.ForeColor = Color.Black;
                tBox.BackColor = Color.Gray;
            }
            else if (order.Status == SalesOrderStatus.Dispatched)
            {
                tBox.ForeColor = Color.Black;
                tBox.BackColor = Color.Red;
            }
            else if (order.FlagSentToKitchen)
            {
                if (order.FlagSalesOrderSplitted)
                {
                    tBox.ForeColor = Color.Black;
                    tBox.BackColor = Color.HotPink;
                }
                else
                {
                    //prepaid orders are shown in yellow
                    if (order.CheckoutStatus.IndexOf(",3;") > 0)
                    {
                        tBox.ForeColor = Color.Black;
                        tBox.BackColor = Color.Yellow;
                    }
                    else
                    {
                        tBox.ForeColor = Color.White;
                        tBox.BackColor = Color.Green;
                    }
                }
            }
            else
            {
                tBox.ForeColor = Color.Black;
                tBox.BackColor = Color.White;
            }
        }

        private void btnFore_Click(object sender, EventArgs e)
        {
            // The Next and Fore enabled states set by ShowOrder keep CurrentPage between 1 and the
            // last page that has orders.
            CurrentPage--;
            ShowOrder();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            CurrentPage++;
            ShowOrder();
        }
    }
}
