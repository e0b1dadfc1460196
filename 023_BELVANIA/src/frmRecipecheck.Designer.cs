namespace BELVANIA
{
    partial class frmRecipecheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecipecheck));
            this.gbReceipt = new System.Windows.Forms.GroupBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonnew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.tv = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv_material = new System.Windows.Forms.DataGridView();
            this.ColumnMaterialName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnToRecord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUsedForFishSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUsedForChipsSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnMaterial_Edit = new System.Windows.Forms.Button();
            this.BtnMaterial_New = new System.Windows.Forms.Button();
            this.BtnMaterial_Delete = new System.Windows.Forms.Button();
            this.gbReceipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbProduct.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_material)).BeginInit();
            this.SuspendLayout();
            // 
            // gbReceipt
            // 
            resources.ApplyResources(this.gbReceipt, "gbReceipt");
            this.gbReceipt.Controls.Add(this.dgv);
            this.gbReceipt.Name = "gbReceipt";
            this.gbReceipt.TabStop = false;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "ProductName";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "MaterialName";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "Quantity";
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Name = "label3";
            // 
            // buttonDel
            // 
            resources.ApplyResources(this.buttonDel, "buttonDel");
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonnew
            // 
            resources.ApplyResources(this.buttonnew, "buttonnew");
            this.buttonnew.Name = "buttonnew";
            this.buttonnew.UseVisualStyleBackColor = true;
            this.buttonnew.Click += new System.EventHandler(this.buttonnew_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // gbProduct
            // 
            resources.ApplyResources(this.gbProduct, "gbProduct");
            this.gbProduct.Controls.Add(this.tv);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.TabStop = false;
            // 
            // tv
            // 
            resources.ApplyResources(this.tv, "tv");
            this.tv.Name = "tv";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dgv_material);
            this.groupBox1.Controls.Add(this.BtnMaterial_Edit);
            this.groupBox1.Controls.Add(this.BtnMaterial_New);
            this.groupBox1.Controls.Add(this.BtnMaterial_Delete);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dgv_material
            // 
            this.dgv_material.AllowUserToAddRows = false;
            this.dgv_material.AllowUserToDeleteRows = false;
            this.dgv_material.AllowUserToResizeColumns = false;
            this.dgv_material.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv_material, "dgv_material");
            this.dgv_material.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_material.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnMaterialName,
            this.ColumnToRecord,
            this.ColumnUsedForFishSummary,
            this.ColumnUsedForChipsSummary});
            this.dgv_material.MultiSelect = false;
            this.dgv_material.Name = "dgv_material";
            this.dgv_material.RowHeadersVisible = false;
            this.dgv_material.RowTemplate.Height = 23;
            this.dgv_material.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnMaterialName
            // 
            this.ColumnMaterialName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnMaterialName, "ColumnMaterialName");
            this.ColumnMaterialName.Name = "ColumnMaterialName";
            this.ColumnMaterialName.ReadOnly = true;
            // 
            // ColumnToRecord
            // 
            resources.ApplyResources(this.ColumnToRecord, "ColumnToRecord");
            this.ColumnToRecord.Name = "ColumnToRecord";
            this.ColumnToRecord.ReadOnly = true;
            // 
            // ColumnUsedForFishSummary
            // 
            resources.ApplyResources(this.ColumnUsedForFishSummary, "ColumnUsedForFishSummary");
            this.ColumnUsedForFishSummary.Name = "ColumnUsedForFishSummary";
            this.ColumnUsedForFishSummary.ReadOnly = true;
            // 
            // ColumnUsedForChipsSummary
            // 
            resources.ApplyResources(this.ColumnUsedForChipsSummary, "ColumnUsedForChipsSummary");
            this.ColumnUsedForChipsSummary.Name = "ColumnUsedForChipsSummary";
            this.ColumnUsedForChipsSummary.ReadOnly = true;
            // 
            // BtnMaterial_Edit
            // 
            resources.ApplyResources(this.BtnMaterial_Edit, "BtnMaterial_Edit");
            this.BtnMaterial_Edit.Name = "BtnMaterial_Edit";
            this.BtnMaterial_Edit.UseVisualStyleBackColor = true;
            this.BtnMaterial_Edit.Click += new System.EventHandler(this.BtnMaterial_Edit_Click);
            // 
            // BtnMaterial_New
            // 
            resources.ApplyResources(this.BtnMaterial_New, "BtnMaterial_New");
            this.BtnMaterial_New.Name = "BtnMaterial_New";
            this.BtnMaterial_New.UseVisualStyleBackColor = true;
            this.BtnMaterial_New.Click += new System.EventHandler(this.BtnMaterial_New_Click);
            // 
            // BtnMaterial_Delete
            // 
            resources.ApplyResources(this.BtnMaterial_Delete, "BtnMaterial_Delete");
            this.BtnMaterial_Delete.Name = "BtnMaterial_Delete";
            this.BtnMaterial_Delete.UseVisualStyleBackColor = true;
            this.BtnMaterial_Delete.Click += new System.EventHandler(this.BtnMaterial_Delete_Click);
            // 
            // frmRecipecheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbProduct);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonnew);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.gbReceipt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecipecheck";
            this.Load += new System.EventHandler(this.frmRecipecheck_Load);
            this.gbReceipt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbProduct.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_material)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbReceipt;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonnew;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.GroupBox gbProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BtnMaterial_Edit;
        private System.Windows.Forms.Button BtnMaterial_New;
        private System.Windows.Forms.Button BtnMaterial_Delete;
        private System.Windows.Forms.DataGridView dgv_material;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterialName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnToRecord;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUsedForFishSummary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUsedForChipsSummary;
    }
}
