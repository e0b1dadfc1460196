namespace BELVANIA.Forms
{
    partial class FrmItemOpenOption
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
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtOptionName = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtOptionPrice = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.pnlKeyboard = new System.Windows.Forms.Panel();
            this.btnOK = new Namtuk.MyCommandButtonNET();
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProductName.Location = new System.Drawing.Point(12, 9);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(560, 30);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(12, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(110, 32);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "附加说明";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOptionName
            // 
            this.txtOptionName.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOptionName.Location = new System.Drawing.Point(128, 48);
            this.txtOptionName.Name = "txtOptionName";
            this.txtOptionName.Size = new System.Drawing.Size(444, 32);
            this.txtOptionName.TabIndex = 2;
            this.txtOptionName.Enter += new System.EventHandler(this.txt_Enter);
            this.txtOptionName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblPrice
            // 
            this.lblPrice.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrice.Location = new System.Drawing.Point(12, 88);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(110, 32);
            this.lblPrice.TabIndex = 3;
            this.lblPrice.Text = "价格";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOptionPrice
            // 
            this.txtOptionPrice.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOptionPrice.Location = new System.Drawing.Point(128, 88);
            this.txtOptionPrice.Name = "txtOptionPrice";
            this.txtOptionPrice.Size = new System.Drawing.Size(160, 32);
            this.txtOptionPrice.TabIndex = 4;
            this.txtOptionPrice.Enter += new System.EventHandler(this.txt_Enter);
            this.txtOptionPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrMsg.Location = new System.Drawing.Point(298, 88);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(274, 32);
            this.lblErrMsg.TabIndex = 5;
            this.lblErrMsg.Text = "";
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.Location = new System.Drawing.Point(12, 128);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(560, 220);
            this.pnlKeyboard.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnOK.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOK.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(300, 358);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(132, 52);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnCancel.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(440, 358);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(132, 52);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmItemOpenOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(584, 422);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlKeyboard);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.txtOptionPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtOptionName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmItemOpenOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmItemOpenOption";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtOptionName;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.TextBox txtOptionPrice;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Panel pnlKeyboard;
        private Namtuk.MyCommandButtonNET btnOK;
        private Namtuk.MyCommandButtonNET btnCancel;
    }
}
