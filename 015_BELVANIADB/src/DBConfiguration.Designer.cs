namespace BELVANIA.DB
{
    partial class DBConfiguration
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBConfiguration));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolStatus = new System.Windows.Forms.StatusStrip();
            this.slAppName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.lblAuth = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblLoginPwd = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.txtLoginPwd = new System.Windows.Forms.TextBox();
            this.cbAuthType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDBTemplate = new System.Windows.Forms.Label();
            this.cbbDBTemplate = new System.Windows.Forms.ComboBox();
            this.toolStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStatus
            // 
            resources.ApplyResources(this.toolStatus, "toolStatus");
            this.toolStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slAppName,
            this.toolStripStatusLabel1,
            this.tspBar});
            this.toolStatus.Name = "toolStatus";
            this.toolStatus.SizingGrip = false;
            // 
            // slAppName
            // 
            resources.ApplyResources(this.slAppName, "slAppName");
            this.slAppName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.slAppName.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.slAppName.Name = "slAppName";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // tspBar
            // 
            resources.ApplyResources(this.tspBar, "tspBar");
            this.tspBar.Name = "tspBar";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // lblDatabaseName
            // 
            resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
            this.lblDatabaseName.Name = "lblDatabaseName";
            // 
            // lblAuth
            // 
            resources.ApplyResources(this.lblAuth, "lblAuth");
            this.lblAuth.Name = "lblAuth";
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.Name = "lblLogin";
            // 
            // lblLoginPwd
            // 
            resources.ApplyResources(this.lblLoginPwd, "lblLoginPwd");
            this.lblLoginPwd.Name = "lblLoginPwd";
            // 
            // txtServerName
            // 
            resources.ApplyResources(this.txtServerName, "txtServerName");
            this.txtServerName.Name = "txtServerName";
            // 
            // txtDatabaseName
            // 
            resources.ApplyResources(this.txtDatabaseName, "txtDatabaseName");
            this.txtDatabaseName.Name = "txtDatabaseName";
            // 
            // txtLoginName
            // 
            resources.ApplyResources(this.txtLoginName, "txtLoginName");
            this.txtLoginName.Name = "txtLoginName";
            // 
            // txtLoginPwd
            // 
            resources.ApplyResources(this.txtLoginPwd, "txtLoginPwd");
            this.txtLoginPwd.Name = "txtLoginPwd";
            // 
            // cbAuthType
            // 
            resources.ApplyResources(this.cbAuthType, "cbAuthType");
            this.cbAuthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuthType.FormattingEnabled = true;
            this.cbAuthType.Items.AddRange(new object[] {
            resources.GetString("cbAuthType.Items"),
            resources.GetString("cbAuthType.Items1")});
            this.cbAuthType.Name = "cbAuthType";
            this.cbAuthType.SelectedIndexChanged += new System.EventHandler(this.cbAuthType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblServerName);
            this.groupBox1.Controls.Add(this.cbAuthType);
            this.groupBox1.Controls.Add(this.lblDatabaseName);
            this.groupBox1.Controls.Add(this.lblAuth);
            this.groupBox1.Controls.Add(this.txtLoginPwd);
            this.groupBox1.Controls.Add(this.lblLogin);
            this.groupBox1.Controls.Add(this.lblLoginPwd);
            this.groupBox1.Controls.Add(this.txtLoginName);
            this.groupBox1.Controls.Add(this.txtServerName);
            this.groupBox1.Controls.Add(this.txtDatabaseName);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblDBTemplate
            // 
            resources.ApplyResources(this.lblDBTemplate, "lblDBTemplate");
            this.lblDBTemplate.Name = "lblDBTemplate";
            // 
            // cbbDBTemplate
            // 
            resources.ApplyResources(this.cbbDBTemplate, "cbbDBTemplate");
            this.cbbDBTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDBTemplate.FormattingEnabled = true;
            this.cbbDBTemplate.Name = "cbbDBTemplate";
            // 
            // DBConfiguration
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbbDBTemplate);
            this.Controls.Add(this.toolStatus);
            this.Controls.Add(this.lblDBTemplate);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DBConfiguration";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DBConfiguration_Load);
            this.toolStatus.ResumeLayout(false);
            this.toolStatus.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.StatusStrip toolStatus;
        private System.Windows.Forms.ToolStripStatusLabel slAppName;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.Label lblAuth;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblLoginPwd;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.TextBox txtLoginPwd;
        private System.Windows.Forms.ComboBox cbAuthType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDBTemplate;
        private System.Windows.Forms.ComboBox cbbDBTemplate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar tspBar;
    }
}
