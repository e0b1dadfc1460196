/*
 * Lists one day's non-deleted sales orders from the local terminal's database, filtered by the
 * date in dtDate and by a fragment of the order ID typed in tNumber, newest first. Query rebuilds
 * the grid on load, on the Query button and after each opened check. Each row's Tag keeps its
 * order ID, so btnOpen_Click (also reached by double-clicking a row) can load the full order with
 * its details and show it in FrmPreviwCheck.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// Check management (management panel "checkmgmt"): the checks of a day on this terminal, found by
    /// date and check number, each opened in FrmPreviwCheck (view, reprint, re-pay).
    /// </summary>
    public class FormCheckQuery : Form
    {
        /// <summary>
        /// Only handed on to FrmPreviwCheck when a check is opened; this form does not use it
        /// otherwise.
        /// </summary>
        private readonly frmValnoLor _Obj;
        private DateTimePicker dtDate;
        private TextBox tNumber;
        private Button btnQuery;
        private Button btnOpen;
        private Button btnClose;
        private DataGridView dgv;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Label lblNumber;

        public FormCheckQuery(frmValnoLor Obj)
        {
            _Obj = Obj;
            InitializeComponent();
            Language.Set(this);
        }

        private void FormCheckQuery_Load(object sender, EventArgs e)
        {
            Query();
        }

        private void Query()
        {
            // Clearing comes first, so a failed connection leaves an empty grid rather than stale
            // rows.
            dgv.Rows.Clear();
            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer(App.LocalTerminal.ConnectionString);
            if (sqlServer.IsConn())
            {
                sqlServer.CmdText = "select [SalesOrderID],[TableID],[OrderStartDateTime],[OrderEndDateTime],[TotalReceivedAmount],[FlagOrderSettled]"
                    + " from [dbo].[SalesOrder] where [FlagBeDeleted]=0 and [OrderStartDateTime]>=@From and [OrderStartDateTime]<@To"
                    + " and [SalesOrderID] like @Number order by [OrderStartDateTime] desc";
                // Half-open day window: a picker value of 15:30 on some day gives From = that day
                // 00:00 and To = the next day 00:00, so an order starting exactly at the next
                // midnight is left out.
                sqlServer.Param("@From", dtDate.Value.Date);
                sqlServer.Param("@To", dtDate.Value.Date.AddDays(1));
                // The pattern wraps the trimmed text in %, so an empty box matches every order of
                // the day and typing 12 matches any ID containing 12.
                sqlServer.Param("@Number", "%" + tNumber.Text.Trim() + "%", 60);
                DataTable dt = sqlServer.GetTable();
                foreach (DataRow dr in dt.Rows)
                {
                    // Shows the table's name when App.Tables holds a matching Id, otherwise the
                    // raw TableID.
                    Table table = App.Tables == null ? null : App.Tables.Find(t => t.Id == Convert.ToInt32(dr["TableID"]));
                    int i = dgv.Rows.Add(dr["SalesOrderID"], table == null ? dr["TableID"].ToString() : table.Name,
                        string.Format("{0:HH:mm}", dr["OrderStartDateTime"]),
                        string.Format("{0:0.00}", dr["TotalReceivedAmount"]),
                        Convert.ToBoolean(dr["FlagOrderSettled"]) ? Language.Get("Settled", "Settled") : Language.Get("Open", "Open"));
                    // btnOpen_Click casts this value back to string to load the order.
                    dgv.Rows[i].Tag = dr["SalesOrderID"].ToString();
                }
            }
            sqlServer.Dispose();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow == null) return;
            SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(App.LocalTerminal.TerminalNumber, (string)dgv.CurrentRow.Tag);
            if (order == null) return;
            FrmPreviwCheck frm = new FrmPreviwCheck(order, _Obj);
            frm.ShowDialog();
            frm.Dispose();
            // Re-runs the query so the grid reflects whatever the preview changed.
            Query();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.dtDate = new DateTimePicker();
            this.lblNumber = new Label();
            this.tNumber = new TextBox();
            this.btnQuery = new Button();
            this.dgv = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnOpen = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.dtDate);
            this.pnlTop.Controls.Add(this.lblNumber);
            this.pnlTop.Controls.Add(this.tNumber);
            this.pnlTop.Controls.Add(this.btnQuery);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 56;
            this.pnlTop.Name = "pnlTop";
            // 
            // dtDate
            // 
            this.dtDate.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.dtDate.Format = DateTimePickerFormat.Short;
            this.dtDate.Location = new Point(12, 12);
            this.dtDate.Name = "dtDate";
            this.dtDate.Size = new Size(160, 29);
            // 
            // lblNumber
            // 
            this.lblNumber.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblNumber.Location = new Point(190, 15);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new Size(90, 24);
            this.lblNumber.Text = "Check #";
            // 
            // tNumber
            // 
            this.tNumber.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.tNumber.Location = new Point(280, 12);
            this.tNumber.Name = "tNumber";
            this.tNumber.Size = new Size(200, 29);
            // 
            // btnQuery
            // 
            this.btnQuery.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnQuery.Location = new Point(500, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(110, 40);
            this.btnQuery.Text = "Query";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 36;
            this.dgv.Columns.Add("ColumnOrder", "Check #");
            this.dgv.Columns.Add("ColumnTable", "Table");
            this.dgv.Columns.Add("ColumnTime", "Time");
            this.dgv.Columns.Add("ColumnAmount", "Amount");
            this.dgv.Columns.Add("ColumnStatus", "Status");
            this.dgv.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => btnOpen_Click(s, e));
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOpen);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 60;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnOpen
            // 
            this.btnOpen.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnOpen.Location = new Point(12, 8);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(120, 44);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClose.Location = new Point(668, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 44);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FormCheckQuery
            // 
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormCheckQuery";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Check Management";
            this.Load += new EventHandler(this.FormCheckQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
