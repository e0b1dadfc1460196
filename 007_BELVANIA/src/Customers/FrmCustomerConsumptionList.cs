/*
 * Shows one customer's order history in a read-only grid and the sum of its order amounts. The
 * Load handler fills the header and calls ShowList, which reads the rows on a pooled
 * console-terminal connection. The up and down buttons page the grid by its visible height.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Customers
{
    /// <summary>
    /// A customer's spending history: each order as a title row (date and order, table, amount)
    /// followed by its item rows, from spGet_CustomerConsumptionList on the console terminal.
    /// </summary>
    public partial class FrmCustomerConsumptionList : Form
    {
        private Customer _Customer = null;

        public FrmCustomerConsumptionList(Customer CurCustomer)
        {
            _Customer = CurCustomer;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmCustomerConsumptionList_Load(object sender, EventArgs e)
        {
            lblCustomer.Text = string.Format("{0}  {1}", _Customer.FullName, _Customer.Phone);
            ShowList();
        }

        private void ShowList()
        {
            // Clearing first keeps a repeated call from stacking a second copy of the history
            // under the first.
            dgv.Rows.Clear();
            decimal total = 0;
            SqlServer data = new SqlServer();
            // When the pool returns no connection, the grid stays empty and the total below still
            // shows 0.00.
            System.Data.SqlClient.SqlConnection c = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCustomerConsumptionList");
            if (c != null)
            {
                data.Connection = c;
                data.CmdText = "[dbo].[spGet_CustomerConsumptionList]";
                data.Param("@CustomerID", _Customer.ID);
                DataRow[] rows = data.GetRows();
                // The connection goes back to the pool as soon as the rows are read, before the
                // slower grid fill.
                ConnectionPool.ConnectionPool.Close(c);
                for (int i = 0; i < rows.Length; i++)
                {
                    // Every row's amount is formatted with two decimals; item rows add only to the
                    // grid, so titles of 12.50 and 7.00 with any number of items give a total of
                    // 19.50.
                    int r = dgv.Rows.Add(new object[] { rows[i]["title"], rows[i]["TableID"], string.Format("{0:0.00}", rows[i]["amount"]) });
                    // Title rows (one per order) are shaded and make up the total.
                    if (rows[i]["title"].ToString().Length > 0)
                    {
                        dgv.Rows[r].DefaultCellStyle.BackColor = Color.Linen;
                        total += Convert.ToDecimal(rows[i]["amount"]);
                    }
                }
            }
            lblTotal.Text = string.Format("{0}: {1:0.00}", Language.Get("Total", "Total"), total);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Pages up by the number of fully shown rows, clamped at 0: the first row at 10 with 8
            // rows shown moves to 2.
            if (dgv.FirstDisplayedScrollingRowIndex > 0)
                dgv.FirstDisplayedScrollingRowIndex = Math.Max(0, dgv.FirstDisplayedScrollingRowIndex - dgv.DisplayedRowCount(false));
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Pages down the same way, clamped to the last row: the first row at 2 with 8 rows
            // shown and 20 rows in all moves to 10.
            if (dgv.Rows.Count > 0)
                dgv.FirstDisplayedScrollingRowIndex = Math.Min(dgv.Rows.Count - 1, dgv.FirstDisplayedScrollingRowIndex + dgv.DisplayedRowCount(false));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
