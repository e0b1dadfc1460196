/*
 * Edits a single row of the CustomerOrderPoints table, or creates a new one, through a modal
 * dialog. Both constructors fill the membership-level combo from the MembershipLevel table. The
 * Row constructor then copies that row's values into the controls. On OK, checkValue runs first,
 * and only if it passes does Save build either an INSERT or an UPDATE, chosen by whether _Row is
 * null. The dialog closes with OK only when the statement reports affected rows.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms.Sale
{
    public partial class FrmCustomerOrderPointsDetail : Form
    {
        /// <summary>
        /// Source row in edit mode, and null when a new record is being created; Load and Save both
        /// branch on it.
        /// </summary>
        DataRow _Row = null;
        public FrmCustomerOrderPointsDetail()
        {
            InitializeComponent();
            Language.Set(this); Init();
        }
        public FrmCustomerOrderPointsDetail(DataRow Row)
        {
            InitializeComponent();
            Language.Set(this); 
            _Row = Row; 
            // Init must run before the combo is searched below, because it binds the combo's
            // DataSource.
            Init();
            tBonusPoint.Text = _Row["BonusPoint"].ToString();
            tOrderPointName.Text = _Row["OrderPointName"].ToString();
            tFromSalesAmount.Text = _Row["FromSalesAmount"].ToString();
            tToSalesAmount.Text = _Row["ToSalesAmount"].ToString();
            dateTimePickerStartDate.Value = Convert.ToDateTime(_Row["StartDate"]);
            dateTimePickerEndDate.Value = Convert.ToDateTime(_Row["EndDate"]);
            DataTable dt = (DataTable)cmbMemberShipLevel.DataSource;
            // Selects the combo entry whose level equals the row's level; for example, with levels
            // 1, 2, 3 and a row level of 3, index 2 is chosen. If nothing matches, the selection
            // stays at index 0 as set by Init.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToInt32(dt.Rows[i]["MemberShipLevel"]) == Convert.ToInt32(_Row["MemberShipLevel"]))
                {
                    cmbMemberShipLevel.SelectedIndex = i;
                    break;
                }
            }
            chkSpecial.Checked = Convert.ToBoolean(_Row["FlagBeSpecial"]);
        }
        private void FrmCustomerOrderPointsDetail_Load(object sender, EventArgs e)
        {
            // The designer leaves "StartDate" in this label, so it is blanked before the form
            // appears.
            lblErr.Text = string.Empty;
            // Load fires after the constructor, so this guard keeps the dates an edited row set
            // there; a new record defaults to starting now and ending ten years from now.
            if (_Row == null)
            {
                dateTimePickerEndDate.Value = DateTime.Now.AddYears(10);
                dateTimePickerStartDate.Value = DateTime.Now;
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (checkValue())
            {
                // If Save fails, the form stays open and shows no message.
                if (Save())
                {
                    // Setting DialogResult on a form shown with ShowDialog closes it and reports
                    // OK to the caller.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }
        private void Init()
        {
            SqlServer Conn = new SqlServer();
            if (Conn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // Ordering by level gives index 0 the lowest level, which becomes the default
                // choice for a new record.
                Conn.CmdText = "select [MembershipLevel],[MembershipLevelName] from [dbo].[MembershipLevel]  Order by MembershipLevel";
                DataTable dt = Conn.GetTable();
                cmbMemberShipLevel.DataSource = dt;
                cmbMemberShipLevel.ValueMember = "MembershipLevel";
                cmbMemberShipLevel.DisplayMember = "MembershipLevelName";
                if (dt.Rows.Count > 0)
                {
                    cmbMemberShipLevel.SelectedIndex = 0;
                }
            }
        }
        private bool Save()
        {   
            SqlServer Conn = new SqlServer();
             // If no connection can be made, nothing is written and false keeps the dialog open.
             if (Conn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                StringBuilder sql = new StringBuilder();
                if (_Row == null)
                {
                    sql.AppendFormat("Insert Into [dbo].[CustomerOrderPoints] ([OrderPointName],[MemberShipLevel],[FromSalesAmount],[ToSalesAmount],BonusPoint,[StartDate],[EndDate],[UserID],[FlagBeSpecial]) Values(@OrderPointName,@MemberShipLevel,@FromSalesAmount,@ToSalesAmount,@BonusPoint,@StartDate,@EndDate,@UserID,@FlagBeSpecial)");
                }
                else
                {
                    sql.AppendFormat("Update [dbo].[CustomerOrderPoints] set [OrderPointName]=@OrderPointName,[MemberShipLevel]=@MemberShipLevel,[FromSalesAmount]=@FromSalesAmount,[ToSalesAmount]=@ToSalesAmount,[BonusPoint]=@BonusPoint,[StartDate]=@StartDate,[EndDate]=@EndDate,FlagBeSpecial=@FlagBeSpecial Where [CustomerOrderPointsID]=@CustomerOrderPointsID");
                }
                Conn.CmdText = sql.ToString();
                // These conversions depend on checkValue having already parsed the same text the
                // same way: decimal for the from amount (trimmed), and double for the to amount
                // and the bonus.
                Conn.Param("@OrderPointName", tOrderPointName.Text.Trim(), 100);
                Conn.Param("@MemberShipLevel", Convert.ToInt32(cmbMemberShipLevel.SelectedValue));
                Conn.Param("@FromSalesAmount", Convert.ToDecimal(tFromSalesAmount.Text.Trim()));
                Conn.Param("@ToSalesAmount", Convert.ToDouble(tToSalesAmount.Text));
                Conn.Param("@BonusPoint", Convert.ToDouble(tBonusPoint.Text));
                Conn.Param("@StartDate", dateTimePickerStartDate.Value);
                Conn.Param("@EndDate", dateTimePickerEndDate.Value);
                Conn.Param("@FlagBeSpecial", chkSpecial.Checked);
                // The UPDATE text does not reference @UserID, so this value is stored only when a
                // record is inserted.
                Conn.Param("@UserID",App.CurrentUser.Id);
                if (_Row != null)
                {
                    // The row's key is passed as a string of up to 50 characters and fills the
                    // UPDATE's WHERE clause.
                    Conn.Param("@CustomerOrderPointsID", _Row["CustomerOrderPointsID"].ToString(), 50);
                }
                int iRet = Conn.Execute();
                // A positive count means at least one row was written; an update whose key matches
                // no row returns false.
                return iRet > 0;
            }
            else
                 return false;
        }
        /// <summary>
        /// Checks that the four text fields are not blank and that from, to and bonus are numeric, in the order name, from, to, bonus.
        /// The first blank or non-numeric field gets focus, and all cases share one message.
        /// </summary>
        private bool checkValue()
        {
            // Clears any earlier message so that a passing check leaves the label empty.
            lblErr.Text = string.Empty;
            bool iRet = true;
            decimal dec;
            double dbl;
            if (tOrderPointName.Text.Trim().Length < 1)
            {
                tOrderPointName.Focus();
                iRet = false;
            }
            else if (tFromSalesAmount.Text.Trim().Length < 1 || !decimal.TryParse(tFromSalesAmount.Text.Trim(), out dec))
            {
                tFromSalesAmount.Focus();
                iRet = false;
            }
            else if (tToSalesAmount.Text.Trim().Length < 1 || !double.TryParse(tToSalesAmount.Text, out dbl))
            {
                tToSalesAmount.Focus();
                iRet = false;
            }
            else if (tBonusPoint.Text.Trim().Length < 1 || !double.TryParse(tBonusPoint.Text, out dbl))
            {
                tBonusPoint.Focus();
                iRet = false;
            }
            if (!iRet)
            {
                lblErr.Text = "Input string error.";
            }
            return iRet;
        }
    }
}
