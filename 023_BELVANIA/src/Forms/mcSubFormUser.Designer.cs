namespace BELVANIA.Forms
{
    partial class mcSubFormUser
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormUser));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPwd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lvwUser = new System.Windows.Forms.ListView();
            this.cmuResetPwd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuResetPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.cmuResetPwd.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnPwd);
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.btnEditUser);
            this.groupBox1.Controls.Add(this.btnNewUser);
            this.groupBox1.Controls.Add(this.btnDeleteUser);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lvwUser);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnPwd
            // 
            resources.ApplyResources(this.btnPwd, "btnPwd");
            this.btnPwd.Name = "btnPwd";
            this.btnPwd.UseVisualStyleBackColor = true;
            this.btnPwd.Click += new System.EventHandler(this.btnPwd_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnEditUser
            // 
            resources.ApplyResources(this.btnEditUser, "btnEditUser");
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.UseVisualStyleBackColor = true;
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // 
            // btnNewUser
            // 
            resources.ApplyResources(this.btnNewUser, "btnNewUser");
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.UseVisualStyleBackColor = true;
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // 
            // btnDeleteUser
            // 
            resources.ApplyResources(this.btnDeleteUser, "btnDeleteUser");
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.UseVisualStyleBackColor = true;
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lvwUser
            // 
            resources.ApplyResources(this.lvwUser, "lvwUser");
            this.lvwUser.ContextMenuStrip = this.cmuResetPwd;
            this.lvwUser.MultiSelect = false;
            this.lvwUser.Name = "lvwUser";
            this.lvwUser.UseCompatibleStateImageBehavior = false;
            this.lvwUser.SelectedIndexChanged += new System.EventHandler(this.lvwUser_SelectedIndexChanged);
            this.lvwUser.DoubleClick += new System.EventHandler(this.lvwUser_DoubleClick);
            this.lvwUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvwUser_MouseDown);
            // 
            // cmuResetPwd
            // 
            this.cmuResetPwd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuResetPwd});
            this.cmuResetPwd.Name = "cmuResetPwd";
            resources.ApplyResources(this.cmuResetPwd, "cmuResetPwd");
            // 
            // menuResetPwd
            // 
            this.menuResetPwd.Name = "menuResetPwd";
            resources.ApplyResources(this.menuResetPwd, "menuResetPwd");
            this.menuResetPwd.Click += new System.EventHandler(this.menuResetPwd_Click);
            // 
            // mcSubFormUser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormUser";
            this.Load += new System.EventHandler(this.mcSubFormUser_Load);
            this.groupBox1.ResumeLayout(false);
            this.cmuResetPwd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvwUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEditUser;
        private System.Windows.Forms.Button btnNewUser;
        private System.Windows.Forms.Button btnDeleteUser;
        private System.Windows.Forms.ContextMenuStrip cmuResetPwd;
        private System.Windows.Forms.ToolStripMenuItem menuResetPwd;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button btnPwd;

    }
}
