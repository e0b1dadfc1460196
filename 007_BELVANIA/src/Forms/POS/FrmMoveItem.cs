/*
 * Lets a POS user split items off an existing sales order into a new one, and can undo an earlier
 * order merge. The left grid shows the source order's items and the right grid the items picked to
 * move. The arrow buttons shift SalesOrderItem objects between `_FromOrder.Items` and
 * `_MoveToOrder.Items`, then both grids are redrawn from those lists. Next passes both orders to
 * FrmMoveItemSelectTable and saves the source order on OK; Cancel puts the moved items back. When
 * dbo.MegerOrderHistory holds rows for the order's items, Restore deletes those items, reopens
 * their original orders and tables, and updates the current order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;

namespace BELVANIA.Forms.POS
{
    public class FrmMoveItem : System.Windows.Forms.Form
    {
        /// <summary>
        /// Order being split. Its Items list is changed in place by move, remove, cancel and
        /// restore, so the caller's object sees every change.
        /// </summary>
        private SalesOrder _FromOrder;
        /// <summary>
        /// Built in Init as a clone of the source with its items cleared and a new Id; it gathers
        /// the moved items.
        /// </summary>
        private SalesOrder _MoveToOrder;
        /// <summary>
        /// Passed to FrmMoveItemSelectTable and replaced by that form's SelectTable after every
        /// attempt, so pressing Next again starts from the last pick.
        /// </summary>
        private Table _Table;
        private DataGridView dataGridViewFromTable;
        private Button btnRemoveItem;
        private Button btnMoveItem;
        private GroupBox groupBoxFromTable;
        private GroupBox groupBox1;
        private DataGridView dataGridViewMoveItems;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Button btnNext;
        private Button btnCancel;
        private Label lblFromTotal;
        private Label LblToTotal;
        private DataGridViewTextBoxColumn ColumnTable;
        private DataGridViewTextBoxColumn orderid;
        private DataGridViewTextBoxColumn customer;
        private DataGridViewTextBoxColumn phone;
        private Button btnRestore;
        /// <summary>
        /// Merge-history rows for the current items, linking each ToItemID to its FromTableID,
        /// FromSalesOrderID and TerminalNumber. ShowOrder refills it only when the connection
        /// succeeds; otherwise it keeps earlier contents, at first an empty table.
        /// </summary>
        private DataTable MegerOrderHistory = new DataTable();
        /// <summary>
        /// Table id to Table, filled once from FloorplanUsedTable on the first ShowOrder. It names
        /// the Table column and filters which history rows Restore acts on.
        /// </summary>
        private Dictionary<int, Table> tables = new Dictionary<int, Table>();
        private System.ComponentModel.IContainer components = null;
        public FrmMoveItem()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        /// <summary>
        /// Without this constructor `_FromOrder` stays null and Load closes the dialog with Cancel.
        /// </summary>
        public FrmMoveItem(SalesOrder Order)
            : this()
        {
            this._FromOrder = Order;
        }

        private void FrmRefundItem_Load(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so Init never runs for a null order.
            if (_FromOrder == null)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            Init();
        }
        private void Init()
        {
            this.btnMoveItem.Enabled = false;
            this.btnRemoveItem.Enabled = false;
            this.dataGridViewFromTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMoveItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewFromTable.Click += new System.EventHandler(dataGridViewFromTable_Click);
            dataGridViewMoveItems.Click += new System.EventHandler(dataGridViewMoveItems_Click);
            // Clearing the clone's items keeps the source's header data without copying its lines.
            // The Id is the current time to the millisecond as 17 digits.
            this._MoveToOrder = this._FromOrder.Clone();
            this._MoveToOrder.Items.Clear();
            this._MoveToOrder.Id = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            this.ShowOrder();
            ShowMoveOrder();
        }
        private void ShowOrder()
        {
            // Totals must be recalculated before lblFromTotal reads ShowTotalReceived.
            this._FromOrder.calculate();
            dataGridViewFromTable.Rows.Clear();

            SqlServer sl1 = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sl1.IsConn())
            {
                StringBuilder sb = new StringBuilder();
                // Requires at least one item, since Items[0] is read. With items A and B the
                // filter becomes `[ToSalesOrderID]='id' AND (ToItemID='A' OR ToItemID='B' )`.
                sb.AppendFormat("Select * from dbo.[MegerOrderHistory] Where [ToSalesOrderID]='{0}'", (_FromOrder.Id ?? string.Empty).Replace("'", "''"));
                sb.AppendFormat(" AND (ToItemID='{0}'", _FromOrder.Items[0].GUID);
                for (int m = 1; m < _FromOrder.Items.Count; m++)
                {
                    sb.AppendFormat(" OR ToItemID='{0}'", _FromOrder.Items[m].GUID);
                }
                sb.AppendLine(" )");
                MegerOrderHistory = sl1.GetTable(sb.ToString());
            }
            sl1.Dispose();
            // Restore is offered only when some item has merge history.
            btnRestore.Visible = MegerOrderHistory != null && MegerOrderHistory.Rows.Count > 0;

            // The table map is built only once per form, on the first call.
            if (tables.Count < 1)
            {
                var temp = BELVANIA.ValnoLor.frmValnoLor.FloorplanUsedTable;
                for (int i = 0; i < temp.Count; i++)
                {
                    tables.Add(temp[i].Id, temp[i]);
                }
            }

            for (int i = 0; i < _FromOrder.Items.Count; i++)
            {
                SalesOrderItem item = _FromOrder.Items[i];
                int tableID = _FromOrder.TableID;
                // While restore is still possible, a CheckoutStatus containing ",4;" past its
                // first character hides Restore. After that, later items skip the history lookup
                // and show the order's own table.
                if (btnRestore.Visible)
                {
                    if(_FromOrder.CheckoutStatus.IndexOf(",4;") > 0)
                    {
                        btnRestore.Visible =false;
                    }
                    else
                    {
                        DataRow[] drs = MegerOrderHistory.Select(string.Format("ToItemID='{0}'", item.GUID));
                        if (drs.Length > 0)
                        {
                            // A merged item shows the table it came from rather than the current
                            // order's table.
                            tableID = Convert.ToInt32(drs[0]["FromTableID"]);
                        }
                    }                    
                }
                // An unknown table id shows an empty name.
                string tableName = tables.ContainsKey(tableID) ? tables[tableID].Name : "";
                dataGridViewFromTable.Rows.Add(tableName, item.ProductName, item.QuantityForShow, item.SalesAmount.ToString("c2"));
                // Rows are cleared first, so row i matches item i; the Tag lets the click handlers
                // map a row back to its item.
                dataGridViewFromTable.Rows[i].Tag = item;
                dataGridViewFromTable.Rows[i].Height = 45;
            }
            lblFromTotal.Text = string.Format("{0}:{1}", Language.Get("Total" ,"Total"), _FromOrder.ShowTotalReceived.ToString("c2"));
        }
        private void ShowMoveOrder()
        {
            this._MoveToOrder.calculate();
            dataGridViewMoveItems.Rows.Clear();
            for (int i = 0; i < _MoveToOrder.Items.Count; i++)
            {
                dataGridViewMoveItems.Rows.Add(_MoveToOrder.Items[i].ProductName, _MoveToOrder.Items[i].QuantityForShow, _MoveToOrder.Items[i].SalesAmount.ToString("c2"));
                dataGridViewMoveItems.Rows[i].Tag = _MoveToOrder.Items[i];
                dataGridViewMoveItems.Rows[i].Height = 45;
            }
            // Next needs at least one item to move.
            this.btnNext.Enabled = (_MoveToOrder.Items.Count > 0);
            LblToTotal.Text = string.Format("{0}:{1}", Language.Get("Total", "Total"), _MoveToOrder.ShowTotalReceived.ToString("c2"));
        }

        /// <summary>
        /// Enables move only for an item that is not checked out. A row without a SalesOrderItem
        /// tag throws inside the try, which leaves both buttons disabled.
        /// </summary>
        private void dataGridViewFromTable_Click(object sender, System.EventArgs e)
        {
            this.btnMoveItem.Enabled = false;
            this.btnRemoveItem.Enabled = false;
            if (dataGridViewFromTable.CurrentRow != null)
            {
                try
                {
                    SalesOrderItem item = ((SalesOrderItem)(dataGridViewFromTable.CurrentRow.Tag));
                    if (!item.IsCheckOut())
                    {
                        btnMoveItem.Enabled = true;
                    }
                }
                catch { }
            }
        }
        private void dataGridViewMoveItems_Click(object sender, System.EventArgs e)
        {
            this.btnMoveItem.Enabled = false;
            this.btnRemoveItem.Enabled = false;
            if (dataGridViewMoveItems.CurrentRow != null)
            {
                btnRemoveItem.Enabled = true;
            }
        }
        /// <summary>
        /// Both buttons are disabled first and come back only after another grid click. The source
        /// must always keep at least one row. With MoveItemQtyEnabled on, which defaults to false,
        /// and quantity above 1, the user picks an amount up to the full quantity. A partial amount
        /// splits the line; the full amount moves the item itself.
        /// </summary>
        private void btnMoveItem_Click(object sender, System.EventArgs e)
        {
            this.btnMoveItem.Enabled = false;
            this.btnRemoveItem.Enabled = false;
            if (dataGridViewFromTable.CurrentRow == null)
            {
                return;
            }
            SalesOrderItem fromItem = ((SalesOrderItem)(dataGridViewFromTable.CurrentRow.Tag));
            SalesOrderItem toItem = fromItem;
            bool isNumberEnabled = true;

            isNumberEnabled = AppConfiguration.GetValue("MoveItemQtyEnabled", false);
            if (isNumberEnabled)
            {
                // A lone row of quantity 1 is rejected at once.
                if (dataGridViewFromTable.Rows.Count < 2 && fromItem.Quantity == 1)
                {
                    App.POSInfo("只有一个产品，不能移了！");
                    return;
                }

                if (fromItem.Quantity > 1)
                {

                    BELVANIA.ValnoLor.FrmGetNumber number = new BELVANIA.ValnoLor.FrmGetNumber(Language.Get("MoveItemQtyTitle", "请选择要移动的数量"), (int)fromItem.Quantity, (int)fromItem.Quantity);
                    number.IsMax = true;
                    number.ShowDialog();
                    int NumberCount = number.Number;
                    if (NumberCount > 0)
                    {
                        // Example: quantity 5, pick 2; the source line drops to 3 and a clone of
                        // quantity 2 goes to the target.
                        if ((int)fromItem.Quantity > NumberCount)
                        {
                            fromItem.SetQuantity(fromItem.Quantity - NumberCount);

                            toItem = fromItem.Clone();
                            toItem.SetQuantity(NumberCount);
                            // The split copy gets its own GUID so it is not confused with the line
                            // it was cut from.
                            toItem.ChangeGuid(Guid.NewGuid());
                            _MoveToOrder.Items.Add(toItem);
                        }
                        else
                        {
                            if (dataGridViewFromTable.Rows.Count < 2)
                            {
                                App.POSInfo("只有一个产品，不能移了！");
                                return;
                            }
                            _FromOrder.Items.Remove(fromItem);
                            _MoveToOrder.Items.Add(toItem);
                        }
                    }
                    else{
                        // A count of 0 or less leaves both orders unchanged.
                        return;
                    }

                }
                else
                {
                    if (dataGridViewFromTable.Rows.Count < 2)
                    {
                        App.POSInfo("只有一个产品，不能移了！");
                        return;
                    }
                    _FromOrder.Items.Remove(fromItem);
                    _MoveToOrder.Items.Add(toItem);
                }
            }
            else
            {
                if (dataGridViewFromTable.Rows.Count < 2)
                {
                    App.POSInfo("只有一个产品，不能移了！");
                    return;
                }
                _FromOrder.Items.Remove(fromItem);
                _MoveToOrder.Items.Add(toItem);
            }

            ShowOrder();
            ShowMoveOrder();
        }
        /// <summary>
        /// The item is appended to the source as its own line; a split part is not merged back into
        /// the line it came from.
        /// </summary>
        private void btnRemoveItem_Click(object sender, System.EventArgs e)
        {
            this.btnMoveItem.Enabled = false;
            this.btnRemoveItem.Enabled = false;
            if (dataGridViewMoveItems.CurrentRow == null)
            {
                return;
            }
            SalesOrderItem item = ((SalesOrderItem)(dataGridViewMoveItems.CurrentRow.Tag));
            _FromOrder.Items.Add(item);
            _MoveToOrder.Items.Remove(item);
            ShowOrder();
            ShowMoveOrder();
        }
        /// <summary>
        /// Only the source order is saved here, and only when the table dialog returns OK.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            FrmMoveItemSelectTable frm = new FrmMoveItemSelectTable(this._FromOrder, this._MoveToOrder, _Table);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                new Order().Save(this._FromOrder);
                this.DialogResult = DialogResult.OK;
            }
            this._Table = frm.SelectTable;
            frm.Dispose();
        }
        /// <summary>
        /// Moved items return to the shared source object, so the caller's order keeps its lines
        /// after cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_MoveToOrder.Items.Count > 0)
            {
                _FromOrder.Items.AddRange(_MoveToOrder.Items);
                _FromOrder.calculate();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void btnRestore_Click(object sender, EventArgs e)
        {
            Restore();
        }
        /// <summary>
        /// Walks every history row whose FromTableID is a known table. Each one deletes the
        /// matching merged item, by GUID, on the local and console terminals and drops it from the
        /// order. Each distinct source order is then reopened once. Afterwards the order is
        /// recalculated, updated and the dialog closes with OK, even if the connection failed.
        /// Exceptions are only logged, and the form stays open.
        /// </summary>
        private void Restore()
        {
            try
            {


                DataRow[] drs = MegerOrderHistory.Select();
                if (drs.Length > 0)
                {
                    SqlServer st1 = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (st1.IsConn())
                    {
                        List<string> changedOrderIDs = new List<string>();
                        foreach (var dr in drs)
                        {
                            int fromTableId = Convert.ToInt32(dr["FromTableID"]);

                            if (tables.ContainsKey(fromTableId))
                            {
                                // ToItemID must come back as a Guid for this cast to succeed.
                                Guid itemid = (Guid)dr["ToItemID"];
                                for (int i = 0; i < _FromOrder.Items.Count; i++)
                                {
                                    if (_FromOrder.Items[i].GUID == itemid)
                                    {
										_FromOrder.Items[i].RealDelete(App.LocalTerminal.TerminalNumber);
										_FromOrder.Items[i].RealDelete(App.ConsoleTerminal.TerminalNumber);
										// Removing shifts the indexes, so the loop stops after the
										// first match.
										_FromOrder.Items.RemoveAt(i);
                                        break;
                                    }
                                }
                                string soid = Convert.ToString(dr["FromSalesOrderID"]);
                                // Several merged items can share one source order; this list
                                // undoes each order only once.
                                if (!changedOrderIDs.Contains(soid))
                                {
                                    int fromTId = Convert.ToInt32( dr["FromTableID"]);
                                    string terminaln = Convert.ToString(dr["TerminalNumber"]);
                                    SalesOrder oldOrder = new SalesOrder().NewSalesOrder(soid);
                                    oldOrder.Server = terminaln;
                                    // UndoCancel runs twice: first with Server set to the terminal
                                    // stored in the row, then with the console terminal.
                                    oldOrder.UndoCancel(soid, fromTId, App.CurrentUser.Id, "UnDo Merge Order");
									oldOrder.Server = App.ConsoleTerminal.TerminalNumber;
									oldOrder.UndoCancel(soid, fromTId, App.CurrentUser.Id, "UnDo Merge Order");

									// Reuses the existing used-table entry and points it at the
									// restored order, or creates one marked Used.
									UsedTable usedTable = App.MonkeyUsedTable.Get(tables[fromTableId].Id);
									if (null == usedTable)
									{
										usedTable = new UsedTable(tables[fromTableId].Id, TableStaus.Used, terminaln, soid);
									}
									else
									{
										usedTable.SalesOrderID = soid;
									}

									App.AppPos.SaveTableStatus(usedTable);

									changedOrderIDs.Add(soid);
                                    // Clears the merge table name on the main screen's selected
                                    // table, if there is one.
                                    if (Program.FrmMain.intelliObject.CurrentSelectTable != null)
                                        Program.FrmMain.intelliObject.CurrentSelectTable.MergeOrderTableName = string.Empty;                                    
                                }
                            }
                        }
                    }
                    st1.Dispose();
                }
                _FromOrder.calculate();
                Order objOrder = new Order();
                objOrder.Update(_FromOrder);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "MoveItem.btnRestore_Click");
            }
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
        /// The left grid gets four columns (Table, Item Name, Qty, Amount) matching ShowOrder's
        /// Rows.Add, and the right grid three matching ShowMoveOrder.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.dataGridViewFromTable = new DataGridView();
            this.btnRemoveItem = new Button();
            this.btnMoveItem = new Button();
            this.groupBoxFromTable = new GroupBox();
            this.lblFromTotal = new Label();
            this.groupBox1 = new GroupBox();
            this.LblToTotal = new Label();
            this.dataGridViewMoveItems = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.ColumnTable = new DataGridViewTextBoxColumn();
            orderid = new DataGridViewTextBoxColumn();
            customer = new DataGridViewTextBoxColumn();
            phone = new DataGridViewTextBoxColumn();
            btnRestore = new Button();
            ((ISupportInitialize)(this.dataGridViewFromTable)).BeginInit();
            this.groupBoxFromTable.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewMoveItems)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewFromTable
            // 
            this.dataGridViewFromTable.AllowUserToAddRows = false;
            this.dataGridViewFromTable.AllowUserToDeleteRows = false;
            this.dataGridViewFromTable.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.dataGridViewFromTable.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.GrayText;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewFromTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewFromTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFromTable.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnTable,
            orderid,
            customer,
            phone});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewFromTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewFromTable.Location = new Point(8, 31);
            this.dataGridViewFromTable.Name = "dataGridViewFromTable";
            this.dataGridViewFromTable.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Info;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridViewFromTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewFromTable.RowHeadersVisible = false;
            this.dataGridViewFromTable.RowTemplate.Height = 23;
            this.dataGridViewFromTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFromTable.Size = new Size(373, 488);
            this.dataGridViewFromTable.TabIndex = 87;
            this.dataGridViewFromTable.TabStop = false;
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Anchor = AnchorStyles.Top;
            this.btnRemoveItem.Font = new Font("宋体", 12F);
            this.btnRemoveItem.Location = new Point(432, 341);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new Size(77, 52);
            this.btnRemoveItem.TabIndex = 6;
            this.btnRemoveItem.Text = "<-";
            this.btnRemoveItem.UseVisualStyleBackColor = true;
            this.btnRemoveItem.Click += new EventHandler(this.btnRemoveItem_Click);
            // 
            // btnMoveItem
            // 
            this.btnMoveItem.Anchor = AnchorStyles.Top;
            this.btnMoveItem.Font = new Font("宋体", 12F);
            this.btnMoveItem.Location = new Point(432, 210);
            this.btnMoveItem.Name = "btnMoveItem";
            this.btnMoveItem.Size = new Size(77, 52);
            this.btnMoveItem.TabIndex = 7;
            this.btnMoveItem.Text = "->";
            this.btnMoveItem.UseVisualStyleBackColor = true;
            this.btnMoveItem.Click += new EventHandler(this.btnMoveItem_Click);
            // 
            // groupBoxFromTable
            // 
            this.groupBoxFromTable.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.groupBoxFromTable.Controls.Add(this.lblFromTotal);
            this.groupBoxFromTable.Controls.Add(this.dataGridViewFromTable);
            this.groupBoxFromTable.Location = new Point(38, 12);
            this.groupBoxFromTable.Name = "groupBoxFromTable";
            this.groupBoxFromTable.Size = new Size(388, 570);
            this.groupBoxFromTable.TabIndex = 88;
            this.groupBoxFromTable.TabStop = false;
            this.groupBoxFromTable.Text = "Table 15";
            // 
            // lblFromTotal
            // 
            this.lblFromTotal.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblFromTotal.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblFromTotal.Location = new Point(8, 530);
            this.lblFromTotal.Name = "lblFromTotal";
            this.lblFromTotal.Size = new Size(373, 23);
            this.lblFromTotal.TabIndex = 88;
            this.lblFromTotal.Text = "Total:";
            this.lblFromTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.groupBox1.Controls.Add(this.LblToTotal);
            this.groupBox1.Controls.Add(this.dataGridViewMoveItems);
            this.groupBox1.Location = new Point(515, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(368, 570);
            this.groupBox1.TabIndex = 89;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Move Items";
            // 
            // LblToTotal
            // 
            this.LblToTotal.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.LblToTotal.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.LblToTotal.Location = new Point(11, 530);
            this.LblToTotal.Name = "LblToTotal";
            this.LblToTotal.Size = new Size(351, 23);
            this.LblToTotal.TabIndex = 89;
            this.LblToTotal.Text = "Total:";
            this.LblToTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridViewMoveItems
            // 
            this.dataGridViewMoveItems.AllowUserToAddRows = false;
            this.dataGridViewMoveItems.AllowUserToDeleteRows = false;
            this.dataGridViewMoveItems.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.dataGridViewMoveItems.BackgroundColor = Color.White;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.GrayText;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dataGridViewMoveItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewMoveItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMoveItems.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dataGridViewMoveItems.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewMoveItems.Location = new Point(8, 31);
            this.dataGridViewMoveItems.Name = "dataGridViewMoveItems";
            this.dataGridViewMoveItems.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Info;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.dataGridViewMoveItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewMoveItems.RowHeadersVisible = false;
            this.dataGridViewMoveItems.RowTemplate.Height = 23;
            this.dataGridViewMoveItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMoveItems.Size = new Size(353, 488);
            this.dataGridViewMoveItems.TabIndex = 87;
            this.dataGridViewMoveItems.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Item Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Amount";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top;
            this.btnNext.Font = new Font("宋体", 12F);
            this.btnNext.Location = new Point(898, 210);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(71, 52);
            this.btnNext.TabIndex = 90;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top;
            this.btnCancel.Font = new Font("宋体", 12F);
            this.btnCancel.Location = new Point(898, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(71, 52);
            this.btnCancel.TabIndex = 91;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ColumnTable
            // 
            this.ColumnTable.HeaderText = "Table";
            this.ColumnTable.Name = "ColumnTable";
            this.ColumnTable.ReadOnly = true;
            // 
            // orderid
            // 
            orderid.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            orderid.HeaderText = "Item Name";
            orderid.Name = "orderid";
            orderid.ReadOnly = true;
            // 
            // customer
            // 
            customer.HeaderText = "Qty";
            customer.Name = "customer";
            customer.ReadOnly = true;
            customer.Width = 50;
            // 
            // phone
            // 
            phone.HeaderText = "Amount";
            phone.Name = "phone";
            phone.ReadOnly = true;
            phone.Width = 80;
            // 
            // btnRestore
            // 
            btnRestore.Anchor = AnchorStyles.Top;
            btnRestore.Font = new Font("宋体", 12F);
            btnRestore.Location = new Point(432, 461);
            btnRestore.Name = "btnRestore";
            btnRestore.Size = new Size(77, 52);
            btnRestore.TabIndex = 92;
            btnRestore.Text = "Restore";
            btnRestore.UseVisualStyleBackColor = true;
            btnRestore.Click += new EventHandler(this.btnRestore_Click);
            // 
            // FrmMoveItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveBorder;
            this.ClientSize = new Size(1020, 593);
            this.Controls.Add(btnRestore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxFromTable);
            this.Controls.Add(this.btnMoveItem);
            this.Controls.Add(this.btnRemoveItem);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmMoveItem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormCheckQuery";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmRefundItem_Load);
            ((ISupportInitialize)(this.dataGridViewFromTable)).EndInit();
            this.groupBoxFromTable.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewMoveItems)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
