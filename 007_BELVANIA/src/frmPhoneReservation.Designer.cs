namespace BELVANIA
{
    partial class frmPhoneReservation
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservation));
            this.BtnClose = new System.Windows.Forms.Button();
            this.lblCalling = new System.Windows.Forms.Label();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.btnDelItem = new System.Windows.Forms.Button();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblItemHistory = new System.Windows.Forms.Label();
            this.dgvItemHistory = new System.Windows.Forms.DataGridView();
            this.ColumnProductHistory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCateList = new System.Windows.Forms.Panel();
            this.dgvCateList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.btnDelUser = new System.Windows.Forms.Button();
            this.dgvUser = new System.Windows.Forms.DataGridView();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlUserList = new System.Windows.Forms.Panel();
            this.dgvUserList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbTime = new System.Windows.Forms.GroupBox();
            this.gbMinute = new System.Windows.Forms.GroupBox();
            this.gbHour = new System.Windows.Forms.GroupBox();
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.gbNote = new System.Windows.Forms.GroupBox();
            this.tNote = new System.Windows.Forms.TextBox();
            this.tPhone = new System.Windows.Forms.TextBox();
            this.pnlCustomerList = new System.Windows.Forms.Panel();
            this.dgvCustomerList = new System.Windows.Forms.DataGridView();
            this.ColumnCust = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOrderList = new System.Windows.Forms.Button();
            this.pnlCateItemList = new System.Windows.Forms.Panel();
            this.dgvCateItemList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tCustomerName = new System.Windows.Forms.TextBox();
            this.gbCustomerInfo = new System.Windows.Forms.GroupBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBalane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemHistory)).BeginInit();
            this.pnlCateList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateList)).BeginInit();
            this.gbUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).BeginInit();
            this.pnlUserList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).BeginInit();
            this.gbTime.SuspendLayout();
            this.gbNote.SuspendLayout();
            this.pnlCustomerList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerList)).BeginInit();
            this.pnlCateItemList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateItemList)).BeginInit();
            this.gbCustomerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // lblCalling
            // 
            resources.ApplyResources(this.lblCalling, "lblCalling");
            this.lblCalling.Name = "lblCalling";
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.btnDelItem);
            this.gbItem.Controls.Add(this.dgvItem);
            resources.ApplyResources(this.gbItem, "gbItem");
            this.gbItem.Name = "gbItem";
            this.gbItem.TabStop = false;
            // 
            // btnDelItem
            // 
            resources.ApplyResources(this.btnDelItem, "btnDelItem");
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.UseVisualStyleBackColor = true;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvItem, "dgvItem");
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.ColumnHeadersVisible = false;
            this.dgvItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProduct});
            this.dgvItem.MultiSelect = false;
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnProduct, "ColumnProduct");
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            // 
            // lblItemHistory
            // 
            resources.ApplyResources(this.lblItemHistory, "lblItemHistory");
            this.lblItemHistory.Name = "lblItemHistory";
            // 
            // dgvItemHistory
            // 
            this.dgvItemHistory.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvItemHistory, "dgvItemHistory");
            this.dgvItemHistory.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItemHistory.ColumnHeadersVisible = false;
            this.dgvItemHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProductHistory,
            this.ColumnTime});
            this.dgvItemHistory.MultiSelect = false;
            this.dgvItemHistory.Name = "dgvItemHistory";
            this.dgvItemHistory.ReadOnly = true;
            this.dgvItemHistory.RowHeadersVisible = false;
            this.dgvItemHistory.RowTemplate.Height = 23;
            this.dgvItemHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnProductHistory
            // 
            this.ColumnProductHistory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnProductHistory, "ColumnProductHistory");
            this.ColumnProductHistory.Name = "ColumnProductHistory";
            this.ColumnProductHistory.ReadOnly = true;
            // 
            // ColumnTime
            // 
            resources.ApplyResources(this.ColumnTime, "ColumnTime");
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.ReadOnly = true;
            // 
            // pnlCateList
            // 
            this.pnlCateList.Controls.Add(this.dgvCateList);
            resources.ApplyResources(this.pnlCateList, "pnlCateList");
            this.pnlCateList.Name = "pnlCateList";
            // 
            // dgvCateList
            // 
            this.dgvCateList.AllowUserToAddRows = false;
            this.dgvCateList.BackgroundColor = System.Drawing.Color.White;
            this.dgvCateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCateList.ColumnHeadersVisible = false;
            this.dgvCateList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            resources.ApplyResources(this.dgvCateList, "dgvCateList");
            this.dgvCateList.MultiSelect = false;
            this.dgvCateList.Name = "dgvCateList";
            this.dgvCateList.ReadOnly = true;
            this.dgvCateList.RowHeadersVisible = false;
            this.dgvCateList.RowTemplate.Height = 23;
            this.dgvCateList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.btnDelUser);
            this.gbUser.Controls.Add(this.dgvUser);
            resources.ApplyResources(this.gbUser, "gbUser");
            this.gbUser.Name = "gbUser";
            this.gbUser.TabStop = false;
            // 
            // btnDelUser
            // 
            resources.ApplyResources(this.btnDelUser, "btnDelUser");
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.UseVisualStyleBackColor = true;
            this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
            // 
            // dgvUser
            // 
            this.dgvUser.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvUser, "dgvUser");
            this.dgvUser.BackgroundColor = System.Drawing.Color.White;
            this.dgvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUser.ColumnHeadersVisible = false;
            this.dgvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUser});
            this.dgvUser.MultiSelect = false;
            this.dgvUser.Name = "dgvUser";
            this.dgvUser.ReadOnly = true;
            this.dgvUser.RowHeadersVisible = false;
            this.dgvUser.RowTemplate.Height = 23;
            this.dgvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnUser
            // 
            this.ColumnUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnUser, "ColumnUser");
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            // 
            // pnlUserList
            // 
            this.pnlUserList.Controls.Add(this.dgvUserList);
            resources.ApplyResources(this.pnlUserList, "pnlUserList");
            this.pnlUserList.Name = "pnlUserList";
            // 
            // dgvUserList
            // 
            this.dgvUserList.AllowUserToAddRows = false;
            this.dgvUserList.BackgroundColor = System.Drawing.Color.White;
            this.dgvUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserList.ColumnHeadersVisible = false;
            this.dgvUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            resources.ApplyResources(this.dgvUserList, "dgvUserList");
            this.dgvUserList.MultiSelect = false;
            this.dgvUserList.Name = "dgvUserList";
            this.dgvUserList.ReadOnly = true;
            this.dgvUserList.RowHeadersVisible = false;
            this.dgvUserList.RowTemplate.Height = 23;
            this.dgvUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // gbTime
            // 
            this.gbTime.Controls.Add(this.gbMinute);
            this.gbTime.Controls.Add(this.gbHour);
            this.gbTime.Controls.Add(this.gbDate);
            this.gbTime.Controls.Add(this.dtpDate);
            resources.ApplyResources(this.gbTime, "gbTime");
            this.gbTime.Name = "gbTime";
            this.gbTime.TabStop = false;
            // 
            // gbMinute
            // 
            resources.ApplyResources(this.gbMinute, "gbMinute");
            this.gbMinute.Name = "gbMinute";
            this.gbMinute.TabStop = false;
            // 
            // gbHour
            // 
            resources.ApplyResources(this.gbHour, "gbHour");
            this.gbHour.Name = "gbHour";
            this.gbHour.TabStop = false;
            // 
            // gbDate
            // 
            resources.ApplyResources(this.gbDate, "gbDate");
            this.gbDate.Name = "gbDate";
            this.gbDate.TabStop = false;
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Name = "dtpDate";
            // 
            // gbNote
            // 
            this.gbNote.Controls.Add(this.tNote);
            resources.ApplyResources(this.gbNote, "gbNote");
            this.gbNote.Name = "gbNote";
            this.gbNote.TabStop = false;
            // 
            // tNote
            // 
            resources.ApplyResources(this.tNote, "tNote");
            this.tNote.Name = "tNote";
            // 
            // tPhone
            // 
            this.tPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tPhone, "tPhone");
            this.tPhone.ForeColor = System.Drawing.Color.Red;
            this.tPhone.Name = "tPhone";
            // 
            // pnlCustomerList
            // 
            this.pnlCustomerList.Controls.Add(this.dgvCustomerList);
            resources.ApplyResources(this.pnlCustomerList, "pnlCustomerList");
            this.pnlCustomerList.Name = "pnlCustomerList";
            // 
            // dgvCustomerList
            // 
            this.dgvCustomerList.AllowUserToAddRows = false;
            this.dgvCustomerList.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomerList.ColumnHeadersVisible = false;
            this.dgvCustomerList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCust});
            resources.ApplyResources(this.dgvCustomerList, "dgvCustomerList");
            this.dgvCustomerList.MultiSelect = false;
            this.dgvCustomerList.Name = "dgvCustomerList";
            this.dgvCustomerList.ReadOnly = true;
            this.dgvCustomerList.RowHeadersVisible = false;
            this.dgvCustomerList.RowTemplate.Height = 23;
            this.dgvCustomerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnCust
            // 
            this.ColumnCust.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnCust, "ColumnCust");
            this.ColumnCust.Name = "ColumnCust";
            this.ColumnCust.ReadOnly = true;
            // 
            // btnOrderList
            // 
            resources.ApplyResources(this.btnOrderList, "btnOrderList");
            this.btnOrderList.Name = "btnOrderList";
            this.btnOrderList.UseVisualStyleBackColor = true;
            this.btnOrderList.Click += new System.EventHandler(this.btnOrderList_Click);
            // 
            // pnlCateItemList
            // 
            this.pnlCateItemList.Controls.Add(this.dgvCateItemList);
            resources.ApplyResources(this.pnlCateItemList, "pnlCateItemList");
            this.pnlCateItemList.Name = "pnlCateItemList";
            // 
            // dgvCateItemList
            // 
            this.dgvCateItemList.AllowUserToAddRows = false;
            this.dgvCateItemList.BackgroundColor = System.Drawing.Color.White;
            this.dgvCateItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCateItemList.ColumnHeadersVisible = false;
            this.dgvCateItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3});
            resources.ApplyResources(this.dgvCateItemList, "dgvCateItemList");
            this.dgvCateItemList.MultiSelect = false;
            this.dgvCateItemList.Name = "dgvCateItemList";
            this.dgvCateItemList.ReadOnly = true;
            this.dgvCateItemList.RowHeadersVisible = false;
            this.dgvCateItemList.RowTemplate.Height = 23;
            this.dgvCateItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tCustomerName
            // 
            this.tCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tCustomerName, "tCustomerName");
            this.tCustomerName.ForeColor = System.Drawing.Color.Red;
            this.tCustomerName.Name = "tCustomerName";
            this.tCustomerName.Click += new System.EventHandler(this.lblCustomerName_Click);
            // 
            // gbCustomerInfo
            // 
            this.gbCustomerInfo.Controls.Add(this.dgv);
            resources.ApplyResources(this.gbCustomerInfo, "gbCustomerInfo");
            this.gbCustomerInfo.Name = "gbCustomerInfo";
            this.gbCustomerInfo.TabStop = false;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBalance,
            this.ColumnBalane});
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            // 
            // ColumnBalance
            // 
            this.ColumnBalance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnBalance, "ColumnBalance");
            this.ColumnBalance.Name = "ColumnBalance";
            this.ColumnBalance.ReadOnly = true;
            // 
            // ColumnBalane
            // 
            resources.ApplyResources(this.ColumnBalane, "ColumnBalane");
            this.ColumnBalane.Name = "ColumnBalane";
            this.ColumnBalane.ReadOnly = true;
            // 
            // frmPhoneReservation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCateList);
            this.Controls.Add(this.pnlUserList);
            this.Controls.Add(this.pnlCustomerList);
            this.Controls.Add(this.gbCustomerInfo);
            this.Controls.Add(this.lblItemHistory);
            this.Controls.Add(this.tCustomerName);
            this.Controls.Add(this.dgvItemHistory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlCateItemList);
            this.Controls.Add(this.btnOrderList);
            this.Controls.Add(this.tPhone);
            this.Controls.Add(this.gbNote);
            this.Controls.Add(this.gbTime);
            this.Controls.Add(this.gbUser);
            this.Controls.Add(this.gbItem);
            this.Controls.Add(this.lblCalling);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservation";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemHistory)).EndInit();
            this.pnlCateList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateList)).EndInit();
            this.gbUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).EndInit();
            this.pnlUserList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).EndInit();
            this.gbTime.ResumeLayout(false);
            this.gbNote.ResumeLayout(false);
            this.gbNote.PerformLayout();
            this.pnlCustomerList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerList)).EndInit();
            this.pnlCateItemList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateItemList)).EndInit();
            this.gbCustomerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Label lblCalling;
        private System.Windows.Forms.GroupBox gbItem;
        private System.Windows.Forms.Label lblItemHistory;
        private System.Windows.Forms.DataGridView dgvItemHistory;
        private System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.GroupBox gbUser;
        private System.Windows.Forms.DataGridView dgvUser;
        private System.Windows.Forms.GroupBox gbTime;
        private System.Windows.Forms.GroupBox gbMinute;
        private System.Windows.Forms.GroupBox gbHour;
        private System.Windows.Forms.GroupBox gbDate;
        private System.Windows.Forms.GroupBox gbNote;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox tNote;
        private System.Windows.Forms.TextBox tPhone;
        private System.Windows.Forms.Panel pnlCustomerList;
        private System.Windows.Forms.DataGridView dgvCustomerList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCust;
        private System.Windows.Forms.Button btnOrderList;
        private System.Windows.Forms.Button btnDelItem;
        private System.Windows.Forms.Button btnDelUser;
        private System.Windows.Forms.Panel pnlCateList;
        private System.Windows.Forms.DataGridView dgvCateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Panel pnlUserList;
        private System.Windows.Forms.DataGridView dgvUserList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.Panel pnlCateItemList;
        private System.Windows.Forms.DataGridView dgvCateItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tCustomerName;
        private System.Windows.Forms.GroupBox gbCustomerInfo;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBalane;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProductHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
    }
}
