namespace BELVANIA
{
    partial class frmPhoneReservationList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservationList));
            this.BtnClose = new System.Windows.Forms.Button();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.ColumnCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrderDatetime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFomType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCreatedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpForm = new System.Windows.Forms.DateTimePicker();
            this.lblForm = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.contextMenuStripRes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOK = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEditDatetime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNote = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemdel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReal = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.contextMenuStripRes.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvOrders, "dgvOrders");
            this.dgvOrders.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCustomer,
            this.ColumnOrderDatetime,
            this.ColumnUser,
            this.ColumnItem,
            this.ColumnNote,
            this.ColumnStatus,
            this.ColumnFomType,
            this.ColumnCreatedTime});
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowTemplate.Height = 23;
            // 
            // ColumnCustomer
            // 
            resources.ApplyResources(this.ColumnCustomer, "ColumnCustomer");
            this.ColumnCustomer.Name = "ColumnCustomer";
            this.ColumnCustomer.ReadOnly = true;
            // 
            // ColumnOrderDatetime
            // 
            resources.ApplyResources(this.ColumnOrderDatetime, "ColumnOrderDatetime");
            this.ColumnOrderDatetime.Name = "ColumnOrderDatetime";
            this.ColumnOrderDatetime.ReadOnly = true;
            // 
            // ColumnUser
            // 
            resources.ApplyResources(this.ColumnUser, "ColumnUser");
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            // 
            // ColumnItem
            // 
            this.ColumnItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnItem, "ColumnItem");
            this.ColumnItem.Name = "ColumnItem";
            this.ColumnItem.ReadOnly = true;
            // 
            // ColumnNote
            // 
            resources.ApplyResources(this.ColumnNote, "ColumnNote");
            this.ColumnNote.Name = "ColumnNote";
            this.ColumnNote.ReadOnly = true;
            // 
            // ColumnStatus
            // 
            resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            // 
            // ColumnFomType
            // 
            resources.ApplyResources(this.ColumnFomType, "ColumnFomType");
            this.ColumnFomType.Name = "ColumnFomType";
            this.ColumnFomType.ReadOnly = true;
            // 
            // ColumnCreatedTime
            // 
            resources.ApplyResources(this.ColumnCreatedTime, "ColumnCreatedTime");
            this.ColumnCreatedTime.Name = "ColumnCreatedTime";
            this.ColumnCreatedTime.ReadOnly = true;
            // 
            // dtpTo
            // 
            resources.ApplyResources(this.dtpTo, "dtpTo");
            this.dtpTo.Name = "dtpTo";
            // 
            // dtpForm
            // 
            resources.ApplyResources(this.dtpForm, "dtpForm");
            this.dtpForm.Name = "dtpForm";
            // 
            // lblForm
            // 
            resources.ApplyResources(this.lblForm, "lblForm");
            this.lblForm.Name = "lblForm";
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // contextMenuStripRes
            // 
            this.contextMenuStripRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOK,
            this.toolStripMenuItemEditDatetime,
            this.toolStripMenuItemEditItem,
            this.toolStripMenuItemUser,
            this.toolStripMenuItemNote,
            this.ToolStripMenuItemReal,
            this.toolStripMenuItemCustomer,
            this.toolStripMenuItemHistory,
            this.toolStripMenuItemdel});
            this.contextMenuStripRes.Name = "contextMenuStripRes";
            resources.ApplyResources(this.contextMenuStripRes, "contextMenuStripRes");
            // 
            // toolStripMenuItemOK
            // 
            this.toolStripMenuItemOK.Name = "toolStripMenuItemOK";
            resources.ApplyResources(this.toolStripMenuItemOK, "toolStripMenuItemOK");
            // 
            // toolStripMenuItemCustomer
            // 
            this.toolStripMenuItemCustomer.Name = "toolStripMenuItemCustomer";
            resources.ApplyResources(this.toolStripMenuItemCustomer, "toolStripMenuItemCustomer");
            // 
            // toolStripMenuItemHistory
            // 
            this.toolStripMenuItemHistory.Name = "toolStripMenuItemHistory";
            resources.ApplyResources(this.toolStripMenuItemHistory, "toolStripMenuItemHistory");
            // 
            // toolStripMenuItemEditDatetime
            // 
            this.toolStripMenuItemEditDatetime.Name = "toolStripMenuItemEditDatetime";
            resources.ApplyResources(this.toolStripMenuItemEditDatetime, "toolStripMenuItemEditDatetime");
            // 
            // toolStripMenuItemEditItem
            // 
            this.toolStripMenuItemEditItem.Name = "toolStripMenuItemEditItem";
            resources.ApplyResources(this.toolStripMenuItemEditItem, "toolStripMenuItemEditItem");
            // 
            // toolStripMenuItemUser
            // 
            this.toolStripMenuItemUser.Name = "toolStripMenuItemUser";
            resources.ApplyResources(this.toolStripMenuItemUser, "toolStripMenuItemUser");
            // 
            // toolStripMenuItemNote
            // 
            this.toolStripMenuItemNote.Name = "toolStripMenuItemNote";
            resources.ApplyResources(this.toolStripMenuItemNote, "toolStripMenuItemNote");
            // 
            // toolStripMenuItemdel
            // 
            this.toolStripMenuItemdel.Name = "toolStripMenuItemdel";
            resources.ApplyResources(this.toolStripMenuItemdel, "toolStripMenuItemdel");
            // 
            // ToolStripMenuItemReal
            // 
            this.ToolStripMenuItemReal.Name = "ToolStripMenuItemReal";
            resources.ApplyResources(this.ToolStripMenuItemReal, "ToolStripMenuItemReal");
            // 
            // frmPhoneReservationList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblForm);
            this.Controls.Add(this.dtpForm);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservationList";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.contextMenuStripRes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.DataGridView dgvOrders;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpForm;
        private System.Windows.Forms.Label lblForm;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRes;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditDatetime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemdel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNote;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHistory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCustomer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrderDatetime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFomType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreatedTime;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReal;
    }
}
