namespace BELVANIA.Forms
{
    partial class frmOpenItem
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenItem));
            this.pnlKeyboard = new System.Windows.Forms.Panel();
            this.pnlNumberKeyboard = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.cmbProductType = new System.Windows.Forms.ComboBox();
            this.cmbPriceType = new System.Windows.Forms.ComboBox();
            this.tQty = new System.Windows.Forms.TextBox();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.tbItemPrice = new System.Windows.Forms.TextBox();
            this.tbOpenItemName = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHandInput = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.lblCancel = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlKeyboard
            // 
            resources.ApplyResources(this.pnlKeyboard, "pnlKeyboard");
            this.pnlKeyboard.Name = "pnlKeyboard";
            // 
            // pnlNumberKeyboard
            // 
            resources.ApplyResources(this.pnlNumberKeyboard, "pnlNumberKeyboard");
            this.pnlNumberKeyboard.Name = "pnlNumberKeyboard";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.pnlContent.Controls.Add(this.cmbUnit);
            this.pnlContent.Controls.Add(this.cmbProductType);
            this.pnlContent.Controls.Add(this.cmbPriceType);
            this.pnlContent.Controls.Add(this.tQty);
            this.pnlContent.Controls.Add(this.lblQty);
            this.pnlContent.Controls.Add(this.lblErrMsg);
            this.pnlContent.Controls.Add(this.tbItemPrice);
            this.pnlContent.Controls.Add(this.tbOpenItemName);
            this.pnlContent.Controls.Add(this.lblPrice);
            this.pnlContent.Controls.Add(this.lblItemName);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // cmbProductType
            // 
            this.cmbProductType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProductType, "cmbProductType");
            this.cmbProductType.Name = "cmbProductType";
            // 
            // cmbPriceType
            // 
            this.cmbPriceType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPriceType, "cmbPriceType");
            this.cmbPriceType.Name = "cmbPriceType";
            // 
            // tQty
            // 
            resources.ApplyResources(this.tQty, "tQty");
            this.tQty.Name = "tQty";
            // 
            // lblQty
            // 
            resources.ApplyResources(this.lblQty, "lblQty");
            this.lblQty.Name = "lblQty";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // tbItemPrice
            // 
            resources.ApplyResources(this.tbItemPrice, "tbItemPrice");
            this.tbItemPrice.Name = "tbItemPrice";
            this.tbItemPrice.Enter += new System.EventHandler(this.txt_Focused);
            // 
            // tbOpenItemName
            // 
            resources.ApplyResources(this.tbOpenItemName, "tbOpenItemName");
            this.tbOpenItemName.Name = "tbOpenItemName";
            this.tbOpenItemName.Enter += new System.EventHandler(this.txt_Focused);
            // 
            // lblPrice
            // 
            resources.ApplyResources(this.lblPrice, "lblPrice");
            this.lblPrice.Name = "lblPrice";
            // 
            // lblItemName
            // 
            resources.ApplyResources(this.lblItemName, "lblItemName");
            this.lblItemName.Name = "lblItemName";
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnHandInput
            // 
            resources.ApplyResources(this.btnHandInput, "btnHandInput");
            this.btnHandInput.Name = "btnHandInput";
            this.btnHandInput.UseVisualStyleBackColor = true;
            this.btnHandInput.Click += new System.EventHandler(this.btnHandInput_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // lblCancel
            // 
            this.lblCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Click += new System.EventHandler(this.lblCancel_Click);
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbUnit, "cmbUnit");
            this.cmbUnit.Name = "cmbUnit";
            // 
            // frmOpenItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnHandInput);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlNumberKeyboard);
            this.Controls.Add(this.pnlKeyboard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmOpenItem";
            this.Load += new System.EventHandler(this.frmOpenItem_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlKeyboard;
        private System.Windows.Forms.Panel pnlNumberKeyboard;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.TextBox tbOpenItemName;
        private System.Windows.Forms.TextBox tbItemPrice;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.TextBox tQty;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Button btnHandInput;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.ComboBox cmbProductType;
        private System.Windows.Forms.ComboBox cmbPriceType;
        private System.Windows.Forms.ComboBox cmbUnit;
    }
}
