namespace BELVANIA.Forms
{
	partial class frmEarnCodeDetail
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEarnCodeDetail));
			this.lblErrMsg = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tEranCode = new System.Windows.Forms.TextBox();
			this.lblEarnCode = new System.Windows.Forms.Label();
			this.cmbEarnCodeType = new System.Windows.Forms.ComboBox();
			this.lblEarnCodeName = new System.Windows.Forms.Label();
			this.tEarnCodeName = new System.Windows.Forms.TextBox();
			this.tDescription = new System.Windows.Forms.TextBox();
			this.lblEarnCodeType = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.tHourlyRate = new System.Windows.Forms.TextBox();
			this.lblHourlyRate = new System.Windows.Forms.Label();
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
			// tEranCode
			// 
			resources.ApplyResources(this.tEranCode, "tEranCode");
			this.tEranCode.Name = "tEranCode";
			this.tEranCode.TextChanged += new System.EventHandler(this.txtRoleNameDesc_TextChanged);
			// 
			// lblEarnCode
			// 
			resources.ApplyResources(this.lblEarnCode, "lblEarnCode");
			this.lblEarnCode.Name = "lblEarnCode";
			// 
			// cmbEarnCodeType
			// 
			this.cmbEarnCodeType.FormattingEnabled = true;
			resources.ApplyResources(this.cmbEarnCodeType, "cmbEarnCodeType");
			this.cmbEarnCodeType.Name = "cmbEarnCodeType";
			// 
			// lblEarnCodeName
			// 
			resources.ApplyResources(this.lblEarnCodeName, "lblEarnCodeName");
			this.lblEarnCodeName.Name = "lblEarnCodeName";
			// 
			// tEarnCodeName
			// 
			resources.ApplyResources(this.tEarnCodeName, "tEarnCodeName");
			this.tEarnCodeName.Name = "tEarnCodeName";
			// 
			// tDescription
			// 
			resources.ApplyResources(this.tDescription, "tDescription");
			this.tDescription.Name = "tDescription";
			// 
			// lblEarnCodeType
			// 
			resources.ApplyResources(this.lblEarnCodeType, "lblEarnCodeType");
			this.lblEarnCodeType.Name = "lblEarnCodeType";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// tHourlyRate
			// 
			resources.ApplyResources(this.tHourlyRate, "tHourlyRate");
			this.tHourlyRate.Name = "tHourlyRate";
			// 
			// lblHourlyRate
			// 
			resources.ApplyResources(this.lblHourlyRate, "lblHourlyRate");
			this.lblHourlyRate.Name = "lblHourlyRate";
			// 
			// frmEarnCodeDetail
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.tHourlyRate);
			this.Controls.Add(this.lblHourlyRate);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblEarnCodeType);
			this.Controls.Add(this.tDescription);
			this.Controls.Add(this.tEarnCodeName);
			this.Controls.Add(this.lblEarnCodeName);
			this.Controls.Add(this.cmbEarnCodeType);
			this.Controls.Add(this.lblErrMsg);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tEranCode);
			this.Controls.Add(this.lblEarnCode);
			this.MaximizeBox = false;
			this.Name = "frmEarnCodeDetail";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmRoleDetail_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblErrMsg;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox tEranCode;
		private System.Windows.Forms.Label lblEarnCode;
		private System.Windows.Forms.ComboBox cmbEarnCodeType;
		private System.Windows.Forms.Label lblEarnCodeName;
		private System.Windows.Forms.TextBox tEarnCodeName;
		private System.Windows.Forms.TextBox tDescription;
		private System.Windows.Forms.Label lblEarnCodeType;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox tHourlyRate;
		private System.Windows.Forms.Label lblHourlyRate;
	}
}
