/*
 * Dialog that adds or edits one record in the EarnCode table. The parameterless constructor opens
 * it empty for an insert. The DataRow constructor copies that row into the text boxes and switches
 * Save to an update keyed by the row's EarnCodeID. Load fills the type combo from EarnCodeType
 * and, when editing, selects the row's type. OK sets DialogResult.OK only when Save's Execute
 * result is above zero.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;
namespace BELVANIA.Forms
{
	public partial class frmEarnCodeDetail : Form
	{
		/// <summary>
		/// Source row when editing; it stays null for a new code, so nothing may read it unless
		/// IsNew is false.
		/// </summary>
		private DataRow _Row = null;		                
		/// <summary>
		/// Chooses insert versus update in Save, and whether Load preselects the earn code type.
		/// </summary>
		private bool IsNew = true;	
			
		public frmEarnCodeDetail()
		{
			InitializeComponent();
			Language.Set(this);
		}

        public frmEarnCodeDetail(DataRow Row)
            : this()
        {
			_Row = Row;             
			IsNew = false;
			// ToString on a DBNull column gives an empty box instead of throwing; the type combo
			// is set later in Load because it has no DataSource yet.
			tEranCode.Text = _Row["EarnCode"].ToString();
            tEarnCodeName.Text = _Row["EarnCodeName"].ToString();
            tHourlyRate.Text = _Row["HourlyRate"].ToString();
            tDescription.Text = _Row["Description"].ToString(); 
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (Save())
				this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// OK is enabled only while the code box has non-whitespace text; for example, "  " leaves
		/// it disabled. Any earlier error text is cleared on each edit.
		/// </summary>
		private void txtRoleNameDesc_TextChanged(object sender, EventArgs e)
		{
			lblErrMsg.Text = string.Empty;

			if (tEranCode.Text.Trim().Length > 0)
			{
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}
		}
		
		private void frmRoleDetail_Load(object sender, EventArgs e)
		{
			lblErrMsg.Text = string.Empty;
			// Called directly so that OK starts disabled for an empty new code before any typing.
			txtRoleNameDesc_TextChanged(this, EventArgs.Empty);
            InitEarnCodeType();

            if(!this.IsNew)
            { 
                // Relies on InitEarnCodeType having bound a DataTable; row index i equals the
                // combo item index because that table is the DataSource.
                DataRow[] dr=(cmbEarnCodeType.DataSource as DataTable).Select();
                for (int i = 0; i < dr.Length;i++ )
                {
                    // Both sides are converted to int, so differing numeric column types still
                    // match; with no match the selection stays as binding left it.
                    if (Convert.ToInt32(dr[i]["EarnCodeTypeID"])==Convert.ToInt32(_Row["EarnCodeTypeID"]))
                    {
                        cmbEarnCodeType.SelectedIndex = i; 
                        break;   
                    }
                }
            }
		}

        private void InitEarnCodeType()
        {
            SqlServer sqlS = new SqlServer();
            // If the connection check fails, the combo stays unbound.
            if (sqlS.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sqlS.CmdText = "select [EarnCodeTypeID],[EarnCodeTypeName] from [dbo].[EarnCodeType] ";

                DataTable dtEarnCode = sqlS.GetTable();
                cmbEarnCodeType.DataSource = dtEarnCode;
                cmbEarnCodeType.DisplayMember = "EarnCodeTypeName";
                cmbEarnCodeType.ValueMember = "EarnCodeTypeID";
            }
        }

		private bool Save()
		{
			try
			{
                // An unparsable rate is silently stored as 0, for example "abc" gives 0.
                decimal HourlyRate = 0;
                try
                {
                    HourlyRate = Convert.ToDecimal(tHourlyRate.Text.Trim()); 
                }
                catch { }

				// Stays 0 when the connection check fails, so Save returns false and the dialog
				// stays open.
				int i = 0;
				SqlServer sqlS = new SqlServer();
				if (sqlS.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
				{
					if (IsNew)
					{
						sqlS.CmdText = "Insert into [dbo].[EarnCode] ([EarnCode],[EarnCodeName],HourlyRate,[EarnCodeTypeID],[Description]) Values (@EarnCode,@EarnCodeName,@HourlyRate,@EarnCodeTypeID,@Description)";
						sqlS.Param("@EarnCode", tEranCode.Text.Trim(), 64);
                        sqlS.Param("@EarnCodeName", tEarnCodeName.Text.Trim(), 64);
                        sqlS.Param("@HourlyRate", HourlyRate);
                        // With nothing selected, SelectedValue is null and Convert.ToInt32 turns
                        // it into 0.
                        sqlS.Param("@EarnCodeTypeID", Convert.ToInt32(cmbEarnCodeType.SelectedValue));
                        sqlS.Param("@Description", tDescription.Text.Trim(), 1024);
                     
						i = sqlS.Execute();
					}
					else
					{
                        sqlS.CmdText = "Update [dbo].[EarnCode] Set [EarnCode]=@EarnCode,[EarnCodeName]=@EarnCodeName,HourlyRate=@HourlyRate,[EarnCodeTypeID]=@EarnCodeTypeID,[Description]=@Description Where [EarnCodeID]=@EarnCodeID";
                        sqlS.Param("@EarnCode", tEranCode.Text.Trim(), 64);
                        sqlS.Param("@EarnCodeName", tEarnCodeName.Text.Trim(), 64);
                        sqlS.Param("@HourlyRate", HourlyRate);
                        sqlS.Param("@EarnCodeTypeID", Convert.ToInt32(cmbEarnCodeType.SelectedValue));
                        sqlS.Param("@Description", tDescription.Text.Trim(), 1024);
                        // The key comes from the original row, so the code text itself can be
                        // changed by the update.
                        sqlS.Param("@EarnCodeID", Convert.ToInt32( _Row["EarnCodeID"]));
                        
						i = sqlS.Execute();
					}
                   
					// Copied on every attempt, so a message from an earlier attempt is replaced.
					lblErrMsg.Text = sqlS.Error;
				}
				return (i > 0);
			}
			catch (Exception ex)
			{
				// Any exception, such as a missing column in _Row, is shown and Save returns
				// false, so the dialog stays open.
				MessageBox.Show(ex.Message);
				return false;
			}
		}
	}
}
