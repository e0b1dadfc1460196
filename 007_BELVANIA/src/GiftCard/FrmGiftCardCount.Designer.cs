namespace BELVANIA.GiftCard
{
    partial class FrmGiftCardCount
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
            this.lblCountTitle = new System.Windows.Forms.Label();
            this.tCount = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPriceTitle = new System.Windows.Forms.Label();
            this.tPrice = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblErr = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCountTitle
            // 
            this.lblCountTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCountTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCountTitle.Location = new System.Drawing.Point(14, 129);
            this.lblCountTitle.Name = "lblCountTitle";
            this.lblCountTitle.Size = new System.Drawing.Size(118, 22);
            this.lblCountTitle.TabIndex = 119;
            this.lblCountTitle.Text = "次数：";
            this.lblCountTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tCount
            // 
            this.tCount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tCount.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tCount.Location = new System.Drawing.Point(139, 129);
            this.tCount.Name = "tCount";
            this.tCount.Size = new System.Drawing.Size(119, 29);
            this.tCount.TabIndex = 118;
            this.tCount.TabStop = false;
            this.tCount.TextChanged += new System.EventHandler(this.tCount_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(140, 249);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 47);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblPriceTitle
            // 
            this.lblPriceTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPriceTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceTitle.Location = new System.Drawing.Point(14, 181);
            this.lblPriceTitle.Name = "lblPriceTitle";
            this.lblPriceTitle.Size = new System.Drawing.Size(118, 22);
            this.lblPriceTitle.TabIndex = 133;
            this.lblPriceTitle.Text = "售价：";
            this.lblPriceTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tPrice
            // 
            this.tPrice.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tPrice.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tPrice.Location = new System.Drawing.Point(139, 183);
            this.tPrice.Name = "tPrice";
            this.tPrice.Size = new System.Drawing.Size(119, 29);
            this.tPrice.TabIndex = 132;
            this.tPrice.TabStop = false;
            this.tPrice.TextChanged += new System.EventHandler(this.tPrice_TextChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(20, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(344, 96);
            this.lblTitle.TabIndex = 134;
            this.lblTitle.Text = "服务项目";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblErr
            // 
            this.lblErr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblErr.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErr.Location = new System.Drawing.Point(20, 307);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(344, 35);
            this.lblErr.TabIndex = 135;
            this.lblErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGiftCardCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(383, 352);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPriceTitle);
            this.Controls.Add(this.tPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCountTitle);
            this.Controls.Add(this.tCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGiftCardCount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormGriftCard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCountTitle;
        private System.Windows.Forms.TextBox tCount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblPriceTitle;
        private System.Windows.Forms.TextBox tPrice;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblErr;
    }
}
