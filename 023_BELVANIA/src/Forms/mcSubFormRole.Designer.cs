namespace BELVANIA.Forms
{
    partial class mcSubFormRole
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormRole));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPwd = new System.Windows.Forms.Button();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnCheckStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.clbRoleMembership = new System.Windows.Forms.CheckedListBox();
            this.btnEditRole = new System.Windows.Forms.Button();
            this.btnNewRole = new System.Windows.Forms.Button();
            this.lblRoleMembership = new System.Windows.Forms.Label();
            this.lblRoleList = new System.Windows.Forms.Label();
            this.lvwRoles = new System.Windows.Forms.ListView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnPwd);
            this.groupBox1.Controls.Add(this.btnEditUser);
            this.groupBox1.Controls.Add(this.btnNewUser);
            this.groupBox1.Controls.Add(this.btnDeleteUser);
            this.groupBox1.Controls.Add(this.dgv);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.clbRoleMembership);
            this.groupBox1.Controls.Add(this.btnEditRole);
            this.groupBox1.Controls.Add(this.btnNewRole);
            this.groupBox1.Controls.Add(this.lblRoleMembership);
            this.groupBox1.Controls.Add(this.lblRoleList);
            this.groupBox1.Controls.Add(this.lvwRoles);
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
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheckStatus,
            this.ColumnName});
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowCellToolTips = false;
            this.dgv.ShowEditingIcon = false;
            this.dgv.ShowRowErrors = false;
            // 
            // ColumnCheckStatus
            // 
            resources.ApplyResources(this.ColumnCheckStatus, "ColumnCheckStatus");
            this.ColumnCheckStatus.Name = "ColumnCheckStatus";
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // clbRoleMembership
            // 
            resources.ApplyResources(this.clbRoleMembership, "clbRoleMembership");
            this.clbRoleMembership.FormattingEnabled = true;
            this.clbRoleMembership.Name = "clbRoleMembership";
            this.clbRoleMembership.SelectedIndexChanged += new System.EventHandler(this.clbRoleMembership_SelectedIndexChanged);
            this.clbRoleMembership.DoubleClick += new System.EventHandler(this.clbRoleMembership_DoubleClick);
            // 
            // btnEditRole
            // 
            resources.ApplyResources(this.btnEditRole, "btnEditRole");
            this.btnEditRole.Name = "btnEditRole";
            this.btnEditRole.UseVisualStyleBackColor = true;
            this.btnEditRole.Click += new System.EventHandler(this.btnEditRole_Click);
            // 
            // btnNewRole
            // 
            resources.ApplyResources(this.btnNewRole, "btnNewRole");
            this.btnNewRole.Name = "btnNewRole";
            this.btnNewRole.UseVisualStyleBackColor = true;
            this.btnNewRole.Click += new System.EventHandler(this.btnNewRole_Click);
            // 
            // lblRoleMembership
            // 
            resources.ApplyResources(this.lblRoleMembership, "lblRoleMembership");
            this.lblRoleMembership.Name = "lblRoleMembership";
            // 
            // lblRoleList
            // 
            resources.ApplyResources(this.lblRoleList, "lblRoleList");
            this.lblRoleList.Name = "lblRoleList";
            // 
            // lvwRoles
            // 
            resources.ApplyResources(this.lvwRoles, "lvwRoles");
            this.lvwRoles.MultiSelect = false;
            this.lvwRoles.Name = "lvwRoles";
            this.lvwRoles.UseCompatibleStateImageBehavior = false;
            this.lvwRoles.SelectedIndexChanged += new System.EventHandler(this.lvwRoles_SelectedIndexChanged);
            this.lvwRoles.DoubleClick += new System.EventHandler(this.lvwRoles_DoubleClick);
            // 
            // mcSubFormRole
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormRole";
            this.Load += new System.EventHandler(this.mcSubFormRole_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvwRoles;
        private System.Windows.Forms.Label lblRoleMembership;
        private System.Windows.Forms.Label lblRoleList;
        private System.Windows.Forms.Button btnEditRole;
        private System.Windows.Forms.Button btnNewRole;
        private System.Windows.Forms.CheckedListBox clbRoleMembership;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheckStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.Button btnPwd;
        private System.Windows.Forms.Button btnEditUser;
        private System.Windows.Forms.Button btnNewUser;
        private System.Windows.Forms.Button btnDeleteUser;
    }
}
