namespace BELVANIA.Forms
{
    partial class mcSubFormOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormOption));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnEditCategory = new System.Windows.Forms.Button();
            this.btnDeleteCategory = new System.Windows.Forms.Button();
            this.btnNewCategory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvOptionCategory = new System.Windows.Forms.DataGridView();
            this.btnEditItem = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNewItem = new System.Windows.Forms.Button();
            this.dgvOptionItem = new System.Windows.Forms.DataGridView();
            this.OptionItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SortOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CategoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FlagisInstruction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUseInstruction = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PriceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SortOrder1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptionCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptionItem)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEditCategory
            // 
            resources.ApplyResources(this.btnEditCategory, "btnEditCategory");
            this.btnEditCategory.Name = "btnEditCategory";
            this.btnEditCategory.UseVisualStyleBackColor = true;
            this.btnEditCategory.Click += new System.EventHandler(this.btnEditCategory_Click);
            // 
            // btnDeleteCategory
            // 
            resources.ApplyResources(this.btnDeleteCategory, "btnDeleteCategory");
            this.btnDeleteCategory.Name = "btnDeleteCategory";
            this.btnDeleteCategory.UseVisualStyleBackColor = true;
            this.btnDeleteCategory.Click += new System.EventHandler(this.btnDeleteCategory_Click);
            // 
            // btnNewCategory
            // 
            resources.ApplyResources(this.btnNewCategory, "btnNewCategory");
            this.btnNewCategory.Name = "btnNewCategory";
            this.btnNewCategory.UseVisualStyleBackColor = true;
            this.btnNewCategory.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dgvOptionCategory
            // 
            this.dgvOptionCategory.AllowUserToAddRows = false;
            this.dgvOptionCategory.AllowUserToDeleteRows = false;
            this.dgvOptionCategory.AllowUserToResizeColumns = false;
            this.dgvOptionCategory.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvOptionCategory, "dgvOptionCategory");
            this.dgvOptionCategory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOptionCategory.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgvOptionCategory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dgvOptionCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOptionCategory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CategoryName,
            this.FlagisInstruction,
            this.ColumnUseInstruction,
            this.PriceNumber,
            this.SortOrder1});
            this.dgvOptionCategory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvOptionCategory.MultiSelect = false;
            this.dgvOptionCategory.Name = "dgvOptionCategory";
            this.dgvOptionCategory.RowHeadersVisible = false;
            this.dgvOptionCategory.RowTemplate.Height = 23;
            this.dgvOptionCategory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOptionCategory.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOptionCategory_CellClick);
            // 
            // btnEditItem
            // 
            resources.ApplyResources(this.btnEditItem, "btnEditItem");
            this.btnEditItem.Name = "btnEditItem";
            this.btnEditItem.UseVisualStyleBackColor = true;
            this.btnEditItem.Click += new System.EventHandler(this.btnEditItem_Click);
            // 
            // btnDeleteItem
            // 
            resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnNewItem
            // 
            resources.ApplyResources(this.btnNewItem, "btnNewItem");
            this.btnNewItem.Name = "btnNewItem";
            this.btnNewItem.UseVisualStyleBackColor = true;
            this.btnNewItem.Click += new System.EventHandler(this.btnNewItem_Click);
            // 
            // dgvOptionItem
            // 
            this.dgvOptionItem.AllowUserToAddRows = false;
            this.dgvOptionItem.AllowUserToDeleteRows = false;
            this.dgvOptionItem.AllowUserToResizeColumns = false;
            this.dgvOptionItem.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvOptionItem, "dgvOptionItem");
            this.dgvOptionItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOptionItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OptionItemName,
            this.UnitPrice,
            this.Price2,
            this.Price3,
            this.SortOrder});
            this.dgvOptionItem.MultiSelect = false;
            this.dgvOptionItem.Name = "dgvOptionItem";
            this.dgvOptionItem.ReadOnly = true;
            this.dgvOptionItem.RowHeadersVisible = false;
            this.dgvOptionItem.RowTemplate.Height = 23;
            this.dgvOptionItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // OptionItemName
            // 
            this.OptionItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OptionItemName.DataPropertyName = "OptionItemName";
            this.OptionItemName.FillWeight = 370F;
            resources.ApplyResources(this.OptionItemName, "OptionItemName");
            this.OptionItemName.Name = "OptionItemName";
            this.OptionItemName.ReadOnly = true;
            // 
            // UnitPrice
            // 
            this.UnitPrice.DataPropertyName = "UnitPrice";
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            this.UnitPrice.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.UnitPrice, "UnitPrice");
            this.UnitPrice.Name = "UnitPrice";
            this.UnitPrice.ReadOnly = true;
            // 
            // Price2
            // 
            this.Price2.DataPropertyName = "Price2";
            dataGridViewCellStyle2.Format = "N2";
            this.Price2.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Price2, "Price2");
            this.Price2.Name = "Price2";
            this.Price2.ReadOnly = true;
            // 
            // Price3
            // 
            this.Price3.DataPropertyName = "Price3";
            dataGridViewCellStyle3.Format = "N2";
            this.Price3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Price3, "Price3");
            this.Price3.Name = "Price3";
            this.Price3.ReadOnly = true;
            // 
            // SortOrder
            // 
            this.SortOrder.DataPropertyName = "SortOrder";
            resources.ApplyResources(this.SortOrder, "SortOrder");
            this.SortOrder.Name = "SortOrder";
            this.SortOrder.ReadOnly = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnEditCategory);
            this.groupBox1.Controls.Add(this.btnEditItem);
            this.groupBox1.Controls.Add(this.dgvOptionItem);
            this.groupBox1.Controls.Add(this.btnDeleteItem);
            this.groupBox1.Controls.Add(this.dgvOptionCategory);
            this.groupBox1.Controls.Add(this.btnDeleteCategory);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnNewItem);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnNewCategory);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // CategoryName
            // 
            this.CategoryName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CategoryName.DataPropertyName = "OptionCategoryName";
            this.CategoryName.FillWeight = 500F;
            resources.ApplyResources(this.CategoryName, "CategoryName");
            this.CategoryName.Name = "CategoryName";
            this.CategoryName.ReadOnly = true;
            // 
            // FlagisInstruction
            // 
            this.FlagisInstruction.DataPropertyName = "FlagisInstruction";
            resources.ApplyResources(this.FlagisInstruction, "FlagisInstruction");
            this.FlagisInstruction.Name = "FlagisInstruction";
            this.FlagisInstruction.ReadOnly = true;
            // 
            // ColumnUseInstruction
            // 
            this.ColumnUseInstruction.DataPropertyName = "FlagUseInstruction";
            resources.ApplyResources(this.ColumnUseInstruction, "ColumnUseInstruction");
            this.ColumnUseInstruction.Name = "ColumnUseInstruction";
            this.ColumnUseInstruction.ReadOnly = true;
            this.ColumnUseInstruction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnUseInstruction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // PriceNumber
            // 
            this.PriceNumber.DataPropertyName = "PriceNumber";
            resources.ApplyResources(this.PriceNumber, "PriceNumber");
            this.PriceNumber.Name = "PriceNumber";
            this.PriceNumber.ReadOnly = true;
            // 
            // SortOrder1
            // 
            this.SortOrder1.DataPropertyName = "SortOrder";
            resources.ApplyResources(this.SortOrder1, "SortOrder1");
            this.SortOrder1.Name = "SortOrder1";
            this.SortOrder1.ReadOnly = true;
            // 
            // mcSubFormOption
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormOption";
            this.Load += new System.EventHandler(this.mcSubFormOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptionCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptionItem)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvOptionItem;
        private System.Windows.Forms.DataGridView dgvOptionCategory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEditCategory;
        private System.Windows.Forms.Button btnDeleteCategory;
        private System.Windows.Forms.Button btnNewCategory;
        private System.Windows.Forms.Button btnEditItem;
        private System.Windows.Forms.Button btnDeleteItem;
        private System.Windows.Forms.Button btnNewItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn OptionItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price3;
        private System.Windows.Forms.DataGridViewTextBoxColumn SortOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn CategoryName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FlagisInstruction;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnUseInstruction;
        private System.Windows.Forms.DataGridViewTextBoxColumn PriceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SortOrder1;
    }
}
