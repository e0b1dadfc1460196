/*
 * Lists every time-punch entry in a grid and opens ModifyClockTime on the chosen one, then
 * rebuilds the grid from the store so the edit shows. Employee number and name come from App.Users
 * by the entry's UserID. The Modify button and a double-click on a cell run the same handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// Clock-time management (management panel "modifytime", ClockInOut's modify button): the punch
    /// entries with their employee, and Modify opens ModifyClockTime on the selected entry.
    /// </summary>
    public class ModifyClock : Form
    {
        private DataGridView dgv;
        private Panel pnlBottom;
        private Button btnModify;
        private Button btnClose;

        public ModifyClock()
        {
            InitializeComponent();
            Language.Set(this);
        }

        private void ModifyClock_Load(object sender, EventArgs e)
        {
            ShowEntries();
        }

        private void ShowEntries()
        {
            dgv.Rows.Clear();
            foreach (WorkerTimePunchEntry entry in WorkerTimePunchEntry.GetAll())
            {
                // A user missing from App.Users shows the numeric UserID and an empty name instead
                // of failing.
                User user = App.Users.ContainsKey(entry.UserID) ? App.Users[entry.UserID] : null;
                int i = dgv.Rows.Add(user == null ? entry.UserID.ToString() : user.EmployeeNumber, user == null ? "" : user.FullName,
                    entry.StartTime.ToString("yyyy-MM-dd HH:mm"), entry.EndTime == entry.StartTime ? "" : entry.EndTime.ToString("yyyy-MM-dd HH:mm"));
                dgv.Rows[i].Tag = entry;
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow == null) return;
            WorkerTimePunchEntry entry = (WorkerTimePunchEntry)dgv.CurrentRow.Tag;
            User user = App.Users.ContainsKey(entry.UserID) ? App.Users[entry.UserID] : null;
            // For an unknown user, the employee number and names are passed as empty strings; the
            // entry id and both times always go through.
            ModifyClockTime f = new ModifyClockTime(entry.WorkerTimePunchEntryID, user == null ? "" : user.EmployeeNumber,
                user == null ? "" : user.FirstName, user == null ? "" : user.LastName, entry.StartTime, entry.EndTime);
            f.ShowDialog();
            f.Dispose();
            // The grid is rebuilt whatever the dialog returned.
            ShowEntries();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgv = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnModify = new Button();
            this.btnClose = new Button();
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
            this.dgv.RowTemplate.Height = 36;
            this.dgv.Columns.Add("ColumnNumber", "No.");
            this.dgv.Columns.Add("ColumnName", "Name");
            this.dgv.Columns.Add("ColumnClockIn", "Clock In");
            this.dgv.Columns.Add("ColumnClockOut", "Clock Out");
            this.dgv.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => btnModify_Click(s, e));
            this.pnlBottom.Controls.Add(this.btnModify);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 60;
            this.pnlBottom.Name = "pnlBottom";
            this.btnModify.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnModify.Location = new Point(12, 8);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new Size(120, 44);
            this.btnModify.Text = "Modify";
            this.btnModify.Click += new EventHandler(this.btnModify_Click);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClose.Location = new Point(568, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 44);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(700, 500);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ModifyClock";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modify Clock Time";
            this.Load += new EventHandler(this.ModifyClock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
