namespace BELVANIA.Forms
{
    partial class mcSubFormTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormTable));
            this.gpCompany = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPayProductName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tAddress2 = new System.Windows.Forms.TextBox();
            this.btnDeleteLogo = new System.Windows.Forms.Button();
            this.txtStorePassword = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnSelectLogo = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblCompanyErrMsg = new System.Windows.Forms.Label();
            this.txtStoreCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtStoreName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtProvinceState = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gpTables = new System.Windows.Forms.GroupBox();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.dgvTableID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTableCostCentre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTableMinCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNumberOfPeople = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTableProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrinter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNonPrintList = new System.Windows.Forms.Button();
            this.btnProduct = new System.Windows.Forms.Button();
            this.btnEditTable = new System.Windows.Forms.Button();
            this.btnAddTable = new System.Windows.Forms.Button();
            this.gpPrinters = new System.Windows.Forms.GroupBox();
            this.dgvPrinters = new System.Windows.Forms.DataGridView();
            this.ColumnPrinterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMoveTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOther = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddPrinter = new System.Windows.Forms.Button();
            this.btnEditPrinter = new System.Windows.Forms.Button();
            this.btnDeletePrinter = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpOpenDate = new System.Windows.Forms.DateTimePicker();
            this.tWifiPass = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tWifiName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.gpCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gpTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.gpPrinters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrinters)).BeginInit();
            this.SuspendLayout();
            // 
            // gpCompany
            // 
            this.gpCompany.Controls.Add(this.tWifiPass);
            this.gpCompany.Controls.Add(this.label15);
            this.gpCompany.Controls.Add(this.tWifiName);
            this.gpCompany.Controls.Add(this.label16);
            this.gpCompany.Controls.Add(this.label14);
            this.gpCompany.Controls.Add(this.txtPayProductName);
            this.gpCompany.Controls.Add(this.label13);
            this.gpCompany.Controls.Add(this.tAddress2);
            this.gpCompany.Controls.Add(this.btnDeleteLogo);
            this.gpCompany.Controls.Add(this.txtStorePassword);
            this.gpCompany.Controls.Add(this.label12);
            this.gpCompany.Controls.Add(this.btnSelectLogo);
            this.gpCompany.Controls.Add(this.pbLogo);
            this.gpCompany.Controls.Add(this.btnSave);
            this.gpCompany.Controls.Add(this.btnEdit);
            this.gpCompany.Controls.Add(this.dtpOpenDate);
            this.gpCompany.Controls.Add(this.label4);
            this.gpCompany.Controls.Add(this.lblCompanyErrMsg);
            this.gpCompany.Controls.Add(this.txtStoreCode);
            this.gpCompany.Controls.Add(this.label3);
            this.gpCompany.Controls.Add(this.txtStoreName);
            this.gpCompany.Controls.Add(this.label11);
            this.gpCompany.Controls.Add(this.label2);
            this.gpCompany.Controls.Add(this.txtCompanyName);
            this.gpCompany.Controls.Add(this.label1);
            this.gpCompany.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.gpCompany, "gpCompany");
            this.gpCompany.Name = "gpCompany";
            this.gpCompany.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtPayProductName
            // 
            resources.ApplyResources(this.txtPayProductName, "txtPayProductName");
            this.txtPayProductName.Name = "txtPayProductName";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tAddress2
            // 
            resources.ApplyResources(this.tAddress2, "tAddress2");
            this.tAddress2.Name = "tAddress2";
            // 
            // btnDeleteLogo
            // 
            resources.ApplyResources(this.btnDeleteLogo, "btnDeleteLogo");
            this.btnDeleteLogo.Name = "btnDeleteLogo";
            this.btnDeleteLogo.UseVisualStyleBackColor = true;
            this.btnDeleteLogo.Click += new System.EventHandler(this.btnDeleteLogo_Click);
            // 
            // txtStorePassword
            // 
            resources.ApplyResources(this.txtStorePassword, "txtStorePassword");
            this.txtStorePassword.Name = "txtStorePassword";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // btnSelectLogo
            // 
            resources.ApplyResources(this.btnSelectLogo, "btnSelectLogo");
            this.btnSelectLogo.Name = "btnSelectLogo";
            this.btnSelectLogo.UseVisualStyleBackColor = true;
            this.btnSelectLogo.Click += new System.EventHandler(this.btnSelectLogo_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblCompanyErrMsg
            // 
            resources.ApplyResources(this.lblCompanyErrMsg, "lblCompanyErrMsg");
            this.lblCompanyErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblCompanyErrMsg.Name = "lblCompanyErrMsg";
            // 
            // txtStoreCode
            // 
            resources.ApplyResources(this.txtStoreCode, "txtStoreCode");
            this.txtStoreCode.Name = "txtStoreCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtStoreName
            // 
            resources.ApplyResources(this.txtStoreName, "txtStoreName");
            this.txtStoreName.Name = "txtStoreName";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtCompanyName
            // 
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Name = "txtCompanyName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtProvinceState);
            this.groupBox1.Controls.Add(this.txtPostalCode);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtCountry);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtProvinceState
            // 
            resources.ApplyResources(this.txtProvinceState, "txtProvinceState");
            this.txtProvinceState.Name = "txtProvinceState";
            // 
            // txtPostalCode
            // 
            resources.ApplyResources(this.txtPostalCode, "txtPostalCode");
            this.txtPostalCode.Name = "txtPostalCode";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtCountry
            // 
            resources.ApplyResources(this.txtCountry, "txtCountry");
            this.txtCountry.Name = "txtCountry";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtAddress
            // 
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.Name = "txtAddress";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // gpTables
            // 
            resources.ApplyResources(this.gpTables, "gpTables");
            this.gpTables.Controls.Add(this.dgvTables);
            this.gpTables.Controls.Add(this.btnNonPrintList);
            this.gpTables.Controls.Add(this.btnProduct);
            this.gpTables.Controls.Add(this.btnEditTable);
            this.gpTables.Controls.Add(this.btnAddTable);
            this.gpTables.Name = "gpTables";
            this.gpTables.TabStop = false;
            // 
            // dgvTables
            // 
            this.dgvTables.AllowUserToAddRows = false;
            this.dgvTables.AllowUserToDeleteRows = false;
            this.dgvTables.AllowUserToResizeRows = false;
            this.dgvTables.BackgroundColor = System.Drawing.Color.White;
            this.dgvTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvTableID,
            this.dgvTableName,
            this.dgvTableCostCentre,
            this.dgvTableMinCharge,
            this.ColumnNumberOfPeople,
            this.dgvTableProduct,
            this.ColumnPrinter});
            resources.ApplyResources(this.dgvTables, "dgvTables");
            this.dgvTables.MultiSelect = false;
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.RowHeadersVisible = false;
            this.dgvTables.Click += new System.EventHandler(this.lvwTables_SelectedIndexChanged);
            this.dgvTables.DoubleClick += new System.EventHandler(this.lvwTables_DoubleClick);
            // 
            // dgvTableID
            // 
            resources.ApplyResources(this.dgvTableID, "dgvTableID");
            this.dgvTableID.Name = "dgvTableID";
            this.dgvTableID.ReadOnly = true;
            // 
            // dgvTableName
            // 
            resources.ApplyResources(this.dgvTableName, "dgvTableName");
            this.dgvTableName.Name = "dgvTableName";
            this.dgvTableName.ReadOnly = true;
            // 
            // dgvTableCostCentre
            // 
            resources.ApplyResources(this.dgvTableCostCentre, "dgvTableCostCentre");
            this.dgvTableCostCentre.Name = "dgvTableCostCentre";
            this.dgvTableCostCentre.ReadOnly = true;
            // 
            // dgvTableMinCharge
            // 
            resources.ApplyResources(this.dgvTableMinCharge, "dgvTableMinCharge");
            this.dgvTableMinCharge.Name = "dgvTableMinCharge";
            this.dgvTableMinCharge.ReadOnly = true;
            // 
            // ColumnNumberOfPeople
            // 
            resources.ApplyResources(this.ColumnNumberOfPeople, "ColumnNumberOfPeople");
            this.ColumnNumberOfPeople.Name = "ColumnNumberOfPeople";
            this.ColumnNumberOfPeople.ReadOnly = true;
            // 
            // dgvTableProduct
            // 
            this.dgvTableProduct.FillWeight = 80F;
            resources.ApplyResources(this.dgvTableProduct, "dgvTableProduct");
            this.dgvTableProduct.Name = "dgvTableProduct";
            this.dgvTableProduct.ReadOnly = true;
            // 
            // ColumnPrinter
            // 
            this.ColumnPrinter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnPrinter, "ColumnPrinter");
            this.ColumnPrinter.Name = "ColumnPrinter";
            this.ColumnPrinter.ReadOnly = true;
            // 
            // btnNonPrintList
            // 
            resources.ApplyResources(this.btnNonPrintList, "btnNonPrintList");
            this.btnNonPrintList.Name = "btnNonPrintList";
            this.btnNonPrintList.UseVisualStyleBackColor = true;
            this.btnNonPrintList.Click += new System.EventHandler(this.btnNonPrintList_Click);
            // 
            // btnProduct
            // 
            resources.ApplyResources(this.btnProduct, "btnProduct");
            this.btnProduct.Name = "btnProduct";
            this.btnProduct.UseVisualStyleBackColor = true;
            this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
            // 
            // btnEditTable
            // 
            resources.ApplyResources(this.btnEditTable, "btnEditTable");
            this.btnEditTable.Name = "btnEditTable";
            this.btnEditTable.UseVisualStyleBackColor = true;
            this.btnEditTable.Click += new System.EventHandler(this.btnEditTable_Click);
            // 
            // btnAddTable
            // 
            resources.ApplyResources(this.btnAddTable, "btnAddTable");
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // gpPrinters
            // 
            resources.ApplyResources(this.gpPrinters, "gpPrinters");
            this.gpPrinters.Controls.Add(this.dgvPrinters);
            this.gpPrinters.Controls.Add(this.btnAddPrinter);
            this.gpPrinters.Controls.Add(this.btnEditPrinter);
            this.gpPrinters.Controls.Add(this.btnDeletePrinter);
            this.gpPrinters.Name = "gpPrinters";
            this.gpPrinters.TabStop = false;
            // 
            // dgvPrinters
            // 
            this.dgvPrinters.AllowUserToAddRows = false;
            this.dgvPrinters.AllowUserToDeleteRows = false;
            this.dgvPrinters.AllowUserToResizeRows = false;
            this.dgvPrinters.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrinters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrinters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPrinterName,
            this.ColumnType,
            this.ColumnMode,
            this.ColumnMoveTable,
            this.ColumnSize,
            this.ColumnOther});
            resources.ApplyResources(this.dgvPrinters, "dgvPrinters");
            this.dgvPrinters.MultiSelect = false;
            this.dgvPrinters.Name = "dgvPrinters";
            this.dgvPrinters.RowHeadersVisible = false;
            this.dgvPrinters.Click += new System.EventHandler(this.lvwPrinters_SelectedIndexChanged);
            this.dgvPrinters.DoubleClick += new System.EventHandler(this.lvwPrinters_DoubleClick);
            // 
            // ColumnPrinterName
            // 
            resources.ApplyResources(this.ColumnPrinterName, "ColumnPrinterName");
            this.ColumnPrinterName.Name = "ColumnPrinterName";
            this.ColumnPrinterName.ReadOnly = true;
            // 
            // ColumnType
            // 
            resources.ApplyResources(this.ColumnType, "ColumnType");
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            // 
            // ColumnMode
            // 
            resources.ApplyResources(this.ColumnMode, "ColumnMode");
            this.ColumnMode.Name = "ColumnMode";
            this.ColumnMode.ReadOnly = true;
            // 
            // ColumnMoveTable
            // 
            resources.ApplyResources(this.ColumnMoveTable, "ColumnMoveTable");
            this.ColumnMoveTable.Name = "ColumnMoveTable";
            this.ColumnMoveTable.ReadOnly = true;
            // 
            // ColumnSize
            // 
            resources.ApplyResources(this.ColumnSize, "ColumnSize");
            this.ColumnSize.Name = "ColumnSize";
            this.ColumnSize.ReadOnly = true;
            // 
            // ColumnOther
            // 
            this.ColumnOther.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnOther, "ColumnOther");
            this.ColumnOther.Name = "ColumnOther";
            this.ColumnOther.ReadOnly = true;
            // 
            // btnAddPrinter
            // 
            resources.ApplyResources(this.btnAddPrinter, "btnAddPrinter");
            this.btnAddPrinter.Name = "btnAddPrinter";
            this.btnAddPrinter.UseVisualStyleBackColor = true;
            this.btnAddPrinter.Click += new System.EventHandler(this.btnAddPrinter_Click);
            // 
            // btnEditPrinter
            // 
            resources.ApplyResources(this.btnEditPrinter, "btnEditPrinter");
            this.btnEditPrinter.Name = "btnEditPrinter";
            this.btnEditPrinter.UseVisualStyleBackColor = true;
            this.btnEditPrinter.Click += new System.EventHandler(this.btnEditPrinter_Click);
            // 
            // btnDeletePrinter
            // 
            resources.ApplyResources(this.btnDeletePrinter, "btnDeletePrinter");
            this.btnDeletePrinter.Name = "btnDeletePrinter";
            this.btnDeletePrinter.UseVisualStyleBackColor = true;
            this.btnDeletePrinter.Click += new System.EventHandler(this.btnDeletePrinter_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dtpOpenDate
            // 
            resources.ApplyResources(this.dtpOpenDate, "dtpOpenDate");
            this.dtpOpenDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOpenDate.Name = "dtpOpenDate";
            // 
            // tWifiPass
            // 
            resources.ApplyResources(this.tWifiPass, "tWifiPass");
            this.tWifiPass.Name = "tWifiPass";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // tWifiName
            // 
            resources.ApplyResources(this.tWifiName, "tWifiName");
            this.tWifiName.Name = "tWifiName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // mcSubFormTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpPrinters);
            this.Controls.Add(this.gpTables);
            this.Controls.Add(this.gpCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormTable";
            this.Load += new System.EventHandler(this.mcSubFormTable_Load);
            this.gpCompany.ResumeLayout(false);
            this.gpCompany.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.gpPrinters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrinters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpCompany;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStoreName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtStoreCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtProvinceState;
        private System.Windows.Forms.Label lblCompanyErrMsg;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtPostalCode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnEditTable;
        private System.Windows.Forms.Button btnAddTable;
        private System.Windows.Forms.GroupBox gpPrinters;
        private System.Windows.Forms.GroupBox gpTables;
        private System.Windows.Forms.Button btnAddPrinter;
        private System.Windows.Forms.Button btnEditPrinter;
        private System.Windows.Forms.Button btnDeletePrinter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSelectLogo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtStorePassword;
        private System.Windows.Forms.Button btnDeleteLogo;
        private System.Windows.Forms.Button btnProduct;
        private System.Windows.Forms.Button btnNonPrintList;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tAddress2;
        private System.Windows.Forms.DataGridView dgvTables;
        private System.Windows.Forms.DataGridView dgvPrinters;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrinterName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMoveTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOther;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTableID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTableCostCentre;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTableMinCharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumberOfPeople;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTableProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrinter;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtPayProductName;
        private System.Windows.Forms.DateTimePicker dtpOpenDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tWifiPass;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tWifiName;
        private System.Windows.Forms.Label label16;
    }
}
