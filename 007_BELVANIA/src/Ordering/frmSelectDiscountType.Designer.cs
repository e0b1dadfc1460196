namespace BELVANIA.Forms.POS
{
    partial class frmSelectDiscountType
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnDiscount = new Namtuk.MyCommandButtonNET();
            this.btnGiftCard = new Namtuk.MyCommandButtonNET();
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(396, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "选择折扣方式";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDiscount
            // 
            this.btnDiscount.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnDiscount.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDiscount.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscount.Location = new System.Drawing.Point(12, 50);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(190, 80);
            this.btnDiscount.TabIndex = 1;
            this.btnDiscount.Text = "普通折扣";
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            // 
            // btnGiftCard
            // 
            this.btnGiftCard.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnGiftCard.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnGiftCard.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGiftCard.Location = new System.Drawing.Point(218, 50);
            this.btnGiftCard.Name = "btnGiftCard";
            this.btnGiftCard.Size = new System.Drawing.Size(190, 80);
            this.btnGiftCard.TabIndex = 2;
            this.btnGiftCard.Text = "会员卡折扣";
            this.btnGiftCard.Click += new System.EventHandler(this.btnGiftCard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnCancel.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(288, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 50);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSelectDiscountType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(420, 208);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGiftCard);
            this.Controls.Add(this.btnDiscount);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSelectDiscountType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSelectDiscountType";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private Namtuk.MyCommandButtonNET btnDiscount;
        private Namtuk.MyCommandButtonNET btnGiftCard;
        private Namtuk.MyCommandButtonNET btnCancel;
    }
}
