/*
 * Dialog that adds a row to the QualityOfServiceType table or renames an existing one. The
 * parameterless constructor opens it for a new name; the DataRow constructor fills the text box
 * from that row and switches Save to an update keyed by the row's QualityOfServiceTypeID. OK
 * closes the dialog only when Save reports a result above zero; otherwise the error text from the
 * database helper stays on screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// 等级类型
    /// </summary>
    public partial class frmQOSType : Form
    {
        /// <summary>
        /// True until the DataRow constructor runs; Save uses it to choose between insert and
        /// update.
        /// </summary>
        bool IsNew = true;
        DataRow _Row = null;
        public frmQOSType()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Calls this() first, so the controls exist and are translated before the name is filled
        /// in.
        /// </summary>
        public frmQOSType(DataRow Row):this()
        {
            _Row = Row;
            IsNew = false;
            tEranCodeType.Text = _Row["QualityOfServiceTypeName"].ToString();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure DialogResult is left unset, which keeps the dialog open with lblErrMsg
            // showing the error.
            if (Save())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tEranCodeType_TextChanged(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // A blank or all-space name disables OK.
            btnOK.Enabled = (tEranCodeType.Text.Trim().Length > 0);
        }

        private void frmRoleDetail_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            btnOK.Enabled = (tEranCodeType.Text.Trim().Length > 0);
        }
        private bool Save()
        {
            int ret = 0;
            SqlServer sql = new SqlServer();

            // When no connection can be made, ret stays 0 and Save returns false without setting
            // an error message.
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                if (IsNew)
                {
                    sql.CmdText = "Insert into [dbo].[QualityOfServiceType] ([QualityOfServiceTypeName]) Values (@QualityOfServiceTypeName)";
                    // The name is trimmed and passed with a size of 64.
                    sql.Param("@QualityOfServiceTypeName", tEranCodeType.Text.Trim(), 64);
                    ret = sql.Execute();
                }
                else
                {
                    sql.CmdText = "Update [dbo].[QualityOfServiceType] Set [QualityOfServiceTypeName]=@QualityOfServiceTypeName Where [QualityOfServiceTypeID]=@QualityOfServiceTypeID";
                    sql.Param("@QualityOfServiceTypeName", tEranCodeType.Text.Trim(), 64);
                    sql.Param("@QualityOfServiceTypeID",Convert.ToInt32(_Row["QualityOfServiceTypeID"]));
                    ret = sql.Execute();
                }
                lblErrMsg.Text = sql.Error;
            }
            return ret>0;
        }
    }
}
