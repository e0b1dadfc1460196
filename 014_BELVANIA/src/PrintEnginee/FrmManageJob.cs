/*
 * Fills the grid once at Load from the 200 newest PrintReceipts rows, highest id first, turning
 * the numeric Status into a label. It borrows a connection from ConnectionPool and gives it back
 * in finally. Any error is logged and leaves the grid filled only as far as it got.
 */
namespace BELVANIA.PrintEnginee
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using BELVANIA.Business;

    /// <summary>
    /// Print history, opened from the print-job screen: the latest jobs of the print spool
    /// (PrintReceipts) with their printer, ticket kind, times and status.
    /// </summary>
    public class FrmManageJob : Form
    {
        private DataGridView dataGridViewJobs;
        private Button btnClose;

        public FrmManageJob()
        {
            InitializeComponent();
        }

        private void FrmManageJob_Load(object sender, EventArgs e)
        {
            // The labels are indexed by Status code, from 0 to 6.
            string[] statusName = new string[] { "等待中", "打印中", "已删除", "已打印", "打印错误", "打印超时", "已过期" };
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            // With no pooled connection, the grid stays empty and nothing is logged.
            if (conn == null)
                return;
            try
            {
                BELVANIA.Data.SqlServer DB = new BELVANIA.Data.SqlServer();
                DB.Connection = conn;
                DB.CmdText = "SELECT TOP 200 [PrintReceiptID], [TableName], [PrinterName], [ReceiptTypeDesc], [CreatedTime], [FinishedTime], [Status] FROM [dbo].[PrintReceipts] ORDER BY [PrintReceiptID] DESC";
                DataTable dt = DB.GetTable();
                // The DataTable is already filled, so it is still read after DB is disposed.
                DB.Dispose();
                if (dt == null)
                    return;
                foreach (DataRow row in dt.Rows)
                {
                    // A NULL Status counts as 0; codes outside 0 to 6 show as the number, e.g. 9
                    // shows "9".
                    int status = row["Status"] == DBNull.Value ? 0 : Convert.ToInt32(row["Status"]);
                    this.dataGridViewJobs.Rows.Add(row["PrintReceiptID"], row["TableName"], row["PrinterName"], row["ReceiptTypeDesc"],
                        row["CreatedTime"], row["FinishedTime"], status >= 0 && status < statusName.Length ? statusName[status] : status.ToString());
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "FrmManageJob.Load");
            }
            finally
            {
                // Runs on success, on error and on the early return when dt is null.
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.dataGridViewJobs = new DataGridView();
            this.btnClose = new Button();
            this.dataGridViewJobs.AllowUserToAddRows = false;
            this.dataGridViewJobs.ReadOnly = true;
            this.dataGridViewJobs.RowHeadersVisible = false;
            this.dataGridViewJobs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewJobs.Location = new Point(12, 12);
            this.dataGridViewJobs.Size = new Size(760, 480);
            this.dataGridViewJobs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewJobs.Columns.Add("PrintReceiptID", "ID");
            this.dataGridViewJobs.Columns.Add("TableName", Language.Get("TableName", "台号"));
            this.dataGridViewJobs.Columns.Add("PrinterName", Language.Get("PrinterName", "打印机"));
            this.dataGridViewJobs.Columns.Add("ReceiptTypeDesc", Language.Get("ReceiptType", "单据"));
            this.dataGridViewJobs.Columns.Add("CreatedTime", Language.Get("CreatedTime", "时间"));
            this.dataGridViewJobs.Columns.Add("FinishedTime", Language.Get("FinishedTime", "完成时间"));
            this.dataGridViewJobs.Columns.Add("Status", Language.Get("Status", "状态"));
            this.btnClose.Text = Language.Get("Close", "关闭");
            this.btnClose.Location = new Point(672, 500);
            this.btnClose.Size = new Size(100, 40);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(784, 552);
            this.Controls.Add(this.dataGridViewJobs);
            this.Controls.Add(this.btnClose);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Language.Get("PrintHistory", "打印记录");
            this.Load += new EventHandler(this.FrmManageJob_Load);
        }
    }
}
