/*
 * Dialog that lists every entry of App.Users by employee number and full name, then hands the
 * chosen one back through SelectedUser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// Picks one of the POS users (App.Users): OK returns DialogResult.OK with SelectedUser set.
    /// </summary>
    public class FrmGetUser : Form
    {
        private DataGridView dgv;
        private Panel pnlBottom;
        private Button btnOK;
        private Button btnCancel;
        private User _SelectedUser = null;

        public FrmGetUser()
        {
            InitializeComponent();
            Language.Set(this);
            foreach (User user in App.Users.Values)
            {
                int i = dgv.Rows.Add(user.EmployeeNumber, user.FullName);
                // The User object is kept in the row Tag, so btnOK_Click can return it without
                // looking it up again.
                dgv.Rows[i].Tag = user;
            }
        }

        public User SelectedUser
        {
            get { return _SelectedUser; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Double-clicking a cell also lands here; with no current row the dialog stays open
            // and SelectedUser stays null.
            if (dgv.CurrentRow == null) return;
            _SelectedUser = (User)dgv.CurrentRow.Tag;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgv = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 40;
            this.dgv.Columns.Add("ColumnNumber", "No.");
            this.dgv.Columns.Add("ColumnName", "Name");
            this.dgv.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => btnOK_Click(s, e));
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 60;
            this.pnlBottom.Name = "pnlBottom";
            this.btnOK.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnOK.Location = new Point(60, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 44);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnCancel.Location = new Point(220, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 44);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 500);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmGetUser";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select User";
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
