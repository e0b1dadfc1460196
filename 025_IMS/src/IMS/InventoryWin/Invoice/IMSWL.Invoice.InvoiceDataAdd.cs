/*
 * A Windows Forms dialog for entering a supplier invoice and its line items, either as a new
 * invoice or in edit mode, where an existing invoice's header and detail rows are loaded into the
 * form. Line items come either from a category's material list, one click per item, or from a
 * chosen purchase order, which fills the grid with that order's lines; the FlagInvPODisabled
 * setting turns the purchase-order path off. Each detail grid row's Tag holds the
 * TableInvoiceDetail it shows, and the cell handlers write edits back into that object. Saving
 * writes the header first, then every detail row, and posts an inventory transaction for each
 * change in quantity, using the originally loaded quantities in Qty to compute the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IMS.InventoryWin.Invoice
{
    public class InvoiceDataAdd : Form
    {
        /// <summary>
        /// Replaced by the instance passed to either constructor, so this default only exists until
        /// construction finishes.
        /// </summary>
        private Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        private Panel panelEditInvoice;
        private Panel panelSaveQuitButton;
        private Button buttonInvoiceSave;
        private Button buttonSelectRemove;
        private GroupBox groupBoxDataGridInventory;
        private DataGridView dataGridViewInvoiceDetail;
        private GroupBox groupBoxInvoiceInventoryCategory;
        private ComboBox comboBoxCategory;
        private TextBox textBoxTotalAmount;
        private Label labelTotalAmount;
        private ComboBox comboBoxInvoiceSupplier;
        private Label labelVendor;
        private TextBox textBoxDescription;
        private TextBox textBoxDeductTax;
        private TextBox textBoxNetAmount;
        private DateTimePicker dateTimePickerPaidDate;
        private DateTimePicker dateTimePickerReceiveDate;
        private DateTimePicker dateTimePickerInvoiceDate;
        private TextBox textBoxInvoiceNumber;
        private Label labelDescription;
        private Label labelDeductTax;
        private Label labelNetAmount;
        private Label labelPaidDate;
        private Panel panelPaidStatusQuo;
        private RadioButton radioButtonNo;
        private RadioButton radioButtonYes;
        private Label labelPaidStatusQuo;
        private Label labelReceiveDate;
        private Label labelInvoiceDate;
        private Label labelInvoiceNumber;
        private TextBox textBoxNonDeductTax;
        private Label labelNonDeductTax;
        private ErrorProvider errorProvider;
        private Panel panelInvoice;
        private DataGridView dgv_MaterialList;
        private Label lblError;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private ComboBox cmbPurchaseOrder;
        private Label lblPurchaseOrder;
        private DataGridViewTextBoxColumn MaterialDataID;
        private DataGridViewTextBoxColumn MaterialEnglishName;
        private DataGridViewTextBoxColumn UnitEnglishName;
        private DataGridViewTextBoxColumn ColumnQtyReceived;
        private DataGridViewTextBoxColumn MaterialQuantity;
        private DataGridViewTextBoxColumn MaterialAmount;
        private DataGridViewTextBoxColumn UnitID;
        private DataGridViewTextBoxColumn ColumnUnitType;
        private IContainer components = null;
        /// <summary>
        /// Floating unit picker that is laid over the Unit cell (column 2) when it is clicked; it
        /// is added to the detail grid's Controls in the Load handler, so its position is in grid
        /// coordinates.
        /// </summary>
        private ComboBox cmb_Section=new ComboBox();

        /// <summary>
        /// In add mode this stays a fresh entity, and saving takes the insert branch whenever its
        /// InvoiceID is below 1; after a successful save it is replaced by the saved header.
        /// </summary>
        private IMS.InventoryEntity.TableInvoice _CurrentInvoice =
            new InventoryEntity.TableInvoice();
        /// <summary>
        /// Details as loaded from storage in edit mode; at save time, any entry whose
        /// InvoiceDetailID no longer appears in the grid is deleted and its quantity reversed.
        /// </summary>
        private List<IMS.InventoryEntity.TableInvoiceDetail> _CurrentInvoiceDetails =
            new List<IMS.InventoryEntity.TableInvoiceDetail>();
        /// <summary>
        /// Maps each loaded InvoiceDetailID to the quantity it had when loaded, so saving can post
        /// only the change; for example, a row loaded at 10 and edited to 14 posts +4. Add throws
        /// if two loaded details share an ID.
        /// </summary>
        private Dictionary<int, Decimal> Qty = new Dictionary<int, Decimal>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The detail grid's column order is what the handlers index by number: 0
        /// material ID, 1 name, 2 unit name, 3 quantity received, 4 quantity, 5 amount, 6 unit ID,
        /// 7 unit type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.panelInvoice = new Panel();
            this.lblError = new Label();
            this.groupBoxDataGridInventory = new GroupBox();
            this.dataGridViewInvoiceDetail = new DataGridView();
            this.MaterialDataID = new DataGridViewTextBoxColumn();
            this.MaterialEnglishName = new DataGridViewTextBoxColumn();
            this.UnitEnglishName = new DataGridViewTextBoxColumn();
            this.ColumnQtyReceived = new DataGridViewTextBoxColumn();
            this.MaterialQuantity = new DataGridViewTextBoxColumn();
            this.MaterialAmount = new DataGridViewTextBoxColumn();
            this.UnitID = new DataGridViewTextBoxColumn();
            this.ColumnUnitType = new DataGridViewTextBoxColumn();
            this.groupBoxInvoiceInventoryCategory = new GroupBox();
            this.comboBoxCategory = new ComboBox();
            this.dgv_MaterialList = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.panelSaveQuitButton = new Panel();
            this.buttonInvoiceSave = new Button();
            this.buttonSelectRemove = new Button();
            this.panelEditInvoice = new Panel();
            this.cmbPurchaseOrder = new ComboBox();
            this.lblPurchaseOrder = new Label();
            this.textBoxTotalAmount = new TextBox();
            this.labelTotalAmount = new Label();
            this.comboBoxInvoiceSupplier = new ComboBox();
            this.labelVendor = new Label();
            this.textBoxDescription = new TextBox();
            this.textBoxDeductTax = new TextBox();
            this.textBoxNetAmount = new TextBox();
            this.dateTimePickerPaidDate = new DateTimePicker();
            this.dateTimePickerReceiveDate = new DateTimePicker();
            this.dateTimePickerInvoiceDate = new DateTimePicker();
            this.textBoxInvoiceNumber = new TextBox();
            this.labelDescription = new Label();
            this.labelDeductTax = new Label();
            this.labelNetAmount = new Label();
            this.labelPaidDate = new Label();
            this.panelPaidStatusQuo = new Panel();
            this.radioButtonNo = new RadioButton();
            this.radioButtonYes = new RadioButton();
            this.labelPaidStatusQuo = new Label();
            this.labelReceiveDate = new Label();
            this.labelInvoiceDate = new Label();
            this.labelInvoiceNumber = new Label();
            this.textBoxNonDeductTax = new TextBox();
            this.labelNonDeductTax = new Label();
            this.errorProvider = new ErrorProvider(this.components);
            this.panelInvoice.SuspendLayout();
            this.groupBoxDataGridInventory.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewInvoiceDetail)).BeginInit();
            this.groupBoxInvoiceInventoryCategory.SuspendLayout();
            ((ISupportInitialize)(this.dgv_MaterialList)).BeginInit();
            this.panelSaveQuitButton.SuspendLayout();
            this.panelEditInvoice.SuspendLayout();
            this.panelPaidStatusQuo.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInvoice
            // 
            this.panelInvoice.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.panelInvoice.Controls.Add(this.lblError);
            this.panelInvoice.Controls.Add(this.groupBoxDataGridInventory);
            this.panelInvoice.Controls.Add(this.groupBoxInvoiceInventoryCategory);
            this.panelInvoice.Controls.Add(this.panelSaveQuitButton);
            this.panelInvoice.Controls.Add(this.panelEditInvoice);
            this.panelInvoice.Location = new Point(12, 12);
            this.panelInvoice.Name = "panelInvoice";
            this.panelInvoice.Size = new Size(926, 490);
            this.panelInvoice.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(6, 454);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(648, 23);
            this.lblError.TabIndex = 18;
            this.lblError.Text = "Errors";
            this.lblError.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBoxDataGridInventory
            // 
            this.groupBoxDataGridInventory.Controls.Add(this.dataGridViewInvoiceDetail);
            this.groupBoxDataGridInventory.Location = new Point(221, 176);
            this.groupBoxDataGridInventory.Name = "groupBoxDataGridInventory";
            this.groupBoxDataGridInventory.Size = new Size(698, 263);
            this.groupBoxDataGridInventory.TabIndex = 8;
            this.groupBoxDataGridInventory.TabStop = false;
            this.groupBoxDataGridInventory.Text = "Inventory";
            // 
            // dataGridViewInvoiceDetail
            // 
            this.dataGridViewInvoiceDetail.AllowUserToAddRows = false;
            this.dataGridViewInvoiceDetail.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.OldLace;
            this.dataGridViewInvoiceDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewInvoiceDetail.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dataGridViewInvoiceDetail.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.Gainsboro;
            dataGridViewCellStyle2.Font = new Font("Times New Roman", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewInvoiceDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewInvoiceDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInvoiceDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.MaterialDataID,
            this.MaterialEnglishName,
            this.UnitEnglishName,
            this.ColumnQtyReceived,
            this.MaterialQuantity,
            this.MaterialAmount,
            this.UnitID,
            this.ColumnUnitType});
            this.dataGridViewInvoiceDetail.Location = new Point(7, 16);
            this.dataGridViewInvoiceDetail.Name = "dataGridViewInvoiceDetail";
            this.dataGridViewInvoiceDetail.RowHeadersVisible = false;
            this.dataGridViewInvoiceDetail.RowTemplate.Height = 24;
            this.dataGridViewInvoiceDetail.Size = new Size(685, 240);
            this.dataGridViewInvoiceDetail.TabIndex = 18;
            // 
            // MaterialDataID
            // 
            this.MaterialDataID.HeaderText = "Material ID";
            this.MaterialDataID.Name = "MaterialDataID";
            this.MaterialDataID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.MaterialDataID.Visible = false;
            // 
            // MaterialEnglishName
            // 
            this.MaterialEnglishName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.MaterialEnglishName.DefaultCellStyle = dataGridViewCellStyle3;
            this.MaterialEnglishName.HeaderText = "Inventory Name";
            this.MaterialEnglishName.Name = "MaterialEnglishName";
            this.MaterialEnglishName.ReadOnly = true;
            this.MaterialEnglishName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitEnglishName
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.UnitEnglishName.DefaultCellStyle = dataGridViewCellStyle4;
            this.UnitEnglishName.HeaderText = "Unit";
            this.UnitEnglishName.Name = "UnitEnglishName";
            this.UnitEnglishName.ReadOnly = true;
            this.UnitEnglishName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnQtyReceived
            // 
            this.ColumnQtyReceived.HeaderText = "Qty Received";
            this.ColumnQtyReceived.Name = "ColumnQtyReceived";
            this.ColumnQtyReceived.ReadOnly = true;
            this.ColumnQtyReceived.Width = 120;
            // 
            // MaterialQuantity
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N4";
            dataGridViewCellStyle5.NullValue = null;
            this.MaterialQuantity.DefaultCellStyle = dataGridViewCellStyle5;
            this.MaterialQuantity.HeaderText = "Quantity";
            this.MaterialQuantity.Name = "MaterialQuantity";
            this.MaterialQuantity.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MaterialAmount
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.MaterialAmount.DefaultCellStyle = dataGridViewCellStyle6;
            this.MaterialAmount.HeaderText = "Amount";
            this.MaterialAmount.MaxInputLength = 8;
            this.MaterialAmount.Name = "MaterialAmount";
            this.MaterialAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitID
            // 
            this.UnitID.HeaderText = "UnitID";
            this.UnitID.Name = "UnitID";
            this.UnitID.ReadOnly = true;
            this.UnitID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.UnitID.Visible = false;
            // 
            // ColumnUnitType
            // 
            this.ColumnUnitType.HeaderText = "UnitType";
            this.ColumnUnitType.Name = "ColumnUnitType";
            this.ColumnUnitType.ReadOnly = true;
            this.ColumnUnitType.Visible = false;
            // 
            // groupBoxInvoiceInventoryCategory
            // 
            this.groupBoxInvoiceInventoryCategory.Controls.Add(this.comboBoxCategory);
            this.groupBoxInvoiceInventoryCategory.Controls.Add(this.dgv_MaterialList);
            this.groupBoxInvoiceInventoryCategory.Location = new Point(2, 175);
            this.groupBoxInvoiceInventoryCategory.Name = "groupBoxInvoiceInventoryCategory";
            this.groupBoxInvoiceInventoryCategory.Size = new Size(210, 264);
            this.groupBoxInvoiceInventoryCategory.TabIndex = 7;
            this.groupBoxInvoiceInventoryCategory.TabStop = false;
            this.groupBoxInvoiceInventoryCategory.Text = "Inventory Category";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.comboBoxCategory.BackColor = SystemColors.Window;
            this.comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new Point(7, 18);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new Size(197, 20);
            this.comboBoxCategory.TabIndex = 12;
            // 
            // dgv_MaterialList
            // 
            this.dgv_MaterialList.AllowUserToAddRows = false;
            this.dgv_MaterialList.AllowUserToDeleteRows = false;
            this.dgv_MaterialList.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = Color.OldLace;
            this.dgv_MaterialList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgv_MaterialList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dgv_MaterialList.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.Gainsboro;
            dataGridViewCellStyle8.Font = new Font("Times New Roman", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.dgv_MaterialList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgv_MaterialList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_MaterialList.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            this.dgv_MaterialList.Location = new Point(6, 46);
            this.dgv_MaterialList.Name = "dgv_MaterialList";
            this.dgv_MaterialList.RowHeadersVisible = false;
            this.dgv_MaterialList.RowTemplate.Height = 24;
            this.dgv_MaterialList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_MaterialList.Size = new Size(198, 211);
            this.dgv_MaterialList.TabIndex = 17;
            this.dgv_MaterialList.CellContentClick += new DataGridViewCellEventHandler(this.dgv_MaterialList_CellContentClick);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn2.HeaderText = "Material name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // panelSaveQuitButton
            // 
            this.panelSaveQuitButton.Controls.Add(this.buttonInvoiceSave);
            this.panelSaveQuitButton.Controls.Add(this.buttonSelectRemove);
            this.panelSaveQuitButton.Location = new Point(717, 444);
            this.panelSaveQuitButton.Name = "panelSaveQuitButton";
            this.panelSaveQuitButton.Size = new Size(199, 43);
            this.panelSaveQuitButton.TabIndex = 6;
            // 
            // buttonInvoiceSave
            // 
            this.buttonInvoiceSave.Font = new Font("Times New Roman", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonInvoiceSave.Location = new Point(15, 5);
            this.buttonInvoiceSave.Name = "buttonInvoiceSave";
            this.buttonInvoiceSave.Size = new Size(85, 35);
            this.buttonInvoiceSave.TabIndex = 20;
            this.buttonInvoiceSave.Text = "&Save";
            this.buttonInvoiceSave.Click += new EventHandler(this.buttonInvoiceSave_Click);
            // 
            // buttonSelectRemove
            // 
            this.buttonSelectRemove.Font = new Font("Times New Roman", 9F, FontStyle.Bold);
            this.buttonSelectRemove.Location = new Point(110, 5);
            this.buttonSelectRemove.Name = "buttonSelectRemove";
            this.buttonSelectRemove.Size = new Size(85, 35);
            this.buttonSelectRemove.TabIndex = 21;
            this.buttonSelectRemove.Text = "Del";
            this.buttonSelectRemove.UseVisualStyleBackColor = true;
            this.buttonSelectRemove.Click += new EventHandler(this.buttonSelectRemove_Click);
            // 
            // panelEditInvoice
            // 
            this.panelEditInvoice.Controls.Add(this.cmbPurchaseOrder);
            this.panelEditInvoice.Controls.Add(this.lblPurchaseOrder);
            this.panelEditInvoice.Controls.Add(this.textBoxTotalAmount);
            this.panelEditInvoice.Controls.Add(this.labelTotalAmount);
            this.panelEditInvoice.Controls.Add(this.comboBoxInvoiceSupplier);
            this.panelEditInvoice.Controls.Add(this.labelVendor);
            this.panelEditInvoice.Controls.Add(this.textBoxDescription);
            this.panelEditInvoice.Controls.Add(this.textBoxDeductTax);
            this.panelEditInvoice.Controls.Add(this.textBoxNetAmount);
            this.panelEditInvoice.Controls.Add(this.dateTimePickerPaidDate);
            this.panelEditInvoice.Controls.Add(this.dateTimePickerReceiveDate);
            this.panelEditInvoice.Controls.Add(this.dateTimePickerInvoiceDate);
            this.panelEditInvoice.Controls.Add(this.textBoxInvoiceNumber);
            this.panelEditInvoice.Controls.Add(this.labelDescription);
            this.panelEditInvoice.Controls.Add(this.labelDeductTax);
            this.panelEditInvoice.Controls.Add(this.labelNetAmount);
            this.panelEditInvoice.Controls.Add(this.labelPaidDate);
            this.panelEditInvoice.Controls.Add(this.panelPaidStatusQuo);
            this.panelEditInvoice.Controls.Add(this.labelPaidStatusQuo);
            this.panelEditInvoice.Controls.Add(this.labelReceiveDate);
            this.panelEditInvoice.Controls.Add(this.labelInvoiceDate);
            this.panelEditInvoice.Controls.Add(this.labelInvoiceNumber);
            this.panelEditInvoice.Controls.Add(this.textBoxNonDeductTax);
            this.panelEditInvoice.Controls.Add(this.labelNonDeductTax);
            this.panelEditInvoice.Location = new Point(8, 9);
            this.panelEditInvoice.Name = "panelEditInvoice";
            this.panelEditInvoice.Size = new Size(911, 159);
            this.panelEditInvoice.TabIndex = 0;
            // 
            // cmbPurchaseOrder
            // 
            this.cmbPurchaseOrder.BackColor = SystemColors.Window;
            this.cmbPurchaseOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPurchaseOrder.FormattingEnabled = true;
            this.cmbPurchaseOrder.Location = new Point(686, 11);
            this.cmbPurchaseOrder.Name = "cmbPurchaseOrder";
            this.cmbPurchaseOrder.Size = new Size(186, 20);
            this.cmbPurchaseOrder.TabIndex = 21;
            // 
            // lblPurchaseOrder
            // 
            this.lblPurchaseOrder.Location = new Point(563, 13);
            this.lblPurchaseOrder.Name = "lblPurchaseOrder";
            this.lblPurchaseOrder.Size = new Size(117, 19);
            this.lblPurchaseOrder.TabIndex = 22;
            this.lblPurchaseOrder.Text = "Purchase Order:";
            this.lblPurchaseOrder.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxTotalAmount
            // 
            this.textBoxTotalAmount.BackColor = SystemColors.Control;
            this.textBoxTotalAmount.Enabled = false;
            this.textBoxTotalAmount.Location = new Point(398, 69);
            this.textBoxTotalAmount.MaxLength = 9;
            this.textBoxTotalAmount.Name = "textBoxTotalAmount";
            this.textBoxTotalAmount.Size = new Size(161, 21);
            this.textBoxTotalAmount.TabIndex = 9;
            this.textBoxTotalAmount.TabStop = false;
            this.textBoxTotalAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // labelTotalAmount
            // 
            this.labelTotalAmount.Location = new Point(275, 69);
            this.labelTotalAmount.Name = "labelTotalAmount";
            this.labelTotalAmount.Size = new Size(114, 19);
            this.labelTotalAmount.TabIndex = 7;
            this.labelTotalAmount.Text = "Total Amount:";
            this.labelTotalAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxInvoiceSupplier
            // 
            this.comboBoxInvoiceSupplier.BackColor = SystemColors.Window;
            this.comboBoxInvoiceSupplier.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInvoiceSupplier.FormattingEnabled = true;
            this.comboBoxInvoiceSupplier.Location = new Point(399, 9);
            this.comboBoxInvoiceSupplier.Name = "comboBoxInvoiceSupplier";
            this.comboBoxInvoiceSupplier.Size = new Size(161, 20);
            this.comboBoxInvoiceSupplier.TabIndex = 2;
            // 
            // labelVendor
            // 
            this.labelVendor.Location = new Point(303, 9);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new Size(84, 19);
            this.labelVendor.TabIndex = 4;
            this.labelVendor.Text = "Supplier:";
            this.labelVendor.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.BackColor = SystemColors.Window;
            this.textBoxDescription.Location = new Point(146, 125);
            this.textBoxDescription.MaxLength = 450;
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Size(694, 27);
            this.textBoxDescription.TabIndex = 11;
            // 
            // textBoxDeductTax
            // 
            this.textBoxDeductTax.BackColor = SystemColors.Window;
            this.textBoxDeductTax.Location = new Point(687, 67);
            this.textBoxDeductTax.MaxLength = 7;
            this.textBoxDeductTax.Name = "textBoxDeductTax";
            this.textBoxDeductTax.Size = new Size(185, 21);
            this.textBoxDeductTax.TabIndex = 10;
            this.textBoxDeductTax.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxNetAmount
            // 
            this.textBoxNetAmount.BackColor = SystemColors.Window;
            this.textBoxNetAmount.Location = new Point(148, 68);
            this.textBoxNetAmount.MaxLength = 9;
            this.textBoxNetAmount.Name = "textBoxNetAmount";
            this.textBoxNetAmount.Size = new Size(114, 21);
            this.textBoxNetAmount.TabIndex = 8;
            this.textBoxNetAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // dateTimePickerPaidDate
            // 
            this.dateTimePickerPaidDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerPaidDate.Location = new Point(687, 37);
            this.dateTimePickerPaidDate.Name = "dateTimePickerPaidDate";
            this.dateTimePickerPaidDate.Size = new Size(185, 21);
            this.dateTimePickerPaidDate.TabIndex = 7;
            // 
            // dateTimePickerReceiveDate
            // 
            this.dateTimePickerReceiveDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerReceiveDate.Location = new Point(399, 37);
            this.dateTimePickerReceiveDate.Name = "dateTimePickerReceiveDate";
            this.dateTimePickerReceiveDate.Size = new Size(160, 21);
            this.dateTimePickerReceiveDate.TabIndex = 6;
            // 
            // dateTimePickerInvoiceDate
            // 
            this.dateTimePickerInvoiceDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerInvoiceDate.Location = new Point(146, 38);
            this.dateTimePickerInvoiceDate.Name = "dateTimePickerInvoiceDate";
            this.dateTimePickerInvoiceDate.Size = new Size(116, 21);
            this.dateTimePickerInvoiceDate.TabIndex = 5;
            // 
            // textBoxInvoiceNumber
            // 
            this.textBoxInvoiceNumber.BackColor = SystemColors.Window;
            this.textBoxInvoiceNumber.Location = new Point(146, 9);
            this.textBoxInvoiceNumber.MaxLength = 20;
            this.textBoxInvoiceNumber.Name = "textBoxInvoiceNumber";
            this.textBoxInvoiceNumber.Size = new Size(116, 21);
            this.textBoxInvoiceNumber.TabIndex = 1;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new Point(58, 125);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(79, 19);
            this.labelDescription.TabIndex = 3;
            this.labelDescription.Text = "Remark:";
            this.labelDescription.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDeductTax
            // 
            this.labelDeductTax.Location = new Point(602, 68);
            this.labelDeductTax.Name = "labelDeductTax";
            this.labelDeductTax.Size = new Size(79, 19);
            this.labelDeductTax.TabIndex = 6;
            this.labelDeductTax.Text = "HST:";
            this.labelDeductTax.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelNetAmount
            // 
            this.labelNetAmount.Location = new Point(48, 69);
            this.labelNetAmount.Name = "labelNetAmount";
            this.labelNetAmount.Size = new Size(89, 19);
            this.labelNetAmount.TabIndex = 5;
            this.labelNetAmount.Text = "Gross Amount:";
            this.labelNetAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelPaidDate
            // 
            this.labelPaidDate.Location = new Point(561, 37);
            this.labelPaidDate.Name = "labelPaidDate";
            this.labelPaidDate.Size = new Size(120, 19);
            this.labelPaidDate.TabIndex = 9;
            this.labelPaidDate.Text = "Payment Date:";
            this.labelPaidDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelPaidStatusQuo
            // 
            this.panelPaidStatusQuo.BackColor = SystemColors.Window;
            this.panelPaidStatusQuo.Controls.Add(this.radioButtonNo);
            this.panelPaidStatusQuo.Controls.Add(this.radioButtonYes);
            this.panelPaidStatusQuo.Location = new Point(148, 94);
            this.panelPaidStatusQuo.Name = "panelPaidStatusQuo";
            this.panelPaidStatusQuo.Size = new Size(114, 24);
            this.panelPaidStatusQuo.TabIndex = 18;
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Location = new Point(65, 4);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new Size(35, 16);
            this.radioButtonNo.TabIndex = 4;
            this.radioButtonNo.Text = "No";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            // 
            // radioButtonYes
            // 
            this.radioButtonYes.AutoSize = true;
            this.radioButtonYes.Checked = true;
            this.radioButtonYes.Location = new Point(3, 4);
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.Size = new Size(41, 16);
            this.radioButtonYes.TabIndex = 3;
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.Text = "Yes";
            this.radioButtonYes.UseVisualStyleBackColor = true;
            // 
            // labelPaidStatusQuo
            // 
            this.labelPaidStatusQuo.Location = new Point(58, 95);
            this.labelPaidStatusQuo.Name = "labelPaidStatusQuo";
            this.labelPaidStatusQuo.Size = new Size(79, 19);
            this.labelPaidStatusQuo.TabIndex = 8;
            this.labelPaidStatusQuo.Text = "Paid:";
            this.labelPaidStatusQuo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelReceiveDate
            // 
            this.labelReceiveDate.Location = new Point(270, 38);
            this.labelReceiveDate.Name = "labelReceiveDate";
            this.labelReceiveDate.Size = new Size(119, 19);
            this.labelReceiveDate.TabIndex = 2;
            this.labelReceiveDate.Text = "Receive Date:";
            this.labelReceiveDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelInvoiceDate
            // 
            this.labelInvoiceDate.Location = new Point(12, 39);
            this.labelInvoiceDate.Name = "labelInvoiceDate";
            this.labelInvoiceDate.Size = new Size(125, 19);
            this.labelInvoiceDate.TabIndex = 1;
            this.labelInvoiceDate.Text = "Invoice Date:";
            this.labelInvoiceDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelInvoiceNumber
            // 
            this.labelInvoiceNumber.Location = new Point(14, 10);
            this.labelInvoiceNumber.Name = "labelInvoiceNumber";
            this.labelInvoiceNumber.Size = new Size(123, 19);
            this.labelInvoiceNumber.TabIndex = 0;
            this.labelInvoiceNumber.Text = "Invoice #:";
            this.labelInvoiceNumber.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxNonDeductTax
            // 
            this.textBoxNonDeductTax.BackColor = Color.WhiteSmoke;
            this.textBoxNonDeductTax.Location = new Point(687, 97);
            this.textBoxNonDeductTax.MaxLength = 7;
            this.textBoxNonDeductTax.Name = "textBoxNonDeductTax";
            this.textBoxNonDeductTax.Size = new Size(72, 21);
            this.textBoxNonDeductTax.TabIndex = 20;
            this.textBoxNonDeductTax.TextAlign = HorizontalAlignment.Right;
            this.textBoxNonDeductTax.Visible = false;
            // 
            // labelNonDeductTax
            // 
            this.labelNonDeductTax.Location = new Point(581, 99);
            this.labelNonDeductTax.Name = "labelNonDeductTax";
            this.labelNonDeductTax.Size = new Size(100, 19);
            this.labelNonDeductTax.TabIndex = 10;
            this.labelNonDeductTax.Text = "Non Deduct Tax:";
            this.labelNonDeductTax.TextAlign = ContentAlignment.MiddleRight;
            this.labelNonDeductTax.Visible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // InvoiceDataAdd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(945, 504);
            this.Controls.Add(this.panelInvoice);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvoiceDataAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "InvoiceDataAdd";
            this.Load += new EventHandler(this.InvoiceDataAdd_Load);
            this.panelInvoice.ResumeLayout(false);
            this.groupBoxDataGridInventory.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewInvoiceDetail)).EndInit();
            this.groupBoxInvoiceInventoryCategory.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_MaterialList)).EndInit();
            this.panelSaveQuitButton.ResumeLayout(false);
            this.panelEditInvoice.ResumeLayout(false);
            this.panelEditInvoice.PerformLayout();
            this.panelPaidStatusQuo.ResumeLayout(false);
            this.panelPaidStatusQuo.PerformLayout();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Add-mode constructor: the supplier list is filled here, while categories and event
        /// wiring wait for the Load handler.
        /// </summary>
        public InvoiceDataAdd(Utility.Entity.TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            // Sets the class name on the caller's constants object itself, not on a copy held by
            // this form.
            this._systemConstants._ClassName = GetType().Name;

            this.initSupplier();
        }
        /// <summary>
        /// Edit-mode constructor: the supplier combo must be filled before InitEdit so the
        /// invoice's supplier can be selected in it, and details are loaded last.
        /// </summary>
        public InvoiceDataAdd(Utility.Entity.TableSystemConstants _systemConstants, 
            IMS.InventoryEntity.TableInvoice Invoice )
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = GetType().Name;

            this._CurrentInvoice = Invoice;

            this.initSupplier();

            this.InitEdit();
            this.InitDetail();
        }
        /// <summary>
        /// Binds the supplier combo to the supplier table and selects the first entry. No change
        /// handler is attached yet, so this binding does not reload purchase orders.
        /// </summary>
        private void initSupplier()
        {
            System.Data.DataTable dt =
                IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierNameID(this._systemConstants, true);
            comboBoxInvoiceSupplier.DataSource = dt;
            comboBoxInvoiceSupplier.DisplayMember = "SupplierEnglishName";
            comboBoxInvoiceSupplier.ValueMember = "SupplierDataID";
            if (comboBoxInvoiceSupplier.Items.Count > 0)
            {
                comboBoxInvoiceSupplier.SelectedIndex = 0;
            }
            
        }
        /// <summary>
        /// Copies the header fields into the controls; when the invoice is unpaid, the payment date
        /// shows today instead of the stored date.
        /// </summary>
        private void InitEdit()
        {
            this.textBoxDescription.Text = this._CurrentInvoice.invoiceDescription;
            this.textBoxInvoiceNumber.Text = this._CurrentInvoice.invoiceNumber.ToString();
            this.textBoxDeductTax.Text = this._CurrentInvoice.deductibleTax.ToString();
            this.textBoxNetAmount.Text = this._CurrentInvoice.netAmount.ToString();
            this.textBoxTotalAmount.Text = this._CurrentInvoice.TotalAmount.ToString();
            if (this._CurrentInvoice.IsPaid)
            {
                this.radioButtonYes.Checked = true;
                this.dateTimePickerPaidDate.Value = this._CurrentInvoice.paidDate;
            }
            else
            {
                this.radioButtonNo.Checked = true;
                this.dateTimePickerPaidDate.Value = DateTime.Today;
            }
            this.dateTimePickerInvoiceDate.Value = this._CurrentInvoice.invoiceDate;
            this.dateTimePickerReceiveDate.Value = this._CurrentInvoice.receiveDate;
            Utility.Business.DataTableSetWinComboBox._SetComboBoxSeletedIndex(comboBoxInvoiceSupplier,
                Convert.ToInt32(this._CurrentInvoice.SupplierDataID.ToString()));
        }
        /// <summary>
        /// Loads the stored details into _CurrentInvoiceDetails, records each one's original
        /// quantity in Qty, and adds one grid row per detail in list order.
        /// </summary>
        private void InitDetail()
        {
            IMS.InventoryData.TableInvoiceData._GetInvoiceDetails(
                this._systemConstants, this._CurrentInvoice.InvoiceID, this._CurrentInvoiceDetails);
            for (int i = 0; i < this._CurrentInvoiceDetails.Count; i++)
            {
                Qty.Add(_CurrentInvoiceDetails[i].InvoiceDetailID, _CurrentInvoiceDetails[i].Quantity);
                this.InitDetail(i, this._CurrentInvoiceDetails[i]);
            }
        }
        /// <summary>
        /// Looks up the material's unit conversion table, which becomes the option list for the
        /// Unit cell; when the lookup returns no table, the row is not added at all.
        /// </summary>
        private void InitDetail(int RowIndex, IMS.InventoryEntity.TableInvoiceDetail Detail)
        {
            DataSet ds = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(
                Detail.MaterialDataID,this._systemConstants)._RetrieveDataSet;
            if ((ds == null) || (ds.Tables.Count < 1)) return;
            this.InitDetail(RowIndex, Detail, ds.Tables[0]);
        }
        /// <summary>
        /// Adds the row and then addresses it by RowIndex, so callers must pass the index the new
        /// row will receive, which is the current row count because user-added rows are disabled.
        /// The detail object goes on the row Tag and the unit table on the Unit cell's Tag; the
        /// table is null for purchase-order rows.
        /// </summary>
        private void InitDetail(int RowIndex, IMS.InventoryEntity.TableInvoiceDetail Detail, System.Data.DataTable UnitTable)
        {
            this.dataGridViewInvoiceDetail.Rows.Add(Detail.MaterialDataID,
                Detail.MaterialName, Detail.UnitName, "", // 庫存名稱、單位名稱
                Detail.Quantity, Detail.Amount, Detail.UnitID, Detail.UnitType);   
            this.dataGridViewInvoiceDetail.Rows[RowIndex].Tag = Detail;
            this.dataGridViewInvoiceDetail.Rows[RowIndex].Cells[2].Tag = UnitTable;
        }
        /// <summary>
        /// Handlers are attached here, after the constructors have filled the controls, so the
        /// programmatic setup does not trigger them. The purchase-order combo's handler is attached
        /// last, so setting its text for a purchase-order invoice does not clear the detail rows
        /// that were already loaded.
        /// </summary>
        private void InvoiceDataAdd_Load(object sender, EventArgs e)
        {
            cmb_Section.Visible = false;
            lblError.Text = String.Empty;
            this.buttonSelectRemove.Enabled = false;
            dgv_MaterialList.Click += new EventHandler(dgv_MaterialList_Click);
            dataGridViewInvoiceDetail.CellClick += new DataGridViewCellEventHandler(dataGridViewInvoiceDetail_CellClick);
            dataGridViewInvoiceDetail.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewInvoiceDetail_CellValueChanged);
            cmb_Section.SelectedIndexChanged += new EventHandler(cmb_Section_SelectedIndexChanged);
            dataGridViewInvoiceDetail.Controls.Add(cmb_Section);

            this.initCateGory();
            // With purchase orders disabled, Save is usable at once; otherwise Save starts
            // disabled and is enabled by cmbPurchaseOrder_SelectedIndexChanged only when the
            // chosen order yields at least one row.
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagInvPODisabled", false))
            {
                this.buttonInvoiceSave.Enabled = true;
                this.cmbPurchaseOrder.Enabled = false;
            }
            else
            {
                this.buttonInvoiceSave.Enabled = false;
                this.cmbPurchaseOrder.Enabled = true;
            }

            this.comboBoxInvoiceSupplier.SelectedIndexChanged += new EventHandler(comboBoxInvoiceSupplier_SelectedIndexChanged);
            // For an invoice linked to a purchase order, the handler is called directly to load
            // that supplier's orders before the order number is shown. Otherwise the
            // quantity-received column is hidden and manual material picking is enabled.
            if (this._CurrentInvoice.PurchaseOrderID > 0)
            {
                // This invoice is spawned by PO.
                this.comboBoxInvoiceSupplier_SelectedIndexChanged(null, null);
                this.cmbPurchaseOrder.Text = this._CurrentInvoice.PurchaseOrderNumber;
            }
            else
            {
                this.dataGridViewInvoiceDetail.Columns[3].Visible = false;
                this.comboBoxCategory.Enabled = true;
                this.dgv_MaterialList.Enabled = true;
                // Find out the supplier from _CurrentInvoice;
                this.SetComboBoxInitValue(
                    comboBoxInvoiceSupplier,
                    "SupplierDataID",
                    this._CurrentInvoice.SupplierDataID.ToString());
            }
            this.cmbPurchaseOrder.SelectedIndexChanged +=
            new System.EventHandler(this.cmbPurchaseOrder_SelectedIndexChanged);
        }

        /// <summary>
        /// Binds categories, selects the first one, and calls the change handler by hand so the
        /// material list is filled before the handler is attached for user changes.
        /// </summary>
        private void initCateGory()
        {

            this.comboBoxCategory.DataSource = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialCategory(this._systemConstants);
            this.comboBoxCategory.DisplayMember = "EnglishName";
            this.comboBoxCategory.ValueMember = "codeMaterialCategoryID";
            if (comboBoxCategory.Items.Count > 0)
            {
                comboBoxCategory.SelectedIndex = 0;
                this.comboBoxCategory_SelectedIndexChanged(null, null);
            }

            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);
        }

        /// <summary>
        /// Refills the material list for the selected category, storing each source DataRow in the
        /// row Tag for dgv_MaterialList_Click to read.
        /// </summary>
        private void comboBoxCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.buttonSelectRemove.Enabled = false;
            this.dgv_MaterialList.Rows.Clear();
            int Cate;
            Cate = Convert.ToInt32(comboBoxCategory.SelectedValue);
            DataTable dtAll = new DataTable();
            dtAll = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByCategory(Cate, this._systemConstants);
            DataRow[] rows = dtAll.Select();
            for (int i = 0; i < rows.Length; i++)
            {
                this.dgv_MaterialList.Rows.Add(rows[i]["materialName"]);
                this.dgv_MaterialList.Rows[i].Tag= rows[i];
            }
        }

        /// <summary>
        /// Reloads the purchase orders for the selected supplier. Once
        /// cmbPurchaseOrder_SelectedIndexChanged is attached, rebinding the data source here can
        /// fire it and clear the detail grid. Any exception is swallowed and leaves the order list
        /// as it was.
        /// </summary>
        private void comboBoxInvoiceSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (BELVANIA.Business.AppConfiguration.GetValue("FlagInvPODisabled", false))
                {
                    return;
                }
                int vendorID = Convert.ToInt32(this.comboBoxInvoiceSupplier.SelectedValue);
                System.Data.DataTable dt =
                    IMS.InventoryData.TableInventoryTransactionData._GetPurchaseOrderByVendorID(
                    this._systemConstants, vendorID);
                this.cmbPurchaseOrder.DataSource = dt;
                this.cmbPurchaseOrder.DisplayMember = "PurchaseOrderNumber";
                this.cmbPurchaseOrder.ValueMember = "PurchaseOrderID";
                this.cmbPurchaseOrder.Update();
                this.cmbPurchaseOrder.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Adds the clicked material as a new detail row with zero quantity and amount and
        /// InvoiceDetailID 0, so saving inserts it. The unit defaults to the first row of the
        /// material's conversion table. A material ID below 1, a missing table or an empty table
        /// only sets an error message.
        /// </summary>
        private void dgv_MaterialList_Click(object sender, EventArgs e)
        {
            if (dgv_MaterialList.CurrentRow == null)
            {
                lblError.Text = "not select item";
            }
            else if (dgv_MaterialList.CurrentRow.Tag == null)
            {
                lblError.Text = " select new item ";
            }
            else
            {
               
                lblError.Text = " select a item ";
                System.Data.DataRow row = (System.Data.DataRow)dgv_MaterialList.CurrentRow.Tag;
                int materialID = Convert.ToInt32(row["MaterialDataID"]);
                if (materialID < 1)
                {
                   
                    lblError.Text = " MaterialDataID=" + materialID.ToString();
                    return;
                }
                System.Data.DataSet ds = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(
                    materialID, this._systemConstants)._RetrieveDataSet;
                if ((ds == null) || (ds.Tables.Count < 1))
                {
                    lblError.Text = " Cannot read the unit conversion data for materialid:" + materialID.ToString();
                    return;
                }
                System.Data.DataRow[] dataRows = ds.Tables[0].Select();
                if (dataRows.Length < 1)
                {
                    lblError.Text = BELVANIA.Language.Get(
                        "PleaseSetTheMaterialUnitExchangeFirst", "Please set the material unit exchange first.");
                    return;
                }
                int index = dataGridViewInvoiceDetail.Rows.Count;

                IMS.InventoryEntity.TableInvoiceDetail Detail = new IMS.InventoryEntity.TableInvoiceDetail();
                Detail.Amount = new Decimal(0);
                Detail.CreatedTime = DateTime.Now;
                Detail.InvoiceDetailID = 0;
                Detail.InvoiceID = this._CurrentInvoice.InvoiceID;
                Detail.MaterialDataID = materialID;
                Detail.MaterialName = row["materialName"].ToString();
                Detail.Quantity = new Decimal(0);
                Detail.UnitID = Convert.ToInt32(dataRows[0]["UnitID"]);
                Detail.UnitName = dataRows[0]["UnitName"].ToString();
                Detail.UnitType = Convert.ToInt32(dataRows[0]["UnitType"]);
                Detail.UpdatedTime = DateTime.Now;
                this.InitDetail(index, Detail, ds.Tables[0]);
                // Clears the previous selection so that only the new row is selected.
                for (int i = 0; i < index; i++)
                {
                    this.dataGridViewInvoiceDetail.Rows[i].Selected = false;
                }
                this.dataGridViewInvoiceDetail.Rows[index].Cells[2].Selected = true;
                this.dataGridViewInvoiceDetail.Rows[index].Selected = true;
                
                this.buttonSelectRemove.Enabled = true;
                lblError.Text = String.Empty;
            }
        }

        /// <summary>
        /// Each click hides the unit picker first; a click on the Unit column then shows it over
        /// that cell, filled from the unit table stored in the cell Tag. While purchase orders are
        /// enabled and an order is selected, the picker is not shown, because purchase-order rows
        /// carry no unit table.
        /// </summary>
        private void dataGridViewInvoiceDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            cmb_Section.Visible = false;
            try
            {
               
                Rectangle rect = dataGridViewInvoiceDetail.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                int Index = e.ColumnIndex; 
                if (Index == 2)
                {
                    if (!BELVANIA.Business.AppConfiguration.GetValue("FlagInvPODisabled", false))
                    {
                        if (Convert.ToInt32(this.cmbPurchaseOrder.SelectedValue) > 0)
                        {
                            return;
                        }
                    }
                    cmb_Section.DataSource = (System.Data.DataTable)dataGridViewInvoiceDetail.CurrentCell.Tag;
                    cmb_Section.ValueMember = "UnitID";
                    cmb_Section.DisplayMember = "UnitName";
                    cmb_Section.Text = Convert.ToString(dataGridViewInvoiceDetail.CurrentCell.Value);

                    cmb_Section.Left = rect.Left;
                    cmb_Section.Top = rect.Top;
                    cmb_Section.Width = rect.Width;
                    cmb_Section.Height = rect.Height;
                    cmb_Section.Visible = true;
                    
                    cmb_Section.Update();
                    cmb_Section.Refresh();
                }

                // Remove is enabled only when the clicked row index is greater than 0, so a click
                // on the first row leaves the button as it was.
                if (e.RowIndex > 0)
                {
                    buttonSelectRemove.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes quantity (column 4) or amount (column 5) edits back into the row's detail object;
        /// only amount edits recompute the total. Values that cannot be converted are ignored, and
        /// the detail keeps its previous value.
        /// </summary>
        private void dataGridViewInvoiceDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                IMS.InventoryEntity.TableInvoiceDetail detail = null;
                switch (e.ColumnIndex)
                {
                    case 4:
                        detail = (IMS.InventoryEntity.TableInvoiceDetail)this.dataGridViewInvoiceDetail.Rows[e.RowIndex].Tag;
                        detail.Quantity = Convert.ToDecimal(this.dataGridViewInvoiceDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        break;
                    case 5:
                        detail = (IMS.InventoryEntity.TableInvoiceDetail)this.dataGridViewInvoiceDetail.Rows[e.RowIndex].Tag;
                        detail.Amount = Convert.ToDecimal(this.dataGridViewInvoiceDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        this.ShowTotalAmount();
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the chosen unit to the current row's detail. It returns early when SelectedValue
        /// cannot be converted to an int, for example while the picker is bound to a data source
        /// before ValueMember is set. UnitType is copied from the table row with the same UnitID,
        /// and the unit name is written back into the current cell.
        /// </summary>
        private void cmb_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            int unitID;
            try
            {
                unitID = Convert.ToInt32(cmb.SelectedValue);
            }
            catch
            {
                return;
            }
            System.Data.DataTable dt = (System.Data.DataTable)cmb.DataSource;
            System.Data.DataRow[] rows = dt.Select();

            IMS.InventoryEntity.TableInvoiceDetail detail = (IMS.InventoryEntity.TableInvoiceDetail)this.dataGridViewInvoiceDetail.CurrentRow.Tag;

            detail.UnitID = Convert.ToInt32(cmb.SelectedValue);
            for (int k = 0; k < rows.Length; k++)
            {
                if (Convert.ToInt32(rows[k]["UnitID"]) == detail.UnitID)
                {
                    detail.UnitType = Convert.ToInt32(rows[k]["UnitType"]);
                    break;
                }
            }
            detail.UnitName = cmb.Text;
            this.dataGridViewInvoiceDetail.CurrentCell.Value = detail.UnitName;
        }

        /// <summary>
        /// Hides the floating unit picker so it is not left over a cell that has moved.
        /// </summary>
        private void dataGridView_Data_Scroll(object sender, ScrollEventArgs e)
        {
            cmb_Section.Visible = false;
        }



        /// <summary>
        /// Asks for confirmation only when the row's quantity received (column 3) is non-zero. If
        /// that value cannot be read, the prompt is skipped and the row is removed. A removed
        /// stored row is deleted, and its quantity reversed, on the next save.
        /// </summary>
        private void buttonSelectRemove_Click(object sender, EventArgs e)
        {
            if (dataGridViewInvoiceDetail.CurrentRow == null)
            {
                return;
            }
            else
            {
                try
                {
                    if (Convert.ToDouble(dataGridViewInvoiceDetail.CurrentRow.Cells[3].Value) != 0)
                    {
                        if (MessageBox.Show(
                            BELVANIA.Language.Get("DoYouWantToRemoveTheItem", "Do you want to remove the item?"),
                            BELVANIA.Language.Get("Remove", "Remove"),
                            MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }

                    }
                }
                catch { }
                dataGridViewInvoiceDetail.Rows.Remove(dataGridViewInvoiceDetail.CurrentRow);
            }
            
            this.ShowTotalAmount();
        }

        /// <summary>
        /// The dialog closes with OK only when both the header and every detail row save; the
        /// header is saved first because the details take their InvoiceID from it.
        /// </summary>
        private void buttonInvoiceSave_Click(object sender, EventArgs e)
        {
            if (this.SaveInvoice())
            {
                if (this.SaveInvoiceDetail())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Sums column 5 of every row into the total box, skipping cells that cannot be converted;
        /// for example, amounts 12.50, an unparsable cell and 7.25 give 19.75.
        /// </summary>
        private void ShowTotalAmount()
        {
            double total = 0;
            for (int i = 0; i < this.dataGridViewInvoiceDetail.Rows.Count; i++)
            {
                try
                {
                    total += Convert.ToDouble(this.dataGridViewInvoiceDetail.Rows[i].Cells[5].Value);
                }
                catch { }
            }
            this.textBoxTotalAmount.Text = total.ToString();
        }

        /// <summary>
        /// Builds a new header entity from the controls and stops at the first invalid field, with
        /// a message and focus on that field. Numbers are parsed with a leading "0", so an empty
        /// box reads as 0 and "12.5" as 12.5, while "-5" becomes "0-5", fails to parse and is
        /// rejected.
        /// </summary>
        private bool SaveInvoice()
        {
            IMS.InventoryEntity.TableInvoice id = new InventoryEntity.TableInvoice();
            id.PurchaseOrderID = Convert.ToInt32(cmbPurchaseOrder.SelectedValue);
            id.invoiceNumber = this.textBoxInvoiceNumber.Text.Trim();
            if (id.invoiceNumber.Length < 1)
            {
                lblError.Text = BELVANIA.Language.Get("InputInvoiceNumber", "Please input invoice number!");
                this.textBoxInvoiceNumber.Focus();
                return false;
            }
            id.invoiceDate = this.dateTimePickerInvoiceDate.Value;
            id.receiveDate = this.dateTimePickerReceiveDate.Value;
            id.paidDate = this.dateTimePickerPaidDate.Value;
            id.IsPaid = this.radioButtonYes.Checked;
            try
            {
                id.netAmount = Convert.ToDouble("0" + this.textBoxNetAmount.Text);
            }
            catch
            {
                lblError.Text = BELVANIA.Language.Get("InputGrossAmount", "Please input gross amount!");
                this.textBoxNetAmount.Focus();
                return false;
            }
            try
            {
                id.TotalAmount = Convert.ToDouble("0" + this.textBoxTotalAmount.Text);
            }
            catch
            {
                lblError.Text = BELVANIA.Language.Get("InputTotalAmount", "Please input total amount!");
                this.textBoxTotalAmount.Focus();
                return false;
            }
            try
            {
                id.deductibleTax = Convert.ToDouble("0" + this.textBoxDeductTax.Text);
            }
            catch
            {
                lblError.Text = BELVANIA.Language.Get("InputTax", "Please input tax!");
                this.textBoxDeductTax.Focus();
                return false;
            }
            try
            {
                id.SupplierDataID = Convert.ToInt32(this.comboBoxInvoiceSupplier.SelectedValue);
                if (id.SupplierDataID < 0)
                {
                    lblError.Text = BELVANIA.Language.Get("PleaseSelectSupplier", "Please select supplier!");
                    this.comboBoxInvoiceSupplier.Focus();
                    return false;
                }
            }
            catch
            {
                lblError.Text = BELVANIA.Language.Get("PleaseSelectSupplier", "Please select supplier!");
                this.comboBoxInvoiceSupplier.Focus();
                return false;
            }
            id.invoiceDescription = this.textBoxDescription.Text.Trim();
            id.UserID = Convert.ToInt32("0"+_systemConstants._LoginUserInfoID);
            id.UpdatedTime = DateTime.Now;

            string error = null;
            // An InvoiceID below 1 on the current invoice means it has not been stored yet, so it
            // is inserted; otherwise the stored ID is carried over and the record is updated.
            if (this._CurrentInvoice.InvoiceID < 1)
            {
                error = IMS.InventoryData.TableInvoiceData._InsertInvoice(this._systemConstants, id);
            }
            else
            {
                id.InvoiceID = this._CurrentInvoice.InvoiceID;
                error = IMS.InventoryData.TableInvoiceData._UpdateInvoice(this._systemConstants, id);
            }
            if (error != null)
            {
                // The error text is appended to the fallback text passed to Language.Get.
                lblError.Text = BELVANIA.Language.Get("SaveFail", "Save fail, Error:" + error);
                return false;
            }
            // Later detail saves read InvoiceID from this entity, so it replaces the current
            // invoice only after the insert or update returns no error.
            this._CurrentInvoice = id;
            return true;
        }

        /// <summary>
        /// Saves every grid row in order: new rows are inserted and post their full quantity, while
        /// stored rows are updated and post the change from their loaded quantity. The loop stops
        /// at the first failure, and rows already written stay saved.
        /// </summary>
        private bool SaveInvoiceDetail()
        {
            List<IMS.InventoryEntity.TableInvoiceDetail> list =
                new List<IMS.InventoryEntity.TableInvoiceDetail>();
            List<int> historyList = new List<int>();
            string result = null;
            for (int i = 0; i < this.dataGridViewInvoiceDetail.Rows.Count; i++)
            {
                IMS.InventoryEntity.TableInvoiceDetail detail = (IMS.InventoryEntity.TableInvoiceDetail)
                    this.dataGridViewInvoiceDetail.Rows[i].Tag;
                detail.InvoiceID = this._CurrentInvoice.InvoiceID;
                if (detail.InvoiceDetailID < 1)
                {
                    result = IMS.InventoryData.TableInvoiceData._InsertInvoiceDetail(this._systemConstants, detail);
                    this.SaveTransaction(detail.Quantity, detail);

                }
                else
                {
                    historyList.Add(detail.InvoiceDetailID);
                    result = IMS.InventoryData.TableInvoiceData._UpdateInvoiceDetail(this._systemConstants, detail);
                    // Qty holds only IDs loaded in edit mode, which are the only rows that can
                    // have an InvoiceDetailID of 1 or more here.
                    this.SaveTransaction(detail.Quantity - this.Qty[detail.InvoiceDetailID], detail);

                }
                if (result != null)
                {
                    lblError.Text = BELVANIA.Language.Get("SaveFail", "Save fail!" + result);
                    return false;
                }
                list.Add(detail);
            }



            // Stored details whose IDs were not seen in the grid were removed by the user; each
            // one is deleted and its whole loaded quantity is posted back negated.
            for (int i = 0; i < this._CurrentInvoiceDetails.Count; i++)
            {
                if (!historyList.Contains(this._CurrentInvoiceDetails[i].InvoiceDetailID))
                {
                    IMS.InventoryData.TableInvoiceData._DeleteInvoiceDetail(this._systemConstants, 
                        this._CurrentInvoiceDetails[i]);
                    this.SaveTransaction(-this.Qty[this._CurrentInvoiceDetails[i].InvoiceDetailID],
                        this._CurrentInvoiceDetails[i]);
                }
            }
            this._CurrentInvoiceDetails = list;
            return true;
                }
        /// <summary>
        /// Posts one inventory transaction of type 1 for a quantity change; a zero change posts
        /// nothing, which also keeps the price division below from dividing by zero.
        /// </summary>
        private void SaveTransaction(decimal Qty, InventoryEntity.TableInvoiceDetail Detail)
        {
            if (Qty == 0) return;

            InventoryEntity.InventoryTransactionData data = new InventoryEntity.InventoryTransactionData();
            try
            {
                data.InventoryTransactionTypeID = 1;
                data.CountUnitTypeID = Detail.UnitType;
                data.CodeMaterialUnitID = Detail.UnitID;
                data.MaterialID = Detail.MaterialDataID;
                data.Quantity = Qty;
                // The price is the line amount divided by the posted quantity; for example, an
                // amount of 50 for a quantity of 4 gives 12.5.
                data.Price = Detail.Amount / Qty;
                data.EventDateTime = this._CurrentInvoice.invoiceDate;
                data.UserID = Convert.ToInt32("0" + _systemConstants._LoginUserInfoID);
                data.Reason = "Invoice";
            }
            catch { }

            string error = IMS.InventoryBusiness.InventoryTransaction._SaveToInventoryTransaction(
                this._systemConstants, data);
            // The status label keeps the result of the last transaction posted, since each call
            // overwrites it.
            if (string.IsNullOrEmpty(error))
            {
                lblError.Text = "Successfully!";
            }
            else
            {
                lblError.Text = error;
            }
        }

        /// <summary>
        /// Attached in the designer with no body; material rows are added by the Click handler
        /// attached in Load.
        /// </summary>
        private void dgv_MaterialList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #region Private Methods For Purchase Order Invoice

        /// <summary>
        /// Rebuilds the detail grid from the chosen purchase order. An order ID of 0, or a value
        /// that cannot be converted, switches to manual entry: the quantity-received column is
        /// hidden and category picking is enabled. Otherwise picking is disabled and each order
        /// line becomes a zero-amount new detail with its received quantity shown.
        /// </summary>
        private void cmbPurchaseOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagInvPODisabled", false))
            {
                return;
            }
            // Save stays disabled unless the loop below adds at least one row.
            this.buttonInvoiceSave.Enabled = false;
            this.dataGridViewInvoiceDetail.Rows.Clear();
            int purchaseOrderID = 0;
            try
            {
                purchaseOrderID = Convert.ToInt32(this.cmbPurchaseOrder.SelectedValue);
                if (purchaseOrderID == 0)
                {
                    this.dataGridViewInvoiceDetail.Columns[3].Visible = false;
                    this.comboBoxCategory.Enabled = true;
                    this.dgv_MaterialList.Enabled = true;
                    return;
                }
            }
            catch
            {
                this.dataGridViewInvoiceDetail.Columns[3].Visible = false;
                this.comboBoxCategory.Enabled = true;
                this.dgv_MaterialList.Enabled = true;
                return;
            }
            this.dataGridViewInvoiceDetail.Columns[3].Visible = true;
            this.comboBoxCategory.Enabled = false;
            this.dgv_MaterialList.Enabled = false;

            DataTable dt = IMS.InventoryData.TableInventoryTransactionData._GetPurchaseOrderDetail(
                this._systemConstants, purchaseOrderID);
            DataRow[] rows = dt.Select();
            this.dataGridViewInvoiceDetail.Tag = dt;
            for (int i = 0; i < rows.Length; i++)
            {
                IMS.InventoryEntity.TableInvoiceDetail Detail = new IMS.InventoryEntity.TableInvoiceDetail();
                Detail.Amount = new Decimal(0);
                Detail.CreatedTime = DateTime.Now;
                Detail.InvoiceDetailID = 0;
                Detail.InvoiceID = this._CurrentInvoice.InvoiceID;
                Detail.MaterialDataID = Convert.ToInt32(rows[i]["MaterialID"]);
                Detail.MaterialName = Convert.ToString(rows[i]["Material"]);
                Detail.Quantity = new Decimal(0);
                Detail.UnitID = Convert.ToInt32(rows[i]["UnitID"]);
                Detail.UnitName = rows[i]["Unit"].ToString();
                Detail.UnitType = Convert.ToInt32(rows[i]["CountUnitTypeID"]);
                Detail.UpdatedTime = DateTime.Now;
                // Rows were just cleared, so i matches the new row's index; the unit table is
                // null, which is why the unit picker is blocked while an order is selected.
                this.InitDetail(i, Detail, null);
                this.dataGridViewInvoiceDetail.Rows[i].Cells[3].Value = rows[i]["QtyReceived"];
                this.buttonInvoiceSave.Enabled = true;
            }
        }

        /// <summary>
        /// Selects the first item whose bound row has the given column value as a string; when no
        /// item matches, the current selection is left as it is.
        /// </summary>
        private void SetComboBoxInitValue(ComboBox Box, string Text, string Value)
        {
            for (int i = 0; i < Box.Items.Count; i++)
            {
                DataRowView row = Box.Items[i] as DataRowView;
                if (row[Text].ToString() == Value)
                {
                    Box.SelectedIndex = i;
                    return;
                }
            }
        }

        #endregion
    }
}
