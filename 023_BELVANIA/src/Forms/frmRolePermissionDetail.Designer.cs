namespace BELVANIA.Forms
{
    partial class frmRolePermissionDetail
    {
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRolePermissionDetail));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpMC = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.mcPermissionPanel = new System.Windows.Forms.Panel();
            this.tpPOS = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.posPermissionPanel = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnAddPower = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tpMC.SuspendLayout();
            this.tpPOS.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tpMC);
            this.tabControl1.Controls.Add(this.tpPOS);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpMC
            // 
            this.tpMC.Controls.Add(this.label1);
            this.tpMC.Controls.Add(this.mcPermissionPanel);
            resources.ApplyResources(this.tpMC, "tpMC");
            this.tpMC.Name = "tpMC";
            this.tpMC.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mcPermissionPanel
            // 
            resources.ApplyResources(this.mcPermissionPanel, "mcPermissionPanel");
            this.mcPermissionPanel.Name = "mcPermissionPanel";
            // 
            // tpPOS
            // 
            this.tpPOS.Controls.Add(this.label2);
            this.tpPOS.Controls.Add(this.posPermissionPanel);
            resources.ApplyResources(this.tpPOS, "tpPOS");
            this.tpPOS.Name = "tpPOS";
            this.tpPOS.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // posPermissionPanel
            // 
            resources.ApplyResources(this.posPermissionPanel, "posPermissionPanel");
            this.posPermissionPanel.Name = "posPermissionPanel";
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
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // btnAddPower
            // 
            resources.ApplyResources(this.btnAddPower, "btnAddPower");
            this.btnAddPower.Name = "btnAddPower";
            this.btnAddPower.UseVisualStyleBackColor = true;
            this.btnAddPower.Click += new System.EventHandler(this.btnAddPower_Click);
            // 
            // frmRolePermissionDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnAddPower);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmRolePermissionDetail";
            this.Load += new System.EventHandler(this.frmRolePermissionDetail_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpMC.ResumeLayout(false);
            this.tpPOS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpMC;
        private System.Windows.Forms.TabPage tpPOS;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel mcPermissionPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel posPermissionPanel;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnAddPower;
    }
}
