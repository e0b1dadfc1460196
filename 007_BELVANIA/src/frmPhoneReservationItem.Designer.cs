namespace BELVANIA
{
    partial class frmPhoneReservationItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservationItem));
            this.BtnClose = new System.Windows.Forms.Button();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.pnlCateItemList = new System.Windows.Forms.Panel();
            this.dgvCateItemList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCateList = new System.Windows.Forms.Panel();
            this.dgvCateList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelItem = new System.Windows.Forms.Button();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbItem.SuspendLayout();
            this.pnlCateItemList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateItemList)).BeginInit();
            this.pnlCateList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.pnlCateItemList);
            this.gbItem.Controls.Add(this.pnlCateList);
            this.gbItem.Controls.Add(this.btnDelItem);
            this.gbItem.Controls.Add(this.dgvItem);
            resources.ApplyResources(this.gbItem, "gbItem");
            this.gbItem.Name = "gbItem";
            this.gbItem.TabStop = false;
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
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.ColumnHeadersVisible = false;
            this.dgvItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProduct});
            resources.ApplyResources(this.dgvItem, "dgvItem");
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
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // frmPhoneReservationItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbItem);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservationItem";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbItem.ResumeLayout(false);
            this.pnlCateItemList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateItemList)).EndInit();
            this.pnlCateList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.GroupBox gbItem;
        private System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.Button btnDelItem;
        private System.Windows.Forms.Panel pnlCateList;
        private System.Windows.Forms.DataGridView dgvCateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.Panel pnlCateItemList;
        private System.Windows.Forms.DataGridView dgvCateItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label lblTitle;
    }
}
