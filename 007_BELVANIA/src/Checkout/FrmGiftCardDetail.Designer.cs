namespace BELVANIA.ValnoLor
{
    partial class FrmGiftCardDetail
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRecharge = new Namtuk.MyCommandButtonNET();
            this.btnActive = new Namtuk.MyCommandButtonNET();
            this.btnPassword = new Namtuk.MyCommandButtonNET();
            this.btnClose = new Namtuk.MyCommandButtonNET();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(10, 10);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(700, 30);
            this.lblCardNumber.TabIndex = 0;
            this.lblCardNumber.Text = "Card Number:";
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(10, 45);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(700, 130);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDate,
            this.colType,
            this.colAmount,
            this.colDesc});
            this.dgv.MultiSelect = false;
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgv.Location = new System.Drawing.Point(10, 180);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(700, 400);
            this.dgv.TabIndex = 2;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Width = 150;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.Width = 130;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colAmount
            // 
            this.colAmount.HeaderText = "Amount";
            this.colAmount.Width = 100;
            this.colAmount.Name = "colAmount";
            this.colAmount.ReadOnly = true;
            // 
            // colDesc
            // 
            this.colDesc.HeaderText = "Description";
            this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            // 
            // btnRecharge
            // 
            this.btnRecharge.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnRecharge.BackColor = System.Drawing.Color.ForestGreen;
            this.btnRecharge.BackColorDown = System.Drawing.Color.Red;
            this.btnRecharge.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnRecharge.BorderColor = System.Drawing.Color.ForestGreen;
            this.btnRecharge.Depth = ((short)(2));
            this.btnRecharge.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnRecharge.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRecharge.ForeColor = System.Drawing.Color.White;
            this.btnRecharge.Location = new System.Drawing.Point(725, 180);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(160, 65);
            this.btnRecharge.TabIndex = 7;
            this.btnRecharge.Text = "Recharge";
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // btnActive
            // 
            this.btnActive.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnActive.BackColor = System.Drawing.Color.SteelBlue;
            this.btnActive.BackColorDown = System.Drawing.Color.Red;
            this.btnActive.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnActive.BorderColor = System.Drawing.Color.SteelBlue;
            this.btnActive.Depth = ((short)(2));
            this.btnActive.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnActive.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnActive.ForeColor = System.Drawing.Color.White;
            this.btnActive.Location = new System.Drawing.Point(725, 255);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(160, 65);
            this.btnActive.TabIndex = 8;
            this.btnActive.Text = "Active";
            this.btnActive.UseVisualStyleBackColor = false;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnPassword
            // 
            this.btnPassword.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnPassword.BackColor = System.Drawing.Color.SteelBlue;
            this.btnPassword.BackColorDown = System.Drawing.Color.Red;
            this.btnPassword.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnPassword.BorderColor = System.Drawing.Color.SteelBlue;
            this.btnPassword.Depth = ((short)(2));
            this.btnPassword.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnPassword.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPassword.ForeColor = System.Drawing.Color.White;
            this.btnPassword.Location = new System.Drawing.Point(725, 330);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(160, 65);
            this.btnPassword.TabIndex = 9;
            this.btnPassword.Text = "Password";
            this.btnPassword.UseVisualStyleBackColor = false;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // btnClose
            // 
            this.btnClose.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnClose.BackColor = System.Drawing.Color.OrangeRed;
            this.btnClose.BackColorDown = System.Drawing.Color.Red;
            this.btnClose.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnClose.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnClose.Depth = ((short)(2));
            this.btnClose.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnClose.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(725, 515);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(160, 65);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmGiftCardDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.lblCardNumber);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnActive);
            this.Controls.Add(this.btnPassword);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGiftCardDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gift Card Detail";
            this.Load += new System.EventHandler(this.FrmGiftCardDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private Namtuk.MyCommandButtonNET btnRecharge;
        private Namtuk.MyCommandButtonNET btnActive;
        private Namtuk.MyCommandButtonNET btnPassword;
        private Namtuk.MyCommandButtonNET btnClose;
    }
}
