namespace BELVANIA.GiftCard
{
    partial class frmGiftCardItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGiftCardItem));
            this.BtnClose = new System.Windows.Forms.Button();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.tPrice = new System.Windows.Forms.TextBox();
            this.lblSalesAmount = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblTotalTitle = new System.Windows.Forms.Label();
            this.pnlCateItemList = new System.Windows.Forms.Panel();
            this.dgvCateItemList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCateList = new System.Windows.Forms.Panel();
            this.dgvCateList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelItem = new System.Windows.Forms.Button();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columntime = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            resources.ApplyResources(this.gbItem, "gbItem");
            this.gbItem.Controls.Add(this.tPrice);
            this.gbItem.Controls.Add(this.lblSalesAmount);
            this.gbItem.Controls.Add(this.lblTotalAmount);
            this.gbItem.Controls.Add(this.lblTotalTitle);
            this.gbItem.Controls.Add(this.pnlCateItemList);
            this.gbItem.Controls.Add(this.pnlCateList);
            this.gbItem.Controls.Add(this.btnDelItem);
            this.gbItem.Controls.Add(this.dgvItem);
            this.gbItem.Name = "gbItem";
            this.gbItem.TabStop = false;
            this.gbItem.Enter += new System.EventHandler(this.gbItem_Enter);
            // 
            // tPrice
            // 
            resources.ApplyResources(this.tPrice, "tPrice");
            this.tPrice.Name = "tPrice";
            // 
            // lblSalesAmount
            // 
            resources.ApplyResources(this.lblSalesAmount, "lblSalesAmount");
            this.lblSalesAmount.Name = "lblSalesAmount";
            // 
            // lblTotalAmount
            // 
            resources.ApplyResources(this.lblTotalAmount, "lblTotalAmount");
            this.lblTotalAmount.Name = "lblTotalAmount";
            // 
            // lblTotalTitle
            // 
            resources.ApplyResources(this.lblTotalTitle, "lblTotalTitle");
            this.lblTotalTitle.Name = "lblTotalTitle";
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
            this.dgvItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProduct,
            this.ColumnCount,
            this.Columntime});
            resources.ApplyResources(this.dgvItem, "dgvItem");
            this.dgvItem.MultiSelect = false;
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnProduct, "ColumnProduct");
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            // 
            // ColumnCount
            // 
            resources.ApplyResources(this.ColumnCount, "ColumnCount");
            this.ColumnCount.Name = "ColumnCount";
            // 
            // Columntime
            // 
            resources.ApplyResources(this.Columntime, "Columntime");
            this.Columntime.Name = "Columntime";
            // 
            // frmGiftCardItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbItem);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGiftCardItem";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbItem.ResumeLayout(false);
            this.gbItem.PerformLayout();
            this.pnlCateItemList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateItemList)).EndInit();
            this.pnlCateList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.GroupBox gbItem;
        private System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.Button btnDelItem;
        private System.Windows.Forms.Panel pnlCateList;
        private System.Windows.Forms.DataGridView dgvCateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Panel pnlCateItemList;
        private System.Windows.Forms.DataGridView dgvCateItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox tPrice;
        private System.Windows.Forms.Label lblSalesAmount;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label lblTotalTitle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columntime;
    }
}
