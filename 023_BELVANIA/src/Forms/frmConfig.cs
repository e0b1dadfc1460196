/*
 * Configuration dialog that loads settings from the receipt print, POS layout, menu item font and
 * other-settings singletons into controls on tabbed pages. It tracks edits with one dirty flag per
 * section, and on OK it validates and saves each section in turn. Load fills every control first
 * and only then sets _acceptInput, so the change handlers that raise the flags ignore those
 * programmatic fills. Fonts are picked through one shared FontDialog, held in fields and shown in
 * read-only text boxes whose TextChanged events mark their section dirty. A separate grid lists
 * application configuration entries, each row tagged with its entry and editable in a child
 * dialog, while the customer receipt text is saved on every change.
 */
using System;
using BELVANIA.Business;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    public class frmConfig : Form
    {
        #region Controls

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFontSelect1;
        private System.Windows.Forms.TextBox txtMainFont;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.Button btnFontSelect2;
        private System.Windows.Forms.TextBox txtBigFont;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMsg2;
        private System.Windows.Forms.TextBox txtMsg1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbbReceiptSplitLine;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TabControl tcConfig;
        private System.Windows.Forms.TabPage tpCheckReceiptPrint;
        private System.Windows.Forms.TabPage tpPOSLayout;
        private System.Windows.Forms.CheckBox ckUseProductLayout;
        private System.Windows.Forms.CheckBox ckUseCategoryLayout;
        private System.Windows.Forms.MaskedTextBox mtxtProductLayoutPageNumber;
        private System.Windows.Forms.MaskedTextBox mtxtCategoryLayoutPageNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.TabPage tpKitchenReceiptPrint;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbbKitchenReceiptSplitLine;
        private System.Windows.Forms.TextBox txtKitchenReceiptMainFont;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnKitchenReceiptFontSelect;
        private System.Windows.Forms.GroupBox gpLayout;
        private System.Windows.Forms.GroupBox gpMenuItemFont;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbProductItemFont;
        private System.Windows.Forms.Button btnProductItemFontSelect;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbCategoryItemFont;
        private System.Windows.Forms.Button btnCategoryItemFontSelect;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbNoPrintKitchenReceiptHeader;
        private System.Windows.Forms.RadioButton rbPrintKitchenReceiptHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNoStatisticalKitchenReceipt;
        private System.Windows.Forms.RadioButton rbStatisticalKitchenReceipt;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbCloseTips;
        private System.Windows.Forms.RadioButton rbOpenTips;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbNotCanAddAfterPrint;
        private System.Windows.Forms.RadioButton rbCanAddAfterPrint;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_delivery;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rbNonPrintStoreLogo;
        private System.Windows.Forms.RadioButton rbPrintStoreLogo;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbNoPrintProductName2;
        private System.Windows.Forms.RadioButton rbPrintProductName2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dataGridViewConfig;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button PriorityMessage;
        private System.Windows.Forms.GroupBox gbCustomerInfomation;
        private System.Windows.Forms.TextBox tCustomerInfo;
        private System.Windows.Forms.Button btnConfig;

        #endregion

        #region Data Members

        /// <summary>
        /// Not assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null; 
        /// <summary>
        /// Settings object shared by the customer and kitchen receipt tabs; the validate methods
        /// write some choices into it directly, and btnOK_Click saves it.
        /// </summary>
        private ReceiptPrintConfig _receiptPrintConfig;

        /// <summary>
        /// Stays false while Load fills the controls, so the change events those fills raise mark
        /// no section dirty.
        /// </summary>
        private bool _acceptInput = false;
        /// <summary>
        /// Dirty flag for both receipt tabs; btnOK_Click saves the receipt config only when it is
        /// set.
        /// </summary>
        private bool _receiptConfigChanged = false;
        
        /// <summary>
        /// Trimmed message texts staged by validateReceiptPrintConfigInput and applied to the
        /// config in btnOK_Click.
        /// </summary>
        private string _receipt_Msg1;
        private string _receipt_Msg2;
        private string _receipt_SplitLine;
        /// <summary>
        /// Fonts chosen in the dialog but not yet written to the config; seeded from the config on
        /// load.
        /// </summary>
        private Font _receipt_MainFont;
        private Font _receipt_BigFont;

        private string _kitchenReceipt_SplitLine;
        private Font _kitchenReceipt_MainFont;

        private POSLayoutConfig _posLayoutConfig;
        /// <summary>
        /// Separate flags let layout page counts and menu item fonts be saved independently of each
        /// other.
        /// </summary>
        private bool _posLayoutConfigChanged = false;
        private PosMenuItemConfig _posMenuItemConfig;
        private bool _menuItemFontConfigChanged = false;

        /// <summary>
        /// Staged by validatePOSLayoutConfigInput; the page counts are 0 when their text does not
        /// parse.
        /// </summary>
        private bool _enableCategoryLayout;
        private bool _enableProductLayout;
        private int _categoryLayoutPageCount;
        private int _productLayoutPageCount;

        private Font _productItemFont;
        private Font _categoryItemFont;

        private OtherConfig _otherConfig;
        private bool _otherConfigChanged = false;
        /// <summary>
        /// Staged copy of the add-after-print choice, applied only when _otherConfigChanged is set.
        /// </summary>
        private bool _canAddAfterPrint;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab pages and controls and takes their text, position and size from the
        /// form's resources via ApplyResources. It wires each editable control to the handler that
        /// raises its section's dirty flag, and leaves the grid read-only with user row adding off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.cbbReceiptSplitLine = new System.Windows.Forms.ComboBox();
            this.btnFontSelect2 = new System.Windows.Forms.Button();
            this.txtMsg2 = new System.Windows.Forms.TextBox();
            this.txtBigFont = new System.Windows.Forms.TextBox();
            this.btnFontSelect1 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMsg1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMainFont = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.tcConfig = new System.Windows.Forms.TabControl();
            this.tpCheckReceiptPrint = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbNonPrintStoreLogo = new System.Windows.Forms.RadioButton();
            this.rbPrintStoreLogo = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbNoPrintProductName2 = new System.Windows.Forms.RadioButton();
            this.rbPrintProductName2 = new System.Windows.Forms.RadioButton();
            this.tpKitchenReceiptPrint = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.PriorityMessage = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_delivery = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbNoPrintKitchenReceiptHeader = new System.Windows.Forms.RadioButton();
            this.rbPrintKitchenReceiptHeader = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNoStatisticalKitchenReceipt = new System.Windows.Forms.RadioButton();
            this.rbStatisticalKitchenReceipt = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.cbbKitchenReceiptSplitLine = new System.Windows.Forms.ComboBox();
            this.txtKitchenReceiptMainFont = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnKitchenReceiptFontSelect = new System.Windows.Forms.Button();
            this.tpPOSLayout = new System.Windows.Forms.TabPage();
            this.gpMenuItemFont = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbCategoryItemFont = new System.Windows.Forms.TextBox();
            this.tbProductItemFont = new System.Windows.Forms.TextBox();
            this.btnCategoryItemFontSelect = new System.Windows.Forms.Button();
            this.btnProductItemFontSelect = new System.Windows.Forms.Button();
            this.ckUseProductLayout = new System.Windows.Forms.CheckBox();
            this.ckUseCategoryLayout = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gpLayout = new System.Windows.Forms.GroupBox();
            this.mtxtCategoryLayoutPageNumber = new System.Windows.Forms.MaskedTextBox();
            this.mtxtProductLayoutPageNumber = new System.Windows.Forms.MaskedTextBox();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.gbCustomerInfomation = new System.Windows.Forms.GroupBox();
            this.tCustomerInfo = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbCloseTips = new System.Windows.Forms.RadioButton();
            this.rbOpenTips = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbNotCanAddAfterPrint = new System.Windows.Forms.RadioButton();
            this.rbCanAddAfterPrint = new System.Windows.Forms.RadioButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridViewConfig = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnConfig = new System.Windows.Forms.Button();
            this.tcConfig.SuspendLayout();
            this.tpCheckReceiptPrint.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tpKitchenReceiptPrint.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpPOSLayout.SuspendLayout();
            this.gpMenuItemFont.SuspendLayout();
            this.gpLayout.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.gbCustomerInfomation.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // cbbReceiptSplitLine
            // 
            this.cbbReceiptSplitLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbReceiptSplitLine.FormattingEnabled = true;
            resources.ApplyResources(this.cbbReceiptSplitLine, "cbbReceiptSplitLine");
            this.cbbReceiptSplitLine.Name = "cbbReceiptSplitLine";
            this.cbbReceiptSplitLine.SelectedValueChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // btnFontSelect2
            // 
            resources.ApplyResources(this.btnFontSelect2, "btnFontSelect2");
            this.btnFontSelect2.Name = "btnFontSelect2";
            this.btnFontSelect2.UseVisualStyleBackColor = true;
            this.btnFontSelect2.Click += new System.EventHandler(this.btnFontSelect2_Click);
            // 
            // txtMsg2
            // 
            resources.ApplyResources(this.txtMsg2, "txtMsg2");
            this.txtMsg2.Name = "txtMsg2";
            this.txtMsg2.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // txtBigFont
            // 
            resources.ApplyResources(this.txtBigFont, "txtBigFont");
            this.txtBigFont.Name = "txtBigFont";
            this.txtBigFont.ReadOnly = true;
            this.txtBigFont.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // btnFontSelect1
            // 
            resources.ApplyResources(this.btnFontSelect1, "btnFontSelect1");
            this.btnFontSelect1.Name = "btnFontSelect1";
            this.btnFontSelect1.UseVisualStyleBackColor = true;
            this.btnFontSelect1.Click += new System.EventHandler(this.btnFontSelect1_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtMsg1
            // 
            resources.ApplyResources(this.txtMsg1, "txtMsg1");
            this.txtMsg1.Name = "txtMsg1";
            this.txtMsg1.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMainFont
            // 
            resources.ApplyResources(this.txtMainFont, "txtMainFont");
            this.txtMainFont.Name = "txtMainFont";
            this.txtMainFont.ReadOnly = true;
            this.txtMainFont.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // tcConfig
            // 
            this.tcConfig.Controls.Add(this.tpCheckReceiptPrint);
            this.tcConfig.Controls.Add(this.tpKitchenReceiptPrint);
            this.tcConfig.Controls.Add(this.tpPOSLayout);
            this.tcConfig.Controls.Add(this.tpOther);
            this.tcConfig.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tcConfig, "tcConfig");
            this.tcConfig.Name = "tcConfig";
            this.tcConfig.SelectedIndex = 0;
            // 
            // tpCheckReceiptPrint
            // 
            this.tpCheckReceiptPrint.Controls.Add(this.groupBox7);
            this.tpCheckReceiptPrint.Controls.Add(this.groupBox6);
            this.tpCheckReceiptPrint.Controls.Add(this.label1);
            this.tpCheckReceiptPrint.Controls.Add(this.cbbReceiptSplitLine);
            this.tpCheckReceiptPrint.Controls.Add(this.txtMainFont);
            this.tpCheckReceiptPrint.Controls.Add(this.label5);
            this.tpCheckReceiptPrint.Controls.Add(this.btnFontSelect2);
            this.tpCheckReceiptPrint.Controls.Add(this.label6);
            this.tpCheckReceiptPrint.Controls.Add(this.txtMsg1);
            this.tpCheckReceiptPrint.Controls.Add(this.label2);
            this.tpCheckReceiptPrint.Controls.Add(this.label7);
            this.tpCheckReceiptPrint.Controls.Add(this.txtMsg2);
            this.tpCheckReceiptPrint.Controls.Add(this.txtBigFont);
            this.tpCheckReceiptPrint.Controls.Add(this.btnFontSelect1);
            resources.ApplyResources(this.tpCheckReceiptPrint, "tpCheckReceiptPrint");
            this.tpCheckReceiptPrint.Name = "tpCheckReceiptPrint";
            this.tpCheckReceiptPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbNonPrintStoreLogo);
            this.groupBox7.Controls.Add(this.rbPrintStoreLogo);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // rbNonPrintStoreLogo
            // 
            resources.ApplyResources(this.rbNonPrintStoreLogo, "rbNonPrintStoreLogo");
            this.rbNonPrintStoreLogo.Name = "rbNonPrintStoreLogo";
            this.rbNonPrintStoreLogo.TabStop = true;
            this.rbNonPrintStoreLogo.UseVisualStyleBackColor = true;
            this.rbNonPrintStoreLogo.CheckedChanged += new System.EventHandler(this.rbNonPrintStoreLogo_CheckedChanged);
            // 
            // rbPrintStoreLogo
            // 
            resources.ApplyResources(this.rbPrintStoreLogo, "rbPrintStoreLogo");
            this.rbPrintStoreLogo.Name = "rbPrintStoreLogo";
            this.rbPrintStoreLogo.TabStop = true;
            this.rbPrintStoreLogo.UseVisualStyleBackColor = true;
            this.rbPrintStoreLogo.CheckedChanged += new System.EventHandler(this.rbPrintStoreLogo_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbNoPrintProductName2);
            this.groupBox6.Controls.Add(this.rbPrintProductName2);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // rbNoPrintProductName2
            // 
            resources.ApplyResources(this.rbNoPrintProductName2, "rbNoPrintProductName2");
            this.rbNoPrintProductName2.Name = "rbNoPrintProductName2";
            this.rbNoPrintProductName2.TabStop = true;
            this.rbNoPrintProductName2.UseVisualStyleBackColor = true;
            this.rbNoPrintProductName2.CheckedChanged += new System.EventHandler(this.rbNoPrintProductName2_CheckedChanged);
            // 
            // rbPrintProductName2
            // 
            resources.ApplyResources(this.rbPrintProductName2, "rbPrintProductName2");
            this.rbPrintProductName2.Name = "rbPrintProductName2";
            this.rbPrintProductName2.TabStop = true;
            this.rbPrintProductName2.UseVisualStyleBackColor = true;
            this.rbPrintProductName2.CheckedChanged += new System.EventHandler(this.rbPrintProductName2_CheckedChanged);
            // 
            // tpKitchenReceiptPrint
            // 
            this.tpKitchenReceiptPrint.Controls.Add(this.groupBox8);
            this.tpKitchenReceiptPrint.Controls.Add(this.groupBox5);
            this.tpKitchenReceiptPrint.Controls.Add(this.groupBox2);
            this.tpKitchenReceiptPrint.Controls.Add(this.groupBox1);
            this.tpKitchenReceiptPrint.Controls.Add(this.label11);
            this.tpKitchenReceiptPrint.Controls.Add(this.cbbKitchenReceiptSplitLine);
            this.tpKitchenReceiptPrint.Controls.Add(this.txtKitchenReceiptMainFont);
            this.tpKitchenReceiptPrint.Controls.Add(this.label12);
            this.tpKitchenReceiptPrint.Controls.Add(this.btnKitchenReceiptFontSelect);
            resources.ApplyResources(this.tpKitchenReceiptPrint, "tpKitchenReceiptPrint");
            this.tpKitchenReceiptPrint.Name = "tpKitchenReceiptPrint";
            this.tpKitchenReceiptPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.PriorityMessage);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // PriorityMessage
            // 
            resources.ApplyResources(this.PriorityMessage, "PriorityMessage");
            this.PriorityMessage.Name = "PriorityMessage";
            this.PriorityMessage.UseVisualStyleBackColor = true;
            this.PriorityMessage.Click += new System.EventHandler(this.PriorityMessage_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.textBox_delivery);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_delivery
            // 
            resources.ApplyResources(this.textBox_delivery, "textBox_delivery");
            this.textBox_delivery.Name = "textBox_delivery";
            this.textBox_delivery.TextChanged += new System.EventHandler(this.textBox_delivery_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbNoPrintKitchenReceiptHeader);
            this.groupBox2.Controls.Add(this.rbPrintKitchenReceiptHeader);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbNoPrintKitchenReceiptHeader
            // 
            resources.ApplyResources(this.rbNoPrintKitchenReceiptHeader, "rbNoPrintKitchenReceiptHeader");
            this.rbNoPrintKitchenReceiptHeader.Name = "rbNoPrintKitchenReceiptHeader";
            this.rbNoPrintKitchenReceiptHeader.TabStop = true;
            this.rbNoPrintKitchenReceiptHeader.UseVisualStyleBackColor = true;
            this.rbNoPrintKitchenReceiptHeader.CheckedChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // rbPrintKitchenReceiptHeader
            // 
            resources.ApplyResources(this.rbPrintKitchenReceiptHeader, "rbPrintKitchenReceiptHeader");
            this.rbPrintKitchenReceiptHeader.Name = "rbPrintKitchenReceiptHeader";
            this.rbPrintKitchenReceiptHeader.TabStop = true;
            this.rbPrintKitchenReceiptHeader.UseVisualStyleBackColor = true;
            this.rbPrintKitchenReceiptHeader.CheckedChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbNoStatisticalKitchenReceipt);
            this.groupBox1.Controls.Add(this.rbStatisticalKitchenReceipt);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbNoStatisticalKitchenReceipt
            // 
            resources.ApplyResources(this.rbNoStatisticalKitchenReceipt, "rbNoStatisticalKitchenReceipt");
            this.rbNoStatisticalKitchenReceipt.Name = "rbNoStatisticalKitchenReceipt";
            this.rbNoStatisticalKitchenReceipt.TabStop = true;
            this.rbNoStatisticalKitchenReceipt.UseVisualStyleBackColor = true;
            this.rbNoStatisticalKitchenReceipt.CheckedChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // rbStatisticalKitchenReceipt
            // 
            resources.ApplyResources(this.rbStatisticalKitchenReceipt, "rbStatisticalKitchenReceipt");
            this.rbStatisticalKitchenReceipt.Name = "rbStatisticalKitchenReceipt";
            this.rbStatisticalKitchenReceipt.TabStop = true;
            this.rbStatisticalKitchenReceipt.UseVisualStyleBackColor = true;
            this.rbStatisticalKitchenReceipt.CheckedChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbbKitchenReceiptSplitLine
            // 
            this.cbbKitchenReceiptSplitLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbKitchenReceiptSplitLine.FormattingEnabled = true;
            resources.ApplyResources(this.cbbKitchenReceiptSplitLine, "cbbKitchenReceiptSplitLine");
            this.cbbKitchenReceiptSplitLine.Name = "cbbKitchenReceiptSplitLine";
            this.cbbKitchenReceiptSplitLine.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // txtKitchenReceiptMainFont
            // 
            resources.ApplyResources(this.txtKitchenReceiptMainFont, "txtKitchenReceiptMainFont");
            this.txtKitchenReceiptMainFont.Name = "txtKitchenReceiptMainFont";
            this.txtKitchenReceiptMainFont.ReadOnly = true;
            this.txtKitchenReceiptMainFont.TextChanged += new System.EventHandler(this.receiptConfig_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // btnKitchenReceiptFontSelect
            // 
            resources.ApplyResources(this.btnKitchenReceiptFontSelect, "btnKitchenReceiptFontSelect");
            this.btnKitchenReceiptFontSelect.Name = "btnKitchenReceiptFontSelect";
            this.btnKitchenReceiptFontSelect.UseVisualStyleBackColor = true;
            this.btnKitchenReceiptFontSelect.Click += new System.EventHandler(this.btnFontSelect3_Click);
            // 
            // tpPOSLayout
            // 
            this.tpPOSLayout.Controls.Add(this.gpMenuItemFont);
            this.tpPOSLayout.Controls.Add(this.ckUseProductLayout);
            this.tpPOSLayout.Controls.Add(this.ckUseCategoryLayout);
            this.tpPOSLayout.Controls.Add(this.label8);
            this.tpPOSLayout.Controls.Add(this.label9);
            this.tpPOSLayout.Controls.Add(this.gpLayout);
            resources.ApplyResources(this.tpPOSLayout, "tpPOSLayout");
            this.tpPOSLayout.Name = "tpPOSLayout";
            this.tpPOSLayout.UseVisualStyleBackColor = true;
            // 
            // gpMenuItemFont
            // 
            this.gpMenuItemFont.Controls.Add(this.label14);
            this.gpMenuItemFont.Controls.Add(this.label13);
            this.gpMenuItemFont.Controls.Add(this.tbCategoryItemFont);
            this.gpMenuItemFont.Controls.Add(this.tbProductItemFont);
            this.gpMenuItemFont.Controls.Add(this.btnCategoryItemFontSelect);
            this.gpMenuItemFont.Controls.Add(this.btnProductItemFontSelect);
            resources.ApplyResources(this.gpMenuItemFont, "gpMenuItemFont");
            this.gpMenuItemFont.Name = "gpMenuItemFont";
            this.gpMenuItemFont.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbCategoryItemFont
            // 
            resources.ApplyResources(this.tbCategoryItemFont, "tbCategoryItemFont");
            this.tbCategoryItemFont.Name = "tbCategoryItemFont";
            this.tbCategoryItemFont.ReadOnly = true;
            this.tbCategoryItemFont.TextChanged += new System.EventHandler(this.posMenuItemFontConfig_ValueChanged);
            // 
            // tbProductItemFont
            // 
            resources.ApplyResources(this.tbProductItemFont, "tbProductItemFont");
            this.tbProductItemFont.Name = "tbProductItemFont";
            this.tbProductItemFont.ReadOnly = true;
            this.tbProductItemFont.TextChanged += new System.EventHandler(this.posMenuItemFontConfig_ValueChanged);
            // 
            // btnCategoryItemFontSelect
            // 
            resources.ApplyResources(this.btnCategoryItemFontSelect, "btnCategoryItemFontSelect");
            this.btnCategoryItemFontSelect.Name = "btnCategoryItemFontSelect";
            this.btnCategoryItemFontSelect.UseVisualStyleBackColor = true;
            this.btnCategoryItemFontSelect.Click += new System.EventHandler(this.btnCategoryItemFontSelect_Click);
            // 
            // btnProductItemFontSelect
            // 
            resources.ApplyResources(this.btnProductItemFontSelect, "btnProductItemFontSelect");
            this.btnProductItemFontSelect.Name = "btnProductItemFontSelect";
            this.btnProductItemFontSelect.UseVisualStyleBackColor = true;
            this.btnProductItemFontSelect.Click += new System.EventHandler(this.btnProductItemFontSelect_Click);
            // 
            // ckUseProductLayout
            // 
            resources.ApplyResources(this.ckUseProductLayout, "ckUseProductLayout");
            this.ckUseProductLayout.Name = "ckUseProductLayout";
            this.ckUseProductLayout.UseVisualStyleBackColor = true;
            this.ckUseProductLayout.CheckedChanged += new System.EventHandler(this.posLayoutConfig_ValueChanged);
            // 
            // ckUseCategoryLayout
            // 
            resources.ApplyResources(this.ckUseCategoryLayout, "ckUseCategoryLayout");
            this.ckUseCategoryLayout.Name = "ckUseCategoryLayout";
            this.ckUseCategoryLayout.UseVisualStyleBackColor = true;
            this.ckUseCategoryLayout.CheckedChanged += new System.EventHandler(this.posLayoutConfig_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gpLayout
            // 
            this.gpLayout.Controls.Add(this.mtxtCategoryLayoutPageNumber);
            this.gpLayout.Controls.Add(this.mtxtProductLayoutPageNumber);
            resources.ApplyResources(this.gpLayout, "gpLayout");
            this.gpLayout.Name = "gpLayout";
            this.gpLayout.TabStop = false;
            // 
            // mtxtCategoryLayoutPageNumber
            // 
            resources.ApplyResources(this.mtxtCategoryLayoutPageNumber, "mtxtCategoryLayoutPageNumber");
            this.mtxtCategoryLayoutPageNumber.Name = "mtxtCategoryLayoutPageNumber";
            this.mtxtCategoryLayoutPageNumber.TextChanged += new System.EventHandler(this.posLayoutConfig_ValueChanged);
            // 
            // mtxtProductLayoutPageNumber
            // 
            resources.ApplyResources(this.mtxtProductLayoutPageNumber, "mtxtProductLayoutPageNumber");
            this.mtxtProductLayoutPageNumber.Name = "mtxtProductLayoutPageNumber";
            this.mtxtProductLayoutPageNumber.TextChanged += new System.EventHandler(this.posLayoutConfig_ValueChanged);
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.gbCustomerInfomation);
            this.tpOther.Controls.Add(this.groupBox4);
            this.tpOther.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tpOther, "tpOther");
            this.tpOther.Name = "tpOther";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // gbCustomerInfomation
            // 
            this.gbCustomerInfomation.Controls.Add(this.tCustomerInfo);
            resources.ApplyResources(this.gbCustomerInfomation, "gbCustomerInfomation");
            this.gbCustomerInfomation.Name = "gbCustomerInfomation";
            this.gbCustomerInfomation.TabStop = false;
            // 
            // tCustomerInfo
            // 
            resources.ApplyResources(this.tCustomerInfo, "tCustomerInfo");
            this.tCustomerInfo.Name = "tCustomerInfo";
            this.tCustomerInfo.TextChanged += new System.EventHandler(this.tCustomerInfo_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbCloseTips);
            this.groupBox4.Controls.Add(this.rbOpenTips);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // rbCloseTips
            // 
            resources.ApplyResources(this.rbCloseTips, "rbCloseTips");
            this.rbCloseTips.Name = "rbCloseTips";
            this.rbCloseTips.TabStop = true;
            this.rbCloseTips.UseVisualStyleBackColor = true;
            this.rbCloseTips.CheckedChanged += new System.EventHandler(this.rbCloseTips_CheckedChanged);
            // 
            // rbOpenTips
            // 
            resources.ApplyResources(this.rbOpenTips, "rbOpenTips");
            this.rbOpenTips.Name = "rbOpenTips";
            this.rbOpenTips.TabStop = true;
            this.rbOpenTips.UseVisualStyleBackColor = true;
            this.rbOpenTips.CheckedChanged += new System.EventHandler(this.rbOpenTips_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbNotCanAddAfterPrint);
            this.groupBox3.Controls.Add(this.rbCanAddAfterPrint);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbNotCanAddAfterPrint
            // 
            resources.ApplyResources(this.rbNotCanAddAfterPrint, "rbNotCanAddAfterPrint");
            this.rbNotCanAddAfterPrint.Name = "rbNotCanAddAfterPrint";
            this.rbNotCanAddAfterPrint.TabStop = true;
            this.rbNotCanAddAfterPrint.UseVisualStyleBackColor = true;
            this.rbNotCanAddAfterPrint.CheckedChanged += new System.EventHandler(this.rbNotCanAddAfterPrint_CheckedChanged);
            // 
            // rbCanAddAfterPrint
            // 
            resources.ApplyResources(this.rbCanAddAfterPrint, "rbCanAddAfterPrint");
            this.rbCanAddAfterPrint.Name = "rbCanAddAfterPrint";
            this.rbCanAddAfterPrint.TabStop = true;
            this.rbCanAddAfterPrint.UseVisualStyleBackColor = true;
            this.rbCanAddAfterPrint.CheckedChanged += new System.EventHandler(this.rbCanAddAfterPrint_CheckedChanged_1);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewConfig);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewConfig
            // 
            this.dataGridViewConfig.AllowUserToAddRows = false;
            this.dataGridViewConfig.AllowUserToResizeColumns = false;
            this.dataGridViewConfig.AllowUserToResizeRows = false;
            this.dataGridViewConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            resources.ApplyResources(this.dataGridViewConfig, "dataGridViewConfig");
            this.dataGridViewConfig.Name = "dataGridViewConfig";
            this.dataGridViewConfig.ReadOnly = true;
            this.dataGridViewConfig.RowHeadersVisible = false;
            this.dataGridViewConfig.RowTemplate.Height = 23;
            this.dataGridViewConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewConfig.ShowCellErrors = false;
            this.dataGridViewConfig.ShowCellToolTips = false;
            this.dataGridViewConfig.ShowEditingIcon = false;
            this.dataGridViewConfig.ShowRowErrors = false;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ConfigItem";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "ConfigValue";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // btnConfig
            // 
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // frmConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.tcConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.tcConfig.ResumeLayout(false);
            this.tpCheckReceiptPrint.ResumeLayout(false);
            this.tpCheckReceiptPrint.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tpKitchenReceiptPrint.ResumeLayout(false);
            this.tpKitchenReceiptPrint.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpPOSLayout.ResumeLayout(false);
            this.tpPOSLayout.PerformLayout();
            this.gpMenuItemFont.ResumeLayout(false);
            this.gpMenuItemFont.PerformLayout();
            this.gpLayout.ResumeLayout(false);
            this.gpLayout.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.gbCustomerInfomation.ResumeLayout(false);
            this.gbCustomerInfomation.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmConfig()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls on the form exist when the form
            // is handed over.
            BELVANIA.Language.Set(this);
        }

        #region Events

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // These fills run while _acceptInput is still false, so the Checked, Text and
            // SelectedIndex assignments they make leave every dirty flag clear.
            displayReceiptPrintConfig();
            displayKitchenReceiptPrintConfig();
            displayPOSLayoutConfig();
            displayOtherConfig();

            // From here on, any control change counts as a user edit.
            _acceptInput = true;
            lblErrMsg.Text = string.Empty;
            showConfig();
            // When the stored value is not empty, this assignment raises TextChanged, and
            // tCustomerInfo_TextChanged then writes the trimmed text back through Save.
            tCustomerInfo.Text = AppConfiguration.GetValue("CustomerReceiptInfomation","");
        }

        /// <summary>
        /// Shared dirty marker for both receipt tabs, reached directly from text boxes, combo boxes
        /// and kitchen radio buttons, and through small forwarding handlers for the other radio
        /// buttons.
        /// </summary>
        private void receiptConfig_ValueChanged(object sender, EventArgs e)
        {
            if (_acceptInput) _receiptConfigChanged = true;
        }

        #region Receipt Print

        //初始化打印凭证的站点配置
        private void displayReceiptPrintConfig()
        {
            // Both split-line combo boxes are filled from the same list, so a stored index names
            // the same entry in either box.
            foreach (string line in ReceiptPrintConfig.SpliteLines)
                cbbReceiptSplitLine.Items.Add(line);

            _receiptPrintConfig = ReceiptPrintConfig.GetInstance();
            showReceiptConfig(_receiptPrintConfig);
            // Fonts are held in fields so the font buttons can change them without touching the
            // config until OK.
            _receipt_MainFont = _receiptPrintConfig.MainFont;
            _receipt_BigFont = _receiptPrintConfig.BigFont;
        }

        private void showReceiptConfig(ReceiptPrintConfig config)
        {
            // Shows font name and point size; for example, Arial at 9 points becomes "Arial 9".
            txtMainFont.Text = string.Format("{0} {1:s}", config.MainFont.Name, config.MainFont.SizeInPoints.ToString());
            txtBigFont.Text = string.Format("{0} {1:s}", config.BigFont.Name, config.BigFont.SizeInPoints.ToString());
            // Exactly one button of each pair ends up checked, so reading the Print button alone
            // later gives the setting.
            if (config.PrintProductName2Enable) rbPrintProductName2.Checked = true;
            else rbNoPrintProductName2.Checked = true;
            if (config.PrintStoreLogo) rbPrintStoreLogo.Checked = true;
            else rbNonPrintStoreLogo.Checked = true;
            txtMsg1.Text = config.ReceiptMessage1;
            txtMsg2.Text = config.ReceiptMessage2;
            // An index of -1 leaves nothing selected, which validation later rejects; an index
            // past the list's end throws.
            cbbReceiptSplitLine.SelectedIndex = config.ReceiptSpliteLineIndex;
        }

        /// <summary>
        /// Copies the fonts and radio choices into the config object first, then checks message 1
        /// and the split line. Those copies stay on the object even when false is returned, but
        /// nothing is saved until btnOK_Click.
        /// </summary>
        private bool validateReceiptPrintConfigInput()
        {
            _receiptPrintConfig.MainFont = _receipt_MainFont;
            _receiptPrintConfig.BigFont = _receipt_BigFont;
            _receiptPrintConfig.PrintProductName2Enable = rbPrintProductName2.Checked;
            _receiptPrintConfig.PrintStoreLogo = rbPrintStoreLogo.Checked;
            _receipt_Msg1 = txtMsg1.Text.Trim();
            _receipt_Msg2 = txtMsg2.Text.Trim();

            // A message made only of spaces trims to empty and is rejected, with focus moved to
            // its box.
            if (_receipt_Msg1 == string.Empty)
            {
                lblErrMsg.Text = BELVANIA.Language.Get("PleaseFirstInputTheReceiptMessage1",
                    BELVANIA.Properties.Resources.PleaseFirstInputTheReceiptMessage1);
                txtMsg1.Focus();
                return false;
            }
            else if (cbbReceiptSplitLine.SelectedIndex == -1)
            {
                lblErrMsg.Text = BELVANIA.Language.Get("PleaseFirstSelectASplitLineStyle",
                    BELVANIA.Properties.Resources.PleaseFirstSelectASplitLineStyle);
                cbbReceiptSplitLine.Focus();
                return false;
            }
            else
            {
                _receipt_SplitLine = cbbReceiptSplitLine.Text;
                return true;
            }
        }

        private void btnFontSelect1_Click(object sender, EventArgs e)
        {
            // Seeding the shared dialog with the held font makes it open on the current choice; on
            // Cancel the held font is kept.
            fontDialog.Font = _receipt_MainFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                _receipt_MainFont = fontDialog.Font;
                // Changing the read-only box's text raises TextChanged, and that is what marks the
                // receipt section dirty; picking a font with the same name and size leaves the
                // text unchanged and sets no flag.
                txtMainFont.Text = string.Format("{0} {1:s}", _receipt_MainFont.Name, _receipt_MainFont.SizeInPoints.ToString());
            }
        }

        private void btnFontSelect2_Click(object sender, EventArgs e)
        {
            fontDialog.Font = _receipt_BigFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                _receipt_BigFont = fontDialog.Font;
                txtBigFont.Text = string.Format("{0} {1:s}", _receipt_BigFont.Name, _receipt_BigFont.SizeInPoints.ToString());
            }
        }
        #endregion

        #region Kitchen Receipt Print

        //初始化厨房打印凭证的站点配置
        private void displayKitchenReceiptPrintConfig()
        {
            foreach (string line in ReceiptPrintConfig.SpliteLines)
                cbbKitchenReceiptSplitLine.Items.Add(line);

            // Calls GetInstance again and stores the result in the same field the receipt tab
            // uses.
            _receiptPrintConfig = ReceiptPrintConfig.GetInstance();
            showKitchenReceiptConfig(_receiptPrintConfig);
        }

        private void showKitchenReceiptConfig(ReceiptPrintConfig config)
        {
            txtKitchenReceiptMainFont.Text = string.Format("{0} {1:s}", config.KitchenMainFont.Name, config.KitchenMainFont.SizeInPoints.ToString());
            if (config.PrintKitchenReceiptHeaderEnable) rbPrintKitchenReceiptHeader.Checked = true;
            else rbNoPrintKitchenReceiptHeader.Checked = true;
            if (config.StatisticalFishProducts) rbStatisticalKitchenReceipt.Checked = true;
            else rbNoStatisticalKitchenReceipt.Checked = true;
            // Shown as plain digits, so the delivery box's digit filter leaves it unchanged.
            textBox_delivery.Text = config.DeliveryTime.ToString();
            _kitchenReceipt_MainFont = config.KitchenMainFont;
            cbbKitchenReceiptSplitLine.SelectedIndex = config.KitchenReceiptSpliteLineIndex;
        }

        /// <summary>
        /// Writes kitchen font, header, statistics choice and delivery time into the config before
        /// the split-line check, which is the only rejection here.
        /// </summary>
        private bool validateKitchenReceiptPrintConfigInput()
        {
            _receiptPrintConfig.KitchenMainFont = _kitchenReceipt_MainFont;
            _receiptPrintConfig.PrintKitchenReceiptHeaderEnable = rbPrintKitchenReceiptHeader.Checked;
            _receiptPrintConfig.StatisticalFishProducts = rbStatisticalKitchenReceipt.Checked;
            // The leading "0" makes empty text parse as 0; "15" becomes "015", which is 15. The
            // box holds only digits, but a value above int.MaxValue makes Convert.ToInt32 throw
            // OverflowException.
            _receiptPrintConfig.DeliveryTime = Convert.ToInt32("0" + textBox_delivery.Text);

            if (cbbKitchenReceiptSplitLine.SelectedIndex == -1)
            {
                lblErrMsg.Text = BELVANIA.Language.Get("PleaseFirstSelectASplitLineStyle",
                    BELVANIA.Properties.Resources.PleaseFirstSelectASplitLineStyle);
                cbbKitchenReceiptSplitLine.Focus();
                return false;
            }
            else
            {
                _kitchenReceipt_SplitLine = cbbReceiptSplitLine.Text;
                return true;
            }
        }

        private void btnFontSelect3_Click(object sender, EventArgs e)
        {
            fontDialog.Font = _receiptPrintConfig.KitchenMainFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                _kitchenReceipt_MainFont = fontDialog.Font;
                txtKitchenReceiptMainFont.Text = string.Format("{0} {1:s}", _kitchenReceipt_MainFont.Name, _kitchenReceipt_MainFont.SizeInPoints.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Marks the layout checkboxes and page-count boxes as edited once loading has finished.
        /// </summary>
        private void posLayoutConfig_ValueChanged(object sender, EventArgs e)
        {
            if (_acceptInput) _posLayoutConfigChanged = true;
        }

        /// <summary>
        /// Raised through the read-only font boxes' TextChanged, so it fires when a font selection
        /// changes the shown text.
        /// </summary>
        private void posMenuItemFontConfig_ValueChanged(object sender, EventArgs e)
        {
            if (_acceptInput) _menuItemFontConfigChanged = true;
        }

        /// <summary>
        /// Fills the layout checkboxes, page counts and item font boxes from two singletons and
        /// holds the fonts for the select buttons.
        /// </summary>
        private void displayPOSLayoutConfig()
        {
            _posLayoutConfig = POSLayoutConfig.GetInstance();
            ckUseCategoryLayout.Checked = _posLayoutConfig.EnableCategoryLayout;
            ckUseProductLayout.Checked = _posLayoutConfig.EnableProductLayout;
            mtxtCategoryLayoutPageNumber.Text = _posLayoutConfig.CategoryLayoutPageCount.ToString();
            mtxtProductLayoutPageNumber.Text = _posLayoutConfig.ProductLayoutPageCount.ToString();

            _posMenuItemConfig = PosMenuItemConfig.GetInstance();
            tbProductItemFont.Text = string.Format("{0} {1:s}", _posMenuItemConfig.ProductItemFont.Name, _posMenuItemConfig.ProductItemFont.SizeInPoints.ToString());
            tbCategoryItemFont.Text = string.Format("{0} {1:s}", _posMenuItemConfig.CategoryItemFont.Name, _posMenuItemConfig.CategoryItemFont.SizeInPoints.ToString());
            _productItemFont = _posMenuItemConfig.ProductItemFont;
            _categoryItemFont = _posMenuItemConfig.CategoryItemFont;
        }

        private bool validatePOSLayoutConfigInput()
        {
            _enableCategoryLayout = ckUseCategoryLayout.Checked;
            _enableProductLayout = ckUseProductLayout.Checked;
            // TryParse sets the count to 0 when the text is empty or not a number, so such input
            // falls into the <= 0 checks below; for example, "4" gives 4 and passes, "" gives 0
            // and fails.
            int.TryParse(mtxtCategoryLayoutPageNumber.Text, out _categoryLayoutPageCount);
            int.TryParse(mtxtProductLayoutPageNumber.Text, out _productLayoutPageCount);

            // The category count is checked before the product count, so only the first failing
            // field gets the message and focus.
            if (_categoryLayoutPageCount <= 0)
            {
                lblErrMsg.Text = Language.Get("CategoryLayoutPageNumberMustBeLargerZero",
                    BELVANIA.Properties.Resources.CategoryLayoutPageNumberMustBeLargerZero);
                mtxtCategoryLayoutPageNumber.Focus();
                return false;
            }
            else if (_productLayoutPageCount <= 0)
            {
                lblErrMsg.Text = Language.Get("ProductLayoutPageNumberMustBeLargerZero",
                    BELVANIA.Properties.Resources.ProductLayoutPageNumberMustBeLargerZero);
                mtxtProductLayoutPageNumber.Focus();
                return false;
            }

            return true;
        }

        private void btnProductItemFontSelect_Click(object sender, EventArgs e)
        {
            // Same pattern as the receipt font buttons: the dialog opens on the held font, and
            // only OK replaces it and updates the box text.
            fontDialog.Font = _productItemFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                _productItemFont = fontDialog.Font;
                tbProductItemFont.Text = string.Format("{0} {1:s}", _productItemFont.Name, _productItemFont.SizeInPoints.ToString());
            }
        }

        private void btnCategoryItemFontSelect_Click(object sender, EventArgs e)
        {
            fontDialog.Font = _categoryItemFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                _categoryItemFont = fontDialog.Font;
                tbCategoryItemFont.Text = string.Format("{0} {1:s}", _categoryItemFont.Name, _categoryItemFont.SizeInPoints.ToString());
            }
        }

        /// <summary>
        /// Shared dirty marker for the Other tab, reached through forwarding handlers from both
        /// radio pairs.
        /// </summary>
        private void rbCanAddAfterPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (_acceptInput) _otherConfigChanged = true;
        }

        private void displayOtherConfig()
        {
            _otherConfig = OtherConfig.GetInstance();
            // Both buttons of each pair are set explicitly; with _acceptInput still false, the
            // resulting events leave _otherConfigChanged clear.
            rbCanAddAfterPrint.Checked = _otherConfig.CanAddItemAfterPrinted;
            rbNotCanAddAfterPrint.Checked = !_otherConfig.CanAddItemAfterPrinted;

            rbOpenTips.Checked = _otherConfig.TipsStatistical;
            rbCloseTips.Checked = !_otherConfig.TipsStatistical;
        }

        /// <summary>
        /// Never rejects. The tips choice goes straight onto the config object, while the
        /// add-after-print choice is only held and applied when the section is dirty.
        /// </summary>
        private bool validateOtherConfigInput()
        {
            _canAddAfterPrint = rbCanAddAfterPrint.Checked;
            _otherConfig.TipsStatistical = rbOpenTips.Checked;
            return true;
        }

        /// <summary>
        /// Validates and saves sections in a fixed order: receipt and kitchen, then POS layout with
        /// menu item fonts, then other settings. The first failed check returns with its message in
        /// lblErrMsg and the dialog still open. Earlier sections are already saved by then, so a
        /// bad layout page count still leaves receipt changes stored.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // && short-circuits, so the kitchen checks run only when the receipt checks pass.
            if (validateReceiptPrintConfigInput() && validateKitchenReceiptPrintConfigInput())
            {
                // Save runs only for dirty sections; both split-line indices are read from their
                // combo boxes here rather than from held fields.
                if (_receiptConfigChanged)
                {
                    _receiptPrintConfig.ReceiptMessage1 = _receipt_Msg1;
                    _receiptPrintConfig.ReceiptMessage2 = _receipt_Msg2;
                    _receiptPrintConfig.ReceiptSpliteLineIndex = cbbReceiptSplitLine.SelectedIndex;
                    _receiptPrintConfig.KitchenReceiptSpliteLineIndex = cbbKitchenReceiptSplitLine.SelectedIndex;
                    _receiptPrintConfig.Save();
                }
            }
            else return;

            if (validatePOSLayoutConfigInput())
            {
                if (_posLayoutConfigChanged)
                {
                    _posLayoutConfig.EnableCategoryLayout = _enableCategoryLayout;
                    _posLayoutConfig.EnableProductLayout = _enableProductLayout;
                    _posLayoutConfig.CategoryLayoutPageCount = _categoryLayoutPageCount;
                    _posLayoutConfig.ProductLayoutPageCount = _productLayoutPageCount;
                    _posLayoutConfig.Save();
                }

                // Menu item fonts have their own flag but are saved only when the layout page
                // counts pass validation.
                if (_menuItemFontConfigChanged)
                {
                    _posMenuItemConfig.ProductItemFont = _productItemFont;
                    _posMenuItemConfig.CategoryItemFont = _categoryItemFont;
                    _posMenuItemConfig.Save();
                }
            }
            else return;

            if (validateOtherConfigInput())
            {
                if (_otherConfigChanged)
                {
                    _otherConfig.CanAddItemAfterPrinted = _canAddAfterPrint;
                    _otherConfig.Save();
                }
            }
            else return;

            // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Saves nothing here, though the customer info text and any grid edits have already
            // been saved by their own handlers.
            DialogResult = DialogResult.Cancel;
        }

        #region OtherConfig

        private void rbOpenTips_CheckedChanged(object sender, EventArgs e)
        {
            rbCanAddAfterPrint_CheckedChanged(sender,e);
        }

        private void rbCloseTips_CheckedChanged(object sender, EventArgs e)
        {
            rbCanAddAfterPrint_CheckedChanged(sender, e);
        }
        #endregion

        /// <summary>
        /// Keeps only numeric characters. Typing "1a5" rebuilds "15" and assigns it, which raises
        /// TextChanged again. That second pass finds nothing to strip and marks the receipt section
        /// dirty.
        /// </summary>
        private void textBox_delivery_TextChanged(object sender, EventArgs e)
        {
            string Value = textBox_delivery.Text;
            string value = string.Empty;
            for (int i = 0; i < Value.Length; i++)
            {
                if (Char.IsNumber(Value[i]))
                {
                    value += Convert.ToString(Value[i]);
                }
            }
            if (Value != value)
            {
                textBox_delivery.Text = value;
            }
            else receiptConfig_ValueChanged(sender, e);

        }

        /// <summary>
        /// This and the next three handlers forward the receipt tab's radio buttons to the shared
        /// receipt dirty marker; each pair raises two events per switch, and setting the flag twice
        /// is harmless.
        /// </summary>
        private void rbNoPrintProductName2_CheckedChanged(object sender, EventArgs e)
        {
            receiptConfig_ValueChanged(sender, e);
        }

        private void rbPrintProductName2_CheckedChanged(object sender, EventArgs e)
        {
            receiptConfig_ValueChanged(sender, e);
        }

        private void rbPrintStoreLogo_CheckedChanged(object sender, EventArgs e)
        {
            receiptConfig_ValueChanged(sender, e);
        }

        private void rbNonPrintStoreLogo_CheckedChanged(object sender, EventArgs e)
        {
            receiptConfig_ValueChanged(sender, e);
        }

        /// <summary>
        /// Forwards the add-after-print pair to the Other tab dirty marker.
        /// </summary>
        private void rbCanAddAfterPrint_CheckedChanged_1(object sender, EventArgs e)
        {
            rbCanAddAfterPrint_CheckedChanged(sender,e);
        }

        private void rbNotCanAddAfterPrint_CheckedChanged(object sender, EventArgs e)
        {
            rbCanAddAfterPrint_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Each row's Tag holds its entry, and the child dialog gets that same object. Afterwards
        /// the value and sync cells are refreshed from it, so edits the dialog makes to the object
        /// appear in the row. A click with no current row does nothing.
        /// </summary>
        private void dataGridViewConfig_Click(object sender, EventArgs e)
        {
            if (dataGridViewConfig.CurrentRow == null)
                return;
            var config = (Configuration)dataGridViewConfig.CurrentRow.Tag;
            frmConfiguration frm = new frmConfiguration(config);
            frm.ShowDialog();
            dataGridViewConfig.CurrentRow.Cells[1].Value = config.ConfigValue;
            dataGridViewConfig.CurrentRow.Cells[2].Value = config.FlagSync ? "Yes" : "No";
        }

        /// <summary>
        /// Adds one row per entry in list order. The grid starts empty and has no user add row, so
        /// Rows[i] is the row just added for entry i, and the Tag lookup by i matches it.
        /// </summary>
        private void showConfig()
        {
            var configuration = new AppConfiguration().GetAllForIC();
            for (int i = 0; i < configuration.Count; i++)
            {
                dataGridViewConfig.Rows.Add(new object[]
                {
                    configuration[i].ConfigName,
                    configuration[i].ConfigValue,
                    configuration[i].FlagSync? "Yes" : "No"
                });

                dataGridViewConfig.Rows[i].Tag = configuration[i];
            }
            // The click handler is attached here rather than in InitializeComponent, once each
            // time Load runs.
            dataGridViewConfig.Click += dataGridViewConfig_Click;
        }
        #endregion
        /// <summary>
        /// Opens the child dialog modally; nothing is read back from it afterwards.
        /// </summary>
        private void PriorityMessage_Click(object sender, EventArgs e)
        {
            Config.FrmPriorityMessage frm = new Config.FrmPriorityMessage();
            frm.ShowDialog();
        }

        /// <summary>
        /// Saves on every text change, before OK and regardless of _acceptInput, so Cancel does not
        /// undo it; the stored value is trimmed but the box text is not.
        /// </summary>
        private void tCustomerInfo_TextChanged(object sender, EventArgs e)
        {
            new AppConfiguration().Save("CustomerReceiptInfomation",tCustomerInfo.Text.Trim());
        }



        #region IO Config 配置

        /// <summary>
        /// 点击配置，弹出 config文件子界面
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Modal; this form reads nothing back from it after it closes.
            frmConfigurationSet CS = new frmConfigurationSet();
            CS.ShowDialog();
        }

        #endregion
    }
}
