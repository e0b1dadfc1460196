namespace BELVANIA.ValnoLor
{
    partial class FrmTransferConfirm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFromCardNumber = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.gbFromCard = new System.Windows.Forms.GroupBox();
            this.CardNumberReader_Form = new BELVANIA.CardReader.TextBox_CardReader();
            this.tFromNewBalance = new System.Windows.Forms.TextBox();
            this.lblFromNewBalance = new System.Windows.Forms.Label();
            this.tFromCurrentBalance = new System.Windows.Forms.TextBox();
            this.lblFromCurrentBalance = new System.Windows.Forms.Label();
            this.gbToCard = new System.Windows.Forms.GroupBox();
            this.CardNumberReader_To = new BELVANIA.CardReader.TextBox_CardReader();
            this.tToNewBalance = new System.Windows.Forms.TextBox();
            this.lblToNewBalance = new System.Windows.Forms.Label();
            this.tToCurrentBalance = new System.Windows.Forms.TextBox();
            this.lblToCurrentBalance = new System.Windows.Forms.Label();
            this.lblToCardNumber = new System.Windows.Forms.Label();
            this.tTransferAmount = new System.Windows.Forms.TextBox();
            this.lblFromTransferAmount = new System.Windows.Forms.Label();
            this.keyboardCashinOut1 = new KeyboardCashinOut();
            this.LblMsg = new System.Windows.Forms.Label();
            this.gbFromCard.SuspendLayout();
            this.gbToCard.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFromCardNumber
            // 
            this.lblFromCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromCardNumber.Location = new System.Drawing.Point(3, 43);
            this.lblFromCardNumber.Name = "lblFromCardNumber";
            this.lblFromCardNumber.Size = new System.Drawing.Size(338, 22);
            this.lblFromCardNumber.TabIndex = 39;
            this.lblFromCardNumber.Text = "Card Number";
            this.lblFromCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(444, 582);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 38);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransfer.Location = new System.Drawing.Point(249, 582);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(100, 38);
            this.btnTransfer.TabIndex = 4;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbFromCard
            // 
            this.gbFromCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbFromCard.Controls.Add(this.CardNumberReader_Form);
            this.gbFromCard.Controls.Add(this.tFromNewBalance);
            this.gbFromCard.Controls.Add(this.lblFromNewBalance);
            this.gbFromCard.Controls.Add(this.tFromCurrentBalance);
            this.gbFromCard.Controls.Add(this.lblFromCurrentBalance);
            this.gbFromCard.Controls.Add(this.lblFromCardNumber);
            this.gbFromCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFromCard.ForeColor = System.Drawing.Color.Black;
            this.gbFromCard.Location = new System.Drawing.Point(36, 273);
            this.gbFromCard.Name = "gbFromCard";
            this.gbFromCard.Size = new System.Drawing.Size(352, 239);
            this.gbFromCard.TabIndex = 0;
            this.gbFromCard.TabStop = false;
            this.gbFromCard.Text = "From Card";
            // 
            // CardNumberReader_Form
            // 
            this.CardNumberReader_Form.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CardNumberReader_Form.Location = new System.Drawing.Point(10, 69);
            this.CardNumberReader_Form.Margin = new System.Windows.Forms.Padding(7);
            this.CardNumberReader_Form.Name = "CardNumberReader_Form";
            this.CardNumberReader_Form.Size = new System.Drawing.Size(334, 34);
            this.CardNumberReader_Form.TabIndex = 1;
            this.CardNumberReader_Form.Value = "";
            // 
            // tFromNewBalance
            // 
            this.tFromNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromNewBalance.Location = new System.Drawing.Point(8, 199);
            this.tFromNewBalance.Name = "tFromNewBalance";
            this.tFromNewBalance.ReadOnly = true;
            this.tFromNewBalance.Size = new System.Drawing.Size(336, 31);
            this.tFromNewBalance.TabIndex = 44;
            this.tFromNewBalance.TabStop = false;
            this.tFromNewBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFromNewBalance
            // 
            this.lblFromNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromNewBalance.Location = new System.Drawing.Point(3, 174);
            this.lblFromNewBalance.Name = "lblFromNewBalance";
            this.lblFromNewBalance.Size = new System.Drawing.Size(338, 22);
            this.lblFromNewBalance.TabIndex = 45;
            this.lblFromNewBalance.Text = "New Balance";
            this.lblFromNewBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tFromCurrentBalance
            // 
            this.tFromCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFromCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFromCurrentBalance.Location = new System.Drawing.Point(8, 133);
            this.tFromCurrentBalance.Name = "tFromCurrentBalance";
            this.tFromCurrentBalance.ReadOnly = true;
            this.tFromCurrentBalance.Size = new System.Drawing.Size(336, 31);
            this.tFromCurrentBalance.TabIndex = 40;
            this.tFromCurrentBalance.TabStop = false;
            this.tFromCurrentBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFromCurrentBalance
            // 
            this.lblFromCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromCurrentBalance.Location = new System.Drawing.Point(3, 109);
            this.lblFromCurrentBalance.Name = "lblFromCurrentBalance";
            this.lblFromCurrentBalance.Size = new System.Drawing.Size(338, 22);
            this.lblFromCurrentBalance.TabIndex = 41;
            this.lblFromCurrentBalance.Text = "Current Balance";
            this.lblFromCurrentBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbToCard
            // 
            this.gbToCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbToCard.Controls.Add(this.CardNumberReader_To);
            this.gbToCard.Controls.Add(this.tToNewBalance);
            this.gbToCard.Controls.Add(this.lblToNewBalance);
            this.gbToCard.Controls.Add(this.tToCurrentBalance);
            this.gbToCard.Controls.Add(this.lblToCurrentBalance);
            this.gbToCard.Controls.Add(this.lblToCardNumber);
            this.gbToCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.gbToCard.Location = new System.Drawing.Point(418, 273);
            this.gbToCard.Name = "gbToCard";
            this.gbToCard.Size = new System.Drawing.Size(351, 239);
            this.gbToCard.TabIndex = 1;
            this.gbToCard.TabStop = false;
            this.gbToCard.Text = "To Card";
            // 
            // CardNumberReader_To
            // 
            this.CardNumberReader_To.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CardNumberReader_To.Location = new System.Drawing.Point(7, 69);
            this.CardNumberReader_To.Margin = new System.Windows.Forms.Padding(7);
            this.CardNumberReader_To.Name = "CardNumberReader_To";
            this.CardNumberReader_To.Size = new System.Drawing.Size(337, 34);
            this.CardNumberReader_To.TabIndex = 2;
            this.CardNumberReader_To.Value = "";
            // 
            // tToNewBalance
            // 
            this.tToNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tToNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tToNewBalance.Location = new System.Drawing.Point(8, 199);
            this.tToNewBalance.Name = "tToNewBalance";
            this.tToNewBalance.ReadOnly = true;
            this.tToNewBalance.Size = new System.Drawing.Size(336, 31);
            this.tToNewBalance.TabIndex = 44;
            this.tToNewBalance.TabStop = false;
            this.tToNewBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblToNewBalance
            // 
            this.lblToNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToNewBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToNewBalance.Location = new System.Drawing.Point(3, 174);
            this.lblToNewBalance.Name = "lblToNewBalance";
            this.lblToNewBalance.Size = new System.Drawing.Size(339, 22);
            this.lblToNewBalance.TabIndex = 45;
            this.lblToNewBalance.Text = "New Balance";
            this.lblToNewBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tToCurrentBalance
            // 
            this.tToCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tToCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tToCurrentBalance.Location = new System.Drawing.Point(8, 133);
            this.tToCurrentBalance.Name = "tToCurrentBalance";
            this.tToCurrentBalance.ReadOnly = true;
            this.tToCurrentBalance.Size = new System.Drawing.Size(336, 31);
            this.tToCurrentBalance.TabIndex = 40;
            this.tToCurrentBalance.TabStop = false;
            this.tToCurrentBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblToCurrentBalance
            // 
            this.lblToCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToCurrentBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToCurrentBalance.Location = new System.Drawing.Point(3, 109);
            this.lblToCurrentBalance.Name = "lblToCurrentBalance";
            this.lblToCurrentBalance.Size = new System.Drawing.Size(339, 22);
            this.lblToCurrentBalance.TabIndex = 41;
            this.lblToCurrentBalance.Text = "Current Balance";
            this.lblToCurrentBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblToCardNumber
            // 
            this.lblToCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblToCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToCardNumber.Location = new System.Drawing.Point(3, 43);
            this.lblToCardNumber.Name = "lblToCardNumber";
            this.lblToCardNumber.Size = new System.Drawing.Size(339, 22);
            this.lblToCardNumber.TabIndex = 39;
            this.lblToCardNumber.Text = "Card Number";
            this.lblToCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tTransferAmount
            // 
            this.tTransferAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tTransferAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tTransferAmount.Location = new System.Drawing.Point(326, 528);
            this.tTransferAmount.Name = "tTransferAmount";
            this.tTransferAmount.Size = new System.Drawing.Size(156, 31);
            this.tTransferAmount.TabIndex = 3;
            this.tTransferAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFromTransferAmount
            // 
            this.lblFromTransferAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFromTransferAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromTransferAmount.Location = new System.Drawing.Point(54, 535);
            this.lblFromTransferAmount.Name = "lblFromTransferAmount";
            this.lblFromTransferAmount.Size = new System.Drawing.Size(266, 22);
            this.lblFromTransferAmount.TabIndex = 43;
            this.lblFromTransferAmount.Text = "Transfer Amount";
            this.lblFromTransferAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // keyboardCashinOut1
            // 
            this.keyboardCashinOut1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keyboardCashinOut1.Location = new System.Drawing.Point(36, 13);
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.Size = new System.Drawing.Size(733, 254);
            this.keyboardCashinOut1.TabIndex = 46;
            this.keyboardCashinOut1.TabStop = false;
            this.keyboardCashinOut1.TargetControl = null;
            // 
            // LblMsg
            // 
            this.LblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMsg.Location = new System.Drawing.Point(21, 625);
            this.LblMsg.Name = "LblMsg";
            this.LblMsg.Size = new System.Drawing.Size(758, 23);
            this.LblMsg.TabIndex = 47;
            this.LblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmTransferConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 663);
            this.Controls.Add(this.LblMsg);
            this.Controls.Add(this.gbToCard);
            this.Controls.Add(this.gbFromCard);
            this.Controls.Add(this.tTransferAmount);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.lblFromTransferAmount);
            this.Controls.Add(this.keyboardCashinOut1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTransferConfirm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTransferConfirm_Load);
            this.gbFromCard.ResumeLayout(false);
            this.gbFromCard.PerformLayout();
            this.gbToCard.ResumeLayout(false);
            this.gbToCard.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFromCardNumber;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.GroupBox gbFromCard;
        private System.Windows.Forms.TextBox tFromCurrentBalance;
        private System.Windows.Forms.Label lblFromCurrentBalance;
        private System.Windows.Forms.TextBox tFromNewBalance;
        private System.Windows.Forms.Label lblFromNewBalance;
        private System.Windows.Forms.GroupBox gbToCard;
        private System.Windows.Forms.TextBox tToNewBalance;
        private System.Windows.Forms.Label lblToNewBalance;
        private System.Windows.Forms.TextBox tToCurrentBalance;
        private System.Windows.Forms.Label lblToCurrentBalance;
        private System.Windows.Forms.Label lblToCardNumber;
        private KeyboardCashinOut keyboardCashinOut1;
        private System.Windows.Forms.TextBox tTransferAmount;
        private System.Windows.Forms.Label lblFromTransferAmount;
        private BELVANIA.CardReader.TextBox_CardReader CardNumberReader_Form;
        private BELVANIA.CardReader.TextBox_CardReader CardNumberReader_To;
        private System.Windows.Forms.Label LblMsg;
    }
}
