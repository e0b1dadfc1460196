/*
 * Lists the terminals passed in, one grid row each, testing each terminal's database connection as
 * its row is built. ShowStatus does this work on load and again on every Refresh, clearing and
 * rebuilding the rows each time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The other terminals (App.RemoteTerminals) with their address, register state and whether their
    /// database answers now; Refresh tests the connections again.
    /// </summary>
    public class frmRemoteTerminalStatus : Form
    {
        private readonly List<Terminal> _Terminals;
        private DataGridView dgv;
        private Panel pnlBottom;
        private Button btnRefresh;
        private Button btnClose;

        public frmRemoteTerminalStatus(List<Terminal> terminals)
        {
            _Terminals = terminals;
            InitializeComponent();
            Language.Set(this);
        }

        private void frmRemoteTerminalStatus_Load(object sender, EventArgs e)
        {
            ShowStatus();
        }

        private void ShowStatus()
        {
            Cursor = Cursors.WaitCursor;
            dgv.Rows.Clear();
            foreach (Terminal t in _Terminals)
            {
                // The result is written back into the Terminal object, so the caller's list sees
                // the new Connectable values. The tests run one after another on the UI thread, so
                // the wait cursor stays until the last one returns.
                t.Connectable = t.TestDBConnection();
                int i = dgv.Rows.Add(t.TerminalNumber, t.TerminalName, t.IPAddress, t.RegisterStatus,
                    t.Connectable ? Language.Get("Connected", "Connected") : Language.Get("Disconnected", "Disconnected"));
                // Terminals that cannot be reached are drawn in red so they stand out in the list.
                dgv.Rows[i].DefaultCellStyle.ForeColor = t.Connectable ? Color.Black : Color.Red;
            }
            Cursor = Cursors.Default;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgv = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnRefresh = new Button();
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
            this.dgv.Columns.Add("ColumnNumber", "Terminal");
            this.dgv.Columns.Add("ColumnName", "Name");
            this.dgv.Columns.Add("ColumnIP", "IP");
            this.dgv.Columns.Add("ColumnRegister", "Register");
            this.dgv.Columns.Add("ColumnStatus", "Status");
            this.pnlBottom.Controls.Add(this.btnRefresh);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 60;
            this.pnlBottom.Name = "pnlBottom";
            this.btnRefresh.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnRefresh.Location = new Point(12, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(120, 44);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClose.Location = new Point(568, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 44);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmRemoteTerminalStatus";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Terminal Status";
            this.Load += new EventHandler(this.frmRemoteTerminalStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
