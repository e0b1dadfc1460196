/*
 * Lists suppliers and supplier categories in read-only grids on separate tabs, and opens modal
 * dialogs to add or edit them. The constructor takes the shared system constants that every query
 * and dialog receives. Load then drops the account tab, fills the supplier grid and wires the grid
 * click handlers. Each Init method clears its grid and rebuilds it from a DataTable, keeping the
 * source DataRow in each grid row's Tag. Edit handlers pass that DataRow to the dialog and reload
 * the grid only when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IMS.InventoryWin.Supplier
{
    public class FrmSupplier : Form
    {
        /// <summary>
        /// Holds three pages in this order: supplier data, account, category. Load removes the
        /// account page, which moves the category page to index 1.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlSupplier;
        private System.Windows.Forms.TabPage tabSupplierData;
        private System.Windows.Forms.TabPage tabSupplierAccount;
        private System.Windows.Forms.TabPage tabSupplierCategroy;
        private System.Windows.Forms.Button btnSupplier_Add;
        private System.Windows.Forms.Button btnSupplier_Edit;
        /// <summary>
        /// InitSupplier fills the ten columns by position, so the column order here must match the
        /// value order there.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv_Supplier;
        private System.Windows.Forms.Button btnSupplierAccount_Add;
        private System.Windows.Forms.Button btnSupplierAccount_Edit;
        private System.Windows.Forms.Button btnSupplierCategroy_Add;
        private System.Windows.Forms.Button btnSupplierCategroy_Edit;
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
        /// <summary>
        /// Account grid columns, filled in this order by InitSupplierAccount from the account name
        /// and then the English name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Button btnContinent;
        private Button btnNation;
        private Button btnProvince;
        private Button btnCity;
        /// <summary>
        /// Category grid columns, filled in this order by InitSupplierCategroy from EnglishName and
        /// then EnglishDescription.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components only on an explicit dispose, not from a finalizer, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three grids get the same setup: read-only, single full-row selection and no
        /// user-added rows. Every Edit button starts disabled until a click on its grid enables it.
        /// Layout is suspended while the controls are configured and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSupplier = new System.Windows.Forms.TabControl();
            this.tabSupplierData = new System.Windows.Forms.TabPage();
            this.btnProvince = new System.Windows.Forms.Button();
            this.btnCity = new System.Windows.Forms.Button();
            this.btnContinent = new System.Windows.Forms.Button();
            this.btnNation = new System.Windows.Forms.Button();
            this.btnSupplier_Add = new System.Windows.Forms.Button();
            this.btnSupplier_Edit = new System.Windows.Forms.Button();
            this.dgv_Supplier = new System.Windows.Forms.DataGridView();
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
            this.tabSupplierAccount = new System.Windows.Forms.TabPage();
            this.dgv_SupplierAccount = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSupplierAccount_Add = new System.Windows.Forms.Button();
            this.btnSupplierAccount_Edit = new System.Windows.Forms.Button();
            this.tabSupplierCategroy = new System.Windows.Forms.TabPage();
            this.dgv_SupplierCategroy = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSupplierCategroy_Add = new System.Windows.Forms.Button();
            this.btnSupplierCategroy_Edit = new System.Windows.Forms.Button();
            this.tabControlSupplier.SuspendLayout();
            this.tabSupplierData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Supplier)).BeginInit();
            this.tabSupplierAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierAccount)).BeginInit();
            this.tabSupplierCategroy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierCategroy)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSupplier
            // 
            this.tabControlSupplier.Controls.Add(this.tabSupplierData);
            this.tabControlSupplier.Controls.Add(this.tabSupplierAccount);
            this.tabControlSupplier.Controls.Add(this.tabSupplierCategroy);
            this.tabControlSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSupplier.Location = new System.Drawing.Point(0, 0);
            this.tabControlSupplier.Name = "tabControlSupplier";
            this.tabControlSupplier.SelectedIndex = 0;
            this.tabControlSupplier.Size = new System.Drawing.Size(1008, 299);
            this.tabControlSupplier.TabIndex = 0;
            // 
            // tabSupplierData
            // 
            this.tabSupplierData.Controls.Add(this.btnProvince);
            this.tabSupplierData.Controls.Add(this.btnCity);
            this.tabSupplierData.Controls.Add(this.btnContinent);
            this.tabSupplierData.Controls.Add(this.btnNation);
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
            this.tabSupplierData.Click += new System.EventHandler(this.tabSupplierData_Click);
            // 
            // btnProvince
            // 
            this.btnProvince.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProvince.Location = new System.Drawing.Point(191, 232);
            this.btnProvince.Name = "btnProvince";
            this.btnProvince.Size = new System.Drawing.Size(85, 35);
            this.btnProvince.TabIndex = 6;
            this.btnProvince.Text = "Province";
            this.btnProvince.UseVisualStyleBackColor = true;
            this.btnProvince.Click += new System.EventHandler(this.btnProvince_Click);
            // 
            // btnCity
            // 
            this.btnCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCity.Location = new System.Drawing.Point(282, 232);
            this.btnCity.Name = "btnCity";
            this.btnCity.Size = new System.Drawing.Size(85, 35);
            this.btnCity.TabIndex = 5;
            this.btnCity.Text = "City";
            this.btnCity.UseVisualStyleBackColor = true;
            this.btnCity.Click += new System.EventHandler(this.btnCity_Click);
            // 
            // btnContinent
            // 
            this.btnContinent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContinent.Location = new System.Drawing.Point(9, 232);
            this.btnContinent.Name = "btnContinent";
            this.btnContinent.Size = new System.Drawing.Size(85, 35);
            this.btnContinent.TabIndex = 4;
            this.btnContinent.Text = "Continent";
            this.btnContinent.UseVisualStyleBackColor = true;
            this.btnContinent.Click += new System.EventHandler(this.btnContinent_Click);
            // 
            // btnNation
            // 
            this.btnNation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNation.Location = new System.Drawing.Point(100, 232);
            this.btnNation.Name = "btnNation";
            this.btnNation.Size = new System.Drawing.Size(85, 35);
            this.btnNation.TabIndex = 3;
            this.btnNation.Text = "Nation";
            this.btnNation.UseVisualStyleBackColor = true;
            this.btnNation.Click += new System.EventHandler(this.btnNation_Click);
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
            // btnSupplier_Edit
            // 
            this.btnSupplier_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupplier_Edit.Enabled = false;
            this.btnSupplier_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplier_Edit.Name = "btnSupplier_Edit";
            this.btnSupplier_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplier_Edit.TabIndex = 1;
            this.btnSupplier_Edit.Text = "Edit";
            this.btnSupplier_Edit.UseVisualStyleBackColor = true;
            this.btnSupplier_Edit.Click += new System.EventHandler(this.btnSupplier_Edit_Click);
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
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dgv_SupplierAccount.Location = new System.Drawing.Point(3, 3);
            this.dgv_SupplierAccount.MultiSelect = false;
            this.dgv_SupplierAccount.Name = "dgv_SupplierAccount";
            this.dgv_SupplierAccount.RowHeadersVisible = false;
            this.dgv_SupplierAccount.RowTemplate.Height = 23;
            this.dgv_SupplierAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SupplierAccount.Size = new System.Drawing.Size(993, 220);
            this.dgv_SupplierAccount.TabIndex = 6;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Account name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "English Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 300;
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
            this.btnSupplierAccount_Edit.Enabled = false;
            this.btnSupplierAccount_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplierAccount_Edit.Name = "btnSupplierAccount_Edit";
            this.btnSupplierAccount_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierAccount_Edit.TabIndex = 4;
            this.btnSupplierAccount_Edit.Text = "Edit";
            this.btnSupplierAccount_Edit.UseVisualStyleBackColor = true;
            this.btnSupplierAccount_Edit.Click += new System.EventHandler(this.btnSupplierAccount_Edit_Click);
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
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dgv_SupplierCategroy.Location = new System.Drawing.Point(3, 3);
            this.dgv_SupplierCategroy.MultiSelect = false;
            this.dgv_SupplierCategroy.Name = "dgv_SupplierCategroy";
            this.dgv_SupplierCategroy.RowHeadersVisible = false;
            this.dgv_SupplierCategroy.RowTemplate.Height = 23;
            this.dgv_SupplierCategroy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SupplierCategroy.Size = new System.Drawing.Size(993, 220);
            this.dgv_SupplierCategroy.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "categroy name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 300;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Description";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 300;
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
            this.btnSupplierCategroy_Edit.Enabled = false;
            this.btnSupplierCategroy_Edit.Location = new System.Drawing.Point(907, 232);
            this.btnSupplierCategroy_Edit.Name = "btnSupplierCategroy_Edit";
            this.btnSupplierCategroy_Edit.Size = new System.Drawing.Size(85, 35);
            this.btnSupplierCategroy_Edit.TabIndex = 4;
            this.btnSupplierCategroy_Edit.Text = "Edit";
            this.btnSupplierCategroy_Edit.UseVisualStyleBackColor = true;
            this.btnSupplierCategroy_Edit.Click += new System.EventHandler(this.btnSupplierCategroy_Edit_Click);
            // 
            // FrmSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 299);
            this.Controls.Add(this.tabControlSupplier);
            this.Name = "FrmSupplier";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmSupplier";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSupplier_Load);
            this.tabControlSupplier.ResumeLayout(false);
            this.tabSupplierData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Supplier)).EndInit();
            this.tabSupplierAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierAccount)).EndInit();
            this.tabSupplierCategroy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SupplierCategroy)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The constructor replaces this value with its argument.
        /// </summary>
        private Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        private Utility.Entity.ProgressModes.Modes _modes = Utility.Entity.ProgressModes.Modes._NonProgress;

        public FrmSupplier(Utility.Entity.TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            // Keeps the caller's constants and stamps this form's class name on them before any
            // data call uses them.
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "FrmSupplier";

            // Reloads the newly selected tab's grid on every switch, so a tab shows current data
            // each time it is opened.
            tabControlSupplier.SelectedIndexChanged += new EventHandler(tabControlSupplier_SelectedIndexChanged);
        }

        private void FrmSupplier_Load(object sender, EventArgs e)
        {
            // Removes the account page from the tab control before the first fill.
            tabControlSupplier.TabPages.RemoveAt(1);
            // Only the supplier grid is filled here; the category grid is filled the first time
            // its tab is selected.
            InitSupplier();
            // These handlers enable the matching Edit buttons, which start disabled.
            dgv_Supplier.Click += new EventHandler(dgv_Supplier_Click);
            dgv_SupplierAccount.Click += new EventHandler(dgv_SupplierAccount_Click);
            dgv_SupplierCategroy.Click += new EventHandler(dgv_SupplierCategroy_Click);
        }

        private void tabControlSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 loads categories because the account tab was removed in Load and the
            // category tab now sits at index 1.
            switch (tabControlSupplier.SelectedIndex)
            {
                case 0: InitSupplier(); break;
                case 1: InitSupplierCategroy(); break;
                case 2: InitSupplierCategroy(); break;
                case 3: InitCity(); break;
                case 4: InitProvince(); break;
                case 5: InitNation(); break;
                case 6: InitContinent(); break;
            }
        }

        /// <summary>
        /// Clearing first keeps grid row i paired with table row i, so the Tag can be set by index.
        /// There is no placeholder new row because AllowUserToAddRows is false. An empty table
        /// leaves the grid empty.
        /// </summary>
        private void InitSupplier()
        {
            DataTable tblSupplier = IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierDataForEdit(_systemConstants);
            dgv_Supplier.Rows.Clear();
            for (int i = 0; i < tblSupplier.Rows.Count; i++)
            {
                DataRow row = tblSupplier.Rows[i];

                // Values go in the grid's column order; the email and home-page columns read
                // SupplierEMail and SupplierHomePage.
                dgv_Supplier.Rows.Add(
                    row["SupplierEnglishName"], 
                    row["Phone"],
                    row["Fax"], 
                    row["TollFree"],
                    row["Address"], 
                    row["ContactName"],
                    row["Cell"],
                    row["SupplierEMail"],
                    row["SupplierHomePage"], 
                    row["IsActive"]);
                // The DataRow is kept so the Edit handler can hand the record to the edit dialog.
                dgv_Supplier.Rows[i].Tag = row;
            }
        }

        /// <summary>
        /// Follows the same clear-and-refill pattern as InitSupplier, for accounts; the text
        /// returned through msg is not examined here.
        /// </summary>
        private void InitSupplierAccount()
        {
            string msg;
            DataTable tblSupplierAccount = IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierAccount(_systemConstants,out msg);
            dgv_SupplierAccount.Rows.Clear();
            for (int i = 0; i < tblSupplierAccount.Rows.Count; i++)
            {
                DataRow row = tblSupplierAccount.Rows[i];

                dgv_SupplierAccount.Rows.Add(
                    row["SupplierAccountName"],
                    row["SupplierAccountEnglishName"]);
                dgv_SupplierAccount.Rows[i].Tag = row;
            }
        }

        /// <summary>
        /// Follows the same clear-and-refill pattern for categories, tagging each grid row with its
        /// DataRow for the category Edit dialog.
        /// </summary>
        private void InitSupplierCategroy()
        {
            DataTable tblSupplierCategroy = IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierCategory(_systemConstants);
            dgv_SupplierCategroy.Rows.Clear();
            for (int i = 0; i < tblSupplierCategroy.Rows.Count; i++)
            {
                DataRow row = tblSupplierCategroy.Rows[i];

                dgv_SupplierCategroy.Rows.Add(
                    row["EnglishName"],
                    row["EnglishDescription"]);
                dgv_SupplierCategroy.Rows[i].Tag = row;
            }
        }

        private void InitCity()
        {
        }

        private void InitProvince()
        {
        }

        private void InitNation()
        {
        }

        private void InitContinent()
        {
        }

        #region Set Buttons "Edit" is enable
        private void dgv_City_Click(object sender, EventArgs e)
        {
        }

        private void dgv_Continent_Click(object sender, EventArgs e)
        {
        }

        private void dgv_Nation_Click(object sender, EventArgs e)
        {
        }

        private void dgv_Province_Click(object sender, EventArgs e)
        {
        }

        private void dgv_Supplier_Click(object sender, EventArgs e)
        {
            // The Tag check keeps Edit disabled when no current row has a record attached, so the
            // Edit handler's cast of CurrentRow.Tag has a row to read.
            btnSupplier_Edit.Enabled = dgv_Supplier.CurrentRow != null && dgv_Supplier.CurrentRow.Tag != null;
        }

        private void dgv_SupplierAccount_Click(object sender, EventArgs e)
        {
            // Applies the same rule to the account grid and its Edit button.
            btnSupplierAccount_Edit.Enabled = dgv_SupplierAccount.CurrentRow != null && dgv_SupplierAccount.CurrentRow.Tag != null;
        }

        private void dgv_SupplierCategroy_Click(object sender, EventArgs e)
        {
            // Applies the same rule to the category grid and its Edit button.
            btnSupplierCategroy_Edit.Enabled = dgv_SupplierCategroy.CurrentRow != null && dgv_SupplierCategroy.CurrentRow.Tag != null;
        }

        #endregion

        private void btnSupplier_Add_Click(object sender, EventArgs e)
        {
            //Supplier data Add
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants);
            // The dialog is modal; the grid is rebuilt only when it reports OK, so cancelling
            // leaves the grid untouched.
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Opens the same dialog as Add but passes the selected DataRow. Edit is enabled only after
        /// a grid click found a current row with a Tag.
        /// </summary>
        private void btnSupplier_Edit_Click(object sender, EventArgs e)
        {
            //Supplier data Edit
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants,
                            (DataRow)dgv_Supplier.CurrentRow.Tag);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        private void btnSupplierAccount_Add_Click(object sender, EventArgs e)
        {
        }

        private void btnSupplierAccount_Edit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the category dialog empty for a new entry and reloads the category grid only on
        /// OK.
        /// </summary>
        private void btnSupplierCategroy_Add_Click(object sender, EventArgs e)
        {
            //Supplier Categroy Data Add
            FrmSupplierCate_Add Categroy = new FrmSupplierCate_Add(_systemConstants);
            if (Categroy.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplierCategroy();
            }
        }

        /// <summary>
        /// Passes the selected category's DataRow to the dialog; this depends on
        /// dgv_SupplierCategroy_Click having enabled the button.
        /// </summary>
        private void btnSupplierCategroy_Edit_Click(object sender, EventArgs e)
        {
            //Supplier Categroy Data Edit
            FrmSupplierCate_Add Categroy = new FrmSupplierCate_Add(_systemConstants,
                            (DataRow)dgv_SupplierCategroy.CurrentRow.Tag);
            if (Categroy.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplierCategroy();
            }
        }

        private void btnCity_Add_Click(object sender, EventArgs e)
        {

        }

        private void btnCity_Edit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the supplier dialog and reloads the supplier grid, the same steps as the supplier
        /// Add handler.
        /// </summary>
        private void btnProvince_Add_Click(object sender, EventArgs e)
        {
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Repeats the supplier Edit handler, including its reliance on a tagged current row in
        /// dgv_Supplier.
        /// </summary>
        private void btnProvince_Edit_Click(object sender, EventArgs e)
        {
            //Supplier data Edit
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants,
                            (DataRow)dgv_Supplier.CurrentRow.Tag);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Uses the same steps as the supplier Add handler.
        /// </summary>
        private void btnNation_Add_Click(object sender, EventArgs e)
        {
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Uses the same steps as the supplier Edit handler.
        /// </summary>
        private void btnNation_Edit_Click(object sender, EventArgs e)
        {
            //Supplier data Edit
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants,
                            (DataRow)dgv_Supplier.CurrentRow.Tag);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Uses the same steps as the supplier Add handler.
        /// </summary>
        private void btnContinent_Add_Click(object sender, EventArgs e)
        {
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        /// <summary>
        /// Uses the same steps as the supplier Edit handler.
        /// </summary>
        private void btnContinent_Edit_Click(object sender, EventArgs e)
        {
            //Supplier data Edit
            FrmSupplier_Add Supplier = new FrmSupplier_Add(_systemConstants,
                            (DataRow)dgv_Supplier.CurrentRow.Tag);
            if (Supplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InitSupplier();
            }
        }

        private void tabSupplierData_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the continent code dialog modally and keeps it off the taskbar; its result is
        /// ignored and no grid is reloaded.
        /// </summary>
        private void btnContinent_Click(object sender, EventArgs e)
        {
            EntryCodeContinent c = new EntryCodeContinent(_systemConstants);
            c.ShowInTaskbar = false;
            c.ShowDialog();
        }

        /// <summary>
        /// Opens the nation code dialog the same way; nothing on this form is refreshed afterwards.
        /// </summary>
        private void btnNation_Click(object sender, EventArgs e)
        {
            EntryCodeNation c = new EntryCodeNation(_systemConstants);
            c.ShowInTaskbar = false;
            c.ShowDialog();

        }

        /// <summary>
        /// Opens the province code dialog the same way; nothing on this form is refreshed
        /// afterwards.
        /// </summary>
        private void btnProvince_Click(object sender, EventArgs e)
        {
            EntryCodeProvince c = new EntryCodeProvince(_systemConstants);
            c.ShowInTaskbar = false;
            c.ShowDialog();
        }

        /// <summary>
        /// Opens the city code dialog the same way; nothing on this form is refreshed afterwards.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            EntryCodeCity c = new EntryCodeCity(_systemConstants);
            c.ShowInTaskbar = false;
            c.ShowDialog();
        }
    }
}
