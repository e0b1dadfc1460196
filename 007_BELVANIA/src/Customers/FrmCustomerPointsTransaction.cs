/*
 * Shows a customer's loyalty points on the console terminal: a balance line and a grid of point
 * transactions. Everything loads once in the Load handler through one SqlServer object that runs
 * two queries in turn, the balance first and then the history. TypeName turns each transaction's
 * stored type code into a localized label for the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Customers
{
    /// <summary>
    /// The customer's points: the balance from CustomerPoints and every CustomerPointsTransaction,
    /// newest first, on the console terminal.
    /// </summary>
    public partial class FrmCustomerPointsTransaction : Form
    {
        private Customer _Customer = null;

        public FrmCustomerPointsTransaction(Customer CurCustomer)
        {
            _Customer = CurCustomer;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmCustomerPointsTransaction_Load(object sender, EventArgs e)
        {
            lblCustomer.Text = string.Format("{0}  {1}", _Customer.FullName, _Customer.Phone);
            // With no reachable console terminal, only the customer's name and phone are shown and
            // the grid stays empty.
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
                return;
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn())
            {
                // The isnull calls turn missing totals into 0; if the customer has no
                // CustomerPoints row at all, lblPoints keeps its empty designer text.
                sql.CmdText = "select isnull([TotalPoints],0) as [TotalPoints],isnull([AvailablePoints],0) as [AvailablePoints],isnull([UsedPoints],0) as [UsedPoints] from [dbo].[CustomerPoints] where [CustomerID]=@CustomerID";
                sql.Param("@CustomerID", _Customer.ID);
                DataRow[] points = sql.GetRows();
                if (points.Length > 0)
                {
                    lblPoints.Text = string.Format("{0}: {1}   {2}: {3}   {4}: {5}",
                        Language.Get("TotalPoints", "Total"), points[0]["TotalPoints"],
                        Language.Get("AvailablePoints", "Available"), points[0]["AvailablePoints"],
                        Language.Get("UsedPoints", "Used"), points[0]["UsedPoints"]);
                }
                // Rows whose FlagBeDeleted is null count as not deleted, the same as 0.
                sql.CmdText = "select [TransactionDate],[SalesOrderID],[CustomerPointsTransactionType],[Amount],[Points] from [dbo].[CustomerPointsTransaction] where [CustomerID]=@CustomerID and isnull([FlagBeDeleted],0)=0 order by [TransactionDate] desc";
                // @CustomerID is bound again for the second query on the same SqlServer object.
                sql.Param("@CustomerID", _Customer.ID);
                DataRow[] rows = sql.GetRows();
                dgv.Rows.Clear();
                foreach (DataRow r in rows)
                {
                    // Dates show to the minute and amounts with two decimals; points and order IDs
                    // go in as stored.
                    dgv.Rows.Add(new object[] { string.Format("{0:yyyy-MM-dd HH:mm}", r["TransactionDate"]), r["SalesOrderID"],
                        TypeName(r["CustomerPointsTransactionType"]), string.Format("{0:0.00}", r["Amount"]), r["Points"] });
                }
            }
            // Disposal runs whether or not the connection opened.
            sql.Dispose();
        }

        /// <summary>Transaction types: 1 earned by an order, 2 paid with points, 3 exchanged, 4 taken back; others come from the cloud.</summary>
        private static string TypeName(object type)
        {
            // A null type becomes 0, which falls to the default label, as does any code outside 1
            // to 4.
            switch (type == DBNull.Value ? 0 : Convert.ToInt32(type))
            {
                case 1: return Language.Get("Points.Earned", "Earned");
                case 2: return Language.Get("Points.Paid", "Paid");
                case 3: return Language.Get("Points.Exchanged", "Exchanged");
                case 4: return Language.Get("Points.Returned", "Returned");
                default: return Language.Get("Points.Other", "Other");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
