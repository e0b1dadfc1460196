namespace BELVANIA.Forms
{
    partial class frmTaxGroupItemDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaxGroupItemDetail));
            this.label1 = new System.Windows.Forms.Label();
            this.cbTaxAuthority = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTaxItems = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTaxRate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbCompoundSeqNumber = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbTaxAuthority
            // 
            this.cbTaxAuthority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxAuthority.FormattingEnabled = true;
            resources.ApplyResources(this.cbTaxAuthority, "cbTaxAuthority");
            this.cbTaxAuthority.Name = "cbTaxAuthority";
            this.cbTaxAuthority.SelectedIndexChanged += new System.EventHandler(this.cbTaxAuthority_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbTaxItems
            // 
            this.cbTaxItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxItems.FormattingEnabled = true;
            resources.ApplyResources(this.cbTaxItems, "cbTaxItems");
            this.cbTaxItems.Name = "cbTaxItems";
            this.cbTaxItems.SelectedIndexChanged += new System.EventHandler(this.cbTaxItems_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtTaxRate
            // 
            resources.ApplyResources(this.txtTaxRate, "txtTaxRate");
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbCompoundSeqNumber
            // 
            this.cbCompoundSeqNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompoundSeqNumber.FormattingEnabled = true;
            resources.ApplyResources(this.cbCompoundSeqNumber, "cbCompoundSeqNumber");
            this.cbCompoundSeqNumber.Name = "cbCompoundSeqNumber";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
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
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // frmTaxGroupItemDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTaxRate);
            this.Controls.Add(this.cbCompoundSeqNumber);
            this.Controls.Add(this.cbTaxItems);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbTaxAuthority);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmTaxGroupItemDetail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TaxGroupDetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbTaxAuthority;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTaxItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTaxRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbCompoundSeqNumber;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblErrMsg;
    }
}
