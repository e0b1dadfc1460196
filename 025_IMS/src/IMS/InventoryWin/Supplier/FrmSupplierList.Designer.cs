namespace IMS.InventoryWin.Supplier
{
    partial class FrmSupplierList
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
            this.tabControlSupplier = new System.Windows.Forms.TabControl();
            this.tabSupplierData = new System.Windows.Forms.TabPage();
            this.tabSupplierAccount = new System.Windows.Forms.TabPage();
            this.tabSupplierCategroy = new System.Windows.Forms.TabPage();
            this.tabCity = new System.Windows.Forms.TabPage();
            this.tabProvince = new System.Windows.Forms.TabPage();
            this.tabNation = new System.Windows.Forms.TabPage();
            this.tabContinent = new System.Windows.Forms.TabPage();
            this.dgv_Supplier = new System.Windows.Forms.DataGridView();
            this.btnSupplier_Edit = new System.Windows.Forms.Button();
            this.btnSupplier_Add = new System.Windows.Forms.Button();
            this.btnSupplierAccount_Add = new System.Windows.Forms.Button();
            this.btnSupplierAccount_Edit = new System.Windows.Forms.Button();
            this.btnSupplierCategroy_Add = new System.Windows.Forms.Button();
            this.btnSupplierCategroy_Edit = new System.Windows.Forms.Button();
            this.btnCity_Add = new System.Windows.Forms.Button();
            this.btnCity_Edit = new System.Windows.Forms.Button();
            this.btnProvince_Add = new System.Windows.Forms.Button();
            this.btnProvince_Edit = new System.Windows.Forms.Button();
            this.btnNation_Add = new System.Windows.Forms.Button();
            this.btnNation_Edit = new System.Windows.Forms.Button();
            this.btnContinent_Add = new System.Windows.Forms.Button();
            this.btnContinent_Edit = new System.Windows.Forms.Button();
            this.dgv_Continent = new System.Windows.Forms.DataGridView();
            this.ColumnSupplierEnglishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTollFree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnContactName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSupplierEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHomePage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_SupplierAccount = new System.Windows.Forms.DataGridView();
            this.dgv_SupplierCategroy = new System.Windows.Forms.DataGridView();
            this.colAccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAccountEnglishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCategroyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCategroyDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_City = new System.Windows.Forms.DataGridView();
            this.colCityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCityProvince = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_Province = new System.Windows.Forms.DataGridView();
            this.colProvinceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProvinceNation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_Nation = new System.Windows.Forms.DataGridView();
            this.colNationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNationContinent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnContinentEnglishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlSupplier.SuspendLayout();
            this.tabSupplierData.SuspendLayout();
            this.tabSupplierAccount.SuspendLayout();
            this.tabSupplierCategroy.SuspendLayout();
            this.tabCity.SuspendLayout();
            this.tabProvince.SuspendLayout();
            this.tabNation.SuspendLayout();
            this.tabContinent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Supplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Continent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierCategroy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_City)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Province)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Nation)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSupplier
            // 
            this.tabControlSupplier.Controls.Add(this.tabSupplierData);
            this.tabControlSupplier.Controls.Add(this.tabSupplierAccount);
            this.tabControlSupplier.Controls.Add(this.tabSupplierCategroy);
            this.tabControlSupplier.Controls.Add(this.tabCity);
            this.tabControlSupplier.Controls.Add(this.tabProvince);
            this.tabControlSupplier.Controls.Add(this.tabNation);
            this.tabControlSupplier.Controls.Add(this.tabContinent);
            this.tabControlSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSupplier.Location = new System.Drawing.Point(0, 0);
            this.tabControlSupplier.Name = "tabControlSupplier";
            this.tabControlSupplier.SelectedIndex = 0;
            this.tabControlSupplier.Size = new System.Drawing.Size(1008, 299);
            this.tabControlSupplier.TabIndex = 0;
            // 
            // tabSupplierData
            // 
            this.tabSupplierData.Controls.Add(this.btnSupplier_Add);
            this.tabSupplierData.Controls.Add(this.btnSupplier_Edit);
            this.tabSupplierData.Controls.Add(this.dgv_Supplier);
            this.tabSupplierData.Location = new System.Drawing.Point(4, 22);
            this.tabSupplierData.Name = "tabSupplierData";
            this.tabSupplierData.Padding = new System.Windows.Forms.Padding(3);
            this.tabSupplierData.Size = new System.Drawing.Size(1000, 273);
            this.tabSupplierData.TabIndex = 0;
            this.tabSupplierData.Text = "Supplier Data";
            this.tabSupplierData.UseVisualStyleBackColor = true;
            // 
            // tabSupplierAccount
            // 
            this.tabSupplierAccount.Controls.Add(this.dgv_SupplierAccount);
            this.tabSupplierAccount.Controls.Add(this.btnSupplierAccount_Add);
            this.tabSupplierAccount.Controls.Add(this.btnSupplierAccount_Edit);
            this.tabSupplierAccount.Location = new System.Drawing.Point(4, 22);
            this.tabSupplierAccount.Name = "tabSupplierAccount";
            this.tabSupplierAccount.Padding = new System.Windows.Forms.Padding(3);
            this.tabSupplierAccount.Size = new System.Drawing.Size(1000, 273);
            this.tabSupplierAccount.TabIndex = 1;
            this.tabSupplierAccount.Text = "Supplier Account";
            this.tabSupplierAccount.UseVisualStyleBackColor = true;
            // 
            // tabSupplierCategroy
            // 
            this.tabSupplierCategroy.Controls.Add(this.dgv_SupplierCategroy);
            this.tabSupplierCategroy.Controls.Add(this.btnSupplierCategroy_Add);
            this.tabSupplierCategroy.Controls.Add(this.btnSupplierCategroy_Edit);
            this.tabSupplierCategroy.Location = new System.Drawing.Point(4, 22);
            this.tabSupplierCategroy.Name = "tabSupplierCategroy";
            this.tabSupplierCategroy.Size = new System.Drawing.Size(1000, 273);
            this.tabSupplierCategroy.TabIndex = 2;
            this.tabSupplierCategroy.Text = "Supplier Categroy";
            this.tabSupplierCategroy.UseVisualStyleBackColor = true;
            // 
            // tabCity
            // 
            this.tabCity.Controls.Add(this.dgv_City);
            this.tabCity.Controls.Add(this.btnCity_Add);
            this.tabCity.Controls.Add(this.btnCity_Edit);
            this.tabCity.Location = new System.Drawing.Point(4, 22);
            this.tabCity.Name = "tabCity";
            this.tabCity.Padding = new System.Windows.Forms.Padding(3);
            this.tabCity.Size = new System.Drawing.Size(1000, 273);
            this.tabCity.TabIndex = 3;
            this.tabCity.Text = "City";
            this.tabCity.UseVisualStyleBackColor = true;
            // 
            // tabProvince
            // 
            this.tabProvince.Controls.Add(this.dgv_Province);
            this.tabProvince.Controls.Add(this.btnProvince_Add);
            this.tabProvince.Controls.Add(this.btnProvince_Edit);
            this.tabProvince.Location = new System.Drawing.Point(4, 22);
            this.tabProvince.Name = "tabProvince";
            this.tabProvince.Size = new System.Drawing.Size(1000, 273);
            this.tabProvince.TabIndex = 4;
            this.tabProvince.Text = "Province";
            this.tabProvince.UseVisualStyleBackColor = true;
            // 
            // tabNation
            // 
            this.tabNation.Controls.Add(this.dgv_Nation);
            this.tabNation.Controls.Add(this.btnNation_Add);
            this.tabNation.Controls.Add(this.btnNation_Edit);
            this.tabNation.Location = new System.Drawing.Point(4, 22);
            this.tabNation.Name = "tabNation";
            this.tabNation.Size = new System.Drawing.Size(1000, 273);
            this.tabNation.TabIndex = 5;
            this.tabNation.Text = "Nation";
            this.tabNation.UseVisualStyleBackColor = true;
            // 
            // tabContinent
            // 
            this.tabContinent.Controls.Add(this.btnContinent_Add);
            this.tabContinent.Controls.Add(this.btnContinent_Edit);
            this.tabContinent.Controls.Add(this.dgv_Continent);
            this.tabContinent.Location = new System.Drawing.Point(4, 22);
            this.tabContinent.Name = "tabContinent";
            this.tabContinent.Size = new System.Drawing.Size(1000, 273);
            this.tabContinent.TabIndex = 6;
            this.tabContinent.Text = "Continent";
            this.tabContinent.UseVisualStyleBackColor = true;
            // 
            // dgv_Supplier
            // 
            this.dgv_Supplier.AllowUserToAddRows = false;
            this.dgv_Supplier.AllowUserToDeleteRows = false;
            this.dgv_Supplier.AllowUserToResizeRows = false;
            this.dgv_Supplier.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Supplier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Supplier.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSupplierEnglishName,
            this.ColumnPhone,
            this.ColumnFax,
            this.ColumnTollFree,
            this.ColumnAddress,
            this.ColumnContactName,
            this.ColumnCell,
            this.ColumnSupplierEmail,
            this.ColumnHomePage,
            this.ColumnIsActive});
            this.dgv_Supplier.Location = new System.Drawing.Point(3, 3);
            this.dgv_Supplier.MultiSelect = false;
            this.dgv_Supplier.Name = "dgv_Supplier";
            this.dgv_Supplier.RowHeadersVisible = false;
            this.dgv_Supplier.RowTemplate.Height = 23;
            this.dgv_Supplier.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Supplier.Size = new System.Drawing.Size(993, 220);
            this.dgv_Supplier.TabIndex = 0;
            // 
            // btnSupplier_Edit
            // 
            this.btnSupplier_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplier_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplier_Edit.Name = "btnSupplier_Edit";
            this.btnSupplier_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplier_Edit.TabIndex = 1;
            this.btnSupplier_Edit.Text = "Edit";
            this.btnSupplier_Edit.UseVisualStyleBackColor = true;
            this.btnSupplier_Edit.Click += new System.EventHandler(this.btnSupplier_Edit_Click);
            // 
            // btnSupplier_Add
            // 
            this.btnSupplier_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplier_Add.Location = new System.Drawing.Point(816, 232);
            this.btnSupplier_Add.Name = "btnSupplier_Add";
            this.btnSupplier_Add.Size = new System.Drawing.Size(85, 35);
            this.btnSupplier_Add.TabIndex = 2;
            this.btnSupplier_Add.Text = "Add";
            this.btnSupplier_Add.UseVisualStyleBackColor = true;
            this.btnSupplier_Add.Click += new System.EventHandler(this.btnSupplier_Add_Click);
            // 
            // btnSupplierAccount_Add
            // 
            this.btnSupplierAccount_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplierAccount_Add.Location = new System.Drawing.Point(816, 232);
            this.btnSupplierAccount_Add.Name = "btnSupplierAccount_Add";
            this.btnSupplierAccount_Add.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierAccount_Add.TabIndex = 5;
            this.btnSupplierAccount_Add.Text = "Add";
            this.btnSupplierAccount_Add.UseVisualStyleBackColor = true;
            this.btnSupplierAccount_Add.Click += new System.EventHandler(this.btnSupplierAccount_Add_Click);
            // 
            // btnSupplierAccount_Edit
            // 
            this.btnSupplierAccount_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplierAccount_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplierAccount_Edit.Name = "btnSupplierAccount_Edit";
            this.btnSupplierAccount_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierAccount_Edit.TabIndex = 4;
            this.btnSupplierAccount_Edit.Text = "Edit";
            this.btnSupplierAccount_Edit.UseVisualStyleBackColor = true;
            this.btnSupplierAccount_Edit.Click += new System.EventHandler(this.btnSupplierAccount_Edit_Click);
            // 
            // btnSupplierCategroy_Add
            // 
            this.btnSupplierCategroy_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplierCategroy_Add.Location = new System.Drawing.Point(816, 232);
            this.btnSupplierCategroy_Add.Name = "btnSupplierCategroy_Add";
            this.btnSupplierCategroy_Add.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierCategroy_Add.TabIndex = 5;
            this.btnSupplierCategroy_Add.Text = "Add";
            this.btnSupplierCategroy_Add.UseVisualStyleBackColor = true;
            this.btnSupplierCategroy_Add.Click += new System.EventHandler(this.btnSupplierCategroy_Add_Click);
            // 
            // btnSupplierCategroy_Edit
            // 
            this.btnSupplierCategroy_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplierCategroy_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplierCategroy_Edit.Name = "btnSupplierCategroy_Edit";
            this.btnSupplierCategroy_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierCategroy_Edit.TabIndex = 4;
            this.btnSupplierCategroy_Edit.Text = "Edit";
            this.btnSupplierCategroy_Edit.UseVisualStyleBackColor = true;
            this.btnSupplierCategroy_Edit.Click += new System.EventHandler(this.btnSupplierCategroy_Edit_Click);
            // 
            // btnCity_Add
            // 
            this.btnCity_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCity_Add.Location = new System.Drawing.Point(816, 232);
            this.btnCity_Add.Name = "btnCity_Add";
            this.btnCity_Add.Size = new System.Drawing.Size(85, 35);
            this.btnCity_Add.TabIndex = 5;
            this.btnCity_Add.Text = "Add";
            this.btnCity_Add.UseVisualStyleBackColor = true;
            this.btnCity_Add.Click += new System.EventHandler(this.btnCity_Add_Click);
            // 
            // btnCity_Edit
            // 
            this.btnCity_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCity_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnCity_Edit.Name = "btnCity_Edit";
            this.btnCity_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnCity_Edit.TabIndex = 4;
            this.btnCity_Edit.Text = "Edit";
            this.btnCity_Edit.UseVisualStyleBackColor = true;
            this.btnCity_Edit.Click += new System.EventHandler(this.btnCity_Edit_Click);
            // 
            // btnProvince_Add
            // 
            this.btnProvince_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProvince_Add.Location = new System.Drawing.Point(816, 232);
            this.btnProvince_Add.Name = "btnProvince_Add";
            this.btnProvince_Add.Size = new System.Drawing.Size(85, 35);
            this.btnProvince_Add.TabIndex = 5;
            this.btnProvince_Add.Text = "Add";
            this.btnProvince_Add.UseVisualStyleBackColor = true;
            this.btnProvince_Add.Click += new System.EventHandler(this.btnProvince_Add_Click);
            // 
            // btnProvince_Edit
            // 
            this.btnProvince_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProvince_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnProvince_Edit.Name = "btnProvince_Edit";
            this.btnProvince_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnProvince_Edit.TabIndex = 4;
            this.btnProvince_Edit.Text = "Edit";
            this.btnProvince_Edit.UseVisualStyleBackColor = true;
            this.btnProvince_Edit.Click += new System.EventHandler(this.btnProvince_Edit_Click);
            // 
            // btnNation_Add
            // 
            this.btnNation_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNation_Add.Location = new System.Drawing.Point(816, 232);
            this.btnNation_Add.Name = "btnNation_Add";
            this.btnNation_Add.Size = new System.Drawing.Size(85, 35);
            this.btnNation_Add.TabIndex = 5;
            this.btnNation_Add.Text = "Add";
            this.btnNation_Add.UseVisualStyleBackColor = true;
            this.btnNation_Add.Click += new System.EventHandler(this.btnNation_Add_Click);
            // 
            // btnNation_Edit
            // 
            this.btnNation_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNation_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnNation_Edit.Name = "btnNation_Edit";
            this.btnNation_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnNation_Edit.TabIndex = 4;
            this.btnNation_Edit.Text = "Edit";
            this.btnNation_Edit.UseVisualStyleBackColor = true;
            this.btnNation_Edit.Click += new System.EventHandler(this.btnNation_Edit_Click);
            // 
            // btnContinent_Add
            // 
            this.btnContinent_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinent_Add.Location = new System.Drawing.Point(816, 232);
            this.btnContinent_Add.Name = "btnContinent_Add";
            this.btnContinent_Add.Size = new System.Drawing.Size(85, 35);
            this.btnContinent_Add.TabIndex = 5;
            this.btnContinent_Add.Text = "Add";
            this.btnContinent_Add.UseVisualStyleBackColor = true;
            this.btnContinent_Add.Click += new System.EventHandler(this.btnContinent_Add_Click);
            // 
            // btnContinent_Edit
            // 
            this.btnContinent_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinent_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnContinent_Edit.Name = "btnContinent_Edit";
            this.btnContinent_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnContinent_Edit.TabIndex = 4;
            this.btnContinent_Edit.Text = "Edit";
            this.btnContinent_Edit.UseVisualStyleBackColor = true;
            this.btnContinent_Edit.Click += new System.EventHandler(this.btnContinent_Edit_Click);
            // 
            // dgv_Continent
            // 
            this.dgv_Continent.AllowUserToAddRows = false;
            this.dgv_Continent.AllowUserToDeleteRows = false;
            this.dgv_Continent.AllowUserToResizeRows = false;
            this.dgv_Continent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Continent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Continent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnContinentEnglishName});
            this.dgv_Continent.Location = new System.Drawing.Point(3, 3);
            this.dgv_Continent.MultiSelect = false;
            this.dgv_Continent.Name = "dgv_Continent";
            this.dgv_Continent.RowHeadersVisible = false;
            this.dgv_Continent.RowTemplate.Height = 23;
            this.dgv_Continent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Continent.Size = new System.Drawing.Size(993, 220);
            this.dgv_Continent.TabIndex = 3;
            // 
            // ColumnSupplierEnglishName
            // 
            this.ColumnSupplierEnglishName.HeaderText = "Supplier name";
            this.ColumnSupplierEnglishName.Name = "ColumnSupplierEnglishName";
            this.ColumnSupplierEnglishName.ReadOnly = true;
            // 
            // ColumnPhone
            // 
            this.ColumnPhone.HeaderText = "Phone";
            this.ColumnPhone.Name = "ColumnPhone";
            this.ColumnPhone.ReadOnly = true;
            // 
            // ColumnFax
            // 
            this.ColumnFax.HeaderText = "Fax";
            this.ColumnFax.Name = "ColumnFax";
            this.ColumnFax.ReadOnly = true;
            // 
            // ColumnTollFree
            // 
            this.ColumnTollFree.HeaderText = "TollFree";
            this.ColumnTollFree.Name = "ColumnTollFree";
            this.ColumnTollFree.ReadOnly = true;
            // 
            // ColumnAddress
            // 
            this.ColumnAddress.HeaderText = "Address";
            this.ColumnAddress.Name = "ColumnAddress";
            this.ColumnAddress.ReadOnly = true;
            // 
            // ColumnContactName
            // 
            this.ColumnContactName.HeaderText = "Contact name";
            this.ColumnContactName.Name = "ColumnContactName";
            this.ColumnContactName.ReadOnly = true;
            // 
            // ColumnCell
            // 
            this.ColumnCell.HeaderText = "Cell";
            this.ColumnCell.Name = "ColumnCell";
            this.ColumnCell.ReadOnly = true;
            // 
            // ColumnSupplierEmail
            // 
            this.ColumnSupplierEmail.HeaderText = "Supplier Email";
            this.ColumnSupplierEmail.Name = "ColumnSupplierEmail";
            this.ColumnSupplierEmail.ReadOnly = true;
            // 
            // ColumnHomePage
            // 
            this.ColumnHomePage.HeaderText = "Home Page";
            this.ColumnHomePage.Name = "ColumnHomePage";
            this.ColumnHomePage.ReadOnly = true;
            // 
            // ColumnIsActive
            // 
            this.ColumnIsActive.HeaderText = "IsActive";
            this.ColumnIsActive.Name = "ColumnIsActive";
            this.ColumnIsActive.ReadOnly = true;
            // 
            // dgv_SupplierAccount
            // 
            this.dgv_SupplierAccount.AllowUserToAddRows = false;
            this.dgv_SupplierAccount.AllowUserToDeleteRows = false;
            this.dgv_SupplierAccount.AllowUserToResizeRows = false;
            this.dgv_SupplierAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_SupplierAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_SupplierAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAccountName,
            this.colAccountEnglishName});
            this.dgv_SupplierAccount.Location = new System.Drawing.Point(3, 3);
            this.dgv_SupplierAccount.MultiSelect = false;
            this.dgv_SupplierAccount.Name = "dgv_SupplierAccount";
            this.dgv_SupplierAccount.RowHeadersVisible = false;
            this.dgv_SupplierAccount.RowTemplate.Height = 23;
            this.dgv_SupplierAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SupplierAccount.Size = new System.Drawing.Size(993, 220);
            this.dgv_SupplierAccount.TabIndex = 6;
            // 
            // dgv_SupplierCategroy
            // 
            this.dgv_SupplierCategroy.AllowUserToAddRows = false;
            this.dgv_SupplierCategroy.AllowUserToDeleteRows = false;
            this.dgv_SupplierCategroy.AllowUserToResizeRows = false;
            this.dgv_SupplierCategroy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_SupplierCategroy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_SupplierCategroy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCategroyName,
            this.colCategroyDescription});
            this.dgv_SupplierCategroy.Location = new System.Drawing.Point(3, 3);
            this.dgv_SupplierCategroy.MultiSelect = false;
            this.dgv_SupplierCategroy.Name = "dgv_SupplierCategroy";
            this.dgv_SupplierCategroy.RowHeadersVisible = false;
            this.dgv_SupplierCategroy.RowTemplate.Height = 23;
            this.dgv_SupplierCategroy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SupplierCategroy.Size = new System.Drawing.Size(993, 220);
            this.dgv_SupplierCategroy.TabIndex = 7;
            // 
            // colAccountName
            // 
            this.colAccountName.HeaderText = "Account name";
            this.colAccountName.Name = "colAccountName";
            this.colAccountName.ReadOnly = true;
            this.colAccountName.Width = 300;
            // 
            // colAccountEnglishName
            // 
            this.colAccountEnglishName.HeaderText = "English Name";
            this.colAccountEnglishName.Name = "colAccountEnglishName";
            this.colAccountEnglishName.ReadOnly = true;
            this.colAccountEnglishName.Width = 300;
            // 
            // colCategroyName
            // 
            this.colCategroyName.HeaderText = "categroy name";
            this.colCategroyName.Name = "colCategroyName";
            this.colCategroyName.ReadOnly = true;
            this.colCategroyName.Width = 300;
            // 
            // colCategroyDescription
            // 
            this.colCategroyDescription.HeaderText = "Description";
            this.colCategroyDescription.Name = "colCategroyDescription";
            this.colCategroyDescription.ReadOnly = true;
            this.colCategroyDescription.Width = 300;
            // 
            // dgv_City
            // 
            this.dgv_City.AllowUserToAddRows = false;
            this.dgv_City.AllowUserToDeleteRows = false;
            this.dgv_City.AllowUserToResizeRows = false;
            this.dgv_City.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_City.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_City.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCityName,
            this.colCityProvince,
            this.ColumnNation});
            this.dgv_City.Location = new System.Drawing.Point(3, 3);
            this.dgv_City.MultiSelect = false;
            this.dgv_City.Name = "dgv_City";
            this.dgv_City.RowHeadersVisible = false;
            this.dgv_City.RowTemplate.Height = 23;
            this.dgv_City.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_City.Size = new System.Drawing.Size(993, 220);
            this.dgv_City.TabIndex = 8;
            // 
            // colCityName
            // 
            this.colCityName.HeaderText = "City name";
            this.colCityName.Name = "colCityName";
            this.colCityName.ReadOnly = true;
            this.colCityName.Width = 300;
            // 
            // colCityProvince
            // 
            this.colCityProvince.HeaderText = "Province";
            this.colCityProvince.Name = "colCityProvince";
            this.colCityProvince.ReadOnly = true;
            this.colCityProvince.Width = 300;
            // 
            // ColumnNation
            // 
            this.ColumnNation.HeaderText = "Nation";
            this.ColumnNation.Name = "ColumnNation";
            this.ColumnNation.ReadOnly = true;
            this.ColumnNation.Width = 200;
            // 
            // dgv_Province
            // 
            this.dgv_Province.AllowUserToAddRows = false;
            this.dgv_Province.AllowUserToDeleteRows = false;
            this.dgv_Province.AllowUserToResizeRows = false;
            this.dgv_Province.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Province.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Province.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProvinceName,
            this.colProvinceNation});
            this.dgv_Province.Location = new System.Drawing.Point(3, 3);
            this.dgv_Province.MultiSelect = false;
            this.dgv_Province.Name = "dgv_Province";
            this.dgv_Province.RowHeadersVisible = false;
            this.dgv_Province.RowTemplate.Height = 23;
            this.dgv_Province.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Province.Size = new System.Drawing.Size(993, 220);
            this.dgv_Province.TabIndex = 9;
            // 
            // colProvinceName
            // 
            this.colProvinceName.HeaderText = "Province";
            this.colProvinceName.Name = "colProvinceName";
            this.colProvinceName.ReadOnly = true;
            this.colProvinceName.Width = 300;
            // 
            // colProvinceNation
            // 
            this.colProvinceNation.HeaderText = "Nation";
            this.colProvinceNation.Name = "colProvinceNation";
            this.colProvinceNation.ReadOnly = true;
            this.colProvinceNation.Width = 200;
            // 
            // dgv_Nation
            // 
            this.dgv_Nation.AllowUserToAddRows = false;
            this.dgv_Nation.AllowUserToDeleteRows = false;
            this.dgv_Nation.AllowUserToResizeRows = false;
            this.dgv_Nation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Nation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Nation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNationName,
            this.colNationContinent});
            this.dgv_Nation.Location = new System.Drawing.Point(3, 3);
            this.dgv_Nation.MultiSelect = false;
            this.dgv_Nation.Name = "dgv_Nation";
            this.dgv_Nation.RowHeadersVisible = false;
            this.dgv_Nation.RowTemplate.Height = 23;
            this.dgv_Nation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Nation.Size = new System.Drawing.Size(993, 220);
            this.dgv_Nation.TabIndex = 10;
            // 
            // colNationName
            // 
            this.colNationName.HeaderText = "Nation";
            this.colNationName.Name = "colNationName";
            this.colNationName.ReadOnly = true;
            this.colNationName.Width = 300;
            // 
            // colNationContinent
            // 
            this.colNationContinent.HeaderText = "Continent";
            this.colNationContinent.Name = "colNationContinent";
            this.colNationContinent.ReadOnly = true;
            this.colNationContinent.Width = 300;
            // 
            // ColumnContinentEnglishName
            // 
            this.ColumnContinentEnglishName.HeaderText = "Continent  Name";
            this.ColumnContinentEnglishName.Name = "ColumnContinentEnglishName";
            this.ColumnContinentEnglishName.ReadOnly = true;
            this.ColumnContinentEnglishName.Width = 300;
            // 
            // FrmSupplierList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 299);
            this.Controls.Add(this.tabControlSupplier);
            this.MaximizeBox = false;
            this.Name = "FrmSupplier";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmSupplier";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSupplier_Load);
            this.tabControlSupplier.ResumeLayout(false);
            this.tabSupplierData.ResumeLayout(false);
            this.tabSupplierAccount.ResumeLayout(false);
            this.tabSupplierCategroy.ResumeLayout(false);
            this.tabCity.ResumeLayout(false);
            this.tabProvince.ResumeLayout(false);
            this.tabNation.ResumeLayout(false);
            this.tabContinent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Supplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Continent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierCategroy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_City)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Province)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Nation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlSupplier;
        private System.Windows.Forms.TabPage tabSupplierData;
        private System.Windows.Forms.TabPage tabSupplierAccount;
        private System.Windows.Forms.TabPage tabSupplierCategroy;
        private System.Windows.Forms.TabPage tabCity;
        private System.Windows.Forms.TabPage tabProvince;
        private System.Windows.Forms.TabPage tabNation;
        private System.Windows.Forms.TabPage tabContinent;
        private System.Windows.Forms.Button btnSupplier_Add;
        private System.Windows.Forms.Button btnSupplier_Edit;
        private System.Windows.Forms.DataGridView dgv_Supplier;
        private System.Windows.Forms.Button btnSupplierAccount_Add;
        private System.Windows.Forms.Button btnSupplierAccount_Edit;
        private System.Windows.Forms.Button btnSupplierCategroy_Add;
        private System.Windows.Forms.Button btnSupplierCategroy_Edit;
        private System.Windows.Forms.Button btnCity_Add;
        private System.Windows.Forms.Button btnCity_Edit;
        private System.Windows.Forms.Button btnProvince_Add;
        private System.Windows.Forms.Button btnProvince_Edit;
        private System.Windows.Forms.Button btnNation_Add;
        private System.Windows.Forms.Button btnNation_Edit;
        private System.Windows.Forms.Button btnContinent_Add;
        private System.Windows.Forms.Button btnContinent_Edit;
        private System.Windows.Forms.DataGridView dgv_Continent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSupplierEnglishName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFax;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTollFree;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnContactName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCell;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSupplierEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHomePage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsActive;
        private System.Windows.Forms.DataGridView dgv_SupplierAccount;
        private System.Windows.Forms.DataGridView dgv_SupplierCategroy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccountEnglishName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategroyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategroyDescription;
        private System.Windows.Forms.DataGridView dgv_City;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCityProvince;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNation;
        private System.Windows.Forms.DataGridView dgv_Province;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProvinceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProvinceNation;
        private System.Windows.Forms.DataGridView dgv_Nation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNationContinent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnContinentEnglishName;
    }
}
