using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.PrintEnginee;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// <b>功能：</b>现金存取（Pay out）。Opened after the drawer was opened for a pay-out. Each entry is
    /// a row of CashInCashOut on the console (ChangeInCash negative for money taken out, positive
    /// for money put in), which the close of the day counts as DepositOrWithdrawal, and a slip.
    /// </summary>
    public partial class CashInCashOut : Form
    {
        private User _user = null;
        private bool _changed = false;

        public CashInCashOut(User ManageUser)
        {
            _user = ManageUser ?? App.CurrentUser;
            InitializeComponent();
            Language.Set(this);
        }

        private void CashInCashOut_Load(object sender, EventArgs e)
        {
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            keyboardCashinOut1.TargetControl = tAmount;
            tAmount.Focus();
            ShowData();
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        /// <summary>
        /// Lists this terminal's entries since the register was opened (or since today's start when
        /// it is not open).
        /// </summary>
        private void ShowData()
        {
            DateTime start = DateTime.Today;
            OpenCloseOperation op = OpenCloseOperation.GetLastestOpening(App.LocalTerminal.TerminalNumber, App.LocalTerminal.TerminalNumber);
            if (op != null) start = op.OpenDateTime;

            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            DataTable dt = null;
            if (sql.IsConn())
            {
                sql.CmdText = "SELECT [TransactionDateTime],[ChangeInCash],[Comment],[UserID] FROM [dbo].[CashInCashOut] WHERE [TerminalNumber] = @TerminalNumber AND [TransactionDateTime] >= @Start AND ISNULL([FlagBeDeleted], 0) = 0 ORDER BY [TransactionDateTime] DESC";
                sql.Param("@TerminalNumber", App.LocalTerminal.TerminalNumber, 50);
                sql.Param("@Start", start);
                dt = sql.GetTable();
            }
            sql.Dispose();
            dgv.Rows.Clear();
            decimal total = 0;
            if (dt == null) return;
            foreach (DataRow r in dt.Rows)
            {
                decimal amount = r["ChangeInCash"] == DBNull.Value ? 0 : Convert.ToDecimal(r["ChangeInCash"]);
                int userId = r["UserID"] == DBNull.Value ? 0 : Convert.ToInt32(r["UserID"]);
                total += amount;
                dgv.Rows.Add(Convert.ToDateTime(r["TransactionDateTime"]).ToString("MM-dd HH:mm"), amount.ToString("0.00"),
                    r["Comment"].ToString(), App.Users.ContainsKey(userId) ? App.Users[userId].FullName : userId.ToString());
            }
            lblTotal.Text = string.Format("{0}: {1:0.00}", Language.Get("Total", "Total"), total);
        }

        private void btnCashOut_Click(object sender, EventArgs e)
        {
            Save(-1);
        }

        private void btnCashIn_Click(object sender, EventArgs e)
        {
            Save(1);
        }

        /// <summary>Stores the amount with the given sign, prints the slip and lists it.</summary>
        private void Save(int sign)
        {
            lblErrMsg.Text = string.Empty;
            decimal amount;
            if (!decimal.TryParse(tAmount.Text.Trim(), out amount) || amount <= 0 || amount > 99999999.99m)
            {
                lblErrMsg.Text = Language.Get("TheInputValueMustBeLargerThanZero", "The input value must be larger than zero");
                tAmount.Focus();
                return;
            }
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            int ret = -1;
            if (sql.IsConn())
            {
                sql.CmdText = "INSERT INTO [dbo].[CashInCashOut] ([TerminalNumber],[UserID],[ChangeInCash],[Comment],[TransactionDateTime],[FlagBeDeleted]) VALUES (@TerminalNumber,@UserID,@ChangeInCash,@Comment,@TransactionDateTime,@FlagBeDeleted)";
                sql.Param("@TerminalNumber", App.LocalTerminal.TerminalNumber, 50);
                sql.Param("@UserID", _user.Id);
                sql.Param("@ChangeInCash", sign * amount);
                sql.Param("@Comment", tComment.Text.Trim(), 500);
                sql.Param("@TransactionDateTime", DateTime.Now);
                sql.Param("@FlagBeDeleted", false);
                ret = sql.Execute();
            }
            string error = sql.Error;
            sql.Dispose();
            if (ret < 1)
            {
                App.POSInfo(error);
                return;
            }
            _changed = true;

            PrinterMapping printer = App.GetCheckOutPrinter();
            if (printer != null)
            {
                List<string> lines = new List<string>();
                lines.Add(sign < 0 ? Language.Get("PayOut", "Pay Out") : Language.Get("CashIn", "Cash In"));
                lines.Add(string.Format("{0}: {1:0.00}", Language.Get("Amount", "Amount"), amount));
                if (tComment.Text.Trim().Length > 0)
                    lines.Add(string.Format("{0}: {1}", Language.Get("Comment", "Comment"), tComment.Text.Trim()));
                lines.Add(string.Format("{0}: {1}", Language.Get("User", "User"), _user.FullName));
                lines.Add(string.Format("{0}: {1}", Language.Get("Terminal", "Terminal"), App.LocalTerminal.TerminalNumber));
                lines.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                App.PrintEnginee.PrintByCashinout(lines, printer);
            }
            tAmount.Text = string.Empty;
            tComment.Text = string.Empty;
            ShowData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            keyboardCashinOut1.SaveData();
            this.DialogResult = _changed ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
