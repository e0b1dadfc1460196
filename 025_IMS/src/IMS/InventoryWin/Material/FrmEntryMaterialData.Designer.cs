using System.Drawing;
using System.Windows.Forms;

namespace IMS.InventoryWin.Material
{
    partial class FrmEntryMaterialData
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabMaterial = new System.Windows.Forms.TabPage();
            this.pnlMaterial = new System.Windows.Forms.Panel();
            this.btnDel_Material = new System.Windows.Forms.Button();
            this.cmbCategroy = new System.Windows.Forms.ComboBox();
            this.lblCategroy = new System.Windows.Forms.Label();
            this.btnNew_Material = new System.Windows.Forms.Button();
            this.btnEdit_Material = new System.Windows.Forms.Button();
            this.dgv_material = new System.Windows.Forms.DataGridView();
            this.ColumnEnglishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterialCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterialType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabUnitChange = new System.Windows.Forms.TabPage();
            this.pnlUnitExchange = new System.Windows.Forms.Panel();
            this.btnDel_UnitExchange = new System.Windows.Forms.Button();
            this.btnAdd_UnitExchange = new System.Windows.Forms.Button();
            this.btnEdit_UnitExchange = new System.Windows.Forms.Button();
            this.gbList = new System.Windows.Forms.GroupBox();
            this.dgv_List = new System.Windows.Forms.DataGridView();
            this.Material = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UPCCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Casename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CaseToQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InventoryUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecipeToQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecipeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Yield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbCategory = new System.Windows.Forms.GroupBox();
            this.dgv_Category = new System.Windows.Forms.DataGridView();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabMaterialCategory = new System.Windows.Forms.TabPage();
            this.panelEditCategory = new System.Windows.Forms.Panel();
            this.btnDel_Cate = new System.Windows.Forms.Button();
            this.btnAdd_Cate = new System.Windows.Forms.Button();
            this.btnEdit_Cate = new System.Windows.Forms.Button();
            this.dgv_cate = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabUnit = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDel_Unit = new System.Windows.Forms.Button();
            this.btnAdd_Unit = new System.Windows.Forms.Button();
            this.btnEdit_Unit = new System.Windows.Forms.Button();
            this.dgv_unit = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listViewInventoryName = new System.Windows.Forms.ListView();
            this.columnHeaderMaterialName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMaterialStatus = new System.Windows.Forms.ColumnHeader();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.labelRetrieveMaterialCategory = new System.Windows.Forms.Label();
            this.buttonDataEdit = new System.Windows.Forms.Button();
            this.buttonDataNew = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.TabMaterial.SuspendLayout();
            this.pnlMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_material)).BeginInit();
            this.tabUnitChange.SuspendLayout();
            this.pnlUnitExchange.SuspendLayout();
            this.gbList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).BeginInit();
            this.gbCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Category)).BeginInit();
            this.tabMaterialCategory.SuspendLayout();
            this.panelEditCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_cate)).BeginInit();
            this.tabUnit.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_unit)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.TabMaterial);
            this.tabControl1.Controls.Add(this.tabUnitChange);
            this.tabControl1.Controls.Add(this.tabMaterialCategory);
            this.tabControl1.Controls.Add(this.tabUnit);
            this.tabControl1.Location = new System.Drawing.Point(12, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(849, 457);
            this.tabControl1.TabIndex = 0;
            // 
            // TabMaterial
            // 
            this.TabMaterial.Controls.Add(this.pnlMaterial);
            this.TabMaterial.Location = new System.Drawing.Point(4, 22);
            this.TabMaterial.Name = "TabMaterial";
            this.TabMaterial.Padding = new System.Windows.Forms.Padding(3);
            this.TabMaterial.Size = new System.Drawing.Size(841, 431);
            this.TabMaterial.TabIndex = 0;
            this.TabMaterial.Text = "Material";
            this.TabMaterial.UseVisualStyleBackColor = true;
            // 
            // pnlMaterial
            // 
            this.pnlMaterial.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlMaterial.Controls.Add(this.btnDel_Material);
            this.pnlMaterial.Controls.Add(this.cmbCategroy);
            this.pnlMaterial.Controls.Add(this.lblCategroy);
            this.pnlMaterial.Controls.Add(this.btnNew_Material);
            this.pnlMaterial.Controls.Add(this.btnEdit_Material);
            this.pnlMaterial.Controls.Add(this.dgv_material);
            this.pnlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMaterial.Location = new System.Drawing.Point(3, 3);
            this.pnlMaterial.Name = "pnlMaterial";
            this.pnlMaterial.Size = new System.Drawing.Size(835, 425);
            this.pnlMaterial.TabIndex = 5;
            // 
            // btnDel_Material
            // 
            this.btnDel_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel_Material.Enabled = false;
            this.btnDel_Material.Location = new System.Drawing.Point(747, 385);
            this.btnDel_Material.Name = "btnDel_Material";
            this.btnDel_Material.Size = new System.Drawing.Size(85, 35);
            this.btnDel_Material.TabIndex = 6;
            this.btnDel_Material.Text = "Delete";
            this.btnDel_Material.UseVisualStyleBackColor = true;
            this.btnDel_Material.Click += new System.EventHandler(this.btnDel_Material_Click);
            // 
            // cmbCategroy
            // 
            this.cmbCategroy.FormattingEnabled = true;
            this.cmbCategroy.Location = new System.Drawing.Point(153, 15);
            this.cmbCategroy.Name = "cmbCategroy";
            this.cmbCategroy.Size = new System.Drawing.Size(241, 20);
            this.cmbCategroy.TabIndex = 5;
            // 
            // lblCategroy
            // 
            this.lblCategroy.Location = new System.Drawing.Point(3, 15);
            this.lblCategroy.Name = "lblCategroy";
            this.lblCategroy.Size = new System.Drawing.Size(144, 22);
            this.lblCategroy.TabIndex = 4;
            this.lblCategroy.Text = "Categroy:";
            this.lblCategroy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNew_Material
            // 
            this.btnNew_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew_Material.Location = new System.Drawing.Point(554, 385);
            this.btnNew_Material.Name = "btnNew_Material";
            this.btnNew_Material.Size = new System.Drawing.Size(85, 35);
            this.btnNew_Material.TabIndex = 3;
            this.btnNew_Material.Text = "New";
            this.btnNew_Material.UseVisualStyleBackColor = true;
            this.btnNew_Material.Click += new System.EventHandler(this.btnNew_Material_Click);
            // 
            // btnEdit_Material
            // 
            this.btnEdit_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit_Material.Enabled = false;
            this.btnEdit_Material.Location = new System.Drawing.Point(650, 385);
            this.btnEdit_Material.Name = "btnEdit_Material";
            this.btnEdit_Material.Size = new System.Drawing.Size(85, 35);
            this.btnEdit_Material.TabIndex = 1;
            this.btnEdit_Material.Text = "Edit";
            this.btnEdit_Material.UseVisualStyleBackColor = true;
            this.btnEdit_Material.Click += new System.EventHandler(this.btnEdit_Material_Click);
            // 
            // dgv_material
            // 
            this.dgv_material.AllowUserToAddRows = false;
            this.dgv_material.AllowUserToDeleteRows = false;
            this.dgv_material.AllowUserToResizeRows = false;
            this.dgv_material.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_material.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_material.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnEnglishName,
            this.ColumnMaterialCategory,
            this.ColumnMaterialType,
            this.ColumnIsActive});
            this.dgv_material.Location = new System.Drawing.Point(3, 40);
            this.dgv_material.Name = "dgv_material";
            this.dgv_material.RowHeadersVisible = false;
            this.dgv_material.RowTemplate.Height = 23;
            this.dgv_material.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_material.Size = new System.Drawing.Size(829, 339);
            this.dgv_material.TabIndex = 0;
            // 
            // ColumnEnglishName
            // 
            this.ColumnEnglishName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnEnglishName.HeaderText = "Material Name";
            this.ColumnEnglishName.Name = "ColumnEnglishName";
            this.ColumnEnglishName.ReadOnly = true;
            // 
            // ColumnMaterialCategory
            // 
            this.ColumnMaterialCategory.HeaderText = "Category";
            this.ColumnMaterialCategory.Name = "ColumnMaterialCategory";
            this.ColumnMaterialCategory.ReadOnly = true;
            this.ColumnMaterialCategory.Width = 200;
            // 
            // ColumnMaterialType
            // 
            this.ColumnMaterialType.HeaderText = "Type";
            this.ColumnMaterialType.Name = "ColumnMaterialType";
            this.ColumnMaterialType.ReadOnly = true;
            this.ColumnMaterialType.Width = 200;
            // 
            // ColumnIsActive
            // 
            this.ColumnIsActive.HeaderText = "IsActive";
            this.ColumnIsActive.Name = "ColumnIsActive";
            this.ColumnIsActive.ReadOnly = true;
            // 
            // tabUnitChange
            // 
            this.tabUnitChange.Controls.Add(this.pnlUnitExchange);
            this.tabUnitChange.Location = new System.Drawing.Point(4, 22);
            this.tabUnitChange.Name = "tabUnitChange";
            this.tabUnitChange.Size = new System.Drawing.Size(841, 431);
            this.tabUnitChange.TabIndex = 2;
            this.tabUnitChange.Text = "Unit Exchange";
            this.tabUnitChange.UseVisualStyleBackColor = true;
            // 
            // pnlUnitExchange
            // 
            this.pnlUnitExchange.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlUnitExchange.Controls.Add(this.btnDel_UnitExchange);
            this.pnlUnitExchange.Controls.Add(this.btnAdd_UnitExchange);
            this.pnlUnitExchange.Controls.Add(this.btnEdit_UnitExchange);
            this.pnlUnitExchange.Controls.Add(this.gbList);
            this.pnlUnitExchange.Controls.Add(this.gbCategory);
            this.pnlUnitExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnitExchange.Location = new System.Drawing.Point(0, 0);
            this.pnlUnitExchange.Name = "pnlUnitExchange";
            this.pnlUnitExchange.Size = new System.Drawing.Size(841, 431);
            this.pnlUnitExchange.TabIndex = 6;
            // 
            // btnDel_UnitExchange
            // 
            this.btnDel_UnitExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel_UnitExchange.Enabled = false;
            this.btnDel_UnitExchange.Location = new System.Drawing.Point(753, 390);
            this.btnDel_UnitExchange.Name = "btnDel_UnitExchange";
            this.btnDel_UnitExchange.Size = new System.Drawing.Size(85, 35);
            this.btnDel_UnitExchange.TabIndex = 7;
            this.btnDel_UnitExchange.Text = "Delete";
            this.btnDel_UnitExchange.UseVisualStyleBackColor = true;
            this.btnDel_UnitExchange.Click += new System.EventHandler(this.btnDel_UnitExchange_Click);
            // 
            // btnAdd_UnitExchange
            // 
            this.btnAdd_UnitExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd_UnitExchange.Enabled = false;
            this.btnAdd_UnitExchange.Location = new System.Drawing.Point(553, 390);
            this.btnAdd_UnitExchange.Name = "btnAdd_UnitExchange";
            this.btnAdd_UnitExchange.Size = new System.Drawing.Size(85, 35);
            this.btnAdd_UnitExchange.TabIndex = 5;
            this.btnAdd_UnitExchange.Text = "Add";
            this.btnAdd_UnitExchange.UseVisualStyleBackColor = true;
            this.btnAdd_UnitExchange.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit_UnitExchange
            // 
            this.btnEdit_UnitExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit_UnitExchange.Enabled = false;
            this.btnEdit_UnitExchange.Location = new System.Drawing.Point(653, 390);
            this.btnEdit_UnitExchange.Name = "btnEdit_UnitExchange";
            this.btnEdit_UnitExchange.Size = new System.Drawing.Size(85, 35);
            this.btnEdit_UnitExchange.TabIndex = 3;
            this.btnEdit_UnitExchange.Text = "Edit";
            this.btnEdit_UnitExchange.UseVisualStyleBackColor = true;
            this.btnEdit_UnitExchange.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // gbList
            // 
            this.gbList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbList.Controls.Add(this.dgv_List);
            this.gbList.Location = new System.Drawing.Point(174, 12);
            this.gbList.Name = "gbList";
            this.gbList.Size = new System.Drawing.Size(664, 372);
            this.gbList.TabIndex = 4;
            this.gbList.TabStop = false;
            this.gbList.Text = "Unit conversion list ";
            // 
            // dgv_List
            // 
            this.dgv_List.AllowUserToAddRows = false;
            this.dgv_List.AllowUserToDeleteRows = false;
            this.dgv_List.AllowUserToResizeRows = false;
            this.dgv_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_List.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Material,
            this.UPCCode,
            this.Casename,
            this.CaseToQty,
            this.InventoryUnit,
            this.RecipeToQty,
            this.RecipeName,
            this.Yield});
            this.dgv_List.Location = new System.Drawing.Point(6, 20);
            this.dgv_List.MultiSelect = false;
            this.dgv_List.Name = "dgv_List";
            this.dgv_List.RowHeadersVisible = false;
            this.dgv_List.RowTemplate.Height = 23;
            this.dgv_List.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_List.Size = new System.Drawing.Size(652, 342);
            this.dgv_List.TabIndex = 0;
            // 
            // Material
            // 
            this.Material.HeaderText = "Material";
            this.Material.Name = "Material";
            this.Material.ReadOnly = true;
            this.Material.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Material.Width = 90;
            // 
            // UPCCode
            // 
            this.UPCCode.HeaderText = "UPC Code";
            this.UPCCode.Name = "UPCCode";
            this.UPCCode.ReadOnly = true;
            this.UPCCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.UPCCode.Width = 90;
            // 
            // Casename
            // 
            this.Casename.HeaderText = "Case name";
            this.Casename.Name = "Casename";
            this.Casename.ReadOnly = true;
            this.Casename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Casename.Width = 90;
            // 
            // CaseToQty
            // 
            this.CaseToQty.HeaderText = "Case To INV Qty";
            this.CaseToQty.Name = "CaseToQty";
            this.CaseToQty.ReadOnly = true;
            this.CaseToQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // InventoryUnit
            // 
            this.InventoryUnit.HeaderText = "Inventory Unit";
            this.InventoryUnit.Name = "InventoryUnit";
            this.InventoryUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RecipeToQty
            // 
            this.RecipeToQty.HeaderText = "Recipe To Qty";
            this.RecipeToQty.Name = "RecipeToQty";
            this.RecipeToQty.ReadOnly = true;
            this.RecipeToQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecipeToQty.Width = 110;
            // 
            // RecipeName
            // 
            this.RecipeName.HeaderText = "Recipe Unit";
            this.RecipeName.Name = "RecipeName";
            this.RecipeName.ReadOnly = true;
            this.RecipeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Yield
            // 
            this.Yield.HeaderText = "Yield";
            this.Yield.Name = "Yield";
            this.Yield.ReadOnly = true;
            this.Yield.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Yield.Width = 80;
            // 
            // gbCategory
            // 
            this.gbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbCategory.Controls.Add(this.dgv_Category);
            this.gbCategory.Location = new System.Drawing.Point(9, 12);
            this.gbCategory.Name = "gbCategory";
            this.gbCategory.Size = new System.Drawing.Size(159, 372);
            this.gbCategory.TabIndex = 2;
            this.gbCategory.TabStop = false;
            this.gbCategory.Text = "Category";
            // 
            // dgv_Category
            // 
            this.dgv_Category.AllowUserToAddRows = false;
            this.dgv_Category.AllowUserToDeleteRows = false;
            this.dgv_Category.AllowUserToResizeRows = false;
            this.dgv_Category.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Category.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Category.ColumnHeadersVisible = false;
            this.dgv_Category.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Category});
            this.dgv_Category.Location = new System.Drawing.Point(6, 20);
            this.dgv_Category.MultiSelect = false;
            this.dgv_Category.Name = "dgv_Category";
            this.dgv_Category.RowHeadersVisible = false;
            this.dgv_Category.RowTemplate.Height = 23;
            this.dgv_Category.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Category.Size = new System.Drawing.Size(147, 342);
            this.dgv_Category.TabIndex = 0;
            // 
            // Category
            // 
            this.Category.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            // 
            // tabMaterialCategory
            // 
            this.tabMaterialCategory.Controls.Add(this.panelEditCategory);
            this.tabMaterialCategory.Location = new System.Drawing.Point(4, 22);
            this.tabMaterialCategory.Name = "tabMaterialCategory";
            this.tabMaterialCategory.Padding = new System.Windows.Forms.Padding(3);
            this.tabMaterialCategory.Size = new System.Drawing.Size(841, 431);
            this.tabMaterialCategory.TabIndex = 1;
            this.tabMaterialCategory.Text = "Material Category";
            this.tabMaterialCategory.UseVisualStyleBackColor = true;
            // 
            // panelEditCategory
            // 
            this.panelEditCategory.BackColor = System.Drawing.Color.Gainsboro;
            this.panelEditCategory.Controls.Add(this.btnDel_Cate);
            this.panelEditCategory.Controls.Add(this.btnAdd_Cate);
            this.panelEditCategory.Controls.Add(this.btnEdit_Cate);
            this.panelEditCategory.Controls.Add(this.dgv_cate);
            this.panelEditCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditCategory.Location = new System.Drawing.Point(3, 3);
            this.panelEditCategory.Name = "panelEditCategory";
            this.panelEditCategory.Size = new System.Drawing.Size(835, 425);
            this.panelEditCategory.TabIndex = 3;
            // 
            // btnDel_Cate
            // 
            this.btnDel_Cate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel_Cate.Enabled = false;
            this.btnDel_Cate.Location = new System.Drawing.Point(746, 387);
            this.btnDel_Cate.Name = "btnDel_Cate";
            this.btnDel_Cate.Size = new System.Drawing.Size(85, 35);
            this.btnDel_Cate.TabIndex = 8;
            this.btnDel_Cate.Text = "Delete";
            this.btnDel_Cate.UseVisualStyleBackColor = true;
            this.btnDel_Cate.Click += new System.EventHandler(this.btnDel_Cate_Click);
            // 
            // btnAdd_Cate
            // 
            this.btnAdd_Cate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd_Cate.Location = new System.Drawing.Point(553, 387);
            this.btnAdd_Cate.Name = "btnAdd_Cate";
            this.btnAdd_Cate.Size = new System.Drawing.Size(85, 35);
            this.btnAdd_Cate.TabIndex = 6;
            this.btnAdd_Cate.Text = "New";
            this.btnAdd_Cate.UseVisualStyleBackColor = true;
            this.btnAdd_Cate.Click += new System.EventHandler(this.btnAdd_Cate_Click);
            // 
            // btnEdit_Cate
            // 
            this.btnEdit_Cate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit_Cate.Enabled = false;
            this.btnEdit_Cate.Location = new System.Drawing.Point(649, 387);
            this.btnEdit_Cate.Name = "btnEdit_Cate";
            this.btnEdit_Cate.Size = new System.Drawing.Size(85, 35);
            this.btnEdit_Cate.TabIndex = 5;
            this.btnEdit_Cate.Text = "Edit";
            this.btnEdit_Cate.UseVisualStyleBackColor = true;
            this.btnEdit_Cate.Click += new System.EventHandler(this.btnEdit_Cate_Click);
            // 
            // dgv_cate
            // 
            this.dgv_cate.AllowUserToAddRows = false;
            this.dgv_cate.AllowUserToDeleteRows = false;
            this.dgv_cate.AllowUserToResizeRows = false;
            this.dgv_cate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_cate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_cate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn4});
            this.dgv_cate.Location = new System.Drawing.Point(3, 3);
            this.dgv_cate.Name = "dgv_cate";
            this.dgv_cate.RowHeadersVisible = false;
            this.dgv_cate.RowTemplate.Height = 23;
            this.dgv_cate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_cate.Size = new System.Drawing.Size(829, 378);
            this.dgv_cate.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Categroy Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Description";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "IsActive";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // tabUnit
            // 
            this.tabUnit.Controls.Add(this.panel1);
            this.tabUnit.Location = new System.Drawing.Point(4, 22);
            this.tabUnit.Name = "tabUnit";
            this.tabUnit.Size = new System.Drawing.Size(841, 431);
            this.tabUnit.TabIndex = 3;
            this.tabUnit.Text = "Unit";
            this.tabUnit.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.btnDel_Unit);
            this.panel1.Controls.Add(this.btnAdd_Unit);
            this.panel1.Controls.Add(this.btnEdit_Unit);
            this.panel1.Controls.Add(this.dgv_unit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(841, 431);
            this.panel1.TabIndex = 4;
            // 
            // btnDel_Unit
            // 
            this.btnDel_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel_Unit.Enabled = false;
            this.btnDel_Unit.Location = new System.Drawing.Point(752, 393);
            this.btnDel_Unit.Name = "btnDel_Unit";
            this.btnDel_Unit.Size = new System.Drawing.Size(85, 35);
            this.btnDel_Unit.TabIndex = 9;
            this.btnDel_Unit.Text = "Delete";
            this.btnDel_Unit.UseVisualStyleBackColor = true;
            this.btnDel_Unit.Click += new System.EventHandler(this.btnDel_Unit_Click);
            // 
            // btnAdd_Unit
            // 
            this.btnAdd_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd_Unit.Location = new System.Drawing.Point(557, 393);
            this.btnAdd_Unit.Name = "btnAdd_Unit";
            this.btnAdd_Unit.Size = new System.Drawing.Size(85, 35);
            this.btnAdd_Unit.TabIndex = 6;
            this.btnAdd_Unit.Text = "New";
            this.btnAdd_Unit.UseVisualStyleBackColor = true;
            this.btnAdd_Unit.Click += new System.EventHandler(this.btnAdd_Unit_Click);
            // 
            // btnEdit_Unit
            // 
            this.btnEdit_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit_Unit.Enabled = false;
            this.btnEdit_Unit.Location = new System.Drawing.Point(655, 393);
            this.btnEdit_Unit.Name = "btnEdit_Unit";
            this.btnEdit_Unit.Size = new System.Drawing.Size(85, 35);
            this.btnEdit_Unit.TabIndex = 5;
            this.btnEdit_Unit.Text = "Edit";
            this.btnEdit_Unit.UseVisualStyleBackColor = true;
            this.btnEdit_Unit.Click += new System.EventHandler(this.btnEdit_Unit_Click);
            // 
            // dgv_unit
            // 
            this.dgv_unit.AllowUserToAddRows = false;
            this.dgv_unit.AllowUserToDeleteRows = false;
            this.dgv_unit.AllowUserToResizeRows = false;
            this.dgv_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_unit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_unit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.ColumnType,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dgv_unit.Location = new System.Drawing.Point(3, 3);
            this.dgv_unit.Name = "dgv_unit";
            this.dgv_unit.RowHeadersVisible = false;
            this.dgv_unit.RowTemplate.Height = 23;
            this.dgv_unit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_unit.Size = new System.Drawing.Size(835, 384);
            this.dgv_unit.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Unit Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "Type";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Description";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 200;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "IsActive";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // listViewInventoryName
            // 
            this.listViewInventoryName.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMaterialName,
            this.columnHeaderMaterialStatus});
            this.listViewInventoryName.Location = new System.Drawing.Point(2, 34);
            this.listViewInventoryName.Name = "listViewInventoryName";
            this.listViewInventoryName.Size = new System.Drawing.Size(406, 352);
            this.listViewInventoryName.TabIndex = 7;
            this.listViewInventoryName.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeaderMaterialName
            // 
            this.columnHeaderMaterialName.Text = "Inventory Name";
            this.columnHeaderMaterialName.Width = 400;
            // 
            // columnHeaderMaterialStatus
            // 
            this.columnHeaderMaterialStatus.Text = "Active";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(148, 10);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(260, 20);
            this.comboBoxCategory.TabIndex = 1;
            // 
            // labelRetrieveMaterialCategory
            // 
            this.labelRetrieveMaterialCategory.Location = new System.Drawing.Point(5, 11);
            this.labelRetrieveMaterialCategory.Name = "labelRetrieveMaterialCategory";
            this.labelRetrieveMaterialCategory.Size = new System.Drawing.Size(136, 20);
            this.labelRetrieveMaterialCategory.TabIndex = 0;
            this.labelRetrieveMaterialCategory.Text = "Category：";
            this.labelRetrieveMaterialCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonDataEdit
            // 
            this.buttonDataEdit.Location = new System.Drawing.Point(594, 359);
            this.buttonDataEdit.Name = "buttonDataEdit";
            this.buttonDataEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonDataEdit.TabIndex = 5;
            this.buttonDataEdit.Text = "&Edit";
            this.buttonDataEdit.UseVisualStyleBackColor = true;
            // 
            // buttonDataNew
            // 
            this.buttonDataNew.Location = new System.Drawing.Point(513, 359);
            this.buttonDataNew.Name = "buttonDataNew";
            this.buttonDataNew.Size = new System.Drawing.Size(75, 23);
            this.buttonDataNew.TabIndex = 4;
            this.buttonDataNew.Text = "&New";
            this.buttonDataNew.UseVisualStyleBackColor = true;
            // 
            // FrmEntryMaterialData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 468);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmEntryMaterialData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmEntryMaterialData";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmEntryMaterialData_Load);
            this.tabControl1.ResumeLayout(false);
            this.TabMaterial.ResumeLayout(false);
            this.pnlMaterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_material)).EndInit();
            this.tabUnitChange.ResumeLayout(false);
            this.pnlUnitExchange.ResumeLayout(false);
            this.gbList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).EndInit();
            this.gbCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Category)).EndInit();
            this.tabMaterialCategory.ResumeLayout(false);
            this.panelEditCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_cate)).EndInit();
            this.tabUnit.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_unit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl1;
        private TabPage TabMaterial;
        private TabPage tabMaterialCategory;        
        private TabPage tabUnitChange;
        private TabPage tabUnit;
        private Panel panelEditCategory;
        private ListView listViewInventoryName;
        private ColumnHeader columnHeaderMaterialName;
        private ColumnHeader columnHeaderMaterialStatus;        
        private ComboBox comboBoxCategory;
        private Label labelRetrieveMaterialCategory;
        private Button buttonDataEdit;
        private Button buttonDataNew;
        private Panel pnlMaterial;
        private Panel pnlUnitExchange;
        private Button btnNew_Material;
        private Button btnEdit_Material;
        private DataGridView dgv_material;
        private ComboBox cmbCategroy;
        private Label lblCategroy;
        private DataGridViewTextBoxColumn ColumnEnglishName;
        private DataGridViewTextBoxColumn ColumnMaterialCategory;
        private DataGridViewTextBoxColumn ColumnMaterialType;
        private DataGridViewTextBoxColumn ColumnIsActive;
        private Button btnEdit_UnitExchange;
        private GroupBox gbList;
        private DataGridView dgv_List;
        private DataGridViewTextBoxColumn Material;
        private DataGridViewTextBoxColumn UPCCode;
        private DataGridViewTextBoxColumn Casename;
        private DataGridViewTextBoxColumn CaseToQty;
        private DataGridViewTextBoxColumn InventoryUnit;
        private DataGridViewTextBoxColumn RecipeToQty;
        private DataGridViewTextBoxColumn RecipeName;
        private DataGridViewTextBoxColumn Yield;
        private GroupBox gbCategory;
        private DataGridView dgv_Category;
        private DataGridViewTextBoxColumn Category;
        private Button btnAdd_Cate;
        private Button btnEdit_Cate;
        private DataGridView dgv_cate;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Panel panel1;
        private Button btnAdd_Unit;
        private Button btnEdit_Unit;
        private DataGridView dgv_unit;
        private Button btnAdd_UnitExchange;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn ColumnType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Button btnDel_Material;
        private Button btnDel_UnitExchange;
        private Button btnDel_Cate;
        private Button btnDel_Unit;


    }
}
