namespace BELVANIA.Customers
{
    partial class FrmOnAccountPay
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
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblBalance = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.tAmount = new System.Windows.Forms.TextBox();
            this.lblSettlementType = new System.Windows.Forms.Label();
            this.cmbSettlementType = new System.Windows.Forms.ComboBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.tComment = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.keyboardCashinOut1 = new BELVANIA.KeyboardCashinOut();
            this.btnPay = new Namtuk.MyCommandButtonNET();
            this.btnClose = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblCustomer
            // 
            this.lblCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblCustomer.Location = new System.Drawing.Point(12, 9);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(640, 34);
            this.lblCustomer.TabIndex = 0;
            // 
            // lblLimit
            // 
            this.lblLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblLimit.Location = new System.Drawing.Point(12, 50);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(320, 30);
            this.lblLimit.TabIndex = 1;
            // 
            // lblBalance
            // 
            this.lblBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblBalance.ForeColor = System.Drawing.Color.Red;
            this.lblBalance.Location = new System.Drawing.Point(12, 84);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(320, 30);
            this.lblBalance.TabIndex = 2;
            // 
            // lblAmount
            // 
            this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblAmount.Location = new System.Drawing.Point(12, 128);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(110, 30);
            this.lblAmount.TabIndex = 3;
            this.lblAmount.Text = "Amount:";
            // 
            // tAmount
            // 
            this.tAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.tAmount.Location = new System.Drawing.Point(128, 125);
            this.tAmount.Name = "tAmount";
            this.tAmount.Size = new System.Drawing.Size(200, 31);
            this.tAmount.TabIndex = 4;
            this.tAmount.Enter += new System.EventHandler(this.tBox_Enter);
            // 
            // lblSettlementType
            // 
            this.lblSettlementType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblSettlementType.Location = new System.Drawing.Point(12, 172);
            this.lblSettlementType.Name = "lblSettlementType";
            this.lblSettlementType.Size = new System.Drawing.Size(110, 30);
            this.lblSettlementType.TabIndex = 5;
            this.lblSettlementType.Text = "Payment:";
            // 
            // cmbSettlementType
            // 
            this.cmbSettlementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSettlementType.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.cmbSettlementType.Location = new System.Drawing.Point(128, 169);
            this.cmbSettlementType.Name = "cmbSettlementType";
            this.cmbSettlementType.Size = new System.Drawing.Size(200, 33);
            this.cmbSettlementType.TabIndex = 6;
            // 
            // lblComment
            // 
            this.lblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblComment.Location = new System.Drawing.Point(12, 216);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(110, 30);
            this.lblComment.TabIndex = 7;
            this.lblComment.Text = "Comment:";
            // 
            // tComment
            // 
            this.tComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tComment.Location = new System.Drawing.Point(128, 213);
            this.tComment.Name = "tComment";
            this.tComment.Size = new System.Drawing.Size(200, 26);
            this.tComment.TabIndex = 8;
            this.tComment.Enter += new System.EventHandler(this.tBox_Enter);
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(12, 256);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(320, 30);
            this.lblErrMsg.TabIndex = 9;
            // 
            // keyboardCashinOut1
            // 
            this.keyboardCashinOut1.Location = new System.Drawing.Point(352, 50);
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.TabIndex = 10;
            // 
            // btnPay
            // 
            this.btnPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnPay.Location = new System.Drawing.Point(352, 300);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(145, 56);
            this.btnPay.TabIndex = 11;
            this.btnPay.Text = "Pay";
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(507, 300);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(145, 56);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmOnAccountPay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(664, 370);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.keyboardCashinOut1);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.tComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.cmbSettlementType);
            this.Controls.Add(this.lblSettlementType);
            this.Controls.Add(this.tAmount);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.lblCustomer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmOnAccountPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "On Account Payment";
            this.Load += new System.EventHandler(this.FrmOnAccountPay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox tAmount;
        private System.Windows.Forms.Label lblSettlementType;
        private System.Windows.Forms.ComboBox cmbSettlementType;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox tComment;
        private System.Windows.Forms.Label lblErrMsg;
        private BELVANIA.KeyboardCashinOut keyboardCashinOut1;
        private Namtuk.MyCommandButtonNET btnPay;
        private Namtuk.MyCommandButtonNET btnClose;
    }
}
