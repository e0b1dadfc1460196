namespace BELVANIA.Forms
{
    partial class mcSubFormProduct
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormProduct));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQr = new System.Windows.Forms.Button();
            this.btnMorePrice = new System.Windows.Forms.Button();
            this.btnModifyPrice = new System.Windows.Forms.Button();
            this.btnOrderName = new System.Windows.Forms.Button();
            this.btnOrderNumber = new System.Windows.Forms.Button();
            this.btnNumber = new System.Windows.Forms.Button();
            this.btnCate = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnSlodOut = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnEditProduct = new System.Windows.Forms.Button();
            this.btnNewProduct = new System.Windows.Forms.Button();
            this.btnDeleteProduct = new System.Windows.Forms.Button();
            this.lblProductCount = new System.Windows.Forms.Label();
            this.btnProductLayoutDetail = new System.Windows.Forms.Button();
            this.lblProductListHead = new System.Windows.Forms.Label();
            this.lvwProducts = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.tvwCategory = new System.Windows.Forms.TreeView();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnQr);
            this.groupBox1.Controls.Add(this.btnMorePrice);
            this.groupBox1.Controls.Add(this.btnModifyPrice);
            this.groupBox1.Controls.Add(this.btnOrderName);
            this.groupBox1.Controls.Add(this.btnOrderNumber);
            this.groupBox1.Controls.Add(this.btnNumber);
            this.groupBox1.Controls.Add(this.btnCate);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnSlodOut);
            this.groupBox1.Controls.Add(this.btnClearAll);
            this.groupBox1.Controls.Add(this.btnEditProduct);
            this.groupBox1.Controls.Add(this.btnNewProduct);
            this.groupBox1.Controls.Add(this.btnDeleteProduct);
            this.groupBox1.Controls.Add(this.lblProductCount);
            this.groupBox1.Controls.Add(this.btnProductLayoutDetail);
            this.groupBox1.Controls.Add(this.lblProductListHead);
            this.groupBox1.Controls.Add(this.lvwProducts);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tvwCategory);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // btnQr
            // 
            resources.ApplyResources(this.btnQr, "btnQr");
            this.btnQr.Name = "btnQr";
            this.btnQr.UseVisualStyleBackColor = true;
            this.btnQr.Click += new System.EventHandler(this.btnQr_Click);
            // 
            // btnMorePrice
            // 
            resources.ApplyResources(this.btnMorePrice, "btnMorePrice");
            this.btnMorePrice.Name = "btnMorePrice";
            this.btnMorePrice.UseVisualStyleBackColor = true;
            this.btnMorePrice.Click += new System.EventHandler(this.btnMorePrice_Click);
            // 
            // btnModifyPrice
            // 
            resources.ApplyResources(this.btnModifyPrice, "btnModifyPrice");
            this.btnModifyPrice.Name = "btnModifyPrice";
            this.btnModifyPrice.UseVisualStyleBackColor = true;
            this.btnModifyPrice.Click += new System.EventHandler(this.btnModifyPrice_Click);
            // 
            // btnOrderName
            // 
            resources.ApplyResources(this.btnOrderName, "btnOrderName");
            this.btnOrderName.Name = "btnOrderName";
            this.btnOrderName.UseVisualStyleBackColor = true;
            this.btnOrderName.Click += new System.EventHandler(this.btnOrderName_Click);
            // 
            // btnOrderNumber
            // 
            resources.ApplyResources(this.btnOrderNumber, "btnOrderNumber");
            this.btnOrderNumber.Name = "btnOrderNumber";
            this.btnOrderNumber.UseVisualStyleBackColor = true;
            this.btnOrderNumber.Click += new System.EventHandler(this.btnOrderNumber_Click);
            // 
            // btnNumber
            // 
            resources.ApplyResources(this.btnNumber, "btnNumber");
            this.btnNumber.Name = "btnNumber";
            this.btnNumber.UseVisualStyleBackColor = true;
            this.btnNumber.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnCate
            // 
            resources.ApplyResources(this.btnCate, "btnCate");
            this.btnCate.Name = "btnCate";
            this.btnCate.UseVisualStyleBackColor = true;
            this.btnCate.Click += new System.EventHandler(this.btnCate_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSlodOut
            // 
            resources.ApplyResources(this.btnSlodOut, "btnSlodOut");
            this.btnSlodOut.Name = "btnSlodOut";
            this.btnSlodOut.UseVisualStyleBackColor = true;
            this.btnSlodOut.Click += new System.EventHandler(this.btnSlodOut_Click);
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnEditProduct
            // 
            resources.ApplyResources(this.btnEditProduct, "btnEditProduct");
            this.btnEditProduct.Name = "btnEditProduct";
            this.btnEditProduct.UseVisualStyleBackColor = true;
            this.btnEditProduct.Click += new System.EventHandler(this.btnEditProduct_Click);
            // 
            // btnNewProduct
            // 
            resources.ApplyResources(this.btnNewProduct, "btnNewProduct");
            this.btnNewProduct.Name = "btnNewProduct";
            this.btnNewProduct.UseVisualStyleBackColor = true;
            this.btnNewProduct.Click += new System.EventHandler(this.btnNewProduct_Click);
            // 
            // btnDeleteProduct
            // 
            resources.ApplyResources(this.btnDeleteProduct, "btnDeleteProduct");
            this.btnDeleteProduct.Name = "btnDeleteProduct";
            this.btnDeleteProduct.UseVisualStyleBackColor = true;
            this.btnDeleteProduct.Click += new System.EventHandler(this.btnDeleteProduct_Click);
            // 
            // lblProductCount
            // 
            resources.ApplyResources(this.lblProductCount, "lblProductCount");
            this.lblProductCount.Name = "lblProductCount";
            // 
            // btnProductLayoutDetail
            // 
            resources.ApplyResources(this.btnProductLayoutDetail, "btnProductLayoutDetail");
            this.btnProductLayoutDetail.Name = "btnProductLayoutDetail";
            this.btnProductLayoutDetail.UseVisualStyleBackColor = true;
            this.btnProductLayoutDetail.Click += new System.EventHandler(this.btnProductLayoutDetail_Click);
            // 
            // lblProductListHead
            // 
            resources.ApplyResources(this.lblProductListHead, "lblProductListHead");
            this.lblProductListHead.Name = "lblProductListHead";
            // 
            // lvwProducts
            // 
            resources.ApplyResources(this.lvwProducts, "lvwProducts");
            this.lvwProducts.MultiSelect = false;
            this.lvwProducts.Name = "lvwProducts";
            this.lvwProducts.UseCompatibleStateImageBehavior = false;
            this.lvwProducts.SelectedIndexChanged += new System.EventHandler(this.lvwProducts_SelectedIndexChanged);
            this.lvwProducts.DoubleClick += new System.EventHandler(this.lvwProducts_DoubleClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tvwCategory
            // 
            resources.ApplyResources(this.tvwCategory, "tvwCategory");
            this.tvwCategory.Name = "tvwCategory";
            this.tvwCategory.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwCategory_BeforeSelect);
            this.tvwCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwCategory_AfterSelect);
            // 
            // mcSubFormProduct
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormProduct";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ProductForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvwCategory;
        private System.Windows.Forms.ListView lvwProducts;
        private System.Windows.Forms.Label lblProductListHead;
        private System.Windows.Forms.Button btnProductLayoutDetail;
        private System.Windows.Forms.Label lblProductCount;
        private System.Windows.Forms.Button btnEditProduct;
        private System.Windows.Forms.Button btnDeleteProduct;
        private System.Windows.Forms.Button btnNewProduct;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnSlodOut;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnCate;
        private System.Windows.Forms.Button btnNumber;
        private System.Windows.Forms.Button btnOrderName;
        private System.Windows.Forms.Button btnOrderNumber;
        private System.Windows.Forms.Button btnModifyPrice;
        private System.Windows.Forms.Button btnMorePrice;
        private System.Windows.Forms.Button btnQr;
    }
}
