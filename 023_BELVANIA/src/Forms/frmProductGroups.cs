/*
 * Edits one dbo.ProductGroups row, or creates one, in a modal dialog. Passing a DataRow to the
 * constructor selects edit mode, and the Load handler copies the row's two names, deletion flag
 * and color into the controls. OK runs an UPDATE keyed on that row's ProductGroupID, or an INSERT
 * when no row was given, then returns DialogResult.OK. Clicking the color label picks the color
 * that is saved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.Data;
using BELVANIA.Business;

namespace BELVANIA.Forms {
    public partial class frmProductGroups : Form {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Row being edited; null means OK inserts a new group. Only the DataRow constructor sets
        /// it.
        /// </summary>
        private DataRow _Row = null;

        public frmProductGroups()
            : base() {
            InitializeComponent();

            Language.Set(this);
        }

        public frmProductGroups(DataRow Row)
            : this() {
            _Row = Row;
        }

        private void CategoryDetailForm_Load(object sender, EventArgs e) {
            if (_Row != null) {
                tGroupName1.Text = _Row["ProductGroupName"].ToString();
                tGroupName2.Text = _Row["ProductGroupName2"].ToString();
                // If FlagBeDeleted or Color cannot be converted, the exception is swallowed and
                // the controls keep their defaults; a bad flag also skips the color line after it.
                try {
                    bool bln = Convert.ToBoolean(_Row["FlagBeDeleted"]);
                    chkIsDeleted.Checked = bln;

                    lblColorValue.BackColor = Utility.GetColorFromCode(_Row["Color"].ToString());
                }
                catch {
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // An empty or whitespace-only first name leaves the dialog open with nothing saved.
            if (tGroupName1.Text.Trim().Length > 0) {
                SqlServer msdeField = new SqlServer();
                if (!msdeField.IsConn(DatabaseHelper.GetDatabaseConnectionString())) {
                    // No connection returns before DialogResult is set, so the dialog stays open.
                    return;
                }

                if (_Row != null) {
                    msdeField.CmdText = "UPDATE dbo.[ProductGroups] set [ProductGroupName]=@ProductGroupName,[ProductGroupName2]=@ProductGroupName2,[Color]=@Color,FlagBeDeleted=@FlagBeDeleted WHERE ProductGroupID=@ProductGroupID  ";
                    msdeField.Param("@ProductGroupName", tGroupName1.Text.Trim(), 200);
                    msdeField.Param("@ProductGroupName2", tGroupName2.Text.Trim(), 200);
                    msdeField.Param("@Color", Utility.ColorDecode(lblColorValue.BackColor), 50);
                    msdeField.Param("@FlagBeDeleted", Convert.ToBoolean(chkIsDeleted.Checked));
                    msdeField.Param("@ProductGroupID", Convert.ToInt32(_Row["ProductGroupID"]));

                    msdeField.Execute();

                }
                else {
                    msdeField.CmdText = "INSERT INTO dbo.[ProductGroups] ([ProductGroupName],[ProductGroupName2],[Color],FlagBeDeleted) Values(@ProductGroupName,@ProductGroupName2,@Color,@FlagBeDeleted)  ";
                    msdeField.Param("@ProductGroupName", tGroupName1.Text.Trim(), 200);
                    msdeField.Param("@ProductGroupName2", tGroupName2.Text.Trim(), 200);
                    msdeField.Param("@Color", Utility.ColorDecode(lblColorValue.BackColor), 50);
                    msdeField.Param("@FlagBeDeleted", Convert.ToBoolean(chkIsDeleted.Checked));
                    msdeField.Execute();
                }

                // Setting DialogResult on a modal form closes it, and the caller's ShowDialog
                // returns OK.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void lblColorValue_Click(object sender, EventArgs e) {
            ColorDialog ofd = new ColorDialog();
            ofd.AllowFullOpen = true;
            ofd.AnyColor = true;
            // The dialog opens on the current color, and the label changes only when the user
            // confirms.
            ofd.Color = lblColorValue.BackColor;
            if (ofd.ShowDialog() == DialogResult.OK) {
                lblColorValue.BackColor = ofd.Color;
            }
        }

    }
}
