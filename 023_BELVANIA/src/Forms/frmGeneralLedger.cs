/*
 * Read-only dialog that loads the GeneralLedger rows of one account into a grid when it is built.
 * It shows the transaction date, effective date, debit, credit and description, with the latest
 * TransactionDate first. The query runs only once, in the constructor, so the grid does not
 * refresh while the dialog stays open.
 */
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>The general-ledger entries of a leaf account (table GeneralLedger), newest first.</summary>
    public class frmGeneralLedger : DetailDialog
    {
        private readonly DataGridView dgvLedger = new DataGridView();

        public frmGeneralLedger(Account account)
        {
            this.Name = "frmGeneralLedger";
            this.Text = Language.Get("GeneralLedger", "General Ledger") + " - " + account.DisplayName;
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            sql.CmdText = "Select [TransactionDate],[EffectiveDate],[Debit],[Credit],[Description] From [GeneralLedger] Where [AccountID]=@AccountID Order By [TransactionDate] Desc";
            // The account Id is bound as a parameter, not pasted into the command text.
            sql.Param("@AccountID", account.Id, 50);
            dgvLedger.ReadOnly = true;
            dgvLedger.AllowUserToAddRows = false;
            dgvLedger.DataSource = sql.GetTable();
            AddField("dgvLedger", Language.Get("GeneralLedger", "General Ledger"), dgvLedger);
            dgvLedger.Width = 560;
            this.Width = 740;
            // Only the OK button is left, as nothing here can be edited.
            btnCancel.Visible = false;
        }
    }
}
