/*
 * Lists sales orders in a paged grid so they can be checked out or managed, filtered by a
 * cost-centre list shown on the left. The current mode merges open orders from the console
 * terminal with take-out orders fetched from the take-out terminal, while the completed mode loads
 * the last orders for the selected cost centre. The cost-centre click handler reloads the data,
 * and ShowOrders draws one page by walking the list backwards from RowIndex. The up and down
 * buttons only move RowIndex and redraw. Clicking an order row either runs the checkout flow and
 * releases its table or take-out slot, or opens ManageOrder for a finished order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Model;
using BELVANIA.Data;
using System.IO;

namespace BELVANIA.Other
{
    public partial class FrmCheckOutList : Form
    {
        #region Fields (16)

        /// <summary>
        /// Starts as the order passed to the constructor, is replaced by the order of the clicked
        /// row, and is set back to null when Checkout finishes.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Cost-centre Id whose row GetCostCentre preselects, so it only takes effect if set before
        /// the form loads.
        /// </summary>
        private int _DefaultType = 0;
        /// <summary>
        /// True for the current (not checked out) list, false for the completed list; the two mode
        /// buttons switch it, and IsType, Checkout and the cell click all branch on it.
        /// </summary>
        private bool IsExists = true;
        /// <summary>
        /// Rows per page; the form's Load handler replaces this default with a value derived from
        /// the grid height.
        /// </summary>
        private int RowCount = 11;
        /// <summary>
        /// Exclusive upper bound into orders for the next backward walk in ShowOrders; after a page
        /// is drawn it holds the index of the last row shown.
        /// </summary>
        private int RowIndex = 0;
        /// <summary>
        /// Used tables keyed by table Id, refreshed in current mode and emptied in completed mode;
        /// GetTableName, IsType and the "Missing" filter read it.
        /// </summary>
        private Dictionary<int, UsedTable> uts = new Dictionary<int, UsedTable>();
        /// <summary>
        /// Take-out models keyed by sales order Id; in current mode they supply ticket numbers and
        /// terminals, and Checkout uses them to release take-out orders.
        /// </summary>
        private Dictionary<string, TakeOutModel> TMS = null;
        private List<SalesOrder> orders = null;
        /// <summary>
        /// Running sum of ShowTotalReceived for the rows added by ShowOrders; reset to zero each
        /// time the cost-centre list is clicked.
        /// </summary>
        private decimal _TotalAmount = 0;
        /// <summary>
        /// Maps a column index to its last sort direction, 1 or -1, so each column flips
        /// independently and its glyph can be cleared later.
        /// </summary>
        private Dictionary<int, int> SortMode = new Dictionary<int, int>();

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Controls must exist before Language.Set can translate them, hence the call order after
        /// InitializeComponent.
        /// </summary>
        public FrmCheckOutList(SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            Language.Set(this);
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Write-only; must be assigned before the form is shown, because GetCostCentre reads it
        /// during Load.
        /// </summary>
        public int DefaultType
        {
            set { _DefaultType = value; }
        }

        /// <summary>
        /// Write-only; picks which list Load opens first, since Load calls the matching mode button
        /// handler.
        /// </summary>
        public bool BeExists
        {
            set { IsExists = value; }
        }

        #endregion Properties

        #region Methods (20)

        // Private Methods (19) 

        private void FrmCheckOutList_Load(object sender, EventArgs e)
        {
            // Fits whole rows of 50 pixels plus spacing into the grid, e.g. a grid 345 pixels high
            // gives 345 / 55 = 6 rows per page.
            RowCount = dgv_orderlist.Height / 55;
            GetCostCentre();
            // Handlers are attached after GetCostCentre has filled and preselected the list, so
            // building the rows does not trigger a reload.
            dgv_ordercate.Click += new EventHandler(dgv_ordercate_Click);
            dgv_orderlist.CellClick += new DataGridViewCellEventHandler(dgv_orderlist_CellClick);
            dgv_orderlist.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgv_orderlist_ColumnHeaderMouseClick);
            // Either branch ends in dgv_ordercate_Click, which performs the first data load for
            // the chosen mode.
            if (IsExists)
            {
                btnCurrentOrders_Click(null,null);
            }
            else
            {
                btnCompletedOrders_Click(null,null);
            }
        }

        
        /// <summary>
        /// Fills the left grid with every cost centre plus a leading "All" row (Id 0) and a
        /// trailing "Missing" row (Id -9); each row's Tag holds the Id that ShowOrders uses as its
        /// filter.
        /// </summary>
        private void GetCostCentre()
        {
            // 获取消费类型
            List<CostCentre> lcc = CostCentre.GetAll();
            // Id 0 is the "All" value that ShowOrders treats as no filter.
            CostCentre cc = new CostCentre();
            cc.Id = 0;
            cc.Name = Language.Get("All","All");
            lcc.Insert(0, cc);
            // Id -9 selects orders that are not found in any used table or take-out model; it is
            // appended after the real cost centres.
            CostCentre cc2 = new CostCentre();
            cc2.Id = -9;
            cc2.Name = Language.Get("Missing", "Missing");
            lcc.Insert(lcc.Count, cc2);
            for (int i = 0;i<lcc.Count;i++)
            {
                // The image cell starts empty and is only set when the icon file exists, so
                // missing icons leave a blank cell instead of failing.
                dgv_ordercate.Rows.Add(new object[] {"",lcc[i].Name });
                dgv_ordercate.Rows[i].Tag = lcc[i].Id;
                string img = GetCostCentreImg(lcc[i].Id);
                string path = string.Format("{0}\\Image\\CheckOutButton\\{1}", Application.StartupPath, img);
                if (File.Exists(path))
                {
                    dgv_ordercate.Rows[i].Cells[0].Value = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                dgv_ordercate.Rows[i].Height = 50;
                // Selecting the cell and making it current is what lets dgv_ordercate.CurrentRow
                // return this row when the first reload reads its Tag.
                if (lcc[i].Id == _DefaultType)
                {
                    dgv_ordercate.Rows[i].Selected = true;
                    dgv_ordercate.Rows[i].Cells[1].Selected = true;
                    dgv_ordercate.CurrentCell = dgv_ordercate.Rows[i].Cells[1];
                }
            }
        }

        /// <summary>
        /// 获取图标名
        /// </summary>
        /// <param name="Id">消费类型ID</param>
        /// <returns>图标名称</returns>
        private string GetCostCentreImg(int Id)
        {
            // Any Id not listed below, including 0 for "All", falls back to this default icon.
            string img = "All.gif";
            switch (Id)
            {
                case 1:
                    img = "TakeOut.gif";
                    break;
                case 2:
                    img = "Delivery.gif";
                    break;
                case 3:
                    img = "Dinein.gif";
                    break;
                case 6:
                    img = "Bar.gif";
                    break;
                case -2:
                    img = "Employee.gif";
                    break;
                case -1:
                    img = "Trainning.gif";
                    break;
                case 4:
                    img = "Lounge.gif";
                    break;
                case 5:
                    img = "Patio.gif";
                    break;
                case 7:
                    img = "Vip.gif";
                    break;
                case -9:
                    img = "All.gif";
                    break;
            }
            return img;
        }

        /// <summary>
        /// Builds the display name for an order and, as a side effect, writes the terminal in
        /// charge into order.Server: first the console terminal, then the take-out model's terminal
        /// or the used table's terminal when one is found. Table orders may also get
        /// MultipleOrderNumber set to 1.
        /// </summary>
        private string GetTableName(SalesOrder order)
        {
            // Make sure the customer's own terminal is in charge of handling this order.
            // It possibly a waiter select a table which is held by other terminals.
            order.Server = App.ConsoleTerminal.TerminalNumber;
            string Name = string.Empty;
            // Take-out and delivery orders prefer the ticket number from their take-out model and
            // fall back to TableID when no model exists; both are padded to three digits, e.g. 7
            // becomes "007".
            if (order.CostCentreID == (int)(CostCentre.ToGo))
            {
                string number = string.Empty;
                if (TMS != null && TMS.Count > 0)
                {
                    if(TMS.ContainsKey(order.Id))
                    {
                        number = TMS[order.Id].TicketNumber.ToString().PadLeft(3, '0');
                        order.Server = TMS[order.Id].TerminalNumber;
                    }
                    else
                    {
                        number = order.TableID.ToString().PadLeft(3, '0');
                    }
                }
                else
                {
                    number = order.TableID.ToString().PadLeft(3, '0');
                }
                Name = string.Format("{0} {1}", Language.Get("TakeoutNumberName", "Ticket #:"), number);
            }
            else if (order.CostCentreID == (int)(CostCentre.Delivery))
            {
                string number = string.Empty;
                if (TMS != null && TMS.Count > 0)
                {
                    if (TMS.ContainsKey(order.Id))
                    {
                        number = TMS[order.Id].TicketNumber.ToString().PadLeft(3, '0');
                        order.Server = TMS[order.Id].TerminalNumber;
                    }
                    else
                    {
                        number = order.TableID.ToString().PadLeft(3, '0');
                    }
                }
                else
                {
                    number = order.TableID.ToString().PadLeft(3, '0');
                }
                Name = string.Format("{0} {1}", Language.Get("DeliveryNumberName", "Delivery #:"), number);
            }
            else if (order.CostCentreID == (int)(CostCentre.Bar))
            {
                string number = string.Empty;
                if (TMS != null)
                {
                    if (TMS.ContainsKey(order.Id))
                    {
                        order.Server = TMS[order.Id].TerminalNumber;
                        // A non-empty note on the take-out model replaces the padded ticket number
                        // as the bar label.
                        number = TMS[order.Id].Note.Length > 0 ? TMS[order.Id].Note : TMS[order.Id].TicketNumber.ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        number = order.TableID.ToString().PadLeft(3,'0');
                    }
                }
                else
                {
                    number = order.TableID.ToString().PadLeft(3, '0');
                }
                if (order != null)
                {
                    // A linked customer with a non-empty ID takes priority over both the note and
                    // the ticket number.
                    if (order.Customer != null && order.Customer.ID != Guid.Empty)
                    {
                        number = order.Customer.FullName;
                    }
                }
                Name = string.Format("{0} {1}", Language.Get("BarNumberName", "Bar #:"), number);
            }
            else if (order.CostCentreID == (int)(CostCentre.Lounge))
            {
                // Lounge orders are labelled by their short order Id rather than by a table.
                Name = string.Format("{0} {1}", Language.Get("iSalesNumberName", "iSales #:"), order.ShortID);
            }
            else
            {
                string tn = Language.Get("TableNumberName", "Table #:");
                try
                {
                    // Everything below builds on tn step by step, and any exception is swallowed,
                    // so a failure keeps whatever part of the name was built so far.
                    Table table = order.RelatedTable;
                    if (table != null)
                    {
                        // The used table's terminal overrides the console terminal set at the top
                        // of the method.
                        if (uts.ContainsKey(table.Id))
                        {
                            UsedTable ut = uts[table.Id];
                            // Replace the terminal who started this order. By table id.
                            order.Server = ut.TerminalNumber;
                        }
                        tn += table.Name;
                        // A seat letter is added either from an existing MultipleOrderNumber or,
                        // when the table holds more than one order including this one, after
                        // forcing the number to 1.
                        if (order.MultipleOrderNumber > 0)
                        {
                            tn += Cache.GetSeatNumberShowChar(order.MultipleOrderNumber);
                        }
                        else if (uts.ContainsKey(table.Id))
                        {
                            UsedTable ut = uts[table.Id];
                            if (ut.SalesOrderIDs.Count > 1 && ut.SalesOrderIDs.Contains(order.Id))
                            {
                                if (order.MultipleOrderNumber < 1) order.MultipleOrderNumber = 1;
                                tn += Cache.GetSeatNumberShowChar(order.MultipleOrderNumber);
                            }
                        }
                        // Sub-orders additionally show their seat number after a dash, e.g. "Table
                        // #:5A - 2".
                        if (order != null && order.FlagSubSalesOrder)
                        {
                            tn += string.Format(" - {0}", order.SeatNumber);
                        }
                    }
                }
                catch
                {
                }
                Name = tn;
            }
            return Name;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; callers see OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 切换订单类型时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_ordercate_Click(object sender, EventArgs e)
        {
            // Resets the total before any reload so the label only reflects rows added by this
            // reload.
            _TotalAmount = 0;
            if (dgv_ordercate.CurrentRow != null && dgv_ordercate.CurrentRow.Tag != null)
            {
                // Without a connectable take-out terminal the form closes with Cancel, in both
                // modes, before any data is loaded.
                Terminal t = GetTerminal();
                if (t == null)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                if (IsExists)
                {
                    // Current mode: TMS and uts are refreshed first, because GetTableName, IsType
                    // and the "Missing" filter read them while ShowOrders runs.
                    TakeOutBusiness tob = new TakeOutBusiness();
                    tob.ConnectString = t.TerminalNumber;
                    TMS = tob.GetAllNonCheckOut();
                    uts = App.MonkeyUsedTable.GetAll();
                    orders = new SalesOrder().GetNonCheckSalesOrders(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    // Take-out orders not already in the console list are fetched one by one from
                    // the take-out terminal and appended; orders that cannot be loaded are
                    // skipped.
                    foreach (string key in TMS.Keys)
                    {
                        bool exist = false;
                        foreach (SalesOrder order in orders)
                        {
                            if (key == order.Id)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(t.TerminalNumber, key);
                            if (order != null)
                                orders.Add(order);
                        }
                    }
                }
                else
                {
                    int type = 0;
                    try
                    {
                        // A Tag that is not an int leaves type at 0, which the query receives as
                        // the "All" value.
                        type = (int)dgv_ordercate.CurrentRow.Tag;
                    }
                    catch { }
                    TMS = new Dictionary<string, TakeOutModel>();
                    uts = new Dictionary<int, UsedTable>();
                    // Completed mode clears TMS and uts so that names and filters do not use live
                    // table or take-out data.
                    orders = new SalesOrder().GetLastSalesOrders(ConnectionPool.ConnectionPool.ConsoleTerminalNumner,type);
                    // ShowOrders reads from the end backwards, so reversing makes the first order
                    // the query returned appear at the top.
                    orders.Reverse();
                }
                // Starting at the list length makes the first page begin with the last element.
                RowIndex = orders.Count;
                ShowOrders();
            }
            // Formatted with the current culture's currency, e.g. 12.5 shows as "$12.50" under an
            // en-US culture.
            lblTotalAmountValue.Text = _TotalAmount.ToString("C2");
        }

        /// <summary>
        /// Draws one page of up to RowCount matching orders, walking i from RowIndex - 1 down to 0.
        /// Filter by the selected cost centre: 0 shows all orders, -9 shows orders IsType reports
        /// as 0, and any other Id shows orders with IsType above 0 and that CostCentreID. Each
        /// row's Tag holds its SalesOrder for the click handler.
        /// </summary>
        private void ShowOrders()
        {
            int type = 0;
            try
            {
                type = (int)dgv_ordercate.CurrentRow.Tag;
            }
            catch { }
            dgv_orderlist.Rows.Clear();
            // The post-decrement in the loop conditions means the first index read is RowIndex -
            // 1.
            int i = RowIndex;
            int rows = 0;
            int with2Rows = 0;
            if (type == 0)
            {
                while (i-- > 0)
                {
                    try
                    {
                        if (rows < RowCount)
                        {
                            // After the loop RowIndex is the index of the last order shown, which
                            // is where the next press of btnDown resumes.
                            RowIndex = i;
                            TimeSpan eatTime;
                            // Finished orders show their actual duration; open ones show the time
                            // elapsed so far. Only hours and minutes are shown without padding,
                            // e.g. 1 h 5 min gives "1:5", and whole days are dropped.
                            if (orders[i].FlagBeDeleted || orders[i].FlagOrderSettled)
                            {
                                eatTime = orders[i].OrderEndDateTime - orders[i].OrderStartDateTime;
                            }
                            else
                            {
                                eatTime = DateTime.Now - orders[i].OrderStartDateTime;
                            }
                            string status = GetTableStatus(orders[i]);
                            decimal totalAmount = orders[i].ShowTotalReceived;
                            // The amount is stored as a raw decimal; the column style from the
                            // designer formats it as currency for display.
                            dgv_orderlist.Rows.Add(new object[] { "", GetTableName(orders[i]),orders[i].ShortID, orders[i].OrderStartDateTime.ToString("yyyy-MM-dd HH:mm"), string.Format("{0}:{1}", eatTime.Hours, eatTime.Minutes), totalAmount, status });
                            string img = GetCostCentreImg(orders[i].CostCentreID);
                            string path = string.Format("{0}\\Image\\CheckOutButton\\{1}", Application.StartupPath, img);
                            if (File.Exists(path))
                            {
                                dgv_orderlist.Rows[rows].Cells[0].Value = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            }
                            dgv_orderlist.Rows[rows].Height = 50;
                            dgv_orderlist.Rows[rows++].Tag = orders[i];
                            _TotalAmount += totalAmount;
                        }
                        else
                        {
                            // Finding one more matching order after the page is full is what
                            // enables btnDown.
                            with2Rows++;
                            break;
                        }
                    }
                    catch { }
                }
            }
            else if (type == -9)
            {
                while (i-- > 0)
                {
                    try
                    {
                        // In completed mode IsType always returns 3, so the "Missing" filter
                        // matches nothing there.
                        if (IsType(orders[i].Id) == 0)
                        {
                            if (rows < RowCount)
                            {
                                RowIndex = i;
                                TimeSpan eatTime;
                                if (orders[i].FlagBeDeleted || orders[i].FlagOrderSettled)
                                {
                                    eatTime = orders[i].OrderEndDateTime - orders[i].OrderStartDateTime;
                                }
                                else
                                {
                                    eatTime = DateTime.Now - orders[i].OrderStartDateTime;
                                }
                                string status = GetTableStatus(orders[i]);
                                decimal totalAmount = orders[i].ShowTotalReceived;
                                dgv_orderlist.Rows.Add(new object[] { "", GetTableName(orders[i]),orders[i].ShortID, orders[i].OrderStartDateTime.ToString("yyyy-MM-dd HH:mm"), string.Format("{0}:{1}", eatTime.Hours, eatTime.Minutes), totalAmount, status });
                                string img = GetCostCentreImg(orders[i].CostCentreID);
                                string path = string.Format("{0}\\Image\\CheckOutButton\\{1}", Application.StartupPath, img);
                                if (File.Exists(path))
                                {
                                    dgv_orderlist.Rows[rows].Cells[0].Value = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                }
                                dgv_orderlist.Rows[rows].Height = 50;
                                dgv_orderlist.Rows[rows++].Tag = orders[i];
                                _TotalAmount += totalAmount;
                            }
                            else
                            {
                                with2Rows++;
                                break;
                            }
                        }
                    }
                    catch { }
                }
            }
            else
            {
                while (i-- > 0)
                {
                    try
                    {
                        // In current mode only orders linked to a used table or take-out model
                        // pass; in completed mode IsType is 3, so only the cost-centre match
                        // matters.
                        if (IsType(orders[i].Id) > 0 && type == orders[i].CostCentreID)
                        {
                            if (rows < RowCount)
                            {
                                RowIndex = i;
                                TimeSpan eatTime;
                                if (orders[i].FlagBeDeleted || orders[i].FlagOrderSettled)
                                {
                                    eatTime = orders[i].OrderEndDateTime - orders[i].OrderStartDateTime;
                                }
                                else
                                {
                                    eatTime = DateTime.Now - orders[i].OrderStartDateTime;
                                }
                                string status = GetTableStatus(orders[i]);
                                decimal totalAmount = orders[i].ShowTotalReceived;
                                dgv_orderlist.Rows.Add(new object[] { "", GetTableName(orders[i]), orders[i].ShortID, orders[i].OrderStartDateTime.ToString("yyyy-MM-dd HH:mm"), string.Format("{0}:{1}", eatTime.Hours, eatTime.Minutes), totalAmount, status });
                                string img = GetCostCentreImg(orders[i].CostCentreID);
                                string path = string.Format("{0}\\Image\\CheckOutButton\\{1}", Application.StartupPath, img);
                                if (File.Exists(path))
                                {
                                    dgv_orderlist.Rows[rows].Cells[0].Value = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                }
                                dgv_orderlist.Rows[rows].Height = 50;
                                dgv_orderlist.Rows[rows++].Tag = orders[i];
                                _TotalAmount += totalAmount;
                            }
                            else
                            {
                                with2Rows++;
                                break;
                            }
                        }
                    }
                    catch { }
                }
            }
            // Enabled only when the loop stopped because a further matching order exists.
            btnDown.Enabled = with2Rows > 0;
            // Worked example for "All" with 20 orders and RowCount 6: the first page shows indexes
            // 19 to 14 and leaves RowIndex 14, and 14 < 20 - 6 is false, so Up stays disabled;
            // after Down, RowIndex is 8 and Up becomes enabled.
            btnUp.Enabled = RowIndex < orders.Count - RowCount;
        }

        /// <summary>
        /// Returns 1 when the order Id appears in any used table, 2 when it matches a take-out
        /// model's SalesOrderID, 0 when it matches neither, and always 3 in completed mode.
        /// </summary>
        private int IsType(string id)
        {
            int result = 0;
            if (IsExists)
            {
                foreach (UsedTable ut in uts.Values)
                {
                    if (ut.SalesOrderIDs.Contains(id))
                    {
                        result = 1;
                        break;
                    }
                }
                if (result == 0)
                {
                    foreach (TakeOutModel model in TMS.Values)
                    {
                        if (model.SalesOrderID == id)
                        {
                            result = 2;
                            break;
                        }
                    }
                }
            }
            else
            {
                result = 3;
            }
            return result;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moving back two pages from the last row shown gives the start of the previous page,
            // e.g. RowIndex 8 + 2 * 6 = 20 redraws indexes 19 to 14.
            RowIndex += RowCount * 2;
            // Clamping keeps the walk from starting past the end of orders.
            if (RowIndex > orders.Count) RowIndex = orders.Count;
            ShowOrders();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // RowIndex already points at the last row shown, so redrawing continues with the
            // orders below it.
            ShowOrders();
        }

        /// <summary>
        /// Returns the take-out terminal only when it exists and is connectable; an unreachable
        /// terminal also shows an error message, while a missing one returns null silently.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal t = App.MultipleEngine.GetTakeOutTerminal();
            if (t == null)
            {
                return null;
            }
            if (!t.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain","IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), t.TerminalNumber));
                return null;
            }
            return t;
        }
        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private string GetTableStatus(SalesOrder order)
        {
            // The status is chosen in priority order: settled, deleted, on hold, printed, and
            // otherwise kitchen.
            if (order.FlagOrderSettled)
            {
                return Language.Get("CheckedOut","Checked out");
            }
            else if (order.FlagBeDeleted)
            {
                User user = User.Get(order.DeletedUserID);
                string username = string.Empty;
                if (user != null)
                {
                    username = user.FirstName + user.LastName;
                }
                string comment = string.Empty;
                // The deletion reason is read from the local terminal's audit log; if no
                // connection can be opened, the comment stays empty.
                SqlServer sh = new SqlServer(App.LocalTerminal.ConnectionString);
                if (sh.IsConn())
                {
                    // Style 114 renders the audit time as hh:mi:ss:mmm, and single quotes in the
                    // order Id are doubled before it is placed in the SQL text.
                    sh.CmdText = string.Format("select Comment+N'('+Convert(nvarchar(50),AuditDateTime,114)+')' from dbo.AuditLog where LogTypeID='2' and SalesOrderID='{0}'", (order.Id ?? string.Empty).Replace("'", "''"));
                    comment = sh.GetValue();
                    if (comment.Length > 0)
                        comment = "原因：" + comment;
                }
                sh.Dispose();
                // Placeholders: {0} is the deleting user's name, {1} the order's deletion reason,
                // and {2} the audit comment with its prefix.
                string str = string.Format("{0}删除了 {2} 操作：{1}", username, order.DeletedReson, comment);
                return str;
            }
            else if (order.FlagHold())
            {
                return Language.Get("OnHold","On Hold");
            }
            else if (order.CheckoutStatus.IndexOf(",3;") > 0)
            {
                // Reached only when the ",3;" marker occurs in CheckoutStatus after its first
                // character.
                return Language.Get("Printed","Printed");
            }
            return Language.Get("Kitchen","Kitchen");
        }

        /// <summary>
        /// Header clicks and rows without a Tag are ignored; otherwise the clicked order becomes
        /// CurrentSalesOrder.
        /// </summary>
        private void dgv_orderlist_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgv_orderlist.CurrentRow == null || dgv_orderlist.CurrentRow.Tag == null)
            {
                return;
            }
            CurrentSalesOrder = (SalesOrder)dgv_orderlist.CurrentRow.Tag;
            if (CurrentSalesOrder == null)
            {
                return;
            }
            // Current orders go through checkout; completed orders open ManageOrder, and the row
            // is removed unless that dialog is cancelled.
            if (IsExists)
            {
                Checkout();
            }
            else
            {
                 ManageOrder frm = new ManageOrder(CurrentSalesOrder);
                 if (frm.ShowDialog() != DialogResult.Cancel)
                 {
                     dgv_orderlist.Rows.Remove(dgv_orderlist.CurrentRow);
                 }
            }
        }

        /// <summary>
        /// Hands the selected order to the main form's checkout or split-bill flow and, if the
        /// order ends up settled, removes its row and releases its take-out model or its place in
        /// the used table.
        /// </summary>
        private void Checkout()
        {
            // Empty orders and held orders are not checked out.
            if (CurrentSalesOrder.Items.Count == 0 || CurrentSalesOrder.FlagHold()) return;
            // When this option is on, only the user who entered the first item may check out;
            // everyone else gets a message naming that user, taken from the cached users or else
            // loaded by Id.
            if (App.CheckOutByOrderUserEnabled)
            {
                if (CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id)
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, (App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName)));
                    return;
                }
            }
            // The main form's flows read App.OrderDispatchMode and, for table orders,
            // App.CurrentTable, so both are set before the call below.
            switch (CurrentSalesOrder.CostCentreID)
            {
                case (int)CostCentre.ToGo:
                    App.OrderDispatchMode = DispatchMode.TakeOut;
                    break;
                case (int)CostCentre.Delivery:
                    App.OrderDispatchMode = DispatchMode.HomeDelivery;
                    break;
                case (int)CostCentre.Bar:
                    App.OrderDispatchMode = DispatchMode.Bar;
                    break;
                default:
                    App.OrderDispatchMode = DispatchMode.TableMode;
                    App.CurrentTable = new Table().Get(CurrentSalesOrder.TableID);
                    break;
            }
            // Orders already split go through the split-bill flow; all others go through the
            // normal checkout.
            if (CurrentSalesOrder.FlagSalesOrderSplitted)
            {
                Program.FrmMain.SplitBills(CurrentSalesOrder, false);
            }
            else
            {
                Program.FrmMain.CheckOrder(CurrentSalesOrder, false);
            }
            if (CurrentSalesOrder != null)
            {
                // Cleanup runs only if the checkout flow actually settled the order; if it was
                // abandoned, the row and the shared table state stay as they were.
                if (CurrentSalesOrder.Status == SalesOrderStatus.OrderSettled)
                {
                    dgv_orderlist.Rows.Remove(dgv_orderlist.CurrentRow);
                    // Take-out, delivery and bar orders release their take-out model if one was
                    // loaded into TMS; every other cost centre is handled as a table order.
                    switch (CurrentSalesOrder.CostCentreID)
                    {
                        case (int)CostCentre.ToGo:
                            if (TMS.ContainsKey(CurrentSalesOrder.Id))
                            {
                                App.MultipleEngine.TakeOutCheckOut(TMS[CurrentSalesOrder.Id]);
                            }
                            break;
                        case (int)CostCentre.Delivery:
                            if (TMS.ContainsKey(CurrentSalesOrder.Id))
                            {
                                App.MultipleEngine.TakeOutCheckOut(TMS[CurrentSalesOrder.Id]);
                            }
                            break;
                        case (int)CostCentre.Bar:
                            if (TMS.ContainsKey(CurrentSalesOrder.Id))
                            {
                                App.MultipleEngine.TakeOutCheckOut(TMS[CurrentSalesOrder.Id]);
                            }
                            break;
                        default:
                            if (App.CurrentTable!=null)
                            {
                                // The used table is read fresh from the shared table store rather
                                // than from the copy in uts, so it reflects changes made during
                                // checkout.
                                UsedTable ut = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                                if (ut != null)
                                {
                                    if (ut.SalesOrderIDs.Contains(CurrentSalesOrder.Id))
                                    {
                                        // Removing the settled order decides the table's new
                                        // status from how many orders remain.
                                        ut.SalesOrderIDs.Remove(CurrentSalesOrder.Id);

                                        // 0 remaining frees the table, 1 remaining may mark it
                                        // pre-checked, and more than 1 keeps it as a table with
                                        // orders.
                                        if (ut.SalesOrderIDs.Count < 1)
                                        {
                                            ut.TableStatus = TableStaus.TableWithoutOrder;
                                            ut.TableStausID = (int)TableStaus.TableWithoutOrder;
                                        }
                                        else if (ut.SalesOrderIDs.Count == 1)
                                        {
                                            ut.TableStatus = TableStaus.TableWithOrder;
                                            ut.TableStausID = (int)TableStaus.TableWithOrder;
                                            SalesOrder so = new SalesOrder().GetSalesOrderNonDetailsByID(ut.TerminalNumber,ut.IDS);
                                            if (so != null)
                                            {
                                                // The remaining order counts as pre-checked if its
                                                // flag is set or if its checkout status carries the
                                                // ",3;" printed marker.
                                                if (so.PreChecked || so.CheckoutStatus.IndexOf(",3;") > 0)
                                                {
                                                    ut.TableStatus = TableStaus.TablePreChecked;
                                                    ut.TableStausID = (int)TableStaus.TablePreChecked;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ut.TableStatus = TableStaus.TableWithOrder;
                                            ut.TableStausID = (int)TableStaus.TableWithOrder;
                                        }
                                        // The new status is saved only when the order was actually
                                        // listed on the table.
                                        App.MultipleEngine.SaveUsedTable(ut);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // Cleared so that a later click must select a row again before another checkout.
            CurrentSalesOrder = null;
        }

        /// <summary>
        /// Sorts the visible page by the clicked column, with no new data fetch; the first click on
        /// a column sorts ascending, and each further click on the same column flips its direction.
        /// </summary>
        private void dgv_orderlist_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 排序之前首先清空所有的列标题图样
            foreach (int key in SortMode.Keys)
            {
                // Only columns sorted before are in SortMode, so clearing them removes every glyph
                // that could still be shown.
                dgv_orderlist.Columns[key].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            // 获取排序列
            int index = e.ColumnIndex;
            // 默认降序
            int mode = 1;
            // 如果是第一次排序则添加
            if (SortMode.ContainsKey(index))
            {
                // Each column keeps its own direction, so returning to an earlier column continues
                // from its last state.
                mode = SortMode[index] == 1 ? -1 : 1;
                SortMode[index] = mode;
            }
            else
            {
                SortMode.Add(index, mode);
            }
            // 设置标题样式
            dgv_orderlist.Columns[index].HeaderCell.SortGlyphDirection = (mode == 1 ? SortOrder.Ascending : SortOrder.Descending);
            // 根据类的功能排序即属性排序
            dgv_orderlist.Sort(new RowComparer(index, mode));
        }

        private void btnCurrentOrders_Click(object sender, EventArgs e)
        {
            IsExists = true;
            btnCurrentOrders.BackColor = Color.SkyBlue;
            btnCompletedOrders.BackColor = Color.Empty;
            dgv_ordercate_Click(null, null);
        }

        private void btnCompletedOrders_Click(object sender, EventArgs e)
        {
            IsExists = false;
            btnCurrentOrders.BackColor = Color.Empty;
            btnCompletedOrders.BackColor = Color.SkyBlue;
            dgv_ordercate_Click(null, null);

        }
        /// <summary>
        /// 排序属性
        /// </summary>
        private class RowComparer : IComparer
        {
            #region Fields (2)

            /// <summary>
            /// 1 keeps the natural order and -1 reverses it, since Compare multiplies its result by
            /// this value.
            /// </summary>
            private int sortmode = 1;
            private int index = 0;

            #endregion Fields

            #region Constructors (1)

            /// <summary>
            /// 构造器
            /// </summary>
            /// <param name="Index">排序列索引</param>
            /// <param name="SortMode">排序模式</param>
            public RowComparer(int Index, int SortMode)
            {
                index = Index;
                sortmode = SortMode;
            }
            #endregion Constructors
            #region Methods (1)
            // Public Methods (1) 
            /// <summary>
            /// 排序比较方法
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                DataGridViewRow sx = (DataGridViewRow)x;
                DataGridViewRow sy = (DataGridViewRow)y;
                decimal hh = 5;
                // Formatting 5 as currency and taking the first character gives the culture's
                // currency symbol, e.g. "$5.00" yields "$".
                string sHead = hh.ToString("c2").Substring(0, 1);
                // Currency symbols and colons are stripped so that amounts and times can be parsed
                // as numbers, e.g. "$12.50" becomes "12.50".
                string xr = sx.Cells[index].Value.ToString().Replace(sHead, "");
                xr = xr.Replace(":", "");
                string yr = sy.Cells[index].Value.ToString().Replace(sHead, "");
                yr = yr.Replace(":", "");
                int res = 0;
                try
                {
                    // Both values must parse; if either one fails, the catch falls back to
                    // comparing the stripped strings.
                    double dx = Convert.ToDouble(xr);
                    double dy = Convert.ToDouble(yr);
                    if (dx > dy) res = 1;
                    else if (dx < dy) res = -1;
                }
                catch
                {
                   // The ordinal outcome of string.Compare is kept as-is, so text columns such as
                   // names and status sort alphabetically.
                   res = string.Compare(xr, yr);
                }
                // With sortmode -1, a 1 becomes -1, which reverses the sort.
                return res * sortmode;
            }

            #endregion Methods
        }

        #endregion Methods
    }
}
