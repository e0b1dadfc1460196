/*
 * A Windows Forms dialog that splits a sales order's items between two grids: the source order on
 * the left and a refund order on the right. The arrow buttons move the selected item's object from
 * one order's Items list to the other, and then ShowOrder and ShowMoveOrder recalculate and redraw
 * both grids. OK or Cancel sets DialogResult, and the caller reads the two orders through
 * PaySalesOrder and RefundSalesOrder. Each redraw of the source grid also loads matching
 * MegerOrderHistory rows from SQL Server into a DataTable.
 */
using BELVANIA.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA.Forms.POS
{
    public class FrmRefundItem : Form
    {
        public FrmRefundItem()
        {
            InitializeComponent();

            Language.Set(this);
        }

        /// <summary>
        /// Works on a clone of Order and appends Order's items to the clone's Items. The refund
        /// order is created later, in Init.
        /// </summary>
        public FrmRefundItem(SalesOrder Order)
            : this()
        {
            _FromOrder = Order.Clone();
            _FromOrder.Items.AddRange(Order.Items);
        }

        /// <summary>
        /// Uses both orders as passed, without cloning, so item moves act directly on these orders.
        /// </summary>
        public FrmRefundItem(SalesOrder FromOrder, SalesOrder ToOrder)
            : this()
        {
            _FromOrder = FromOrder;
            _MoveToOrder = ToOrder;
        }

        private Table _Table;
        /// <summary>
        /// Refilled by ShowOrder on every redraw, but only when the database connection succeeds.
        /// </summary>
        DataTable MegerOrderHistory = new DataTable();
        /// <summary>
        /// Caches floor-plan tables by Id. ShowOrder fills it once, on the first call that finds it
        /// empty.
        /// </summary>
        Dictionary<int, Table> tables = new Dictionary<int, Table>();

        /// <summary>
        /// The parameterless constructor leaves _FromOrder null, so the dialog cancels immediately
        /// instead of running Init.
        /// </summary>
        private void FrmMoveItem_Load(object sender, EventArgs e)
        {
            if (_FromOrder == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            Init();
        }

        SalesOrder _FromOrder = null;
        SalesOrder _MoveToOrder = null;

        /// <summary>
        /// After OK, this holds the items that were not moved.
        /// </summary>
        public SalesOrder PaySalesOrder
        {
            get { return _FromOrder; }
        }

        /// <summary>
        /// After OK, this holds the items moved for refund.
        /// </summary>
        public SalesOrder RefundSalesOrder
        {
            get { return _MoveToOrder; }
        }

        /// <summary>
        /// Both arrow buttons start disabled until a row is clicked. With no refund order supplied,
        /// the refund order is a clone of the source with its items cleared and a 17-digit
        /// timestamp Id (yyyyMMddHHmmssfff).
        /// </summary>
        private void Init()
        {
            btnMoveItem.Enabled = false;
            btnRemoveItem.Enabled = false;
            dataGridViewFromTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewMoveItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewFromTable.Click += dataGridViewFromTable_Click;
            dataGridViewMoveItems.Click += dataGridViewMoveItems_Click;
            if (_MoveToOrder == null)
            {
                _MoveToOrder = _FromOrder.Clone();
                _MoveToOrder.Items.Clear();
                _MoveToOrder.Id = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
            ShowOrder();
            ShowMoveOrder();
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlQuote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The grid is cleared first, so row index i matches item index i when each row's Tag and
        /// Height are set below.
        /// </summary>
        private void ShowOrder()
        {
            dataGridViewFromTable.Rows.Clear();
            try
            {
                _FromOrder.calculate();
                BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Select * from dbo.[MegerOrderHistory] Where [ToSalesOrderID]='{0}'", SqlQuote(_FromOrder.Id));
                    // Builds one ToItemID comparison per item, joined with OR inside parentheses.
                    // With no items, Items[0] throws, the empty catch runs, and the grid stays
                    // empty with the total label unchanged.
                    sb.AppendFormat(" AND (ToItemID='{0}'", SqlQuote(_FromOrder.Items[0].GUID));
                    for (int i = 1; i < _FromOrder.Items.Count; i++)
                    {
                        sb.AppendFormat(" OR ToItemID='{0}'", SqlQuote(_FromOrder.Items[i].GUID));
                    }
                    sb.AppendLine(" )");
                    MegerOrderHistory = db.GetTable(sb.ToString());
                }
                db.Dispose();
                if (tables.Count < 1)
                {
                    List<Table> _tables = BELVANIA.ValnoLor.frmValnoLor.FloorplanUsedTable;
                    for (int i = 0; i < _tables.Count; i++)
                    {
                        tables.Add(_tables[i].Id, _tables[i]);
                    }
                }
                for (int i = 0; i <= _FromOrder.Items.Count - 1; i++)
                {
                    SalesOrderItem _Item = _FromOrder.Items[i];
                    // The table name comes from the order's TableID, so every row shows the same
                    // name. An unknown Id shows an empty string.
                    int tableId = _FromOrder.TableID;
                    string TableName = tables.ContainsKey(tableId) ? tables[tableId].Name : "";
                    dataGridViewFromTable.Rows.Add(new object[] { TableName, _Item.ProductName, _Item.QuantityForShow, _Item.SalesAmount.ToString("c2") });
                    dataGridViewFromTable.Rows[i].Tag = _Item;
                    dataGridViewFromTable.Rows[i].Height = 45;
                }
                // The total shown is ShowTotalReceived minus RoundAmount, formatted as currency
                // with two decimals.
                lblFromTotal.Text = string.Format("{0}:{1}", Language.Get("Total", "Total"), (_FromOrder.ShowTotalReceived - _FromOrder.RoundAmount).ToString("c2"));
            }
            catch { }
        }

        private void ShowMoveOrder()
        {
            try
            {
                dataGridViewMoveItems.Rows.Clear();
                _MoveToOrder.calculate();
                for (int i = 0; i <= _MoveToOrder.Items.Count - 1; i++)
                {
                    dataGridViewMoveItems.Rows.Add(new object[] { _MoveToOrder.Items[i].ProductName, _MoveToOrder.Items[i].QuantityForShow, _MoveToOrder.Items[i].SalesAmount.ToString("c2") });
                    dataGridViewMoveItems.Rows[i].Tag = _MoveToOrder.Items[i];
                    dataGridViewMoveItems.Rows[i].Height = 45;
                }
                // OK stays disabled until at least one item has been moved into the refund order.
                btnOK.Enabled = _MoveToOrder.Items.Count > 0;
                LblToTotal.Text = string.Format("{0}:{1}", Language.Get("Total", "Total"), (_MoveToOrder.ShowTotalReceived - _MoveToOrder.RoundAmount).ToString("c2"));
            }
            catch { }
        }

        /// <summary>
        /// Clicking a row clears both buttons. The move button is enabled only when more than one
        /// row exists: with a single row it stays disabled, so the last item cannot leave the
        /// source order. A failed Tag cast is swallowed and leaves it disabled.
        /// </summary>
        private void dataGridViewFromTable_Click(object sender, EventArgs e)
        {
            btnMoveItem.Enabled = false;
            btnRemoveItem.Enabled = false;
            if (dataGridViewFromTable.CurrentRow != null)
            {
                try
                {
                    var Item = (SalesOrderItem)dataGridViewFromTable.CurrentRow.Tag;
                    btnMoveItem.Enabled = dataGridViewFromTable.Rows.Count > 1;
                }
                catch { }
            }
        }

        private void dataGridViewMoveItems_Click(object sender, EventArgs e)
        {
            btnMoveItem.Enabled = false;
            btnRemoveItem.Enabled = false;
            if (dataGridViewMoveItems.CurrentRow != null)
            {
                btnRemoveItem.Enabled = true;
            }
        }

        /// <summary>
        /// Both buttons are disabled after the move, so the next move needs a fresh row click. Both
        /// grids are then rebuilt from the updated Items lists.
        /// </summary>
        private void btnMoveItem_Click(object sender, EventArgs e)
        {
            btnMoveItem.Enabled = false;
            btnRemoveItem.Enabled = false;
            if (dataGridViewFromTable.CurrentRow == null) return;
            var item = (SalesOrderItem)dataGridViewFromTable.CurrentRow.Tag;
            _FromOrder.Items.Remove(item);
            _MoveToOrder.Items.Add(item);
            ShowOrder();
            ShowMoveOrder();
        }

        /// <summary>
        /// Mirrors btnMoveItem_Click: it adds the item back to the source order, removes it from
        /// the refund order, and redraws both grids.
        /// </summary>
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            btnMoveItem.Enabled = false;
            btnRemoveItem.Enabled = false;
            if (dataGridViewMoveItems.CurrentRow == null) return;
            var item = (SalesOrderItem)dataGridViewMoveItems.CurrentRow.Tag;
            _FromOrder.Items.Add(item);
            _MoveToOrder.Items.Remove(item);
            ShowOrder();
            ShowMoveOrder();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two grids, the arrow, OK and Cancel buttons, and the total labels, and
        /// wires their Click handlers and the form's Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            dataGridViewFromTable = new DataGridView();
            btnRemoveItem = new Button();
            btnMoveItem = new Button();
            groupBoxFromTable = new GroupBox();
            lblFromTotal = new Label();
            gbRefundItem = new GroupBox();
            LblToTotal = new Label();
            dataGridViewMoveItems = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            ColumnTable = new DataGridViewTextBoxColumn();
            orderid = new DataGridViewTextBoxColumn();
            customer = new DataGridViewTextBoxColumn();
            phone = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridViewFromTable).BeginInit();
            groupBoxFromTable.SuspendLayout();
            gbRefundItem.SuspendLayout();
            ((ISupportInitialize)dataGridViewMoveItems).BeginInit();
            SuspendLayout();
            // 
            // dataGridViewFromTable
            // 
            dataGridViewFromTable.AllowUserToAddRows = false;
            dataGridViewFromTable.AllowUserToDeleteRows = false;
            dataGridViewFromTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewFromTable.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.GrayText;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewFromTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewFromTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewFromTable.Columns.AddRange(new DataGridViewColumn[] { ColumnTable, orderid, customer, phone });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewFromTable.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewFromTable.Location = new Point(8, 31);
            dataGridViewFromTable.Name = "dataGridViewFromTable";
            dataGridViewFromTable.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Info;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridViewFromTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewFromTable.RowHeadersVisible = false;
            dataGridViewFromTable.RowTemplate.Height = 23;
            dataGridViewFromTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewFromTable.Size = new Size(373, 468);
            dataGridViewFromTable.TabIndex = 87;
            dataGridViewFromTable.TabStop = false;
            // 
            // btnRemoveItem
            // 
            btnRemoveItem.Anchor = AnchorStyles.Top;
            btnRemoveItem.Font = new Font("宋体", 12F);
            btnRemoveItem.Location = new Point(477, 341);
            btnRemoveItem.Name = "btnRemoveItem";
            btnRemoveItem.Size = new Size(77, 52);
            btnRemoveItem.TabIndex = 6;
            btnRemoveItem.Text = "<-";
            btnRemoveItem.UseVisualStyleBackColor = true;
            btnRemoveItem.Click += new EventHandler(btnRemoveItem_Click);
            // 
            // btnMoveItem
            // 
            btnMoveItem.Anchor = AnchorStyles.Top;
            btnMoveItem.Font = new Font("宋体", 12F);
            btnMoveItem.Location = new Point(477, 210);
            btnMoveItem.Name = "btnMoveItem";
            btnMoveItem.Size = new Size(77, 52);
            btnMoveItem.TabIndex = 7;
            btnMoveItem.Text = "->";
            btnMoveItem.UseVisualStyleBackColor = true;
            btnMoveItem.Click += new EventHandler(btnMoveItem_Click);
            // 
            // groupBoxFromTable
            // 
            groupBoxFromTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            groupBoxFromTable.Controls.Add(lblFromTotal);
            groupBoxFromTable.Controls.Add(dataGridViewFromTable);
            groupBoxFromTable.Location = new Point(83, 12);
            groupBoxFromTable.Name = "groupBoxFromTable";
            groupBoxFromTable.Size = new Size(388, 550);
            groupBoxFromTable.TabIndex = 88;
            groupBoxFromTable.TabStop = false;
            // 
            // lblFromTotal
            // 
            lblFromTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblFromTotal.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblFromTotal.Location = new Point(8, 510);
            lblFromTotal.Name = "lblFromTotal";
            lblFromTotal.Size = new Size(373, 23);
            lblFromTotal.TabIndex = 88;
            lblFromTotal.Text = "Total:";
            lblFromTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbRefundItem
            // 
            gbRefundItem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            gbRefundItem.Controls.Add(LblToTotal);
            gbRefundItem.Controls.Add(dataGridViewMoveItems);
            gbRefundItem.Location = new Point(560, 12);
            gbRefundItem.Name = "gbRefundItem";
            gbRefundItem.Size = new Size(368, 550);
            gbRefundItem.TabIndex = 89;
            gbRefundItem.TabStop = false;
            gbRefundItem.Text = "Refund Items";
            // 
            // LblToTotal
            // 
            LblToTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LblToTotal.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            LblToTotal.Location = new Point(11, 510);
            LblToTotal.Name = "LblToTotal";
            LblToTotal.Size = new Size(351, 23);
            LblToTotal.TabIndex = 89;
            LblToTotal.Text = "Total:";
            LblToTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridViewMoveItems
            // 
            dataGridViewMoveItems.AllowUserToAddRows = false;
            dataGridViewMoveItems.AllowUserToDeleteRows = false;
            dataGridViewMoveItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewMoveItems.BackgroundColor = Color.White;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.GrayText;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dataGridViewMoveItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewMoveItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewMoveItems.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3 });
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            dataGridViewMoveItems.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewMoveItems.Location = new Point(8, 31);
            dataGridViewMoveItems.Name = "dataGridViewMoveItems";
            dataGridViewMoveItems.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Info;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = Color.OrangeRed;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            dataGridViewMoveItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dataGridViewMoveItems.RowHeadersVisible = false;
            dataGridViewMoveItems.RowTemplate.Height = 23;
            dataGridViewMoveItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewMoveItems.Size = new Size(353, 468);
            dataGridViewMoveItems.TabIndex = 87;
            dataGridViewMoveItems.TabStop = false;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom;
            btnOK.Font = new Font("宋体", 12F);
            btnOK.Location = new Point(360, 586);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(111, 52);
            btnOK.TabIndex = 90;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom;
            btnCancel.Font = new Font("宋体", 12F);
            btnCancel.Location = new Point(560, 586);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(112, 52);
            btnCancel.TabIndex = 91;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // ColumnTable
            // 
            ColumnTable.HeaderText = "Table";
            ColumnTable.Name = "ColumnTable";
            ColumnTable.ReadOnly = true;
            ColumnTable.Width = 80;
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
            customer.Width = 80;
            // 
            // phone
            // 
            phone.HeaderText = "Amount";
            phone.Name = "phone";
            phone.ReadOnly = true;
            phone.Width = 80;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn1.HeaderText = "Item Name";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Qty";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Amount";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 80;
            // 
            // FrmRefundItem
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ActiveBorder;
            ClientSize = new Size(1020, 650);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(gbRefundItem);
            Controls.Add(groupBoxFromTable);
            Controls.Add(btnMoveItem);
            Controls.Add(btnRemoveItem);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmRefundItem";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Refund Item";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FrmMoveItem_Load);
            ((ISupportInitialize)dataGridViewFromTable).EndInit();
            groupBoxFromTable.ResumeLayout(false);
            gbRefundItem.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewMoveItems).EndInit();
            ResumeLayout(false);
        }

        private DataGridView dataGridViewFromTable;
        private Button btnRemoveItem;
        private Button btnMoveItem;
        private GroupBox groupBoxFromTable;
        private GroupBox gbRefundItem;
        private DataGridView dataGridViewMoveItems;
        private Button btnOK;
        private Button btnCancel;
        private Label lblFromTotal;
        private Label LblToTotal;
        private DataGridViewTextBoxColumn ColumnTable;
        private DataGridViewTextBoxColumn orderid;
        private DataGridViewTextBoxColumn customer;
        private DataGridViewTextBoxColumn phone;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    }
}
