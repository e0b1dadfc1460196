/*
 * Shows one month's account amounts in a grid, grouped into income, outcome and other totals with
 * a net total below. On load the month list is filled, and ShowList queries the accounts together
 * with the amount record covering the chosen month, tagging each grid row with its DataRow. Four
 * summary rows follow, and their amount cells are kept in Cells. Editing an amount, either
 * directly or through the amount dialog opened by a row click, raises CellValueChanged. CalcTotal
 * then recomputes the four totals from the grid, with IsCalc stopping its own writes from
 * re-entering.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class mcSubFormAccountList : Form
    {
        /// <summary>
        /// Amount cells of the four summary rows, in the order income, outcome, other, net;
        /// CalcTotal assumes these are the last Cells.Length rows of the grid.
        /// </summary>
        DataGridViewCell[] Cells = new DataGridViewCell[4];
        /// <summary>
        /// Set while CalcTotal writes the totals, because those writes raise CellValueChanged again
        /// and would otherwise recurse.
        /// </summary>
        bool IsCalc = false;
        public mcSubFormAccountList()
        {
            InitializeComponent();
            Language.Set(this);
        }

        private void mcSubFormAccount_Load(object sender, EventArgs e)
        {
            fillAccountTypeList();
            ShowList();
            // The handlers are attached after the first ShowList, so they only run once Cells
            // holds the summary cells.
            dgv_Account.CellValueChanged += dgv_Account_CellValueChanged;
            dgv_Account.CellClick += dgv_Account_CellClick;
        }

        void dgv_Account_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Summary rows have no Tag, so the cast yields null and the indexer throws; the
                // empty catch turns a click on those rows into a no-op.
                DataRow dr = (DataRow)dgv_Account.CurrentRow.Tag;
                int accountID = Convert.ToInt32(dr["AccountID"]);
                var f = new frmAccountAmount(accountID);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Writing into the amount column raises CellValueChanged, which refreshes the
                    // totals.
                    dgv_Account.CurrentRow.Cells[2].Value = f.ReturnValue;
                }
            }
            catch { }
        }

        private void fillAccountTypeList()
        {
            // Adds twelve entries as "yyyy-MM", from the current month back eleven months; index 0
            // selects the current month.
            for (var i = 0; i < 12; i++)
            {
                cbbMonth.Items.Add(DateTime.Now.AddMonths(-i).ToString("yyyy-MM"));
            }
            cbbMonth.SelectedIndex = 0;
        }

        private void ShowList()
        {
            dgv_Account.Rows.Clear();

            var dba = new SqlServer();
            // Without a connection the grid stays empty and Cells keeps the cells it held before.
            if (!dba.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("select t.AccountTypeName,a.*,b.StartDate,b.EndDate,b.PaymentType,b.TotalAmount,b.YearAmount,b.MonthAmount,b.WeekAmount,b.DayAmount from dbo.Account a");
            sql.AppendLine("inner join dbo.AccountType t on a.AccountTypeID=t.AccountTypeID ");
            sql.AppendLine("left join(");
            // Picks amount records whose start month is at or before the selected month and whose
            // end month is at or after it; accounts without such a record still appear, with null
            // amounts.
            sql.AppendLine("select * from dbo.AccountAmount where DATEDIFF(month,StartDate,@date)>=0 and DATEDIFF(month,EndDate,@date)<=0");
            sql.AppendLine(") b on a.AccountID=b.AccountID");
            dba.CmdText = sql.ToString();
            // Appending "-1" to the selected "yyyy-MM" gives the first day of that month.
            dba.Param("@date", Convert.ToDateTime(cbbMonth.Text + "-1"));
            var table = dba.GetTable();
            var drs = table.Select();
            decimal outcome = 0;
            decimal income = 0;
            decimal other = 0;

            for (int i = 0; i < drs.Length; i++)
            {
                decimal Amount = 0;
                string UnaryOperator = drs[i]["UnaryOperator"].ToString();
                try
                {
                    // A null MonthAmount fails conversion and leaves Amount at 0.
                    Amount = Convert.ToDecimal(drs[i]["MonthAmount"]);
                }
                catch { }
                // Operator "+" counts as income, "-" as outcome, and anything else as other.
                if (UnaryOperator == "+")
                {
                    income += Amount;
                }
                else if (UnaryOperator == "-")
                {
                    outcome += Amount;
                }
                else
                {
                    other += Amount;
                }
                dgv_Account.Rows.Add(drs[i]["AccountTypeName"], drs[i]["AccountName"], drs[i]["MonthAmount"]);
                // Row index i matches drs[i] because the grid was cleared and rows are added in
                // order; the click handler and CalcTotal read this Tag back.
                dgv_Account.Rows[i].Tag = drs[i];

            }


            dgv_Account.Rows.Add("", "收入合计：", income);
            Cells[0] = dgv_Account.Rows[dgv_Account.Rows.Count - 1].Cells[2];
            Cells[0].ReadOnly = true;

            dgv_Account.Rows.Add("", "支出合计：", outcome);
            Cells[1] = dgv_Account.Rows[dgv_Account.Rows.Count - 1].Cells[2];
            Cells[1].ReadOnly = true;

            dgv_Account.Rows.Add("", "其他合计：", other);
            Cells[2] = dgv_Account.Rows[dgv_Account.Rows.Count - 1].Cells[2];
            Cells[2].ReadOnly = true;


            // Net is income plus other minus outcome: income 100, outcome 30 and other 5 give 75.
            dgv_Account.Rows.Add("", "合计：", income + other - outcome);
            Cells[3] = dgv_Account.Rows[dgv_Account.Rows.Count - 1].Cells[2];
            Cells[3].ReadOnly = true;

        }
        void dgv_Account_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (IsCalc)
            {
                return;
            }

            CalcTotal();
        }


        private void CalcTotal()
        {
            decimal outcome = 0;
            decimal income = 0;
            decimal other = 0;
            // The loop stops before the summary rows, so only account rows are summed.
            for (int i = 0, j = dgv_Account.Rows.Count - Cells.Length; i < j; i++)
            {
                decimal Amount = 0;
                // Rows whose Tag is not a DataRow keep "~" and fall into other.
                string UnaryOperator = "~";
                try
                {
                    DataRow dr = (DataRow)dgv_Account.Rows[i].Tag;
                    UnaryOperator = dr["UnaryOperator"].ToString();
                }
                catch { }
                try
                {
                    // Reads the grid value rather than the DataRow, so edits count; text that is
                    // not a number counts as 0.
                    Amount = Convert.ToDecimal(dgv_Account.Rows[i].Cells[2].Value);
                }
                catch { }
                if (UnaryOperator == "+")
                {
                    income += Amount;
                }
                else if (UnaryOperator == "-")
                {
                    outcome += Amount;
                }
                else
                {
                    other += Amount;
                }
            }
            IsCalc = true;
            Cells[0].Value = income;
            Cells[1].Value = outcome;
            Cells[2].Value = other;
            Cells[3].Value = income + other - outcome;
            IsCalc = false;
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            var f = new BELVANIA.Forms.mcSubFormAccount();
            f.ShowDialog();
            // Reloads after the modal dialog closes so that changes made there appear.
            ShowList();

        }

    }
}
