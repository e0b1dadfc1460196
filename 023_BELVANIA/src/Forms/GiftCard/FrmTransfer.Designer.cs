namespace BELVANIA.Forms.GiftCard
{
    partial class FrmTransfer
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
            this.gbToCard = new System.Windows.Forms.GroupBox();
            this.tToNewBalance = new System.Windows.Forms.TextBox();
            this.lblToNewBalance = new System.Windows.Forms.Label();
            this.tToCurrentBalance = new System.Windows.Forms.TextBox();
            this.lblToCurrentBalance = new System.Windows.Forms.Label();
            this.tToCardNumber = new System.Windows.Forms.TextBox();
            this.lblToCardNumber = new System.Windows.Forms.Label();
            this.gbFromCard = new System.Windows.Forms.GroupBox();
            this.tFromNewBalance = new System.Windows.Forms.TextBox();
            this.lblFromNewBalance = new System.Windows.Forms.Label();
            this.tFromCurrentBalance = new System.Windows.Forms.TextBox();
            this.lblFromCurrentBalance = new System.Windows.Forms.Label();
            this.tFromCardNumber = new System.Windows.Forms.TextBox();
            this.lblFromCardNumber = new System.Windows.Forms.Label();
            this.tFromTransferAmount = new System.Windows.Forms.TextBox();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.lblFromTransferAmount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbToCard.SuspendLayout();
            this.gbFromCard.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbToCard
            // 
            this.gbToCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbToCard.Controls.Add(this.tToNewBalance);
            this.gbToCard.Controls.Add(this.lblToNewBalance);
            this.gbToCard.Controls.Add(this.tToCurrentBalance);
            this.gbToCard.Controls.Add(this.lblToCurrentBalance);
            this.gbToCard.Controls.Add(this.tToCardNumber);
            this.gbToCard.Controls.Add(this.lblToCardNumber);
            this.gbToCard.Location = new System.Drawing.Point(342, 16);
            this.gbToCard.Name = "gbToCard";
            this.gbToCard.Size = new System.Drawing.Size(306, 209);
            this.gbToCard.TabIndex = 140;
            this.gbToCard.TabStop = false;
            this.gbToCard.Text = "To Card";
            // 
            // tToNewBalance
            // 
            this.tToNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tToNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tToNewBalance.Location = new System.Drawing.Point(21, 168);
            this.tToNewBalance.Name = "tToNewBalance";
            this.tToNewBalance.ReadOnly = true;
            this.tToNewBalance.Size = new System.Drawing.Size(266, 31);
            this.tToNewBalance.TabIndex = 44;
            this.tToNewBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblToNewBalance
            // 
            this.lblToNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToNewBalance.Location = new System.Drawing.Point(18, 145);
            this.lblToNewBalance.Name = "lblToNewBalance";
            this.lblToNewBalance.Size = new System.Drawing.Size(266, 20);
            this.lblToNewBalance.TabIndex = 45;
            this.lblToNewBalance.Text = "New Balance";
            this.lblToNewBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tToCurrentBalance
            // 
            this.tToCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tToCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tToCurrentBalance.Location = new System.Drawing.Point(21, 107);
            this.tToCurrentBalance.Name = "tToCurrentBalance";
            this.tToCurrentBalance.ReadOnly = true;
            this.tToCurrentBalance.Size = new System.Drawing.Size(266, 31);
            this.tToCurrentBalance.TabIndex = 40;
            this.tToCurrentBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblToCurrentBalance
            // 
            this.lblToCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToCurrentBalance.Location = new System.Drawing.Point(18, 85);
            this.lblToCurrentBalance.Name = "lblToCurrentBalance";
            this.lblToCurrentBalance.Size = new System.Drawing.Size(266, 20);
            this.lblToCurrentBalance.TabIndex = 41;
            this.lblToCurrentBalance.Text = "Current Balance";
            this.lblToCurrentBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tToCardNumber
            // 
            this.tToCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tToCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tToCardNumber.Location = new System.Drawing.Point(22, 50);
            this.tToCardNumber.Name = "tToCardNumber";
            this.tToCardNumber.Size = new System.Drawing.Size(266, 31);
            this.tToCardNumber.TabIndex = 1;
            this.tToCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tToCardNumber.TextChanged += new System.EventHandler(this.tToCardNumber_TextChanged);
            // 
            // lblToCardNumber
            // 
            this.lblToCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToCardNumber.Location = new System.Drawing.Point(18, 24);
            this.lblToCardNumber.Name = "lblToCardNumber";
            this.lblToCardNumber.Size = new System.Drawing.Size(266, 20);
            this.lblToCardNumber.TabIndex = 39;
            this.lblToCardNumber.Text = "Card Number";
            this.lblToCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbFromCard
            // 
            this.gbFromCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbFromCard.Controls.Add(this.tFromNewBalance);
            this.gbFromCard.Controls.Add(this.lblFromNewBalance);
            this.gbFromCard.Controls.Add(this.tFromCurrentBalance);
            this.gbFromCard.Controls.Add(this.lblFromCurrentBalance);
            this.gbFromCard.Controls.Add(this.tFromCardNumber);
            this.gbFromCard.Controls.Add(this.lblFromCardNumber);
            this.gbFromCard.Location = new System.Drawing.Point(6, 16);
            this.gbFromCard.Name = "gbFromCard";
            this.gbFromCard.Size = new System.Drawing.Size(306, 209);
            this.gbFromCard.TabIndex = 139;
            this.gbFromCard.TabStop = false;
            this.gbFromCard.Text = "From Card";
            // 
            // tFromNewBalance
            // 
            this.tFromNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromNewBalance.Location = new System.Drawing.Point(21, 168);
            this.tFromNewBalance.Name = "tFromNewBalance";
            this.tFromNewBalance.ReadOnly = true;
            this.tFromNewBalance.Size = new System.Drawing.Size(266, 31);
            this.tFromNewBalance.TabIndex = 44;
            this.tFromNewBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFromNewBalance
            // 
            this.lblFromNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromNewBalance.Location = new System.Drawing.Point(18, 145);
            this.lblFromNewBalance.Name = "lblFromNewBalance";
            this.lblFromNewBalance.Size = new System.Drawing.Size(266, 20);
            this.lblFromNewBalance.TabIndex = 45;
            this.lblFromNewBalance.Text = "New Balance";
            this.lblFromNewBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tFromCurrentBalance
            // 
            this.tFromCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromCurrentBalance.Location = new System.Drawing.Point(21, 107);
            this.tFromCurrentBalance.Name = "tFromCurrentBalance";
            this.tFromCurrentBalance.ReadOnly = true;
            this.tFromCurrentBalance.Size = new System.Drawing.Size(266, 31);
            this.tFromCurrentBalance.TabIndex = 40;
            this.tFromCurrentBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFromCurrentBalance
            // 
            this.lblFromCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromCurrentBalance.Location = new System.Drawing.Point(18, 85);
            this.lblFromCurrentBalance.Name = "lblFromCurrentBalance";
            this.lblFromCurrentBalance.Size = new System.Drawing.Size(266, 20);
            this.lblFromCurrentBalance.TabIndex = 41;
            this.lblFromCurrentBalance.Text = "Current Balance";
            this.lblFromCurrentBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tFromCardNumber
            // 
            this.tFromCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromCardNumber.Location = new System.Drawing.Point(22, 50);
            this.tFromCardNumber.Name = "tFromCardNumber";
            this.tFromCardNumber.Size = new System.Drawing.Size(266, 31);
            this.tFromCardNumber.TabIndex = 1;
            this.tFromCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tFromCardNumber.TextChanged += new System.EventHandler(this.tFromCardNumber_TextChanged);
            // 
            // lblFromCardNumber
            // 
            this.lblFromCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromCardNumber.Location = new System.Drawing.Point(18, 24);
            this.lblFromCardNumber.Name = "lblFromCardNumber";
            this.lblFromCardNumber.Size = new System.Drawing.Size(266, 20);
            this.lblFromCardNumber.TabIndex = 39;
            this.lblFromCardNumber.Text = "Card Number";
            this.lblFromCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tFromTransferAmount
            // 
            this.tFromTransferAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromTransferAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromTransferAmount.Location = new System.Drawing.Point(317, 241);
            this.tFromTransferAmount.Name = "tFromTransferAmount";
            this.tFromTransferAmount.Size = new System.Drawing.Size(156, 31);
            this.tFromTransferAmount.TabIndex = 136;
            this.tFromTransferAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tFromTransferAmount.TextChanged += new System.EventHandler(this.tFromTransferAmount_TextChanged);
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTransfer.Enabled = false;
            this.btnTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransfer.Location = new System.Drawing.Point(178, 307);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(100, 35);
            this.btnTransfer.TabIndex = 138;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // lblFromTransferAmount
            // 
            this.lblFromTransferAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromTransferAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromTransferAmount.Location = new System.Drawing.Point(43, 244);
            this.lblFromTransferAmount.Name = "lblFromTransferAmount";
            this.lblFromTransferAmount.Size = new System.Drawing.Size(266, 20);
            this.lblFromTransferAmount.TabIndex = 137;
            this.lblFromTransferAmount.Text = "Transfer Amount";
            this.lblFromTransferAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(373, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 35);
            this.btnCancel.TabIndex = 135;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 375);
            this.Controls.Add(this.gbToCard);
            this.Controls.Add(this.gbFromCard);
            this.Controls.Add(this.tFromTransferAmount);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.lblFromTransferAmount);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmTransfer";
            this.Load += new System.EventHandler(this.FrmTransfer_Load);
            this.gbToCard.ResumeLayout(false);
            this.gbToCard.PerformLayout();
            this.gbFromCard.ResumeLayout(false);
            this.gbFromCard.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gbToCard;
        private System.Windows.Forms.TextBox tToNewBalance;
        private System.Windows.Forms.Label lblToNewBalance;
        private System.Windows.Forms.TextBox tToCurrentBalance;
        private System.Windows.Forms.Label lblToCurrentBalance;
        private System.Windows.Forms.TextBox tToCardNumber;
        private System.Windows.Forms.Label lblToCardNumber;
        private System.Windows.Forms.GroupBox gbFromCard;
        private System.Windows.Forms.TextBox tFromNewBalance;
        private System.Windows.Forms.Label lblFromNewBalance;
        private System.Windows.Forms.TextBox tFromCurrentBalance;
        private System.Windows.Forms.Label lblFromCurrentBalance;
        private System.Windows.Forms.TextBox tFromCardNumber;
        private System.Windows.Forms.Label lblFromCardNumber;
        private System.Windows.Forms.TextBox tFromTransferAmount;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.Label lblFromTransferAmount;
        private System.Windows.Forms.Button btnCancel;
    }
}
