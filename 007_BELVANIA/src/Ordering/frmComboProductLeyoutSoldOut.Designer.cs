namespace BELVANIA.Forms
{
    partial class frmComboProductLeyoutSoldOut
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
            this.pnlGroups = new System.Windows.Forms.Panel();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.btnUp = new Namtuk.MyCommandButtonNET();
            this.btnDown = new Namtuk.MyCommandButtonNET();
            this.btnClose = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(676, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlGroups
            // 
            this.pnlGroups.Location = new System.Drawing.Point(12, 45);
            this.pnlGroups.Name = "pnlGroups";
            this.pnlGroups.Size = new System.Drawing.Size(676, 56);
            this.pnlGroups.TabIndex = 1;
            // 
            // pnlItems
            // 
            this.pnlItems.Location = new System.Drawing.Point(12, 107);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(676, 400);
            this.pnlItems.TabIndex = 2;
            // 
            // btnUp
            // 
            this.btnUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Location = new System.Drawing.Point(12, 516);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(96, 52);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "∧";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Location = new System.Drawing.Point(114, 516);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(96, 52);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "∨";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnClose
            // 
            this.btnClose.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnClose.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnClose.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(562, 516);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(126, 52);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmComboProductLeyoutSoldOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(700, 580);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.pnlGroups);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmComboProductLeyoutSoldOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmComboProductLeyoutSoldOut";
            this.Load += new System.EventHandler(this.frmComboProductLeyoutSoldOut_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlGroups;
        private System.Windows.Forms.Panel pnlItems;
        private Namtuk.MyCommandButtonNET btnUp;
        private Namtuk.MyCommandButtonNET btnDown;
        private Namtuk.MyCommandButtonNET btnClose;
    }
}
