namespace BELVANIA.Forms
{
    partial class frmSynchronization
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSynchronization));
            this.label1 = new System.Windows.Forms.Label();
            this.butSynchronizeAll = new System.Windows.Forms.Button();
            this.dataGridViewSyncTable = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrimaryKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SyncOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FlagSync = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.butSynchronizeTable = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSyncTable)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.Name = "label1";
            // 
            // butSynchronizeAll
            // 
            resources.ApplyResources(this.butSynchronizeAll, "butSynchronizeAll");
            this.butSynchronizeAll.Name = "butSynchronizeAll";
            this.butSynchronizeAll.UseVisualStyleBackColor = true;
            this.butSynchronizeAll.Click += new System.EventHandler(this.butSynchronize_Click);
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
            this.PrimaryKey,
            this.SyncOrder,
            this.FlagSync,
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
            // PrimaryKey
            // 
            resources.ApplyResources(this.PrimaryKey, "PrimaryKey");
            this.PrimaryKey.Name = "PrimaryKey";
            this.PrimaryKey.ReadOnly = true;
            // 
            // SyncOrder
            // 
            resources.ApplyResources(this.SyncOrder, "SyncOrder");
            this.SyncOrder.Name = "SyncOrder";
            this.SyncOrder.ReadOnly = true;
            // 
            // FlagSync
            // 
            resources.ApplyResources(this.FlagSync, "FlagSync");
            this.FlagSync.Name = "FlagSync";
            this.FlagSync.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // butSynchronizeTable
            // 
            resources.ApplyResources(this.butSynchronizeTable, "butSynchronizeTable");
            this.butSynchronizeTable.Name = "butSynchronizeTable";
            this.butSynchronizeTable.UseVisualStyleBackColor = true;
            this.butSynchronizeTable.Click += new System.EventHandler(this.butSynchronizeTable_Click);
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
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // frmSynchronization
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.butSynchronizeTable);
            this.Controls.Add(this.dataGridViewSyncTable);
            this.Controls.Add(this.butSynchronizeAll);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSynchronization";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSynchronization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSyncTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butSynchronizeAll;
        private System.Windows.Forms.DataGridView dataGridViewSyncTable;
        private System.Windows.Forms.Button butSynchronizeTable;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrimaryKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn SyncOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn FlagSync;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.Button btnRestore;
    }
}
