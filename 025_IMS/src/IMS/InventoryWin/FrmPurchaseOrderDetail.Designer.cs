namespace IMS.InventoryWin
{
    partial class FrmPurchaseOrderDetail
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
            this.gb_vendorMaterial = new System.Windows.Forms.GroupBox();
            this.deliverydate = new System.Windows.Forms.DateTimePicker();
            this.lblDeliverydate = new System.Windows.Forms.Label();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.cmbMaterial = new System.Windows.Forms.ComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgv_VendorMaterialPrice = new System.Windows.Forms.DataGridView();
            this.ColumnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnVendor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterialCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeliveryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gb_vendorMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_VendorMaterialPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_vendorMaterial
            // 
            this.gb_vendorMaterial.AccessibleDescription = "";
            this.gb_vendorMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_vendorMaterial.Controls.Add(this.deliverydate);
            this.gb_vendorMaterial.Controls.Add(this.lblDeliverydate);
            this.gb_vendorMaterial.Controls.Add(this.lblMaterial);
            this.gb_vendorMaterial.Controls.Add(this.cmbMaterial);
            this.gb_vendorMaterial.Controls.Add(this.lblCategory);
            this.gb_vendorMaterial.Controls.Add(this.cmbCategory);
            this.gb_vendorMaterial.Controls.Add(this.btnOK);
            this.gb_vendorMaterial.Controls.Add(this.dgv_VendorMaterialPrice);
            this.gb_vendorMaterial.Location = new System.Drawing.Point(11, 9);
            this.gb_vendorMaterial.Name = "gb_vendorMaterial";
            this.gb_vendorMaterial.Size = new System.Drawing.Size(905, 429);
            this.gb_vendorMaterial.TabIndex = 1;
            this.gb_vendorMaterial.TabStop = false;
            // 
            // deliverydate
            // 
            this.deliverydate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deliverydate.Location = new System.Drawing.Point(730, 18);
            this.deliverydate.Name = "deliverydate";
            this.deliverydate.Size = new System.Drawing.Size(151, 21);
            this.deliverydate.TabIndex = 11;
            // 
            // lblDeliverydate
            // 
            this.lblDeliverydate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDeliverydate.Location = new System.Drawing.Point(618, 18);
            this.lblDeliverydate.Name = "lblDeliverydate";
            this.lblDeliverydate.Size = new System.Drawing.Size(106, 23);
            this.lblDeliverydate.TabIndex = 10;
            this.lblDeliverydate.Text = "Delivery date:";
            this.lblDeliverydate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial
            // 
            this.lblMaterial.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMaterial.Location = new System.Drawing.Point(305, 19);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(106, 23);
            this.lblMaterial.TabIndex = 9;
            this.lblMaterial.Text = "Material:";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMaterial
            // 
            this.cmbMaterial.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbMaterial.FormattingEnabled = true;
            this.cmbMaterial.Location = new System.Drawing.Point(415, 19);
            this.cmbMaterial.Name = "cmbMaterial";
            this.cmbMaterial.Size = new System.Drawing.Size(187, 20);
            this.cmbMaterial.TabIndex = 8;
            this.cmbMaterial.SelectedIndexChanged += new System.EventHandler(this.cmbMaterial_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCategory.Location = new System.Drawing.Point(24, 18);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(103, 23);
            this.lblCategory.TabIndex = 7;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCategory
            // 
            this.cmbCategory.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(133, 21);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(164, 20);
            this.cmbCategory.TabIndex = 6;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbVendor_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(815, 388);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 37);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgv_VendorMaterialPrice
            // 
            this.dgv_VendorMaterialPrice.AllowUserToAddRows = false;
            this.dgv_VendorMaterialPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_VendorMaterialPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_VendorMaterialPrice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSelected,
            this.ColumnVendor,
            this.ColumnMaterial,
            this.ColumnMaterialCode,
            this.ColumnPrice,
            this.ColumnUnit,
            this.ColumnQuantity,
            this.ColumnDeliveryDate,
            this.ColumnNote});
            this.dgv_VendorMaterialPrice.Location = new System.Drawing.Point(4, 51);
            this.dgv_VendorMaterialPrice.MultiSelect = false;
            this.dgv_VendorMaterialPrice.Name = "dgv_VendorMaterialPrice";
            this.dgv_VendorMaterialPrice.RowHeadersWidth = 25;
            this.dgv_VendorMaterialPrice.RowTemplate.Height = 23;
            this.dgv_VendorMaterialPrice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv_VendorMaterialPrice.Size = new System.Drawing.Size(896, 334);
            this.dgv_VendorMaterialPrice.TabIndex = 1;
            // 
            // ColumnSelected
            // 
            this.ColumnSelected.HeaderText = "";
            this.ColumnSelected.Name = "ColumnSelected";
            this.ColumnSelected.Width = 30;
            // 
            // ColumnVendor
            // 
            this.ColumnVendor.HeaderText = "Vendor";
            this.ColumnVendor.Name = "ColumnVendor";
            this.ColumnVendor.ReadOnly = true;
            this.ColumnVendor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnVendor.Width = 120;
            // 
            // ColumnMaterial
            // 
            this.ColumnMaterial.HeaderText = "Material";
            this.ColumnMaterial.Name = "ColumnMaterial";
            this.ColumnMaterial.ReadOnly = true;
            this.ColumnMaterial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnMaterial.Width = 120;
            // 
            // ColumnMaterialCode
            // 
            this.ColumnMaterialCode.HeaderText = "Material Code";
            this.ColumnMaterialCode.Name = "ColumnMaterialCode";
            this.ColumnMaterialCode.ReadOnly = true;
            this.ColumnMaterialCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnMaterialCode.Width = 90;
            // 
            // ColumnPrice
            // 
            this.ColumnPrice.HeaderText = "Price";
            this.ColumnPrice.Name = "ColumnPrice";
            this.ColumnPrice.ReadOnly = true;
            this.ColumnPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnPrice.Width = 80;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.HeaderText = "Unit";
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.ReadOnly = true;
            this.ColumnUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnUnit.Width = 80;
            // 
            // ColumnQuantity
            // 
            this.ColumnQuantity.HeaderText = "Quantity";
            this.ColumnQuantity.Name = "ColumnQuantity";
            this.ColumnQuantity.Width = 80;
            // 
            // ColumnDeliveryDate
            // 
            this.ColumnDeliveryDate.HeaderText = "Delivery Date";
            this.ColumnDeliveryDate.Name = "ColumnDeliveryDate";
            this.ColumnDeliveryDate.Width = 120;
            // 
            // ColumnNote
            // 
            this.ColumnNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnNote.HeaderText = "Note";
            this.ColumnNote.Name = "ColumnNote";
            // 
            // FrmPurchaseOrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 450);
            this.Controls.Add(this.gb_vendorMaterial);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPurchaseOrderDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Material";
            this.Load += new System.EventHandler(this.FrmCountSheetDetail_Load);
            this.gb_vendorMaterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_VendorMaterialPrice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gb_vendorMaterial;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.ComboBox cmbMaterial;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgv_VendorMaterialPrice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVendor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterialCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDeliveryDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNote;
        private System.Windows.Forms.Label lblDeliverydate;
        private System.Windows.Forms.DateTimePicker deliverydate;
    }
}
