namespace BELVANIA.Forms
{
    partial class frmRelatedProductGroups
    {
        private System.Windows.Forms.GroupBox gbGroupDetail;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btn_Ingredient_detail_add;
        private System.Windows.Forms.DataGridView dgv_Ingredient_groupDetail;
        private System.Windows.Forms.GroupBox gbGroup;
        private System.Windows.Forms.Button btn_Ingredient_edit;
        private System.Windows.Forms.Button btn_Ingredient_add;
        private System.Windows.Forms.DataGridView dgv_Ingredient_group;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelatedProductGroups));
            this.gbGroupDetail = new System.Windows.Forms.GroupBox();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btn_Ingredient_detail_add = new System.Windows.Forms.Button();
            this.dgv_Ingredient_groupDetail = new System.Windows.Forms.DataGridView();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbGroup = new System.Windows.Forms.GroupBox();
            this.btn_Ingredient_edit = new System.Windows.Forms.Button();
            this.btn_Ingredient_add = new System.Windows.Forms.Button();
            this.dgv_Ingredient_group = new System.Windows.Forms.DataGridView();
            this.Column10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbGroupDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_groupDetail)).BeginInit();
            this.gbGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_group)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGroupDetail
            // 
            this.gbGroupDetail.Controls.Add(this.btnMoveDown);
            this.gbGroupDetail.Controls.Add(this.btnMoveUp);
            this.gbGroupDetail.Controls.Add(this.btn_Ingredient_detail_add);
            this.gbGroupDetail.Controls.Add(this.dgv_Ingredient_groupDetail);
            resources.ApplyResources(this.gbGroupDetail, "gbGroupDetail");
            this.gbGroupDetail.Name = "gbGroupDetail";
            this.gbGroupDetail.TabStop = false;
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btn_Ingredient_detail_add
            // 
            this.btn_Ingredient_detail_add.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btn_Ingredient_detail_add, "btn_Ingredient_detail_add");
            this.btn_Ingredient_detail_add.Name = "btn_Ingredient_detail_add";
            this.btn_Ingredient_detail_add.UseVisualStyleBackColor = true;
            this.btn_Ingredient_detail_add.Click += new System.EventHandler(this.btn_Ingredient_detail_add_Click);
            // 
            // dgv_Ingredient_groupDetail
            // 
            this.dgv_Ingredient_groupDetail.AllowUserToAddRows = false;
            this.dgv_Ingredient_groupDetail.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_Ingredient_groupDetail, "dgv_Ingredient_groupDetail");
            this.dgv_Ingredient_groupDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Ingredient_groupDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Ingredient_groupDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column13,
            this.Column14});
            this.dgv_Ingredient_groupDetail.MultiSelect = false;
            this.dgv_Ingredient_groupDetail.Name = "dgv_Ingredient_groupDetail";
            this.dgv_Ingredient_groupDetail.RowTemplate.Height = 23;
            // 
            // Column13
            // 
            this.Column13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            resources.ApplyResources(this.Column14, "Column14");
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // gbGroup
            // 
            this.gbGroup.Controls.Add(this.btn_Ingredient_edit);
            this.gbGroup.Controls.Add(this.btn_Ingredient_add);
            this.gbGroup.Controls.Add(this.dgv_Ingredient_group);
            resources.ApplyResources(this.gbGroup, "gbGroup");
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.TabStop = false;
            // 
            // btn_Ingredient_edit
            // 
            resources.ApplyResources(this.btn_Ingredient_edit, "btn_Ingredient_edit");
            this.btn_Ingredient_edit.Name = "btn_Ingredient_edit";
            this.btn_Ingredient_edit.UseVisualStyleBackColor = true;
            this.btn_Ingredient_edit.Click += new System.EventHandler(this.btn_Ingredient_edit_Click);
            // 
            // btn_Ingredient_add
            // 
            resources.ApplyResources(this.btn_Ingredient_add, "btn_Ingredient_add");
            this.btn_Ingredient_add.Name = "btn_Ingredient_add";
            this.btn_Ingredient_add.UseVisualStyleBackColor = true;
            this.btn_Ingredient_add.Click += new System.EventHandler(this.btn_Ingredient_add_Click);
            // 
            // dgv_Ingredient_group
            // 
            this.dgv_Ingredient_group.AllowUserToAddRows = false;
            this.dgv_Ingredient_group.AllowUserToDeleteRows = false;
            this.dgv_Ingredient_group.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv_Ingredient_group, "dgv_Ingredient_group");
            this.dgv_Ingredient_group.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Ingredient_group.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Ingredient_group.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10,
            this.Column11,
            this.Column12});
            this.dgv_Ingredient_group.MultiSelect = false;
            this.dgv_Ingredient_group.Name = "dgv_Ingredient_group";
            this.dgv_Ingredient_group.RowTemplate.Height = 23;
            // 
            // Column10
            // 
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // frmRelatedProductGroups
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbGroupDetail);
            this.Controls.Add(this.gbGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRelatedProductGroups";
            this.Load += new System.EventHandler(this.frmRelatedProductGroups_Load);
            this.gbGroupDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_groupDetail)).EndInit();
            this.gbGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_group)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
