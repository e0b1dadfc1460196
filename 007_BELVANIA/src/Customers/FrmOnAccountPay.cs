/*
 * Takes a payment against a customer's on-account debt. Load checks that there is a customer and a
 * reachable console terminal, fills the payment-type list and calls ShowBalance, which sums the
 * customer's OnAccount rows and prefills that balance as the amount. Pay validates the amount,
 * inserts one negative OnAccount row and closes with OK. The on-screen keypad types into whichever
 * text box last had focus.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Customers
{
    /// <summary>
    /// Pays back what a customer owes on account. A charge at checkout books OnAccount type 1 with
    /// a positive amount; a payment here books type 2 with the amount negated, so the customer's
    /// balance (the sum of Amount) goes down by what was paid.
    /// </summary>
    public partial class FrmOnAccountPay : Form
    {
        /// <summary>
        /// Falls back to App.CurrentUser when no cashier is passed; its Id is written as UserID on
        /// the payment row.
        /// </summary>
        private User _CashUser = null;
        private Customer _Customer = null;
        /// <summary>
        /// Last balance read by ShowBalance; it is not changed by a payment made here.
        /// </summary>
        private decimal _Balance = 0;

        public FrmOnAccountPay(User CashUser, Customer CurCustomer)
        {
            _CashUser = CashUser ?? App.CurrentUser;
            _Customer = CurCustomer;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmOnAccountPay_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // The keypad starts on the amount box so it works before the user taps any box.
            keyboardCashinOut1.TargetControl = tAmount;
            // ShowBalance and btnPay_Click use _Customer and the console terminal without
            // checking, so this guard must come first; disabling Pay keeps them from running.
            if (_Customer == null || App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                btnPay.Enabled = false;
                return;
            }
            lblCustomer.Text = string.Format("{0}  {1}", _Customer.FullName, _Customer.Phone);
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn())
            {
                // The list never offers the settlement type passed as @OnCredit, and shows only
                // enabled, undeleted types in SortOrder.
                sql.CmdText = "select [SettlementTypeID],[SettlementTypeName] from [dbo].[SettlementType] where [Enabled]=1 and [FlagBeDeleted]=0 and [SettlementTypeID]<>@OnCredit order by [SortOrder]";
                sql.Param("@OnCredit", 6);
                cmbSettlementType.DataSource = sql.GetTable();
                cmbSettlementType.DisplayMember = "SettlementTypeName";
                cmbSettlementType.ValueMember = "SettlementTypeID";
            }
            sql.Dispose();
            ShowBalance();
        }

        private void ShowBalance()
        {
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn())
            {
                sql.CmdText = "select isnull(sum([Amount]),0) from [dbo].[OnAccount] where [FlagBeDeleted]=0 and [CustomerID]=@CustomerID";
                sql.Param("@CustomerID", _Customer.ID);
                // If the value does not parse, TryParse sets _Balance to 0; if the connection
                // fails, the old value stays.
                decimal.TryParse(sql.GetValue(), out _Balance);
            }
            sql.Dispose();
            lblLimit.Text = string.Format("{0}: {1:0.00}", Language.Get("OnAccountLimit", "On account limit"), _Customer.OnAccountLimit);
            lblBalance.Text = string.Format("{0}: {1:0.00}", Language.Get("OnAccountBalance", "Owing"), _Balance);
            // Only a positive balance is prefilled: 45.5 owing shows "45.50", while zero or a
            // credit leaves the box empty.
            tAmount.Text = _Balance > 0 ? _Balance.ToString("0.00") : string.Empty;
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            decimal amount;
            // Text that is not a number, zero, or a negative value is refused; an amount above the
            // balance is not checked here.
            if (!decimal.TryParse(tAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lblErrMsg.Text = Language.Get("PleaseInputAmount", "Please input the amount!");
                return;
            }
            // With no payment type chosen, nothing is written and no message is shown.
            if (cmbSettlementType.SelectedValue == null)
                return;
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn())
            {
                sql.CmdText = "Insert into [OnAccount] (UserID,SettlementTypeID,Amount,CustomerID,TransactionTypeID,TransactionDate,Comment,FlagBeDeleted) " +
                    "Values(@UserID,@SettlementTypeID,@Amount,@CustomerID,@TransactionTypeID,@TransactionDate,@Comment,@FlagBeDeleted)";
                sql.Param("@UserID", _CashUser.Id);
                sql.Param("@SettlementTypeID", Convert.ToInt32(cmbSettlementType.SelectedValue));
                // Stored negated, so paying 20.00 against 45.50 owing leaves a balance of 25.50.
                sql.Param("@Amount", -amount);
                sql.Param("@CustomerID", _Customer.ID);
                sql.Param("@TransactionTypeID", 2);
                sql.Param("@TransactionDate", DateTime.Now);
                sql.Param("@Comment", tComment.Text.Trim(), 500);
                sql.Param("@FlagBeDeleted", false);
                // A positive row count means the payment row was written; the form then closes
                // with OK for the caller.
                if (sql.Execute() > 0)
                {
                    sql.Dispose();
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // On failure the form stays open with the database error shown, so the user can
                // retry or close.
                lblErrMsg.Text = sql.Error;
            }
            sql.Dispose();
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            // Both text boxes share this handler, so the keypad follows focus between amount and
            // comment.
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
