/*
 * Dialog that collects a name and a category for a new expense item. When the form loads, it reads
 * the categories from the console terminal's database and binds them to cmbType. The caller reads
 * ExpItem and ExpTypeID after OK, which btnOK_Click grants only once both are filled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// A new expense item for FrmExpenses: its name (ExpItem) and the category it belongs to (ExpTypeID),
    /// chosen from the categories FrmExpenses lists.
    /// </summary>
    public class FrmExpItem : Form
    {
        private Label lblName;
        private TextBox tName;
        private Label lblType;
        private ComboBox cmbType;
        private Button btnOK;
        private Button btnCancel;
        private Label lblMsg;

        public FrmExpItem()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public string ExpItem
        {
            get { return tName.Text.Trim(); }
        }

        public int ExpTypeID
        {
            // Returns 0 when nothing is selected, for instance when loading failed and the list is
            // empty; btnOK_Click treats 0 as no choice.
            get { return cmbType.SelectedValue == null ? 0 : Convert.ToInt32(cmbType.SelectedValue); }
        }

        private void FrmExpItem_Load(object sender, EventArgs e)
        {
            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sqlServer.IsConn())
            {
                sqlServer.CmdText = @"Select [ExpensesTypeID],[TypeName] from [dbo].[ExpensesType] where [FlagBeDeleted]=0 order by [SortOrder]";
                DataTable dt = sqlServer.GetTable();
                // DisplayMember and ValueMember are set before DataSource, so the list shows names
                // and holds IDs as values from the moment it binds.
                cmbType.DisplayMember = "TypeName";
                cmbType.ValueMember = "ExpensesTypeID";
                cmbType.DataSource = dt;
            }
            sqlServer.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks run in order, name before type, and each failure leaves the dialog open with
            // its message in lblMsg.
            if (ExpItem.Length == 0)
            {
                lblMsg.Text = Language.Get("PleaseInputTheName", "Please input the name");
                return;
            }
            if (ExpTypeID == 0)
            {
                lblMsg.Text = Language.Get("PleaseSelectTheType", "Please select the type");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.tName = new TextBox();
            this.lblType = new Label();
            this.cmbType = new ComboBox();
            this.lblMsg = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(80, 24);
            this.lblName.Text = "Name";
            this.tName.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.tName.Location = new Point(96, 15);
            this.tName.MaxLength = 30;
            this.tName.Name = "tName";
            this.tName.Size = new Size(260, 29);
            this.lblType.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblType.Location = new Point(12, 60);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(80, 24);
            this.lblType.Text = "Type";
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.cmbType.Location = new Point(96, 56);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(260, 32);
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(12, 96);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(344, 20);
            this.btnOK.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnOK.Location = new Point(96, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 44);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnCancel.Location = new Point(236, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 44);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(372, 180);
            this.Controls.AddRange(new Control[] { this.lblName, this.tName, this.lblType, this.cmbType, this.lblMsg, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExpItem";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Expense Item";
            this.Load += new EventHandler(this.FrmExpItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
