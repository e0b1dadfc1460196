/*
 * Shows one grid row per inventory table reported for the console terminal and, on request, pushes
 * each table to the server in turn, writing a status text beside it. init runs on Load and fills
 * the grid from SynchronizationDAL.GetInvAllTables; btnSyncInv_Click walks the rows top to bottom,
 * calling Sync.SyncInvToServer with the local store code and the row's table name. All work runs
 * on the UI thread, with Application.DoEvents letting the grid repaint between tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmSyncInv : Form
    {
        Sync synchron = new Sync();
        /// <summary>
        /// Replaced on each init; the grid keeps only the TableName values, not the rows
        /// themselves.
        /// </summary>
        DataTable Tables = new DataTable();

        public frmSyncInv()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so this size overrides whatever size the resources
            // applied.
            this.Size = new System.Drawing.Size(1024,768);
            lblStatus.Text = string.Empty;
        }
        private void init()
        {
            this.dataGridViewSyncTable.Rows.Clear();
            BELVANIA.Business.Terminal terminal = BELVANIA.Business.Terminal.GetConsoleTerminal();
            Tables = SynchronizationDAL.GetInvAllTables(terminal.TerminalNumber);
            DataRow[] drs = Tables.Select();
            foreach (DataRow dr in drs)
            {
                string TableName = dr["TableName"].ToString();
                dataGridViewSyncTable.Rows.Add(new object[]{TableName,string.Empty});
            }
        }
       

        private void frmSynchronization_Load(object sender, EventArgs e)
        {
            this.init();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnSyncInv_Click(object sender, EventArgs e)
        {
            Store store = new Store().GetLocalStore();
            // A missing store or a code shorter than five characters ends the click before any row
            // is touched.
            if (store == null || store.StoreCode.Length < 5)
                return;
            for (int j = 0; j < dataGridViewSyncTable.Rows.Count; j++)
            {
                // Past row 30 the grid scrolls so the current row sits twenty rows below the top;
                // for j = 31 the first visible row becomes 11.
                if (j > 30)
                {
                    dataGridViewSyncTable.FirstDisplayedScrollingRowIndex = j - 20;
                }
                this.dataGridViewSyncTable.Rows[j].Cells[1].Value = Language.Get("Synchronizing", "Synchronizing.....");
                // Lets the grid repaint the status text before the synchronous call blocks the
                // thread.
                Application.DoEvents();
                string tableName = dataGridViewSyncTable.Rows[j].Cells[0].Value.ToString();
                string msg = this.synchron.SyncInvToServer(store.StoreCode, tableName);
                // The returned message replaces the in-progress text, so each row ends with its
                // own result.
                this.dataGridViewSyncTable.Rows[j].Cells[1].Value = msg;
                Application.DoEvents();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSyncInv));
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewSyncTable = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSyncInv = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSyncTable)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.Name = "label1";
            // 
            // dataGridViewSyncTable
            // 
            this.dataGridViewSyncTable.AllowUserToAddRows = false;
            this.dataGridViewSyncTable.AllowUserToDeleteRows = false;
            this.dataGridViewSyncTable.AllowUserToResizeColumns = false;
            this.dataGridViewSyncTable.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewSyncTable, "dataGridViewSyncTable");
            this.dataGridViewSyncTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSyncTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TableName,
            this.Status});
            this.dataGridViewSyncTable.Name = "dataGridViewSyncTable";
            this.dataGridViewSyncTable.RowHeadersVisible = false;
            this.dataGridViewSyncTable.RowTemplate.Height = 23;
            // 
            // TableName
            // 
            resources.ApplyResources(this.TableName, "TableName");
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSyncInv
            // 
            resources.ApplyResources(this.btnSyncInv, "btnSyncInv");
            this.btnSyncInv.Name = "btnSyncInv";
            this.btnSyncInv.UseVisualStyleBackColor = true;
            this.btnSyncInv.Click += new System.EventHandler(this.btnSyncInv_Click);
            // 
            // frmSyncInv
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnSyncInv);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.dataGridViewSyncTable);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSyncInv";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSynchronization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSyncTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewSyncTable;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSyncInv;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
    }
}
