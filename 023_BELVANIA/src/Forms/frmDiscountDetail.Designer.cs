namespace BELVANIA.Forms {
    partial class frmDiscountDetail {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiscountDetail));
            this.txtDiscountName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDiscountDesc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDiscountType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDiscountValueType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDiscountValue = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxQuantity = new System.Windows.Forms.TextBox();
            this.ckDiscountTaxable = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMoreDiscountType = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.flPnlDiscountValue = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlQuantityDiscount = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMinQuantity = new System.Windows.Forms.TextBox();
            this.txtQtyDiscountValue = new System.Windows.Forms.TextBox();
            this.pnlNonQuantityDiscount = new System.Windows.Forms.Panel();
            this.ckOnEntireOrder = new System.Windows.Forms.CheckBox();
            this.ckOnOrderItem = new System.Windows.Forms.CheckBox();
            this.ChkisGiftCard = new System.Windows.Forms.CheckBox();
            this.tPrizeRate = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.flPnlDiscountValue.SuspendLayout();
            this.pnlQuantityDiscount.SuspendLayout();
            this.pnlNonQuantityDiscount.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDiscountName
            // 
            resources.ApplyResources(this.txtDiscountName, "txtDiscountName");
            this.txtDiscountName.Name = "txtDiscountName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDiscountDesc
            // 
            resources.ApplyResources(this.txtDiscountDesc, "txtDiscountDesc");
            this.txtDiscountDesc.Name = "txtDiscountDesc";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbDiscountType
            // 
            this.cbDiscountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiscountType.FormattingEnabled = true;
            resources.ApplyResources(this.cbDiscountType, "cbDiscountType");
            this.cbDiscountType.Name = "cbDiscountType";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbDiscountValueType
            // 
            this.cbDiscountValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiscountValueType.FormattingEnabled = true;
            resources.ApplyResources(this.cbDiscountValueType, "cbDiscountValueType");
            this.cbDiscountValueType.Name = "cbDiscountValueType";
            this.cbDiscountValueType.SelectedIndexChanged += new System.EventHandler(this.cbDiscountValueType_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtDiscountValue
            // 
            resources.ApplyResources(this.txtDiscountValue, "txtDiscountValue");
            this.txtDiscountValue.Name = "txtDiscountValue";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtMaxQuantity
            // 
            resources.ApplyResources(this.txtMaxQuantity, "txtMaxQuantity");
            this.txtMaxQuantity.Name = "txtMaxQuantity";
            // 
            // ckDiscountTaxable
            // 
            resources.ApplyResources(this.ckDiscountTaxable, "ckDiscountTaxable");
            this.ckDiscountTaxable.Name = "ckDiscountTaxable";
            this.ckDiscountTaxable.UseVisualStyleBackColor = true;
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMoreDiscountType
            // 
            resources.ApplyResources(this.btnMoreDiscountType, "btnMoreDiscountType");
            this.btnMoreDiscountType.Name = "btnMoreDiscountType";
            this.btnMoreDiscountType.UseVisualStyleBackColor = true;
            this.btnMoreDiscountType.Click += new System.EventHandler(this.btnMoreDiscountType_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // flPnlDiscountValue
            // 
            this.flPnlDiscountValue.Controls.Add(this.pnlQuantityDiscount);
            this.flPnlDiscountValue.Controls.Add(this.pnlNonQuantityDiscount);
            resources.ApplyResources(this.flPnlDiscountValue, "flPnlDiscountValue");
            this.flPnlDiscountValue.Name = "flPnlDiscountValue";
            // 
            // pnlQuantityDiscount
            // 
            this.pnlQuantityDiscount.Controls.Add(this.label10);
            this.pnlQuantityDiscount.Controls.Add(this.label8);
            this.pnlQuantityDiscount.Controls.Add(this.label9);
            this.pnlQuantityDiscount.Controls.Add(this.txtMinQuantity);
            this.pnlQuantityDiscount.Controls.Add(this.txtQtyDiscountValue);
            this.pnlQuantityDiscount.Controls.Add(this.txtMaxQuantity);
            this.pnlQuantityDiscount.Controls.Add(this.label7);
            resources.ApplyResources(this.pnlQuantityDiscount, "pnlQuantityDiscount");
            this.pnlQuantityDiscount.Name = "pnlQuantityDiscount";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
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
            // txtMinQuantity
            // 
            resources.ApplyResources(this.txtMinQuantity, "txtMinQuantity");
            this.txtMinQuantity.Name = "txtMinQuantity";
            // 
            // txtQtyDiscountValue
            // 
            resources.ApplyResources(this.txtQtyDiscountValue, "txtQtyDiscountValue");
            this.txtQtyDiscountValue.Name = "txtQtyDiscountValue";
            // 
            // pnlNonQuantityDiscount
            // 
            resources.ApplyResources(this.pnlNonQuantityDiscount, "pnlNonQuantityDiscount");
            this.pnlNonQuantityDiscount.Controls.Add(this.label5);
            this.pnlNonQuantityDiscount.Controls.Add(this.txtDiscountValue);
            this.pnlNonQuantityDiscount.Name = "pnlNonQuantityDiscount";
            // 
            // ckOnEntireOrder
            // 
            resources.ApplyResources(this.ckOnEntireOrder, "ckOnEntireOrder");
            this.ckOnEntireOrder.Checked = true;
            this.ckOnEntireOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckOnEntireOrder.Name = "ckOnEntireOrder";
            this.ckOnEntireOrder.UseVisualStyleBackColor = true;
            // 
            // ckOnOrderItem
            // 
            resources.ApplyResources(this.ckOnOrderItem, "ckOnOrderItem");
            this.ckOnOrderItem.Checked = true;
            this.ckOnOrderItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckOnOrderItem.Name = "ckOnOrderItem";
            this.ckOnOrderItem.UseVisualStyleBackColor = true;
            // 
            // ChkisGiftCard
            // 
            resources.ApplyResources(this.ChkisGiftCard, "ChkisGiftCard");
            this.ChkisGiftCard.Name = "ChkisGiftCard";
            this.ChkisGiftCard.UseVisualStyleBackColor = true;
            // 
            // tPrizeRate
            // 
            resources.ApplyResources(this.tPrizeRate, "tPrizeRate");
            this.tPrizeRate.Name = "tPrizeRate";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // frmDiscountDetail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tPrizeRate);
            this.Controls.Add(this.ChkisGiftCard);
            this.Controls.Add(this.flPnlDiscountValue);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnMoreDiscountType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ckOnOrderItem);
            this.Controls.Add(this.ckOnEntireOrder);
            this.Controls.Add(this.ckDiscountTaxable);
            this.Controls.Add(this.cbDiscountValueType);
            this.Controls.Add(this.cbDiscountType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDiscountDesc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDiscountName);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDiscountDetail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DiscountDetailForm_Load);
            this.flPnlDiscountValue.ResumeLayout(false);
            this.pnlQuantityDiscount.ResumeLayout(false);
            this.pnlQuantityDiscount.PerformLayout();
            this.pnlNonQuantityDiscount.ResumeLayout(false);
            this.pnlNonQuantityDiscount.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox txtDiscountName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDiscountDesc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDiscountType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDiscountValueType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDiscountValue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMaxQuantity;
        private System.Windows.Forms.CheckBox ckDiscountTaxable;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMoreDiscountType;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.FlowLayoutPanel flPnlDiscountValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMinQuantity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtQtyDiscountValue;
        private System.Windows.Forms.Panel pnlNonQuantityDiscount;
        private System.Windows.Forms.Panel pnlQuantityDiscount;
        private System.Windows.Forms.CheckBox ckOnEntireOrder;
        private System.Windows.Forms.CheckBox ckOnOrderItem;
        private System.Windows.Forms.CheckBox ChkisGiftCard;
        private System.Windows.Forms.TextBox tPrizeRate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
    }
}
