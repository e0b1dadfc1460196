namespace BELVANIA.Forms {
    partial class frmProductGroups {
        private System.Windows.Forms.TextBox tGroupName1;
        private System.Windows.Forms.Label lblGroupName1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkIsDeleted;
        private System.Windows.Forms.TextBox tGroupName2;
        private System.Windows.Forms.Label lblGroupName2;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblColorValue;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductGroups));
            this.tGroupName1 = new System.Windows.Forms.TextBox();
            this.lblGroupName1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkIsDeleted = new System.Windows.Forms.CheckBox();
            this.tGroupName2 = new System.Windows.Forms.TextBox();
            this.lblGroupName2 = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblColorValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tGroupName1
            // 
            resources.ApplyResources(this.tGroupName1, "tGroupName1");
            this.tGroupName1.Name = "tGroupName1";
            // 
            // lblGroupName1
            // 
            resources.ApplyResources(this.lblGroupName1, "lblGroupName1");
            this.lblGroupName1.Name = "lblGroupName1";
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkIsDeleted
            // 
            resources.ApplyResources(this.chkIsDeleted, "chkIsDeleted");
            this.chkIsDeleted.Name = "chkIsDeleted";
            this.chkIsDeleted.UseVisualStyleBackColor = true;
            // 
            // tGroupName2
            // 
            resources.ApplyResources(this.tGroupName2, "tGroupName2");
            this.tGroupName2.Name = "tGroupName2";
            // 
            // lblGroupName2
            // 
            resources.ApplyResources(this.lblGroupName2, "lblGroupName2");
            this.lblGroupName2.Name = "lblGroupName2";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // lblColorValue
            // 
            this.lblColorValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorValue, "lblColorValue");
            this.lblColorValue.Name = "lblColorValue";
            this.lblColorValue.Click += new System.EventHandler(this.lblColorValue_Click);
            // 
            // frmProductGroups
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblColorValue);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.tGroupName2);
            this.Controls.Add(this.lblGroupName2);
            this.Controls.Add(this.chkIsDeleted);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tGroupName1);
            this.Controls.Add(this.lblGroupName1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProductGroups";
            this.Load += new System.EventHandler(this.CategoryDetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
