namespace BELVANIA.Forms
{
    partial class frmQOSType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQOSType));
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tEranCodeType = new System.Windows.Forms.TextBox();
            this.lblEarnCode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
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
            // tEranCodeType
            // 
            resources.ApplyResources(this.tEranCodeType, "tEranCodeType");
            this.tEranCodeType.Name = "tEranCodeType";
            this.tEranCodeType.TextChanged += new System.EventHandler(this.tEranCodeType_TextChanged);
            // 
            // lblEarnCode
            // 
            resources.ApplyResources(this.lblEarnCode, "lblEarnCode");
            this.lblEarnCode.Name = "lblEarnCode";
            // 
            // frmQOSType
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tEranCodeType);
            this.Controls.Add(this.lblEarnCode);
            this.MaximizeBox = false;
            this.Name = "frmQOSType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmRoleDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tEranCodeType;
        private System.Windows.Forms.Label lblEarnCode;
    }
}
