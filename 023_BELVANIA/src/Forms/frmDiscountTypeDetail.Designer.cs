namespace BELVANIA.Forms
{
    partial class frmDiscountTypeDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiscountTypeDetail));
            this.label1 = new System.Windows.Forms.Label();
            this.txtDiscoutTypeName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDiscoutTypeDesc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDiscoutTypeName
            // 
            resources.ApplyResources(this.txtDiscoutTypeName, "txtDiscoutTypeName");
            this.txtDiscoutTypeName.Name = "txtDiscoutTypeName";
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
            // lblErrMsg
            // 
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtDiscoutTypeDesc
            // 
            resources.ApplyResources(this.txtDiscoutTypeDesc, "txtDiscoutTypeDesc");
            this.txtDiscoutTypeDesc.Name = "txtDiscoutTypeDesc";
            // 
            // frmDiscountTypeDetail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtDiscoutTypeDesc);
            this.Controls.Add(this.txtDiscoutTypeName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDiscountTypeDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DiscountTypeDetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDiscoutTypeName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDiscoutTypeDesc;
    }
}
