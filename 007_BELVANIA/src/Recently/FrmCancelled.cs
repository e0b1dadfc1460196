/*
 * Shows cancelled sales orders that can be brought back as a paged grid of ticket text boxes, and
 * restores a chosen order onto a free table. On load, the enabled tables are cached, the grid and
 * page buttons are built around a menu panel placed by configuration, and the orders are fetched
 * and drawn. The first page shows orders 0 to Bills.Length-1, the next page the following block,
 * and so on. The Undo Cancel button either takes the clicked ticket and asks for a table, or
 * checks a typed order number and table name. It then calls UndoCancel on the console and/or
 * owning terminal, marks the table used, refreshes the grid and opens an audit log dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.POS;
using BELVANIA.ValnoLor;
using BELVANIA.Forms;

namespace BELVANIA.Recently
{
    public class FrmCancelled : Form
    {
        /// <summary>
        /// Ticks once a second after the constructor starts it, and only refreshes the clock label.
        /// </summary>
        Timer timer = new Timer();
        private TextBox txtOrderID;
        private TextBox txtTableID;
        private Label label2;
        private Label label1;
        private Label lblTime;
        /// <summary>
        /// Number of ticket rows; read from configuration in the constructor and fixed for the
        /// form's life because the arrays are sized from it.
        /// </summary>
        int HowManyPanel = 3;
        /// <summary>
        /// Number of tickets per row; together with HowManyPanel it sets how many orders fit on one
        /// page.
        /// </summary>
        int HowManyBill = 5;
        /// <summary>
        /// One-based number of the page whose orders fill the grid; ShowOrder derives its start
        /// index from it.
        /// </summary>
        int CurrentPage = 1;
        /// <summary>
        /// Compared upper-cased against TOP, BOTTOM, LEFT and RIGHT; any other value gets the TOP
        /// layout.
        /// </summary>
        string TakeOutMenuPosition = "Top";
        /// <summary>
        /// Page number shown on the first page button, so the buttons show NextPage to
        /// NextPage+Pages.Length-1.
        /// </summary>
        int NextPage = 1;
        private Button btnBringBack;
        private Button btnClose;
        private BELVANIA.ValnoLor.frmValnoLor Obj;
        /// <summary>
        /// Replaced as a whole by each GetOrders call; positions in this list are what paging
        /// counts.
        /// </summary>
        private List<SalesOrder> OrderS = new List<SalesOrder>();
        /// <summary>
        /// Enabled tables keyed by id, filled on load; ShowOrder and Bill_Click index it with an
        /// order's TableID, and manual entry searches it by name.
        /// </summary>
        private Dictionary<int, Table> TableIDs = new Dictionary<int, Table>();
        /// <summary>
        /// Ticket, Bills and Pages share one index scheme with their slots: slot = row *
        /// HowManyBill + column, so Ticket[k] is the header above Bills[k].
        /// </summary>
        Panel[] Panels;
        Label[] Ticket;
        TextBox[] Bills;
        Button[] Pages;
        /// <summary>
        /// The ticket text box last clicked; it holds the highlight and its Tag is the order used
        /// when isSelect is true.
        /// </summary>
        TextBox CurrentOrder;
        /// <summary>
        /// True only while the two text boxes show values filled from a clicked ticket; any edit to
        /// them clears it and switches Undo Cancel to typed lookup.
        /// </summary>
        bool isSelect = true;
        public FrmCancelled(BELVANIA.ValnoLor.frmValnoLor obj)
        {
            Obj = obj;
            InitializeComponent();
            Language.Set(this);
            TakeOutMenuPosition = AppConfiguration.GetValue("TakeOutMenuPosition", "Top");
            // The arrays below are sized from these values, so the configuration must be read
            // before they are allocated.
            HowManyPanel = AppConfiguration.GetValue("TakeOutOrderRow", HowManyPanel);
            HowManyBill = AppConfiguration.GetValue("TakeOutOrderList", HowManyBill);
            Panels = new Panel[HowManyPanel];
            Bills = new TextBox[HowManyBill * HowManyPanel];
            Ticket = new Label[HowManyBill * HowManyPanel];
            // The clock label updates only from this timer, so it shows designer text until the
            // first tick.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
        }
        /// <summary>
        /// The order matters: ShowPanl may move btnNext and btnFore through LeftRight before
        /// ShowPage reads their positions, TableIDs must be filled before ShowOrder looks tables
        /// up, and SetPage needs OrderS from GetOrders.
        /// </summary>
        private void FrmRecently_Load(object sender, EventArgs e)
        {
            txtOrderID.Focus();
            btnBringBack.Enabled = false;
            List<Table> T = new Table().GetAll("FlagEnabled=1");
            foreach (Table t in T)
            {
                TableIDs.Add(t.Id, t);
            }
            ShowPanl();
            ShowPage();
            GetOrders();
            ShowOrder();
            SetPage();
            txtOrderID.Focus();
        }
        /// <summary>
        /// Builds the ticket grid: HowManyPanel row panels, each split into HowManyBill columns
        /// with a 30-pixel bold header label over a read-only multiline text box.
        /// </summary>
        void ShowPanl()
        {
            int PanelWidth = 0;
            int PanelHeigt = 0;
            int PanelTop = 30;
            int PanelLeft = 10;
            int panelY = 10;
            switch (TakeOutMenuPosition.ToUpper())
            {
                // Menu stays at the top; rows start just below it, with 10 pixels of margin.
                case "TOP": PanelWidth = this.Width - 20;
                    PanelHeigt = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    panelY += pnlMenu.Top + pnlMenu.Height;
                    break;
                // Moves the menu and clock to the bottom edge; rows start at y = 10, and the
                // height uses the menu's position from before the move.
                case "BOTTOM": PanelWidth = this.Width - 20;
                    PanelHeigt = this.Height - pnlMenu.Top-pnlMenu.Height-30;
                    int pppp = this.Height - pnlMenu.Height - 5;
                    pnlMenu.Location = new Point(10, pppp);
                    lblTime.Location = new Point(this.Width - lblTime.Width, pppp);
                    break;
                // Side layouts turn the clock column into a vertical menu through LeftRight; for
                // LEFT the rows start right of the clock.
                case "LEFT": PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeigt = this.Height - 30;
                    PanelLeft = lblTime.Left + lblTime.Width;
                    LeftRight();
                    break;
                case "RIGHT": PanelWidth = this.Width - lblTime.Width - 20;
                    PanelHeigt = this.Height - 30;
                    lblTime.Left = this.Width - lblTime.Width;
                    LeftRight();
                    break;
                default:
                    PanelWidth = this.Width - 20;
                    PanelHeigt = this.Height - pnlMenu.Top - pnlMenu.Height - 30;
                    panelY += pnlMenu.Top + pnlMenu.Height;
                    break;
            }
            // Integer division drops the remainder; for example, 500 pixels over 3 rows gives 166
            // per row, and 5 pixels of gap is added after each row.
            int subPanelHeigt = PanelHeigt / HowManyPanel;
            int subPanelWidth = PanelWidth / HowManyBill;
            int TextBoxHeight = subPanelHeigt - PanelTop;
            int panelNum = 0;
            for (int i = 0; i < HowManyPanel; i++)
            {
                Panels[i] = new Panel();
                Panels[i].Location = new Point(PanelLeft, panelY);
                Panels[i].Size = new Size(PanelWidth, subPanelHeigt);
                panelY += subPanelHeigt + 5;
                int j = 0;
                int ww = 0;
                // j is tested before it is incremented, so the loop runs exactly HowManyBill
                // times, placing columns ww pixels apart from left to right.
                while (j++ < HowManyBill)
                {
                    Ticket[panelNum] = new Label();
                    Ticket[panelNum].Location = new Point(ww + 1, 0);
                    Ticket[panelNum].Size = new Size(subPanelWidth - 2, PanelTop);
                    Ticket[panelNum].TextAlign = ContentAlignment.MiddleCenter;
                    Ticket[panelNum].Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
                    Panels[i].Controls.Add(Ticket[panelNum]);
                    Bills[panelNum] = new TextBox();
                    Bills[panelNum].Location = new Point(ww, PanelTop);
                    Bills[panelNum].Size = new Size(subPanelWidth, TextBoxHeight);
                    Bills[panelNum].Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                    Bills[panelNum].Multiline = true;
                    // Every slot is wired to the same handlers, and the clicked text box is told
                    // apart through sender and its Tag.
                    Bills[panelNum].Click += new EventHandler(Bill_Click);
                    Bills[panelNum].DoubleClick += new EventHandler(Bill_DoubleClick);
                    Bills[panelNum].ScrollBars = ScrollBars.None;
                    Bills[panelNum].ReadOnly = true;
                    Panels[i].Controls.Add(Bills[panelNum]);
                    ww += subPanelWidth;
                    panelNum++;
                }
            }
            this.Controls.AddRange(Panels);
        }
        /// <summary>
        /// Creates as many numbered page buttons as fit between the menu's fixed buttons, then
        /// moves btnNext to sit after the last one.
        /// </summary>
        void ShowPage()
        {
            int x, y, h, w;
            if (TakeOutMenuPosition.ToUpper() == "LEFT" || TakeOutMenuPosition.ToUpper() == "RIGHT")
            {
                int left = 1;//button left+1
                x = btnNext.Left;
                y = btnFore.Top + btnFore.Height + left;
                h = btnNext.Top - y - 30;
                // Each button takes 46 pixels plus a 1-pixel gap, and one slot is kept back; for
                // example, h = 300 gives 300 / 47 - 1 = 5 buttons.
                int hh = (h / (46 + left) - 1);
                Pages = new Button[hh];
                for (int i = 0; i < hh; i++)
                {
                    Pages[i] = new Button();
                    Pages[i].Text = (i + 1).ToString();
                    Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    Pages[i].Size = new Size(50, 46);
                    Pages[i].Location = new Point(x, y);
                    Pages[i].Click += new System.EventHandler(Page_Click);
                    y += 46 + left;
                }
                pnlMenu.Controls.AddRange(Pages);
                btnNext.Location = new Point(x, y);
            }
            else
            {
                int top = 1;//button top+1
                y = btnNext.Top;
                // Starts just right of btnFore (1 + 50 wide) and fills up to btnNext's current
                // left edge; for example, if btnNext.Left is 400, then 400 / 51 - 1 = 6 buttons
                // are placed at x = 52, and btnNext moves to 52 + 6 * 51 = 358.
                x = 52;
                w = btnNext.Left;
                int ww = (w / (50 + top) - 1);
                Pages = new Button[ww];
                for (int i = 0; i < ww; i++)
                {
                    Pages[i] = new Button();
                    Pages[i].Text = (i + 1).ToString();
                    Pages[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    Pages[i].Size = new Size(50, 46);
                    Pages[i].Location = new Point(x, y);
                    Pages[i].Click += new System.EventHandler(Page_Click);
                    x += 50 + top;
                }
                pnlMenu.Controls.AddRange(Pages);
                btnNext.Location = new Point(x, y);
            }
        }
        /// <summary>
        /// Relabels the page buttons for the window starting at NextPage and colours them by how
        /// full each page is.
        /// </summary>
        void SetPage()
        {
            if (Pages == null || Pages.Length == 0) return;
            // Pages needed for the orders; for example, 23 orders over 15 slots gives 1.53, so
            // page 1 is full (floor 1) and page 2 is the last page with orders (ceiling 2).
            double yeshu = Convert.ToDouble(OrderS.Count) / Bills.Length;
            int allHasOrder = Convert.ToInt32(Math.Ceiling(yeshu));
            int AllHavePage =Convert.ToInt32(Math.Floor(yeshu));
            for (int i = 0; i < Pages.Length; i++)
            {
                Pages[i].Text = (NextPage + i).ToString();
                if (NextPage + i == CurrentPage)
                {
                    // The current page always wins; then full pages are red, the partly filled
                    // last page is yellow, and empty pages are green.
                    Pages[i].BackColor = Color.HotPink;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i <= AllHavePage)
                {
                    Pages[i].BackColor = Color.Red;
                    Pages[i].ForeColor = Color.White;
                }
                else if (NextPage + i == allHasOrder)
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
            // Back is only possible once the window has moved past the first block of page
            // buttons.
            btnFore.Enabled = CurrentPage > Pages.Length;
            // Forward is enabled only if the next window would start at or before the last page
            // that holds orders.
            btnNext.Enabled = NextPage + Pages.Length <= allHasOrder;
        }
        /// <summary>
        /// Side layout: stretches the menu below the clock to the form's bottom, stacks Close, Undo
        /// Cancel and btnNext upwards from the bottom, and puts btnFore at the top.
        /// </summary>
        void LeftRight()
        {
            int panelTop = lblTime.Top + lblTime.Height;
            int Centrel = (lblTime.Width - btnBringBack.Width) / 2;
            pnlMenu.Size = new Size(lblTime.Width, this.Height - panelTop);
            pnlMenu.Location = new Point(lblTime.Left, panelTop);
            int bh = btnClose.Height + 2;
            int top = pnlMenu.Height - bh - 30;
            btnClose.Location = new Point(Centrel, top);
            top -= bh;
            btnBringBack.Location = new Point(Centrel, top);
            top -= bh;
            Centrel = (lblTime.Width - btnFore.Width) / 2;
            btnNext.Location = new Point(Centrel, top);
            btnFore.Location = new Point(Centrel, 2);
        }
        /// <summary>
        /// Fills the grid with the current page's orders, then blanks the remaining slots and
        /// clears their Tag so clicking them takes the no-order branch of Bill_Click.
        /// </summary>
        void ShowOrder()
        {
            string TableNumberName = Language.Get("TableNumberName", "Table#:");
            int lineLimit = 12;
            int j = 0;
            // Same as (CurrentPage - 1) * Bills.Length; for example, page 2 with 15 slots covers
            // indices 15 to 29, cut to OrderS.Count.
            int start = (CurrentPage - 1) * HowManyPanel * HowManyBill;
            int end = start + Bills.Length;
            if (end > OrderS.Count)
                end = OrderS.Count;
            for (int i = start; i < end; i++)
            {
                SalesOrder o = OrderS[i];
                if (o == null) continue;
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // The dictionary lookup throws if the order's table is not among the enabled
                    // ones; the empty catch then skips the order without advancing j, so the next
                    // order takes that slot.
                    Ticket[j].Text = TableNumberName + TableIDs[o.TableID].Name + Cache.GetSeatNumberShowChar(o.MultipleOrderNumber);
                    sb.AppendLine(Language.Get("Order", "Order#") + ": " + o.ShortID);
                    if (o.Cashier != null)
                        sb.AppendLine(Language.Get("Server", "Server") + ": " + o.Cashier.FullName);
                    TimeSpan tsa = DateTime.Now.Subtract(o.OrderEndDateTime);
                    int minnute = Convert.ToInt32(tsa.TotalMinutes);

                    sb.AppendLine(Language.Get("StartTime", "StartTime") + ": " + o.OrderStartDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("EndTime", "EndTime") + ": " + o.OrderEndDateTime.ToLongTimeString());
                    sb.AppendLine(Language.Get("Total", "Total") + ": " + o.TotalAmount.ToString("0.00"));


                    sb.AppendLine();
                    for (int k = 0; k < o.Items.Count; k++)
                    {
                        sb.AppendLine(o.Items[k].QuantityForShow.PadRight(3) + o.Items[k].ProductName);
                    }
                    Bills[j].Text = sb.ToString();
                    // The order object is kept on the text box so a click can recover it without
                    // searching the list.
                    Bills[j].Tag = o;
                    j++;
                }
                catch { }
            }
            // Resets only slots that no order filled; filled slots keep whatever colours they had.
            while (j < Bills.Length)
            {
                Ticket[j].Text = string.Empty;
                Bills[j].BackColor = Color.White;
                Bills[j].ForeColor = Color.Black;
                Bills[j].Text = string.Empty;
                Bills[j].Tag = null;
                j++;
            }
        }
        void timer_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToString("h:mm ss tt");
        }
        /// <summary>
        /// Uses the button's text as the page number, which SetPage keeps equal to NextPage +
        /// index. Dropping the selection makes the next Undo Cancel rely on the typed fields.
        /// </summary>
        void Page_Click(object sender, EventArgs e)
        {
            CurrentPage = Convert.ToInt32(((Button)sender).Text);
            ShowOrder();
            SetPage();
            CurrentOrder = null;
            isSelect = false;
        }
        /// <summary>
        /// Moves the highlight to the clicked ticket and copies its order and table into the entry
        /// fields.
        /// </summary>
        void Bill_Click(object sender, EventArgs e)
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
                SalesOrder so = (SalesOrder)CurrentOrder.Tag;
                btnBringBack.Enabled = true;
                // Setting these texts fires the TextChanged handlers, which clear isSelect, so
                // isSelect must be set to true after them.
                txtOrderID.Text = so.ShortID;
                txtOrderID.Tag = so.Id;
                txtTableID.Text = TableIDs[so.TableID].Name;
                txtTableID.Tag = TableIDs[so.TableID];
                isSelect = true;
            }
            else
            {
                // Clearing the texts fires TextChanged, which enables the button, so it is
                // disabled again afterwards.
                txtOrderID.Text = string.Empty;
                txtTableID.Text = string.Empty;
                btnBringBack.Enabled = false;
                isSelect = false;
            }
        }
        void Bill_DoubleClick(object sender, EventArgs e)
        {

        }
        void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

        }
        /// <summary>
        /// Any typed change means the fields no longer match a clicked ticket, so Undo Cancel
        /// switches to the lookup path.
        /// </summary>
        void txtOrderID_TextChanged(object sender, EventArgs e)
        {
            isSelect = false;
            btnBringBack.Enabled = true;
        }
        void txtTableID_TextChanged(object sender, EventArgs e)
        {
            isSelect = false;
            btnBringBack.Enabled = true;
        }
        /// <summary>
        /// Resolves the order and target table, refuses an occupied table, finds the terminal that
        /// holds the order, and undoes the cancel there and on the console. Any exception is
        /// reported as a single error message.
        /// </summary>
        void btnBringBack_Click(object sender, EventArgs e)
        {
            try
            {
                Table T = null;
                SalesOrder SalesOrder = null;
                string strOrderID = string.Empty;
                string strTableID = string.Empty;
                string strOrderID1 = string.Empty;
                int TableID = 0;
                // Selected path: the order comes from the clicked ticket, and the user picks the
                // destination table in FrmSelectTable; cancelling that dialog aborts without
                // changes.
                if (isSelect)
                {
                    strOrderID1 = txtOrderID.Text;
                    strTableID = txtTableID.Text;
                    strOrderID = Convert.ToString(txtOrderID.Tag);
                    TableID = Convert.ToInt32(txtTableID.Tag);
                    SalesOrder = (SalesOrder)CurrentOrder.Tag;
                    FrmSelectTable frmTable = new FrmSelectTable(SalesOrder);
                    if (frmTable.ShowDialog() == DialogResult.Cancel)
                    {
                        frmTable.Dispose();
                        return;
                    }

                    T = frmTable.SelectTable;
                    frmTable.Dispose();
                }
                else
                {
                    strOrderID1 = txtOrderID.Text;
                    strTableID = txtTableID.Text;
                    // Typed path: the order number must be exactly 7 characters, and the table is
                    // matched by name, ignoring case, among the enabled tables.
                    if (strOrderID1.Length != 7)
                    {
                        App.POSError(Language.Get("OrderIsIncorrect", "Order # is incorrect."));
                        txtOrderID.Focus();
                        return;
                    }
                    if (strTableID.Length < 1)
                    {
                        App.POSError(Language.Get("TableIsIncorrect", "Table # is incorrect."));
                        txtTableID.Focus();
                        return;
                    }
                    foreach (Table t in TableIDs.Values)
                    {
                        if (t.Name.Equals(strTableID, StringComparison.CurrentCultureIgnoreCase))
                        {
                            T = t;
                            TableID = t.Id;
                            break;
                        }
                    }
                    if (T == null)
                    {
                        App.POSError(Language.Get("TableIsIncorrect", "Table # is incorrect."));
                        txtTableID.Focus();
                        return;
                    }
                    // The typed order is looked up by short id on this terminal only.
                    SalesOrder = new SalesOrder().GetByShortID(strOrderID1,App.LocalTerminal.TerminalNumber);
                    if (SalesOrder == null)
                    {
                        App.POSError(Language.Get("OrderIsIncorrect", "Order # is incorrect."));
                        txtOrderID.Focus();
                        return;
                    }
                    strOrderID = SalesOrder.Id;
                }
                if (T == null)
                {
                    App.POSError(Language.Get("TableIsIncorrect", "Table # is incorrect."));
                    return;
                }
                TableID = T.Id;
                // A used-table record for the table means it is taken, so the order is not
                // restored onto it.
                UsedTable MyUsedTable = new UsedTable().Get(TableID);
                if (MyUsedTable != null)
                {
                    App.POSError(string.Format(Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."),T.Name, strOrderID1));
                    txtTableID.Focus();
                    return;
                }
                string terminalNumber = SalesOrder.TerminalNumber;
                // An order held by the console is traced to a terminal that returns it by id; the
                // first match wins, and no match leaves the number empty and stops the restore.
                if (App.ConsoleTerminal != null && SalesOrder.TerminalNumber == App.ConsoleTerminal.TerminalNumber)
                {
                    terminalNumber = string.Empty;
                    List<string> numbers = App.POS.GetTerminalNumbers(4);
                    foreach (string number in numbers)
                    {
                        SalesOrder soo = new SalesOrder().GetSalesOrderNonDetailsByID(number, SalesOrder.Id);
                        if (soo != null)
                        {
                            terminalNumber = number;
                            break;
                        }
                    }
                }
                if (terminalNumber == string.Empty)
                {
                    App.POSError(Language.Get("CannotConnectToOrderTerminal", "Cannot connect to the order terminal,the order cannot be brought back."));
                    return;
                }
                SalesOrder.TerminalNumber = terminalNumber;
                SalesOrder.Server = terminalNumber;
                int i = 0;
                // The undo is sent to the console when it is reachable and again to the order's
                // terminal when that is a different one; i counts the successful calls.
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    bool result = SalesOrder.UndoCancel(SalesOrder.Id, T.Id, Obj.ManageUser.Id, "UndoCancelOrder", App.ConsoleTerminal.TerminalNumber);
                    if (result)
                        i++;
                }
                if (App.ConsoleTerminal == null || terminalNumber != App.ConsoleTerminal.TerminalNumber)
                {
                    bool result = SalesOrder.UndoCancel(SalesOrder.Id, T.Id, Obj.ManageUser.Id, "UndoCancelOrder", terminalNumber);
                    if (result)
                        i++;
                }
                // The table is marked taken only if at least one UndoCancel returned true.
                if (i > 0)
                {
                    UsedTable UT = new UsedTable(TableID, TableStaus.TakeOut, terminalNumber, SalesOrder.Id);
                    UT.FlagPrinted = false;
                    App.AppPos.SaveTableStatus(UT);
                }
                if (SalesOrder != null)
                {
                    App.CurrentHandleSalesOrder = SalesOrder;
                    // Refreshes the list so the restored order drops out before the audit dialog
                    // opens, using the current page number.
                    GetOrders();
                    ShowOrder();
                    SetPage();
                    BELVANIA.AuditLog.AuditLog AuditLog = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.UndoCancelOrder, Obj.ManageUser.Id, SalesOrder.ShortID, SalesOrder.Id, Guid.Empty, SalesOrder.TotalAmount);
                    AuditLog.ShowDialog();
                    txtOrderID.Text = string.Empty;
                    txtTableID.Text = string.Empty;
                    AuditLog.Dispose();
                }
            }
            catch(Exception ex)
            {
                App.POSError("Bring Back Failed...Please waite a minute and try again.    ERR:"+ex.Message);
            }
        }
        /// <summary>
        /// Uses the console's list alone when it is reachable; otherwise joins the local list with
        /// those of each reachable remote terminal, in that order.
        /// </summary>
        void GetOrders()
        {
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                OrderS = new SalesOrder().GetBringBackSalesOrders(App.ConsoleTerminal.TerminalNumber);
            }
            else
            {
                OrderS = new SalesOrder().GetBringBackSalesOrders(App.LocalTerminal.TerminalNumber);
                foreach (Terminal t in App.RemoteTerminals)
                {
                    if (t != null && t.Connectable)
                    {
                        OrderS.AddRange(new SalesOrder().GetBringBackSalesOrders(t.TerminalNumber));
                    }
                }
            }
        }

        /// <summary>
        /// Moves the page-button window back by one full block, stops at page 1, and shows the
        /// first page of the new window.
        /// </summary>
        void btnFore_Click(object sender, EventArgs e)
        {
            NextPage -= Pages.Length;
            if (NextPage < 1)
                NextPage = 1;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
        }
        /// <summary>
        /// Moves the window forward by one block and shows its first page; SetPage only enables
        /// this while more pages with orders exist.
        /// </summary>
        void btnNext_Click(object sender, EventArgs e)
        {
            NextPage += Pages.Length;
            CurrentPage = NextPage;
            ShowOrder();
            SetPage();
        }

        /// <summary>
        /// Disposes the designer container's components before the base form releases itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.pnlMenu.Location = new System.Drawing.Point(102, 8);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(597, 55);
            this.pnlMenu.TabIndex = 14;
            // 
            // txtTableID
            // 
            this.txtTableID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTableID.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTableID.Location = new System.Drawing.Point(326, 11);
            this.txtTableID.Name = "txtTableID";
            this.txtTableID.Size = new System.Drawing.Size(54, 29);
            this.txtTableID.TabIndex = 24;
            this.txtTableID.TextChanged += new System.EventHandler(this.txtTableID_TextChanged);
            // 
            // txtOrderID
            // 
            this.txtOrderID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderID.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderID.Location = new System.Drawing.Point(172, 11);
            this.txtOrderID.Name = "txtOrderID";
            this.txtOrderID.Size = new System.Drawing.Size(81, 29);
            this.txtOrderID.TabIndex = 23;
            this.txtOrderID.TextChanged += new System.EventHandler(this.txtOrderID_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(259, 17);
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
            this.label1.Location = new System.Drawing.Point(105, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 21;
            this.label1.Text = "Order #:";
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
            // btnBringBack
            // 
            this.btnBringBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBringBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBringBack.Location = new System.Drawing.Point(391, 3);
            this.btnBringBack.Name = "btnBringBack";
            this.btnBringBack.Size = new System.Drawing.Size(98, 46);
            this.btnBringBack.TabIndex = 14;
            this.btnBringBack.Text = "Undo Cancel";
            this.btnBringBack.UseVisualStyleBackColor = true;
            this.btnBringBack.Click += new System.EventHandler(this.btnBringBack_Click);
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
            // FrmCancelled
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 543);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCancelled";
            this.ShowInTaskbar = false;
            this.Text = "cancel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmRecently_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the designer-created components that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the order and table fields plus the paging, Undo Cancel and Close buttons;
        /// ShowPanl and LeftRight may move or resize it.
        /// </summary>
        private Panel pnlMenu;
        /// <summary>
        /// Its position marks the end of the page-button row or column, and ShowPage moves it past
        /// the last button.
        /// </summary>
        private Button btnNext;
        /// <summary>
        /// Its position marks the start of the page buttons in side layouts.
        /// </summary>
        private Button btnFore;
    }
}
