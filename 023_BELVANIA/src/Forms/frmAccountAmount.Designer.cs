namespace BELVANIA.Forms
{
    partial class frmAccountAmount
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccountAmount));
            this.tAmount = new System.Windows.Forms.TextBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.tPeriod = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tAmount
            // 
            resources.ApplyResources(this.tAmount, "tAmount");
            this.tAmount.Name = "tAmount";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // lblAmount
            // 
            resources.ApplyResources(this.lblAmount, "lblAmount");
            this.lblAmount.Name = "lblAmount";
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
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPeriod, "cmbPeriod");
            this.cmbPeriod.Name = "cmbPeriod";
            // 
            // lblStartDate
            // 
            resources.ApplyResources(this.lblStartDate, "lblStartDate");
            this.lblStartDate.Name = "lblStartDate";
            // 
            // dtStartDate
            // 
            resources.ApplyResources(this.dtStartDate, "dtStartDate");
            this.dtStartDate.Name = "dtStartDate";
            // 
            // tPeriod
            // 
            resources.ApplyResources(this.tPeriod, "tPeriod");
            this.tPeriod.Name = "tPeriod";
            // 
            // frmAccountAmount
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tPeriod);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.cmbPeriod);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tAmount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.lblErrMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAccountAmount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmAccountAmount_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TextBox tAmount;
        private System.Windows.Forms.ComboBox cmbPeriod;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.TextBox tPeriod;
    }
}
