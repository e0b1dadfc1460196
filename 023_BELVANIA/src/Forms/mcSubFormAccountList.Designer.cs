using System.Windows.Forms;
namespace BELVANIA.Forms
{
    partial class mcSubFormAccountList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormAccountList));
            this.gbAccount = new System.Windows.Forms.GroupBox();
            this.dgv_Account = new System.Windows.Forms.DataGridView();
            this.ColumnAccounttype = new DataGridViewTextBoxColumn();
            this.ColumnAccountName = new DataGridViewTextBoxColumn();
            this.ColumnAmount = new DataGridViewTextBoxColumn();
            this.cbbMonth = new System.Windows.Forms.ComboBox();
            this.LblMonth = new System.Windows.Forms.Label();
            this.btnAccount = new System.Windows.Forms.Button();
            this.gbAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Account)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAccount
            // 
            this.gbAccount.Controls.Add(this.btnAccount);
            this.gbAccount.Controls.Add(this.dgv_Account);
            this.gbAccount.Controls.Add(this.cbbMonth);
            this.gbAccount.Controls.Add(this.LblMonth);
            resources.ApplyResources(this.gbAccount, "gbAccount");
            this.gbAccount.Name = "gbAccount";
            this.gbAccount.TabStop = false;
            // 
            // dgv_Account
            // 
            this.dgv_Account.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgv_Account, "dgv_Account");
            this.dgv_Account.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Account.Columns.AddRange(new DataGridViewColumn[] { this.ColumnAccounttype, this.ColumnAccountName, this.ColumnAmount });
            this.dgv_Account.Name = "dgv_Account";
            this.dgv_Account.RowTemplate.Height = 23;
            // 
            // ColumnAccounttype
            // 
            resources.ApplyResources(this.ColumnAccounttype, "ColumnAccounttype");
            this.ColumnAccounttype.Name = "ColumnAccounttype";
            this.ColumnAccounttype.ReadOnly = true;
            // 
            // ColumnAccountName
            // 
            resources.ApplyResources(this.ColumnAccountName, "ColumnAccountName");
            this.ColumnAccountName.Name = "ColumnAccountName";
            this.ColumnAccountName.ReadOnly = true;
            // 
            // ColumnAmount
            // 
            resources.ApplyResources(this.ColumnAmount, "ColumnAmount");
            this.ColumnAmount.Name = "ColumnAmount";
            // 
            // cbbMonth
            // 
            this.cbbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMonth.FormattingEnabled = true;
            resources.ApplyResources(this.cbbMonth, "cbbMonth");
            this.cbbMonth.Name = "cbbMonth";
            // 
            // LblMonth
            // 
            resources.ApplyResources(this.LblMonth, "LblMonth");
            this.LblMonth.Name = "LblMonth";
            // 
            // btnAccount
            // 
            resources.ApplyResources(this.btnAccount, "btnAccount");
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // mcSubFormAccountList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormAccountList";
            this.Load += new System.EventHandler(this.mcSubFormAccount_Load);
            this.gbAccount.ResumeLayout(false);
            this.gbAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Account)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        private GroupBox gbAccount;


        private System.Windows.Forms.Label LblMonth;
        private System.Windows.Forms.ComboBox cbbMonth;
        private System.Windows.Forms.DataGridView dgv_Account;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccounttype;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
        private System.Windows.Forms.Button btnAccount;
    }

}
