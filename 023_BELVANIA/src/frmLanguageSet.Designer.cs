namespace BELVANIA
{
    partial class frmLanguageSet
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
            this.components = new System.ComponentModel.Container();
            this.dgv_config = new System.Windows.Forms.DataGridView();
            this.KeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KeyValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSync = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnDelete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.物理删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tKey = new System.Windows.Forms.TextBox();
            this.btnSync = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_config)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_config
            // 
            this.dgv_config.AllowUserToAddRows = false;
            this.dgv_config.AllowUserToDeleteRows = false;
            this.dgv_config.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_config.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_config.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KeyName,
            this.ColumnDesc,
            this.ColumnValue,
            this.KeyValue,
            this.ColumnSync,
            this.ColumnDelete});
            this.dgv_config.ContextMenuStrip = this.contextMenuStrip1;
            this.dgv_config.Location = new System.Drawing.Point(12, 42);
            this.dgv_config.Name = "dgv_config";
            this.dgv_config.RowHeadersVisible = false;
            this.dgv_config.RowTemplate.Height = 23;
            this.dgv_config.Size = new System.Drawing.Size(946, 276);
            this.dgv_config.TabIndex = 0;
            // 
            // KeyName
            // 
            this.KeyName.HeaderText = "参数名";
            this.KeyName.Name = "KeyName";
            this.KeyName.ReadOnly = true;
            this.KeyName.Width = 300;
            // 
            // ColumnDesc
            // 
            this.ColumnDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDesc.HeaderText = "功能";
            this.ColumnDesc.Name = "ColumnDesc";
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.Width = 30;
            // 
            // KeyValue
            // 
            this.KeyValue.HeaderText = "参数值";
            this.KeyValue.Name = "KeyValue";
            this.KeyValue.Width = 400;
            // 
            // ColumnSync
            // 
            this.ColumnSync.HeaderText = "同步";
            this.ColumnSync.Name = "ColumnSync";
            this.ColumnSync.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSync.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSync.Width = 60;
            // 
            // ColumnDelete
            // 
            this.ColumnDelete.HeaderText = "删除";
            this.ColumnDelete.Name = "ColumnDelete";
            this.ColumnDelete.Width = 60;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.物理删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            // 
            // 物理删除ToolStripMenuItem
            // 
            this.物理删除ToolStripMenuItem.Name = "物理删除ToolStripMenuItem";
            this.物理删除ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.物理删除ToolStripMenuItem.Text = "物理删除";
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new System.Drawing.Point(12, 12);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(79, 18);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "查找：";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tKey
            // 
            this.tKey.Location = new System.Drawing.Point(97, 11);
            this.tKey.Name = "tKey";
            this.tKey.Size = new System.Drawing.Size(439, 21);
            this.tKey.TabIndex = 2;
            this.tKey.TextChanged += new System.EventHandler(this.tKey_TextChanged);
            // 
            // btnSync
            // 
            this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSync.Location = new System.Drawing.Point(883, 12);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(75, 23);
            this.btnSync.TabIndex = 3;
            this.btnSync.Text = "同步";
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // frmConfigurationSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 330);
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.tKey);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.dgv_config);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurationSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数配置";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmConfiguration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_config)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_config;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tKey;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 物理删除ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSync;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnDelete;
private System.Windows.Forms.Button btnSync;
    }
}
