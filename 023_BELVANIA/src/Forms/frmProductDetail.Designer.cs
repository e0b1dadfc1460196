using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    partial class frmProductDetail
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductDetail));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tpPrice = new System.Windows.Forms.TabPage();
            this.gpDailyPrice = new System.Windows.Forms.GroupBox();
            this.btnOKPrice = new System.Windows.Forms.Button();
            this.btnPriceClear = new System.Windows.Forms.Button();
            this.btnPriceEdit = new System.Windows.Forms.Button();
            this.btnPriceDelete = new System.Windows.Forms.Button();
            this.btnPriceAdd = new System.Windows.Forms.Button();
            this.lvwProductPrices = new System.Windows.Forms.ListView();
            this.tpCombo = new System.Windows.Forms.TabPage();
            this.btnOKCombo = new System.Windows.Forms.Button();
            this.chkCombo = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tSearch = new System.Windows.Forms.TextBox();
            this.cmbComboPriceType = new System.Windows.Forms.ComboBox();
            this.lblComboPriceType = new System.Windows.Forms.Label();
            this.btnComboDetailLeyout = new System.Windows.Forms.Button();
            this.btnEditComboSelection = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemoveFromCombo = new System.Windows.Forms.Button();
            this.btnAddToCombo = new System.Windows.Forms.Button();
            this.cbbProductCategoryList2 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lvwProduct = new System.Windows.Forms.ListView();
            this.label14 = new System.Windows.Forms.Label();
            this.btnNewComboSelection = new System.Windows.Forms.Button();
            this.btnDeleteComboSelection = new System.Windows.Forms.Button();
            this.lblSelectionTitle = new System.Windows.Forms.Label();
            this.lvwSelectionItem = new System.Windows.Forms.ListView();
            this.lvwComboSelection = new System.Windows.Forms.ListView();
            this.tpBaseInfo = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.pnlPic = new System.Windows.Forms.GroupBox();
            this.btnPicRefresh = new System.Windows.Forms.Button();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.tImg = new System.Windows.Forms.TextBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.gpBaseInfo = new System.Windows.Forms.GroupBox();
            this.chkAllowGift = new System.Windows.Forms.CheckBox();
            this.txtProductDescription = new System.Windows.Forms.TextBox();
            this.lblPicDesc = new System.Windows.Forms.Label();
            this.chkOpenItem = new System.Windows.Forms.CheckBox();
            this.tUnitPrice = new System.Windows.Forms.TextBox();
            this.lblUnitPrice = new System.Windows.Forms.Label();
            this.btnCate = new System.Windows.Forms.Button();
            this.btnMoreProductUnit = new System.Windows.Forms.Button();
            this.ckbDiscountAllowed = new System.Windows.Forms.CheckBox();
            this.ckbModifier = new System.Windows.Forms.CheckBox();
            this.cbbProductUnitList = new System.Windows.Forms.ComboBox();
            this.cbbProductTypeList = new System.Windows.Forms.ComboBox();
            this.cbbProductCategoryList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProductNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gpTaxation = new System.Windows.Forms.GroupBox();
            this.ckFreeTax = new System.Windows.Forms.CheckBox();
            this.txtTaxExemptCode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbTaxGroups = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gpOther = new System.Windows.Forms.GroupBox();
            this.chkPrintfollowConfirm = new System.Windows.Forms.CheckBox();
            this.chkPrintfollowproduct = new System.Windows.Forms.CheckBox();
            this.ChkFlagDisableKitchenPrinting = new System.Windows.Forms.CheckBox();
            this.cbbPrinters3 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbbPrinters2 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.PrintSeparately = new System.Windows.Forms.CheckBox();
            this.cbbPrinters = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tabProduct = new System.Windows.Forms.TabControl();
            this.tpModifier = new System.Windows.Forms.TabPage();
            this.gpModifierGroup = new System.Windows.Forms.GroupBox();
            this.btnOKModifier = new System.Windows.Forms.Button();
            this.btnAddModifier = new System.Windows.Forms.Button();
            this.clbModifierGroups = new System.Windows.Forms.CheckedListBox();
            this.tbOther = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOKOther = new System.Windows.Forms.Button();
            this.gpPromotion = new System.Windows.Forms.GroupBox();
            this.ckNoPromotion = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbPromotionType = new System.Windows.Forms.ComboBox();
            this.cbPromotion = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPromotionDiscountvalue = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ckAyce = new System.Windows.Forms.CheckBox();
            this.cbbProductSizeList = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtKitchenName = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtProductBarCodeNumber = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSecondName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lblGL = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tSpendtime = new System.Windows.Forms.TextBox();
            this.lblSpendtime = new System.Windows.Forms.Label();
            this.ckbIsActive = new System.Windows.Forms.CheckBox();
            this.ChkFlagNetShopEnabled = new System.Windows.Forms.CheckBox();
            this.chkKitchenTracking = new System.Windows.Forms.CheckBox();
            this.chkDisplayOption = new System.Windows.Forms.CheckBox();
            this.cmbDefaultOptionCategory = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.chkFlagCombinationWithQualifying = new System.Windows.Forms.CheckBox();
            this.chkFlagQualifyingPrepared = new System.Windows.Forms.CheckBox();
            this.txtbtnPrintColor = new System.Windows.Forms.ComboBox();
            this.PrintColorlabel = new System.Windows.Forms.Label();
            this.txtMaxQtyTable = new System.Windows.Forms.TextBox();
            this.txtMaxQtyCustomer = new System.Windows.Forms.TextBox();
            this.MaxQtyTablelabel = new System.Windows.Forms.Label();
            this.MaxQtyCustomerlabel = new System.Windows.Forms.Label();
            this.tbShortcut = new System.Windows.Forms.TabPage();
            this.ProductsShortcutGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonRight = new System.Windows.Forms.Button();
            this.buttonEditQuantity = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.BoxProductShortcut = new System.Windows.Forms.CheckBox();
            this.Productlabel = new System.Windows.Forms.Label();
            this.txtProduct = new System.Windows.Forms.Label();
            this.ProductGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductCategoryGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbRelation = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dataGridView_Data = new System.Windows.Forms.DataGridView();
            this.RelProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelParentQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRelationDelete = new System.Windows.Forms.Button();
            this.cbMaterial = new System.Windows.Forms.ComboBox();
            this.btnRelation_Add = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.txtMaterialQuantity = new System.Windows.Forms.TextBox();
            this.cbCategory = new System.Windows.Forms.ComboBox();
            this.txtRelationQuantity = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.LblRelationProduct = new System.Windows.Forms.Label();
            this.tabRelatedProducts = new System.Windows.Forms.TabPage();
            this.gbGroupDetail = new System.Windows.Forms.GroupBox();
            this.btn_Ingredient_detail_add = new System.Windows.Forms.Button();
            this.dgv_Ingredient_groupDetail = new System.Windows.Forms.DataGridView();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbGroup = new System.Windows.Forms.GroupBox();
            this.lblPriceTypeSelected = new System.Windows.Forms.Label();
            this.cmbPriceTypeSlected = new System.Windows.Forms.ComboBox();
            this.btn_Ingredient_edit = new System.Windows.Forms.Button();
            this.btn_Ingredient_add = new System.Windows.Forms.Button();
            this.dgv_Ingredient_group = new System.Windows.Forms.DataGridView();
            this.Column10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageProductGroup = new System.Windows.Forms.TabPage();
            this.btn_edit_ProductGroup = new System.Windows.Forms.Button();
            this.btn_add_ProductGroup = new System.Windows.Forms.Button();
            this.dgv_ProductGroup = new System.Windows.Forms.DataGridView();
            this.dgv_producugroup_chkbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgv_producugroup_name1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_producugroup_name2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_producugroup_color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_producugroup_isdeleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityDisplay = new System.Windows.Forms.CheckBox();
            this.ckbAddpricetocombo = new System.Windows.Forms.CheckBox();
            this.tMemberPrice = new System.Windows.Forms.TextBox();
            this.lblMemberPrice = new System.Windows.Forms.Label();
            this.fromKeyBoard1 = new BELVANIA.Forms.FromKeyBoard();
            this.tpPrice.SuspendLayout();
            this.gpDailyPrice.SuspendLayout();
            this.tpCombo.SuspendLayout();
            this.tpBaseInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbImage.SuspendLayout();
            this.pnlPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.gpBaseInfo.SuspendLayout();
            this.gpTaxation.SuspendLayout();
            this.gpOther.SuspendLayout();
            this.tabProduct.SuspendLayout();
            this.tpModifier.SuspendLayout();
            this.gpModifierGroup.SuspendLayout();
            this.tbOther.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpPromotion.SuspendLayout();
            this.tbShortcut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsShortcutGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductCategoryGridView)).BeginInit();
            this.tbRelation.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).BeginInit();
            this.tabRelatedProducts.SuspendLayout();
            this.gbGroupDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_groupDetail)).BeginInit();
            this.gbGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_group)).BeginInit();
            this.tabPageProductGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ProductGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // tpPrice
            // 
            this.tpPrice.Controls.Add(this.gpDailyPrice);
            resources.ApplyResources(this.tpPrice, "tpPrice");
            this.tpPrice.Name = "tpPrice";
            this.tpPrice.UseVisualStyleBackColor = true;
            // 
            // gpDailyPrice
            // 
            this.gpDailyPrice.Controls.Add(this.btnOKPrice);
            this.gpDailyPrice.Controls.Add(this.btnPriceClear);
            this.gpDailyPrice.Controls.Add(this.btnPriceEdit);
            this.gpDailyPrice.Controls.Add(this.btnPriceDelete);
            this.gpDailyPrice.Controls.Add(this.btnPriceAdd);
            this.gpDailyPrice.Controls.Add(this.lvwProductPrices);
            resources.ApplyResources(this.gpDailyPrice, "gpDailyPrice");
            this.gpDailyPrice.Name = "gpDailyPrice";
            this.gpDailyPrice.TabStop = false;
            // 
            // btnOKPrice
            // 
            resources.ApplyResources(this.btnOKPrice, "btnOKPrice");
            this.btnOKPrice.Name = "btnOKPrice";
            this.btnOKPrice.UseVisualStyleBackColor = true;
            this.btnOKPrice.Click += new System.EventHandler(this.btnOKPrice_Click);
            // 
            // btnPriceClear
            // 
            resources.ApplyResources(this.btnPriceClear, "btnPriceClear");
            this.btnPriceClear.Name = "btnPriceClear";
            this.btnPriceClear.UseVisualStyleBackColor = true;
            this.btnPriceClear.Click += new System.EventHandler(this.btnPriceClear_Click);
            // 
            // btnPriceEdit
            // 
            resources.ApplyResources(this.btnPriceEdit, "btnPriceEdit");
            this.btnPriceEdit.Name = "btnPriceEdit";
            this.btnPriceEdit.UseVisualStyleBackColor = true;
            this.btnPriceEdit.Click += new System.EventHandler(this.btnPriceEdit_Click);
            // 
            // btnPriceDelete
            // 
            resources.ApplyResources(this.btnPriceDelete, "btnPriceDelete");
            this.btnPriceDelete.Name = "btnPriceDelete";
            this.btnPriceDelete.UseVisualStyleBackColor = true;
            this.btnPriceDelete.Click += new System.EventHandler(this.btnPriceDelete_Click);
            // 
            // btnPriceAdd
            // 
            resources.ApplyResources(this.btnPriceAdd, "btnPriceAdd");
            this.btnPriceAdd.Name = "btnPriceAdd";
            this.btnPriceAdd.UseVisualStyleBackColor = true;
            this.btnPriceAdd.Click += new System.EventHandler(this.btnPriceAdd_Click);
            // 
            // lvwProductPrices
            // 
            resources.ApplyResources(this.lvwProductPrices, "lvwProductPrices");
            this.lvwProductPrices.MultiSelect = false;
            this.lvwProductPrices.Name = "lvwProductPrices";
            this.lvwProductPrices.UseCompatibleStateImageBehavior = false;
            this.lvwProductPrices.SelectedIndexChanged += new System.EventHandler(this.lvwProductPrices_SelectedIndexChanged);
            this.lvwProductPrices.DoubleClick += new System.EventHandler(this.lvwProductPrices_DoubleClick);
            // 
            // tpCombo
            // 
            this.tpCombo.Controls.Add(this.btnOKCombo);
            this.tpCombo.Controls.Add(this.chkCombo);
            this.tpCombo.Controls.Add(this.label30);
            this.tpCombo.Controls.Add(this.label29);
            this.tpCombo.Controls.Add(this.label28);
            this.tpCombo.Controls.Add(this.tSearch);
            this.tpCombo.Controls.Add(this.cmbComboPriceType);
            this.tpCombo.Controls.Add(this.lblComboPriceType);
            this.tpCombo.Controls.Add(this.btnComboDetailLeyout);
            this.tpCombo.Controls.Add(this.btnEditComboSelection);
            this.tpCombo.Controls.Add(this.btnDown);
            this.tpCombo.Controls.Add(this.btnUp);
            this.tpCombo.Controls.Add(this.btnRemoveFromCombo);
            this.tpCombo.Controls.Add(this.btnAddToCombo);
            this.tpCombo.Controls.Add(this.cbbProductCategoryList2);
            this.tpCombo.Controls.Add(this.label15);
            this.tpCombo.Controls.Add(this.lvwProduct);
            this.tpCombo.Controls.Add(this.label14);
            this.tpCombo.Controls.Add(this.btnNewComboSelection);
            this.tpCombo.Controls.Add(this.btnDeleteComboSelection);
            this.tpCombo.Controls.Add(this.lblSelectionTitle);
            this.tpCombo.Controls.Add(this.lvwSelectionItem);
            this.tpCombo.Controls.Add(this.lvwComboSelection);
            resources.ApplyResources(this.tpCombo, "tpCombo");
            this.tpCombo.Name = "tpCombo";
            this.tpCombo.UseVisualStyleBackColor = true;
            // 
            // btnOKCombo
            // 
            resources.ApplyResources(this.btnOKCombo, "btnOKCombo");
            this.btnOKCombo.Name = "btnOKCombo";
            this.btnOKCombo.UseVisualStyleBackColor = true;
            this.btnOKCombo.Click += new System.EventHandler(this.btnOKCombo_Click);
            // 
            // chkCombo
            // 
            resources.ApplyResources(this.chkCombo, "chkCombo");
            this.chkCombo.Name = "chkCombo";
            this.chkCombo.UseVisualStyleBackColor = true;
            this.chkCombo.CheckedChanged += new System.EventHandler(this.chkCombo_CheckedChanged);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tSearch
            // 
            resources.ApplyResources(this.tSearch, "tSearch");
            this.tSearch.Name = "tSearch";
            this.tSearch.TextChanged += new System.EventHandler(this.tSearch_TextChanged);
            // 
            // cmbComboPriceType
            // 
            this.cmbComboPriceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComboPriceType.FormattingEnabled = true;
            this.cmbComboPriceType.Items.AddRange(new object[] {
            resources.GetString("cmbComboPriceType.Items"),
            resources.GetString("cmbComboPriceType.Items1"),
            resources.GetString("cmbComboPriceType.Items2")});
            resources.ApplyResources(this.cmbComboPriceType, "cmbComboPriceType");
            this.cmbComboPriceType.Name = "cmbComboPriceType";
            // 
            // lblComboPriceType
            // 
            resources.ApplyResources(this.lblComboPriceType, "lblComboPriceType");
            this.lblComboPriceType.Name = "lblComboPriceType";
            // 
            // btnComboDetailLeyout
            // 
            resources.ApplyResources(this.btnComboDetailLeyout, "btnComboDetailLeyout");
            this.btnComboDetailLeyout.Name = "btnComboDetailLeyout";
            this.btnComboDetailLeyout.UseVisualStyleBackColor = true;
            this.btnComboDetailLeyout.Click += new System.EventHandler(this.btnComboDetailLeyout_Click);
            // 
            // btnEditComboSelection
            // 
            resources.ApplyResources(this.btnEditComboSelection, "btnEditComboSelection");
            this.btnEditComboSelection.Name = "btnEditComboSelection";
            this.btnEditComboSelection.UseVisualStyleBackColor = true;
            this.btnEditComboSelection.Click += new System.EventHandler(this.btnEditComboSelection_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemoveFromCombo
            // 
            resources.ApplyResources(this.btnRemoveFromCombo, "btnRemoveFromCombo");
            this.btnRemoveFromCombo.Name = "btnRemoveFromCombo";
            this.btnRemoveFromCombo.UseVisualStyleBackColor = true;
            this.btnRemoveFromCombo.Click += new System.EventHandler(this.btnRemoveFromCombo_Click);
            // 
            // btnAddToCombo
            // 
            resources.ApplyResources(this.btnAddToCombo, "btnAddToCombo");
            this.btnAddToCombo.Name = "btnAddToCombo";
            this.btnAddToCombo.UseVisualStyleBackColor = true;
            this.btnAddToCombo.Click += new System.EventHandler(this.btnAddToCombo_Click);
            // 
            // cbbProductCategoryList2
            // 
            this.cbbProductCategoryList2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProductCategoryList2.FormattingEnabled = true;
            resources.ApplyResources(this.cbbProductCategoryList2, "cbbProductCategoryList2");
            this.cbbProductCategoryList2.Name = "cbbProductCategoryList2";
            this.cbbProductCategoryList2.SelectedIndexChanged += new System.EventHandler(this.cbbProductCategoryList2_SelectedIndexChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lvwProduct
            // 
            resources.ApplyResources(this.lvwProduct, "lvwProduct");
            this.lvwProduct.Name = "lvwProduct";
            this.lvwProduct.UseCompatibleStateImageBehavior = false;
            this.lvwProduct.SelectedIndexChanged += new System.EventHandler(this.lvwProduct_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btnNewComboSelection
            // 
            resources.ApplyResources(this.btnNewComboSelection, "btnNewComboSelection");
            this.btnNewComboSelection.Name = "btnNewComboSelection";
            this.btnNewComboSelection.UseVisualStyleBackColor = true;
            this.btnNewComboSelection.Click += new System.EventHandler(this.btnNewComboSelection_Click);
            // 
            // btnDeleteComboSelection
            // 
            resources.ApplyResources(this.btnDeleteComboSelection, "btnDeleteComboSelection");
            this.btnDeleteComboSelection.Name = "btnDeleteComboSelection";
            this.btnDeleteComboSelection.UseVisualStyleBackColor = true;
            this.btnDeleteComboSelection.Click += new System.EventHandler(this.btnDeleteComboSelection_Click);
            // 
            // lblSelectionTitle
            // 
            resources.ApplyResources(this.lblSelectionTitle, "lblSelectionTitle");
            this.lblSelectionTitle.Name = "lblSelectionTitle";
            // 
            // lvwSelectionItem
            // 
            resources.ApplyResources(this.lvwSelectionItem, "lvwSelectionItem");
            this.lvwSelectionItem.Name = "lvwSelectionItem";
            this.lvwSelectionItem.UseCompatibleStateImageBehavior = false;
            this.lvwSelectionItem.SelectedIndexChanged += new System.EventHandler(this.lvwSelectionItem_SelectedIndexChanged);
            // 
            // lvwComboSelection
            // 
            resources.ApplyResources(this.lvwComboSelection, "lvwComboSelection");
            this.lvwComboSelection.MultiSelect = false;
            this.lvwComboSelection.Name = "lvwComboSelection";
            this.lvwComboSelection.UseCompatibleStateImageBehavior = false;
            this.lvwComboSelection.DoubleClick += new System.EventHandler(this.lvwComboSelection_DoubleClick);
            // 
            // tpBaseInfo
            // 
            this.tpBaseInfo.Controls.Add(this.panel1);
            this.tpBaseInfo.Controls.Add(this.gbImage);
            this.tpBaseInfo.Controls.Add(this.gpBaseInfo);
            this.tpBaseInfo.Controls.Add(this.gpTaxation);
            this.tpBaseInfo.Controls.Add(this.gpOther);
            resources.ApplyResources(this.tpBaseInfo, "tpBaseInfo");
            this.tpBaseInfo.Name = "tpBaseInfo";
            this.tpBaseInfo.UseVisualStyleBackColor = true;
            this.tpBaseInfo.Click += new System.EventHandler(this.tpBaseInfo_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.fromKeyBoard1);
            this.panel1.Name = "panel1";
            // 
            // gbImage
            // 
            this.gbImage.Controls.Add(this.pnlPic);
            this.gbImage.Controls.Add(this.btnBrowser);
            this.gbImage.Controls.Add(this.tImg);
            this.gbImage.Controls.Add(this.picImg);
            resources.ApplyResources(this.gbImage, "gbImage");
            this.gbImage.Name = "gbImage";
            this.gbImage.TabStop = false;
            // 
            // pnlPic
            // 
            this.pnlPic.Controls.Add(this.btnPicRefresh);
            this.pnlPic.Controls.Add(this.pic3);
            this.pnlPic.Controls.Add(this.pic2);
            this.pnlPic.Controls.Add(this.pic1);
            resources.ApplyResources(this.pnlPic, "pnlPic");
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.TabStop = false;
            // 
            // btnPicRefresh
            // 
            resources.ApplyResources(this.btnPicRefresh, "btnPicRefresh");
            this.btnPicRefresh.Name = "btnPicRefresh";
            this.btnPicRefresh.UseVisualStyleBackColor = true;
            this.btnPicRefresh.Click += new System.EventHandler(this.btnPicRefresh_Click);
            // 
            // pic3
            // 
            resources.ApplyResources(this.pic3, "pic3");
            this.pic3.Name = "pic3";
            this.pic3.TabStop = false;
            this.pic3.Click += new System.EventHandler(this.pic3_Click);
            // 
            // pic2
            // 
            resources.ApplyResources(this.pic2, "pic2");
            this.pic2.Name = "pic2";
            this.pic2.TabStop = false;
            this.pic2.Click += new System.EventHandler(this.pic2_Click);
            // 
            // pic1
            // 
            resources.ApplyResources(this.pic1, "pic1");
            this.pic1.Name = "pic1";
            this.pic1.TabStop = false;
            this.pic1.Click += new System.EventHandler(this.pic1_Click);
            // 
            // btnBrowser
            // 
            resources.ApplyResources(this.btnBrowser, "btnBrowser");
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // tImg
            // 
            resources.ApplyResources(this.tImg, "tImg");
            this.tImg.Name = "tImg";
            this.tImg.ReadOnly = true;
            // 
            // picImg
            // 
            resources.ApplyResources(this.picImg, "picImg");
            this.picImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImg.Name = "picImg";
            this.picImg.TabStop = false;
            // 
            // gpBaseInfo
            // 
            this.gpBaseInfo.Controls.Add(this.tMemberPrice);
            this.gpBaseInfo.Controls.Add(this.lblMemberPrice);
            this.gpBaseInfo.Controls.Add(this.chkAllowGift);
            this.gpBaseInfo.Controls.Add(this.txtProductDescription);
            this.gpBaseInfo.Controls.Add(this.lblPicDesc);
            this.gpBaseInfo.Controls.Add(this.chkOpenItem);
            this.gpBaseInfo.Controls.Add(this.tUnitPrice);
            this.gpBaseInfo.Controls.Add(this.lblUnitPrice);
            this.gpBaseInfo.Controls.Add(this.btnCate);
            this.gpBaseInfo.Controls.Add(this.btnMoreProductUnit);
            this.gpBaseInfo.Controls.Add(this.ckbDiscountAllowed);
            this.gpBaseInfo.Controls.Add(this.ckbModifier);
            this.gpBaseInfo.Controls.Add(this.cbbProductUnitList);
            this.gpBaseInfo.Controls.Add(this.cbbProductTypeList);
            this.gpBaseInfo.Controls.Add(this.cbbProductCategoryList);
            this.gpBaseInfo.Controls.Add(this.label5);
            this.gpBaseInfo.Controls.Add(this.label4);
            this.gpBaseInfo.Controls.Add(this.txtProductName);
            this.gpBaseInfo.Controls.Add(this.label2);
            this.gpBaseInfo.Controls.Add(this.txtProductNumber);
            this.gpBaseInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.gpBaseInfo, "gpBaseInfo");
            this.gpBaseInfo.Name = "gpBaseInfo";
            this.gpBaseInfo.TabStop = false;
            this.gpBaseInfo.Enter += new System.EventHandler(this.gpBaseInfo_Enter);
            // 
            // chkAllowGift
            // 
            this.chkAllowGift.Checked = true;
            this.chkAllowGift.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkAllowGift, "chkAllowGift");
            this.chkAllowGift.Name = "chkAllowGift";
            this.chkAllowGift.UseVisualStyleBackColor = true;
            // 
            // txtProductDescription
            // 
            resources.ApplyResources(this.txtProductDescription, "txtProductDescription");
            this.txtProductDescription.Name = "txtProductDescription";
            this.txtProductDescription.Enter += new System.EventHandler(this.txtProductDescription_Enter);
            // 
            // lblPicDesc
            // 
            resources.ApplyResources(this.lblPicDesc, "lblPicDesc");
            this.lblPicDesc.Name = "lblPicDesc";
            // 
            // chkOpenItem
            // 
            resources.ApplyResources(this.chkOpenItem, "chkOpenItem");
            this.chkOpenItem.Name = "chkOpenItem";
            this.chkOpenItem.UseVisualStyleBackColor = true;
            this.chkOpenItem.CheckedChanged += new System.EventHandler(this.chkOpenItem_CheckedChanged);
            // 
            // tUnitPrice
            // 
            resources.ApplyResources(this.tUnitPrice, "tUnitPrice");
            this.tUnitPrice.Name = "tUnitPrice";
            this.tUnitPrice.Enter += new System.EventHandler(this.tUnitPrice_Enter);
            // 
            // lblUnitPrice
            // 
            resources.ApplyResources(this.lblUnitPrice, "lblUnitPrice");
            this.lblUnitPrice.Name = "lblUnitPrice";
            // 
            // btnCate
            // 
            resources.ApplyResources(this.btnCate, "btnCate");
            this.btnCate.Name = "btnCate";
            this.btnCate.UseVisualStyleBackColor = true;
            this.btnCate.Click += new System.EventHandler(this.btnCate_Click);
            // 
            // btnMoreProductUnit
            // 
            resources.ApplyResources(this.btnMoreProductUnit, "btnMoreProductUnit");
            this.btnMoreProductUnit.Name = "btnMoreProductUnit";
            this.btnMoreProductUnit.UseVisualStyleBackColor = true;
            this.btnMoreProductUnit.Click += new System.EventHandler(this.btnMoreProductUnit_Click);
            // 
            // ckbDiscountAllowed
            // 
            this.ckbDiscountAllowed.Checked = true;
            this.ckbDiscountAllowed.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ckbDiscountAllowed, "ckbDiscountAllowed");
            this.ckbDiscountAllowed.Name = "ckbDiscountAllowed";
            this.ckbDiscountAllowed.UseVisualStyleBackColor = true;
            this.ckbDiscountAllowed.CheckedChanged += new System.EventHandler(this.ckbDiscountAllowed_CheckedChanged);
            // 
            // ckbModifier
            // 
            resources.ApplyResources(this.ckbModifier, "ckbModifier");
            this.ckbModifier.Name = "ckbModifier";
            this.ckbModifier.UseVisualStyleBackColor = true;
            this.ckbModifier.CheckedChanged += new System.EventHandler(this.ckbIsModifier_CheckedChanged);
            // 
            // cbbProductUnitList
            // 
            this.cbbProductUnitList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProductUnitList.FormattingEnabled = true;
            resources.ApplyResources(this.cbbProductUnitList, "cbbProductUnitList");
            this.cbbProductUnitList.Name = "cbbProductUnitList";
            // 
            // cbbProductTypeList
            // 
            this.cbbProductTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProductTypeList.FormattingEnabled = true;
            resources.ApplyResources(this.cbbProductTypeList, "cbbProductTypeList");
            this.cbbProductTypeList.Name = "cbbProductTypeList";
            this.cbbProductTypeList.SelectedIndexChanged += new System.EventHandler(this.cbbProductTypeList_SelectedIndexChanged);
            // 
            // cbbProductCategoryList
            // 
            this.cbbProductCategoryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProductCategoryList.FormattingEnabled = true;
            resources.ApplyResources(this.cbbProductCategoryList, "cbbProductCategoryList");
            this.cbbProductCategoryList.Name = "cbbProductCategoryList";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtProductName
            // 
            resources.ApplyResources(this.txtProductName, "txtProductName");
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.TabStop = false;
            this.txtProductName.Enter += new System.EventHandler(this.txtProductName_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtProductNumber
            // 
            resources.ApplyResources(this.txtProductNumber, "txtProductNumber");
            this.txtProductNumber.Name = "txtProductNumber";
            this.txtProductNumber.Enter += new System.EventHandler(this.txtProductNumber_Enter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gpTaxation
            // 
            this.gpTaxation.Controls.Add(this.ckFreeTax);
            this.gpTaxation.Controls.Add(this.txtTaxExemptCode);
            this.gpTaxation.Controls.Add(this.label9);
            this.gpTaxation.Controls.Add(this.cbTaxGroups);
            this.gpTaxation.Controls.Add(this.label10);
            resources.ApplyResources(this.gpTaxation, "gpTaxation");
            this.gpTaxation.Name = "gpTaxation";
            this.gpTaxation.TabStop = false;
            // 
            // ckFreeTax
            // 
            resources.ApplyResources(this.ckFreeTax, "ckFreeTax");
            this.ckFreeTax.Checked = true;
            this.ckFreeTax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFreeTax.Name = "ckFreeTax";
            this.ckFreeTax.UseVisualStyleBackColor = true;
            this.ckFreeTax.CheckedChanged += new System.EventHandler(this.ckFreeTax_CheckedChanged);
            // 
            // txtTaxExemptCode
            // 
            resources.ApplyResources(this.txtTaxExemptCode, "txtTaxExemptCode");
            this.txtTaxExemptCode.Name = "txtTaxExemptCode";
            this.txtTaxExemptCode.TextChanged += new System.EventHandler(this.txtTaxExemptCode_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbTaxGroups
            // 
            this.cbTaxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTaxGroups, "cbTaxGroups");
            this.cbTaxGroups.FormattingEnabled = true;
            this.cbTaxGroups.Name = "cbTaxGroups";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // gpOther
            // 
            this.gpOther.Controls.Add(this.chkPrintfollowConfirm);
            this.gpOther.Controls.Add(this.chkPrintfollowproduct);
            this.gpOther.Controls.Add(this.ChkFlagDisableKitchenPrinting);
            this.gpOther.Controls.Add(this.cbbPrinters3);
            this.gpOther.Controls.Add(this.label21);
            this.gpOther.Controls.Add(this.cbbPrinters2);
            this.gpOther.Controls.Add(this.label20);
            this.gpOther.Controls.Add(this.PrintSeparately);
            this.gpOther.Controls.Add(this.cbbPrinters);
            this.gpOther.Controls.Add(this.label17);
            resources.ApplyResources(this.gpOther, "gpOther");
            this.gpOther.Name = "gpOther";
            this.gpOther.TabStop = false;
            // 
            // chkPrintfollowConfirm
            // 
            resources.ApplyResources(this.chkPrintfollowConfirm, "chkPrintfollowConfirm");
            this.chkPrintfollowConfirm.Name = "chkPrintfollowConfirm";
            this.chkPrintfollowConfirm.UseVisualStyleBackColor = true;
            // 
            // chkPrintfollowproduct
            // 
            resources.ApplyResources(this.chkPrintfollowproduct, "chkPrintfollowproduct");
            this.chkPrintfollowproduct.Name = "chkPrintfollowproduct";
            this.chkPrintfollowproduct.UseVisualStyleBackColor = true;
            // 
            // ChkFlagDisableKitchenPrinting
            // 
            resources.ApplyResources(this.ChkFlagDisableKitchenPrinting, "ChkFlagDisableKitchenPrinting");
            this.ChkFlagDisableKitchenPrinting.Name = "ChkFlagDisableKitchenPrinting";
            this.ChkFlagDisableKitchenPrinting.UseVisualStyleBackColor = true;
            // 
            // cbbPrinters3
            // 
            this.cbbPrinters3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPrinters3.FormattingEnabled = true;
            resources.ApplyResources(this.cbbPrinters3, "cbbPrinters3");
            this.cbbPrinters3.Name = "cbbPrinters3";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // cbbPrinters2
            // 
            this.cbbPrinters2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPrinters2.FormattingEnabled = true;
            resources.ApplyResources(this.cbbPrinters2, "cbbPrinters2");
            this.cbbPrinters2.Name = "cbbPrinters2";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // PrintSeparately
            // 
            resources.ApplyResources(this.PrintSeparately, "PrintSeparately");
            this.PrintSeparately.Name = "PrintSeparately";
            this.PrintSeparately.UseVisualStyleBackColor = true;
            this.PrintSeparately.CheckedChanged += new System.EventHandler(this.PrintSeparately_CheckedChanged);
            // 
            // cbbPrinters
            // 
            this.cbbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.cbbPrinters, "cbbPrinters");
            this.cbbPrinters.Name = "cbbPrinters";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // tabProduct
            // 
            this.tabProduct.Controls.Add(this.tpBaseInfo);
            this.tabProduct.Controls.Add(this.tpPrice);
            this.tabProduct.Controls.Add(this.tpModifier);
            this.tabProduct.Controls.Add(this.tpCombo);
            this.tabProduct.Controls.Add(this.tbOther);
            this.tabProduct.Controls.Add(this.tbShortcut);
            this.tabProduct.Controls.Add(this.tbRelation);
            this.tabProduct.Controls.Add(this.tabRelatedProducts);
            this.tabProduct.Controls.Add(this.tabPageProductGroup);
            resources.ApplyResources(this.tabProduct, "tabProduct");
            this.tabProduct.Name = "tabProduct";
            this.tabProduct.SelectedIndex = 0;
            this.tabProduct.SelectedIndexChanged += new System.EventHandler(this.tabProduct_SelectedIndexChanged);
            // 
            // tpModifier
            // 
            this.tpModifier.Controls.Add(this.gpModifierGroup);
            resources.ApplyResources(this.tpModifier, "tpModifier");
            this.tpModifier.Name = "tpModifier";
            this.tpModifier.UseVisualStyleBackColor = true;
            // 
            // gpModifierGroup
            // 
            this.gpModifierGroup.Controls.Add(this.btnOKModifier);
            this.gpModifierGroup.Controls.Add(this.btnAddModifier);
            this.gpModifierGroup.Controls.Add(this.clbModifierGroups);
            resources.ApplyResources(this.gpModifierGroup, "gpModifierGroup");
            this.gpModifierGroup.Name = "gpModifierGroup";
            this.gpModifierGroup.TabStop = false;
            // 
            // btnOKModifier
            // 
            resources.ApplyResources(this.btnOKModifier, "btnOKModifier");
            this.btnOKModifier.Name = "btnOKModifier";
            this.btnOKModifier.UseVisualStyleBackColor = true;
            this.btnOKModifier.Click += new System.EventHandler(this.btnOKModifier_Click);
            // 
            // btnAddModifier
            // 
            resources.ApplyResources(this.btnAddModifier, "btnAddModifier");
            this.btnAddModifier.Name = "btnAddModifier";
            this.btnAddModifier.UseVisualStyleBackColor = true;
            this.btnAddModifier.Click += new System.EventHandler(this.btnAddModifier_Click);
            // 
            // clbModifierGroups
            // 
            resources.ApplyResources(this.clbModifierGroups, "clbModifierGroups");
            this.clbModifierGroups.FormattingEnabled = true;
            this.clbModifierGroups.Name = "clbModifierGroups";
            this.clbModifierGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbModifierGroups_ItemCheck);
            this.clbModifierGroups.SelectedValueChanged += new System.EventHandler(this.clbModifierGroups_SelectedValueChanged);
            // 
            // tbOther
            // 
            this.tbOther.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tbOther, "tbOther");
            this.tbOther.Name = "tbOther";
            this.tbOther.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.QuantityDisplay);
            this.groupBox1.Controls.Add(this.ckbAddpricetocombo);
            this.groupBox1.Controls.Add(this.btnOKOther);
            this.groupBox1.Controls.Add(this.gpPromotion);
            this.groupBox1.Controls.Add(this.ckAyce);
            this.groupBox1.Controls.Add(this.cbbProductSizeList);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtKitchenName);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtProductBarCodeNumber);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtSecondName);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.lblGL);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tSpendtime);
            this.groupBox1.Controls.Add(this.lblSpendtime);
            this.groupBox1.Controls.Add(this.ckbIsActive);
            this.groupBox1.Controls.Add(this.ChkFlagNetShopEnabled);
            this.groupBox1.Controls.Add(this.chkKitchenTracking);
            this.groupBox1.Controls.Add(this.chkDisplayOption);
            this.groupBox1.Controls.Add(this.cmbDefaultOptionCategory);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.chkFlagCombinationWithQualifying);
            this.groupBox1.Controls.Add(this.chkFlagQualifyingPrepared);
            this.groupBox1.Controls.Add(this.txtbtnPrintColor);
            this.groupBox1.Controls.Add(this.PrintColorlabel);
            this.groupBox1.Controls.Add(this.txtMaxQtyTable);
            this.groupBox1.Controls.Add(this.txtMaxQtyCustomer);
            this.groupBox1.Controls.Add(this.MaxQtyTablelabel);
            this.groupBox1.Controls.Add(this.MaxQtyCustomerlabel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnOKOther
            // 
            resources.ApplyResources(this.btnOKOther, "btnOKOther");
            this.btnOKOther.Name = "btnOKOther";
            this.btnOKOther.UseVisualStyleBackColor = true;
            this.btnOKOther.Click += new System.EventHandler(this.btnOKOther_Click);
            // 
            // gpPromotion
            // 
            this.gpPromotion.Controls.Add(this.ckNoPromotion);
            this.gpPromotion.Controls.Add(this.label11);
            this.gpPromotion.Controls.Add(this.cbPromotionType);
            this.gpPromotion.Controls.Add(this.cbPromotion);
            this.gpPromotion.Controls.Add(this.label12);
            this.gpPromotion.Controls.Add(this.txtPromotionDiscountvalue);
            this.gpPromotion.Controls.Add(this.label13);
            resources.ApplyResources(this.gpPromotion, "gpPromotion");
            this.gpPromotion.Name = "gpPromotion";
            this.gpPromotion.TabStop = false;
            // 
            // ckNoPromotion
            // 
            resources.ApplyResources(this.ckNoPromotion, "ckNoPromotion");
            this.ckNoPromotion.Name = "ckNoPromotion";
            this.ckNoPromotion.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbPromotionType
            // 
            this.cbPromotionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPromotionType, "cbPromotionType");
            this.cbPromotionType.FormattingEnabled = true;
            this.cbPromotionType.Name = "cbPromotionType";
            // 
            // cbPromotion
            // 
            this.cbPromotion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPromotion, "cbPromotion");
            this.cbPromotion.FormattingEnabled = true;
            this.cbPromotion.Name = "cbPromotion";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtPromotionDiscountvalue
            // 
            resources.ApplyResources(this.txtPromotionDiscountvalue, "txtPromotionDiscountvalue");
            this.txtPromotionDiscountvalue.Name = "txtPromotionDiscountvalue";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // ckAyce
            // 
            resources.ApplyResources(this.ckAyce, "ckAyce");
            this.ckAyce.Name = "ckAyce";
            this.ckAyce.UseVisualStyleBackColor = true;
            // 
            // cbbProductSizeList
            // 
            this.cbbProductSizeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProductSizeList.FormattingEnabled = true;
            resources.ApplyResources(this.cbbProductSizeList, "cbbProductSizeList");
            this.cbbProductSizeList.Name = "cbbProductSizeList";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtKitchenName
            // 
            resources.ApplyResources(this.txtKitchenName, "txtKitchenName");
            this.txtKitchenName.Name = "txtKitchenName";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // txtProductBarCodeNumber
            // 
            resources.ApplyResources(this.txtProductBarCodeNumber, "txtProductBarCodeNumber");
            this.txtProductBarCodeNumber.Name = "txtProductBarCodeNumber";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtSecondName
            // 
            resources.ApplyResources(this.txtSecondName, "txtSecondName");
            this.txtSecondName.Name = "txtSecondName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblGL
            // 
            resources.ApplyResources(this.lblGL, "lblGL");
            this.lblGL.Name = "lblGL";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tSpendtime
            // 
            resources.ApplyResources(this.tSpendtime, "tSpendtime");
            this.tSpendtime.Name = "tSpendtime";
            // 
            // lblSpendtime
            // 
            resources.ApplyResources(this.lblSpendtime, "lblSpendtime");
            this.lblSpendtime.Name = "lblSpendtime";
            // 
            // ckbIsActive
            // 
            resources.ApplyResources(this.ckbIsActive, "ckbIsActive");
            this.ckbIsActive.Name = "ckbIsActive";
            this.ckbIsActive.UseVisualStyleBackColor = true;
            // 
            // ChkFlagNetShopEnabled
            // 
            resources.ApplyResources(this.ChkFlagNetShopEnabled, "ChkFlagNetShopEnabled");
            this.ChkFlagNetShopEnabled.Name = "ChkFlagNetShopEnabled";
            this.ChkFlagNetShopEnabled.UseVisualStyleBackColor = true;
            this.ChkFlagNetShopEnabled.CheckedChanged += new System.EventHandler(this.ChkCountByDay_CheckedChanged);
            // 
            // chkKitchenTracking
            // 
            resources.ApplyResources(this.chkKitchenTracking, "chkKitchenTracking");
            this.chkKitchenTracking.Name = "chkKitchenTracking";
            this.chkKitchenTracking.UseVisualStyleBackColor = true;
            // 
            // chkDisplayOption
            // 
            resources.ApplyResources(this.chkDisplayOption, "chkDisplayOption");
            this.chkDisplayOption.Name = "chkDisplayOption";
            this.chkDisplayOption.UseVisualStyleBackColor = true;
            this.chkDisplayOption.CheckedChanged += new System.EventHandler(this.chkDisplayOption_CheckedChanged);
            // 
            // cmbDefaultOptionCategory
            // 
            this.cmbDefaultOptionCategory.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDefaultOptionCategory, "cmbDefaultOptionCategory");
            this.cmbDefaultOptionCategory.Name = "cmbDefaultOptionCategory";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // chkFlagCombinationWithQualifying
            // 
            resources.ApplyResources(this.chkFlagCombinationWithQualifying, "chkFlagCombinationWithQualifying");
            this.chkFlagCombinationWithQualifying.Name = "chkFlagCombinationWithQualifying";
            this.chkFlagCombinationWithQualifying.UseVisualStyleBackColor = true;
            // 
            // chkFlagQualifyingPrepared
            // 
            resources.ApplyResources(this.chkFlagQualifyingPrepared, "chkFlagQualifyingPrepared");
            this.chkFlagQualifyingPrepared.Name = "chkFlagQualifyingPrepared";
            this.chkFlagQualifyingPrepared.UseVisualStyleBackColor = true;
            // 
            // txtbtnPrintColor
            // 
            this.txtbtnPrintColor.FormattingEnabled = true;
            resources.ApplyResources(this.txtbtnPrintColor, "txtbtnPrintColor");
            this.txtbtnPrintColor.Name = "txtbtnPrintColor";
            this.txtbtnPrintColor.SelectedIndexChanged += new System.EventHandler(this.txtbtnPrintColor_SelectedIndexChanged);
            // 
            // PrintColorlabel
            // 
            resources.ApplyResources(this.PrintColorlabel, "PrintColorlabel");
            this.PrintColorlabel.Name = "PrintColorlabel";
            // 
            // txtMaxQtyTable
            // 
            resources.ApplyResources(this.txtMaxQtyTable, "txtMaxQtyTable");
            this.txtMaxQtyTable.Name = "txtMaxQtyTable";
            this.txtMaxQtyTable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxQtyTable_KeyPress);
            // 
            // txtMaxQtyCustomer
            // 
            resources.ApplyResources(this.txtMaxQtyCustomer, "txtMaxQtyCustomer");
            this.txtMaxQtyCustomer.Name = "txtMaxQtyCustomer";
            this.txtMaxQtyCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxQtyCustomer_KeyPress);
            // 
            // MaxQtyTablelabel
            // 
            resources.ApplyResources(this.MaxQtyTablelabel, "MaxQtyTablelabel");
            this.MaxQtyTablelabel.Name = "MaxQtyTablelabel";
            // 
            // MaxQtyCustomerlabel
            // 
            resources.ApplyResources(this.MaxQtyCustomerlabel, "MaxQtyCustomerlabel");
            this.MaxQtyCustomerlabel.Name = "MaxQtyCustomerlabel";
            // 
            // tbShortcut
            // 
            this.tbShortcut.Controls.Add(this.ProductsShortcutGridView);
            this.tbShortcut.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tbShortcut, "tbShortcut");
            this.tbShortcut.Name = "tbShortcut";
            this.tbShortcut.UseVisualStyleBackColor = true;
            // 
            // ProductsShortcutGridView
            // 
            this.ProductsShortcutGridView.AllowUserToAddRows = false;
            this.ProductsShortcutGridView.AllowUserToDeleteRows = false;
            this.ProductsShortcutGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ProductsShortcutGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductsShortcutGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.Column6,
            this.dataGridViewTextBoxColumn5,
            this.Column5,
            this.Column9,
            this.Column8});
            this.ProductsShortcutGridView.GridColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ProductsShortcutGridView, "ProductsShortcutGridView");
            this.ProductsShortcutGridView.Name = "ProductsShortcutGridView";
            this.ProductsShortcutGridView.ReadOnly = true;
            this.ProductsShortcutGridView.RowHeadersVisible = false;
            this.ProductsShortcutGridView.RowTemplate.Height = 23;
            this.ProductsShortcutGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsShortcutGridView_CellClick);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "ProductShortcutID";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "ProductID";
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "ProductName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Quantity";
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "Price";
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "FlagBeDeleted";
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.buttonRight);
            this.groupBox2.Controls.Add(this.buttonEditQuantity);
            this.groupBox2.Controls.Add(this.buttonLeft);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.BoxProductShortcut);
            this.groupBox2.Controls.Add(this.Productlabel);
            this.groupBox2.Controls.Add(this.txtProduct);
            this.groupBox2.Controls.Add(this.ProductGridView);
            this.groupBox2.Controls.Add(this.ProductCategoryGridView);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // buttonRight
            // 
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonEditQuantity
            // 
            resources.ApplyResources(this.buttonEditQuantity, "buttonEditQuantity");
            this.buttonEditQuantity.Name = "buttonEditQuantity";
            this.buttonEditQuantity.UseVisualStyleBackColor = true;
            this.buttonEditQuantity.Click += new System.EventHandler(this.buttonEditQuantity_Click);
            // 
            // buttonLeft
            // 
            resources.ApplyResources(this.buttonLeft, "buttonLeft");
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // BoxProductShortcut
            // 
            resources.ApplyResources(this.BoxProductShortcut, "BoxProductShortcut");
            this.BoxProductShortcut.Name = "BoxProductShortcut";
            this.BoxProductShortcut.UseVisualStyleBackColor = true;
            // 
            // Productlabel
            // 
            resources.ApplyResources(this.Productlabel, "Productlabel");
            this.Productlabel.Name = "Productlabel";
            // 
            // txtProduct
            // 
            resources.ApplyResources(this.txtProduct, "txtProduct");
            this.txtProduct.Name = "txtProduct";
            // 
            // ProductGridView
            // 
            this.ProductGridView.AllowUserToAddRows = false;
            this.ProductGridView.AllowUserToDeleteRows = false;
            this.ProductGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ProductGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Column3,
            this.Column4});
            this.ProductGridView.GridColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ProductGridView, "ProductGridView");
            this.ProductGridView.Name = "ProductGridView";
            this.ProductGridView.ReadOnly = true;
            this.ProductGridView.RowHeadersVisible = false;
            this.ProductGridView.RowTemplate.Height = 23;
            this.ProductGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductGridView_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ProductID";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ProductCategoryID";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "ProductName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "FlagIsShortcut";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "FlagBeDeleted";
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // ProductCategoryGridView
            // 
            this.ProductCategoryGridView.AllowUserToAddRows = false;
            this.ProductCategoryGridView.AllowUserToDeleteRows = false;
            this.ProductCategoryGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ProductCategoryGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductCategoryGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column7});
            this.ProductCategoryGridView.GridColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ProductCategoryGridView, "ProductCategoryGridView");
            this.ProductCategoryGridView.Name = "ProductCategoryGridView";
            this.ProductCategoryGridView.ReadOnly = true;
            this.ProductCategoryGridView.RowHeadersVisible = false;
            this.ProductCategoryGridView.RowTemplate.Height = 23;
            this.ProductCategoryGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductCategoryGridView_CellClick);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ProductCategoryID";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "ProductCategoryName";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "FlagIsShortcut";
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // tbRelation
            // 
            this.tbRelation.Controls.Add(this.label23);
            this.tbRelation.Controls.Add(this.groupBox3);
            this.tbRelation.Controls.Add(this.txtRelationQuantity);
            this.tbRelation.Controls.Add(this.label22);
            this.tbRelation.Controls.Add(this.LblRelationProduct);
            resources.ApplyResources(this.tbRelation, "tbRelation");
            this.tbRelation.Name = "tbRelation";
            this.tbRelation.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.dataGridView_Data);
            this.groupBox3.Controls.Add(this.btnRelationDelete);
            this.groupBox3.Controls.Add(this.cbMaterial);
            this.groupBox3.Controls.Add(this.btnRelation_Add);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.txtMaterialQuantity);
            this.groupBox3.Controls.Add(this.cbCategory);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // dataGridView_Data
            // 
            this.dataGridView_Data.AllowUserToAddRows = false;
            this.dataGridView_Data.AllowUserToDeleteRows = false;
            this.dataGridView_Data.AllowUserToResizeColumns = false;
            resources.ApplyResources(this.dataGridView_Data, "dataGridView_Data");
            this.dataGridView_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RelProductName,
            this.RelQuantity,
            this.RelParentQuantity});
            this.dataGridView_Data.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView_Data.MultiSelect = false;
            this.dataGridView_Data.Name = "dataGridView_Data";
            this.dataGridView_Data.RowHeadersVisible = false;
            this.dataGridView_Data.RowTemplate.Height = 23;
            this.dataGridView_Data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Data.ShowCellErrors = false;
            this.dataGridView_Data.ShowCellToolTips = false;
            this.dataGridView_Data.ShowEditingIcon = false;
            this.dataGridView_Data.ShowRowErrors = false;
            // 
            // RelProductName
            // 
            this.RelProductName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.RelProductName, "RelProductName");
            this.RelProductName.Name = "RelProductName";
            this.RelProductName.ReadOnly = true;
            // 
            // RelQuantity
            // 
            resources.ApplyResources(this.RelQuantity, "RelQuantity");
            this.RelQuantity.Name = "RelQuantity";
            this.RelQuantity.ReadOnly = true;
            // 
            // RelParentQuantity
            // 
            resources.ApplyResources(this.RelParentQuantity, "RelParentQuantity");
            this.RelParentQuantity.Name = "RelParentQuantity";
            this.RelParentQuantity.ReadOnly = true;
            // 
            // btnRelationDelete
            // 
            resources.ApplyResources(this.btnRelationDelete, "btnRelationDelete");
            this.btnRelationDelete.Name = "btnRelationDelete";
            this.btnRelationDelete.UseVisualStyleBackColor = true;
            this.btnRelationDelete.Click += new System.EventHandler(this.btnRelationDelete_Click);
            // 
            // cbMaterial
            // 
            this.cbMaterial.FormattingEnabled = true;
            resources.ApplyResources(this.cbMaterial, "cbMaterial");
            this.cbMaterial.Name = "cbMaterial";
            // 
            // btnRelation_Add
            // 
            resources.ApplyResources(this.btnRelation_Add, "btnRelation_Add");
            this.btnRelation_Add.Name = "btnRelation_Add";
            this.btnRelation_Add.UseVisualStyleBackColor = true;
            this.btnRelation_Add.Click += new System.EventHandler(this.btnRelationOK_Click);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtMaterialQuantity
            // 
            resources.ApplyResources(this.txtMaterialQuantity, "txtMaterialQuantity");
            this.txtMaterialQuantity.Name = "txtMaterialQuantity";
            // 
            // cbCategory
            // 
            this.cbCategory.FormattingEnabled = true;
            resources.ApplyResources(this.cbCategory, "cbCategory");
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.SelectedIndexChanged += new System.EventHandler(this.cbCategory_SelectedIndexChanged);
            // 
            // txtRelationQuantity
            // 
            resources.ApplyResources(this.txtRelationQuantity, "txtRelationQuantity");
            this.txtRelationQuantity.Name = "txtRelationQuantity";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // LblRelationProduct
            // 
            resources.ApplyResources(this.LblRelationProduct, "LblRelationProduct");
            this.LblRelationProduct.Name = "LblRelationProduct";
            // 
            // tabRelatedProducts
            // 
            this.tabRelatedProducts.Controls.Add(this.gbGroupDetail);
            this.tabRelatedProducts.Controls.Add(this.gbGroup);
            resources.ApplyResources(this.tabRelatedProducts, "tabRelatedProducts");
            this.tabRelatedProducts.Name = "tabRelatedProducts";
            this.tabRelatedProducts.UseVisualStyleBackColor = true;
            // 
            // gbGroupDetail
            // 
            this.gbGroupDetail.Controls.Add(this.btn_Ingredient_detail_add);
            this.gbGroupDetail.Controls.Add(this.dgv_Ingredient_groupDetail);
            resources.ApplyResources(this.gbGroupDetail, "gbGroupDetail");
            this.gbGroupDetail.Name = "gbGroupDetail";
            this.gbGroupDetail.TabStop = false;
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
            this.ColumnQuantity,
            this.ColumnUnitName});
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
            // ColumnQuantity
            // 
            resources.ApplyResources(this.ColumnQuantity, "ColumnQuantity");
            this.ColumnQuantity.Name = "ColumnQuantity";
            // 
            // ColumnUnitName
            // 
            resources.ApplyResources(this.ColumnUnitName, "ColumnUnitName");
            this.ColumnUnitName.Name = "ColumnUnitName";
            this.ColumnUnitName.ReadOnly = true;
            // 
            // gbGroup
            // 
            this.gbGroup.Controls.Add(this.lblPriceTypeSelected);
            this.gbGroup.Controls.Add(this.cmbPriceTypeSlected);
            this.gbGroup.Controls.Add(this.btn_Ingredient_edit);
            this.gbGroup.Controls.Add(this.btn_Ingredient_add);
            this.gbGroup.Controls.Add(this.dgv_Ingredient_group);
            resources.ApplyResources(this.gbGroup, "gbGroup");
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.TabStop = false;
            this.gbGroup.Enter += new System.EventHandler(this.gbGroup_Enter);
            // 
            // lblPriceTypeSelected
            // 
            resources.ApplyResources(this.lblPriceTypeSelected, "lblPriceTypeSelected");
            this.lblPriceTypeSelected.Name = "lblPriceTypeSelected";
            // 
            // cmbPriceTypeSlected
            // 
            this.cmbPriceTypeSlected.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPriceTypeSlected, "cmbPriceTypeSlected");
            this.cmbPriceTypeSlected.Name = "cmbPriceTypeSlected";
            this.cmbPriceTypeSlected.SelectedIndexChanged += new System.EventHandler(this.cmbPriceTypeSlected_SelectedIndexChanged);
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
            this.dgv_Ingredient_group.RowHeadersVisible = false;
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
            // tabPageProductGroup
            // 
            this.tabPageProductGroup.Controls.Add(this.btn_edit_ProductGroup);
            this.tabPageProductGroup.Controls.Add(this.btn_add_ProductGroup);
            this.tabPageProductGroup.Controls.Add(this.dgv_ProductGroup);
            resources.ApplyResources(this.tabPageProductGroup, "tabPageProductGroup");
            this.tabPageProductGroup.Name = "tabPageProductGroup";
            this.tabPageProductGroup.UseVisualStyleBackColor = true;
            // 
            // btn_edit_ProductGroup
            // 
            resources.ApplyResources(this.btn_edit_ProductGroup, "btn_edit_ProductGroup");
            this.btn_edit_ProductGroup.Name = "btn_edit_ProductGroup";
            this.btn_edit_ProductGroup.UseVisualStyleBackColor = true;
            this.btn_edit_ProductGroup.Click += new System.EventHandler(this.btn_edit_ProductGroup_Click);
            // 
            // btn_add_ProductGroup
            // 
            resources.ApplyResources(this.btn_add_ProductGroup, "btn_add_ProductGroup");
            this.btn_add_ProductGroup.Name = "btn_add_ProductGroup";
            this.btn_add_ProductGroup.UseVisualStyleBackColor = true;
            this.btn_add_ProductGroup.Click += new System.EventHandler(this.btn_add_ProductGroup_Click);
            // 
            // dgv_ProductGroup
            // 
            this.dgv_ProductGroup.AllowUserToAddRows = false;
            this.dgv_ProductGroup.AllowUserToDeleteRows = false;
            this.dgv_ProductGroup.AllowUserToResizeRows = false;
            this.dgv_ProductGroup.BackgroundColor = System.Drawing.Color.White;
            this.dgv_ProductGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ProductGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_producugroup_chkbox,
            this.dgv_producugroup_name1,
            this.dgv_producugroup_name2,
            this.dgv_producugroup_color,
            this.dgv_producugroup_isdeleted});
            resources.ApplyResources(this.dgv_ProductGroup, "dgv_ProductGroup");
            this.dgv_ProductGroup.MultiSelect = false;
            this.dgv_ProductGroup.Name = "dgv_ProductGroup";
            this.dgv_ProductGroup.RowTemplate.Height = 23;
            // 
            // dgv_producugroup_chkbox
            // 
            resources.ApplyResources(this.dgv_producugroup_chkbox, "dgv_producugroup_chkbox");
            this.dgv_producugroup_chkbox.Name = "dgv_producugroup_chkbox";
            this.dgv_producugroup_chkbox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_producugroup_chkbox.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgv_producugroup_name1
            // 
            this.dgv_producugroup_name1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dgv_producugroup_name1, "dgv_producugroup_name1");
            this.dgv_producugroup_name1.Name = "dgv_producugroup_name1";
            this.dgv_producugroup_name1.ReadOnly = true;
            // 
            // dgv_producugroup_name2
            // 
            resources.ApplyResources(this.dgv_producugroup_name2, "dgv_producugroup_name2");
            this.dgv_producugroup_name2.Name = "dgv_producugroup_name2";
            this.dgv_producugroup_name2.ReadOnly = true;
            // 
            // dgv_producugroup_color
            // 
            resources.ApplyResources(this.dgv_producugroup_color, "dgv_producugroup_color");
            this.dgv_producugroup_color.Name = "dgv_producugroup_color";
            this.dgv_producugroup_color.ReadOnly = true;
            // 
            // dgv_producugroup_isdeleted
            // 
            resources.ApplyResources(this.dgv_producugroup_isdeleted, "dgv_producugroup_isdeleted");
            this.dgv_producugroup_isdeleted.Name = "dgv_producugroup_isdeleted";
            this.dgv_producugroup_isdeleted.ReadOnly = true;
            // 
            // QuantityDisplay
            // 
            resources.ApplyResources(this.QuantityDisplay, "QuantityDisplay");
            this.QuantityDisplay.Name = "QuantityDisplay";
            this.QuantityDisplay.UseVisualStyleBackColor = true;
            // 
            // ckbAddpricetocombo
            // 
            resources.ApplyResources(this.ckbAddpricetocombo, "ckbAddpricetocombo");
            this.ckbAddpricetocombo.Name = "ckbAddpricetocombo";
            this.ckbAddpricetocombo.UseVisualStyleBackColor = true;
            // 
            // tMemberPrice
            // 
            resources.ApplyResources(this.tMemberPrice, "tMemberPrice");
            this.tMemberPrice.Name = "tMemberPrice";
            // 
            // lblMemberPrice
            // 
            resources.ApplyResources(this.lblMemberPrice, "lblMemberPrice");
            this.lblMemberPrice.Name = "lblMemberPrice";
            // 
            // fromKeyBoard1
            // 
            this.fromKeyBoard1.BackColor = System.Drawing.Color.Black;
            this.fromKeyBoard1.ForeColor = System.Drawing.Color.White;
            this.fromKeyBoard1.KeySource = "";
            this.fromKeyBoard1.KeyValue = "";
            resources.ApplyResources(this.fromKeyBoard1, "fromKeyBoard1");
            this.fromKeyBoard1.Name = "fromKeyBoard1";
            // 
            // frmProductDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductDetail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProductDetailForm_Load);
            this.tpPrice.ResumeLayout(false);
            this.gpDailyPrice.ResumeLayout(false);
            this.tpCombo.ResumeLayout(false);
            this.tpCombo.PerformLayout();
            this.tpBaseInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbImage.ResumeLayout(false);
            this.gbImage.PerformLayout();
            this.pnlPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.gpBaseInfo.ResumeLayout(false);
            this.gpBaseInfo.PerformLayout();
            this.gpTaxation.ResumeLayout(false);
            this.gpTaxation.PerformLayout();
            this.gpOther.ResumeLayout(false);
            this.gpOther.PerformLayout();
            this.tabProduct.ResumeLayout(false);
            this.tpModifier.ResumeLayout(false);
            this.gpModifierGroup.ResumeLayout(false);
            this.tbOther.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpPromotion.ResumeLayout(false);
            this.gpPromotion.PerformLayout();
            this.tbShortcut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProductsShortcutGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductCategoryGridView)).EndInit();
            this.tbRelation.ResumeLayout(false);
            this.tbRelation.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).EndInit();
            this.tabRelatedProducts.ResumeLayout(false);
            this.gbGroupDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_groupDetail)).EndInit();
            this.gbGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Ingredient_group)).EndInit();
            this.tabPageProductGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ProductGroup)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
