using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    partial class frmPrinterDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrinterDetail));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.txtPrinterName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbKitchenMonitorEnable = new System.Windows.Forms.CheckBox();
            this.gpMonitorSetting = new System.Windows.Forms.GroupBox();
            this.txtMonitorPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMonitorAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFlagIncrease = new System.Windows.Forms.CheckBox();
            this.cbPrintingMode = new System.Windows.Forms.ComboBox();
            this.chkFlagPrintComboLine = new System.Windows.Forms.CheckBox();
            this.chkPrintItemListByProduct = new System.Windows.Forms.CheckBox();
            this.chkPrintItemListByKitchen = new System.Windows.Forms.CheckBox();
            this.chkPrintItemListByCustomer = new System.Windows.Forms.CheckBox();
            this.cmbPrintItemListToSecond = new System.Windows.Forms.ComboBox();
            this.lblPrintItemListToSecond = new System.Windows.Forms.Label();
            this.cmbPagerSize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkPrintKitchenList = new System.Windows.Forms.CheckBox();
            this.chkPrintCustomerList = new System.Windows.Forms.CheckBox();
            this.lblPrintMode = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.cmbPrinterType = new System.Windows.Forms.ComboBox();
            this.chkMoveTable = new System.Windows.Forms.CheckBox();
            this.gpMonitorSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // txtPrinterName
            // 
            resources.ApplyResources(this.txtPrinterName, "txtPrinterName");
            this.txtPrinterName.Name = "txtPrinterName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbKitchenMonitorEnable
            // 
            resources.ApplyResources(this.cbKitchenMonitorEnable, "cbKitchenMonitorEnable");
            this.cbKitchenMonitorEnable.Name = "cbKitchenMonitorEnable";
            this.cbKitchenMonitorEnable.UseVisualStyleBackColor = true;
            this.cbKitchenMonitorEnable.CheckedChanged += new System.EventHandler(this.cbKitchenMonitorEnable_CheckedChanged);
            // 
            // gpMonitorSetting
            // 
            resources.ApplyResources(this.gpMonitorSetting, "gpMonitorSetting");
            this.gpMonitorSetting.Controls.Add(this.txtMonitorPort);
            this.gpMonitorSetting.Controls.Add(this.label3);
            this.gpMonitorSetting.Controls.Add(this.txtMonitorAddress);
            this.gpMonitorSetting.Controls.Add(this.label2);
            this.gpMonitorSetting.Name = "gpMonitorSetting";
            this.gpMonitorSetting.TabStop = false;
            // 
            // txtMonitorPort
            // 
            resources.ApplyResources(this.txtMonitorPort, "txtMonitorPort");
            this.txtMonitorPort.Name = "txtMonitorPort";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtMonitorAddress
            // 
            resources.ApplyResources(this.txtMonitorAddress, "txtMonitorAddress");
            this.txtMonitorAddress.Name = "txtMonitorAddress";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbFlagIncrease
            // 
            resources.ApplyResources(this.cbFlagIncrease, "cbFlagIncrease");
            this.cbFlagIncrease.Name = "cbFlagIncrease";
            this.cbFlagIncrease.TabStop = false;
            this.cbFlagIncrease.UseVisualStyleBackColor = true;
            this.cbFlagIncrease.CheckedChanged += new System.EventHandler(this.cbFlagIncrease_CheckedChanged);
            // 
            // cbPrintingMode
            // 
            this.cbPrintingMode.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrintingMode, "cbPrintingMode");
            this.cbPrintingMode.Name = "cbPrintingMode";
            this.cbPrintingMode.SelectedIndexChanged += new System.EventHandler(this.cbPrintingMode_SelectedIndexChanged);
            // 
            // chkFlagPrintComboLine
            // 
            resources.ApplyResources(this.chkFlagPrintComboLine, "chkFlagPrintComboLine");
            this.chkFlagPrintComboLine.Name = "chkFlagPrintComboLine";
            this.chkFlagPrintComboLine.UseVisualStyleBackColor = true;
            // 
            // chkPrintItemListByProduct
            // 
            resources.ApplyResources(this.chkPrintItemListByProduct, "chkPrintItemListByProduct");
            this.chkPrintItemListByProduct.Name = "chkPrintItemListByProduct";
            this.chkPrintItemListByProduct.TabStop = false;
            this.chkPrintItemListByProduct.UseVisualStyleBackColor = true;
            // 
            // chkPrintItemListByKitchen
            // 
            resources.ApplyResources(this.chkPrintItemListByKitchen, "chkPrintItemListByKitchen");
            this.chkPrintItemListByKitchen.Name = "chkPrintItemListByKitchen";
            this.chkPrintItemListByKitchen.TabStop = false;
            this.chkPrintItemListByKitchen.UseVisualStyleBackColor = true;
            // 
            // chkPrintItemListByCustomer
            // 
            resources.ApplyResources(this.chkPrintItemListByCustomer, "chkPrintItemListByCustomer");
            this.chkPrintItemListByCustomer.Name = "chkPrintItemListByCustomer";
            this.chkPrintItemListByCustomer.TabStop = false;
            this.chkPrintItemListByCustomer.UseVisualStyleBackColor = true;
            // 
            // cmbPrintItemListToSecond
            // 
            this.cmbPrintItemListToSecond.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrintItemListToSecond, "cmbPrintItemListToSecond");
            this.cmbPrintItemListToSecond.Name = "cmbPrintItemListToSecond";
            // 
            // lblPrintItemListToSecond
            // 
            resources.ApplyResources(this.lblPrintItemListToSecond, "lblPrintItemListToSecond");
            this.lblPrintItemListToSecond.Name = "lblPrintItemListToSecond";
            // 
            // cmbPagerSize
            // 
            this.cmbPagerSize.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPagerSize, "cmbPagerSize");
            this.cmbPagerSize.Name = "cmbPagerSize";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkPrintKitchenList
            // 
            resources.ApplyResources(this.chkPrintKitchenList, "chkPrintKitchenList");
            this.chkPrintKitchenList.Name = "chkPrintKitchenList";
            this.chkPrintKitchenList.TabStop = false;
            this.chkPrintKitchenList.UseVisualStyleBackColor = true;
            // 
            // chkPrintCustomerList
            // 
            resources.ApplyResources(this.chkPrintCustomerList, "chkPrintCustomerList");
            this.chkPrintCustomerList.Name = "chkPrintCustomerList";
            this.chkPrintCustomerList.TabStop = false;
            this.chkPrintCustomerList.UseVisualStyleBackColor = true;
            // 
            // lblPrintMode
            // 
            resources.ApplyResources(this.lblPrintMode, "lblPrintMode");
            this.lblPrintMode.Name = "lblPrintMode";
            // 
            // lblIP
            // 
            resources.ApplyResources(this.lblIP, "lblIP");
            this.lblIP.Name = "lblIP";
            // 
            // cmbPrinterType
            // 
            this.cmbPrinterType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinterType, "cmbPrinterType");
            this.cmbPrinterType.Name = "cmbPrinterType";
            this.cmbPrinterType.SelectedIndexChanged += new System.EventHandler(this.cmbPrinterType_SelectedIndexChanged);
            // 
            // chkMoveTable
            // 
            resources.ApplyResources(this.chkMoveTable, "chkMoveTable");
            this.chkMoveTable.Checked = true;
            this.chkMoveTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveTable.Name = "chkMoveTable";
            this.chkMoveTable.TabStop = false;
            this.chkMoveTable.UseVisualStyleBackColor = true;
            this.chkMoveTable.CheckedChanged += new System.EventHandler(this.chkMoveTable_CheckedChanged);
            // 
            // frmPrinterDetail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkMoveTable);
            this.Controls.Add(this.cmbPrinterType);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.lblPrintMode);
            this.Controls.Add(this.chkPrintCustomerList);
            this.Controls.Add(this.chkPrintKitchenList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPagerSize);
            this.Controls.Add(this.lblPrintItemListToSecond);
            this.Controls.Add(this.cmbPrintItemListToSecond);
            this.Controls.Add(this.chkPrintItemListByCustomer);
            this.Controls.Add(this.chkPrintItemListByKitchen);
            this.Controls.Add(this.chkPrintItemListByProduct);
            this.Controls.Add(this.chkFlagPrintComboLine);
            this.Controls.Add(this.cbPrintingMode);
            this.Controls.Add(this.cbFlagIncrease);
            this.Controls.Add(this.gpMonitorSetting);
            this.Controls.Add(this.cbKitchenMonitorEnable);
            this.Controls.Add(this.txtPrinterName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrinterDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmPrinterDetail_Load);
            this.gpMonitorSetting.ResumeLayout(false);
            this.gpMonitorSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btnCancel;
        private Button btnOK;
        private Label lblErrMsg;
        private TextBox txtPrinterName;
        private Label label1;
        private CheckBox cbKitchenMonitorEnable;
        private GroupBox gpMonitorSetting;
        private TextBox txtMonitorPort;
        private Label label3;
        private TextBox txtMonitorAddress;
        private Label label2;
        private CheckBox cbFlagIncrease;
        private ComboBox cbPrintingMode;
        private CheckBox chkFlagPrintComboLine;
        private CheckBox chkPrintItemListByProduct;
        private CheckBox chkPrintItemListByKitchen;
        private CheckBox chkPrintItemListByCustomer;
        private ComboBox cmbPrintItemListToSecond;
        private Label lblPrintItemListToSecond;
        private ComboBox cmbPagerSize;
        private Label label4;
        private CheckBox chkPrintKitchenList;
        private CheckBox chkPrintCustomerList;
        private Label lblPrintMode;
        private Label lblIP;
        private ComboBox cmbPrinterType;
        private CheckBox chkMoveTable;
    }
}
