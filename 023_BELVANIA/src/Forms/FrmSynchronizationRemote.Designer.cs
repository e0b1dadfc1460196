namespace BELVANIA.Forms
{
    partial class frmSynchronizationRemote
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSynchronizationRemote));
            this.label1 = new System.Windows.Forms.Label();
            this.butPushAll = new System.Windows.Forms.Button();
            this.dataGridViewSyncTable = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrimaryKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SyncOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FlagSync = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.butPushTable = new System.Windows.Forms.Button();
            this.dgv_terminal = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnPullTable = new System.Windows.Forms.Button();
            this.btnPullAll = new System.Windows.Forms.Button();
            this.ColumnSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Terminalname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dbname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PushTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridViewSyncTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgv_terminal)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.Name = "label1";
            resources.ApplyResources(this.butPushAll, "butPushAll");
            this.butPushAll.Name = "butPushAll";
            this.butPushAll.UseVisualStyleBackColor = true;
            this.butPushAll.Click += new System.EventHandler(this.butSynchronize_Click);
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
            resources.ApplyResources(this.TableName, "TableName");
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            resources.ApplyResources(this.PrimaryKey, "PrimaryKey");
            this.PrimaryKey.Name = "PrimaryKey";
            this.PrimaryKey.ReadOnly = true;
            resources.ApplyResources(this.SyncOrder, "SyncOrder");
            this.SyncOrder.Name = "SyncOrder";
            this.SyncOrder.ReadOnly = true;
            resources.ApplyResources(this.FlagSync, "FlagSync");
            this.FlagSync.Name = "FlagSync";
            this.FlagSync.ReadOnly = true;
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            resources.ApplyResources(this.butPushTable, "butPushTable");
            this.butPushTable.Name = "butPushTable";
            this.butPushTable.UseVisualStyleBackColor = true;
            this.butPushTable.Click += new System.EventHandler(this.butSynchronizeTable_Click);
            this.dgv_terminal.AllowUserToAddRows = false;
            this.dgv_terminal.AllowUserToDeleteRows = false;
            this.dgv_terminal.AllowUserToResizeColumns = false;
            this.dgv_terminal.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv_terminal, "dgv_terminal");
            this.dgv_terminal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_terminal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSelect,
            this.Terminalname,
            this.IPAddress,
            this.Dbname,
            this.ColumnLastTime,
            this.PushTime,
            this.dataGridViewTextBoxColumn5});
            this.dgv_terminal.Name = "dgv_terminal";
            this.dgv_terminal.RowHeadersVisible = false;
            this.dgv_terminal.RowTemplate.Height = 23;
            this.dgv_terminal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.Name = "btnAll";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            resources.ApplyResources(this.btnPullTable, "btnPullTable");
            this.btnPullTable.Name = "btnPullTable";
            this.btnPullTable.UseVisualStyleBackColor = true;
            this.btnPullTable.Click += new System.EventHandler(this.btnPullTable_Click);
            resources.ApplyResources(this.btnPullAll, "btnPullAll");
            this.btnPullAll.Name = "btnPullAll";
            this.btnPullAll.UseVisualStyleBackColor = true;
            this.btnPullAll.Click += new System.EventHandler(this.btnPullAll_Click);
            resources.ApplyResources(this.ColumnSelect, "ColumnSelect");
            this.ColumnSelect.Name = "ColumnSelect";
            resources.ApplyResources(this.Terminalname, "Terminalname");
            this.Terminalname.Name = "Terminalname";
            this.Terminalname.ReadOnly = true;
            resources.ApplyResources(this.IPAddress, "IPAddress");
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.ReadOnly = true;
            resources.ApplyResources(this.Dbname, "Dbname");
            this.Dbname.Name = "Dbname";
            this.Dbname.ReadOnly = true;
            resources.ApplyResources(this.ColumnLastTime, "ColumnLastTime");
            this.ColumnLastTime.Name = "ColumnLastTime";
            resources.ApplyResources(this.PushTime, "PushTime");
            this.PushTime.Name = "PushTime";
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnPullTable);
            this.Controls.Add(this.btnPullAll);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgv_terminal);
            this.Controls.Add(this.butPushTable);
            this.Controls.Add(this.dataGridViewSyncTable);
            this.Controls.Add(this.butPushAll);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSynchronizationRemote";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSynchronization_Load);
            ((System.ComponentModel.ISupportInitialize) (this.dataGridViewSyncTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgv_terminal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butPushAll;
        private System.Windows.Forms.DataGridView dataGridViewSyncTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrimaryKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn SyncOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn FlagSync;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.Button butPushTable;
        private System.Windows.Forms.DataGridView dgv_terminal;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn Terminalname;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dbname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastTime;
        private System.Windows.Forms.Button btnPullTable;
        private System.Windows.Forms.Button btnPullAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn PushTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    }
}
