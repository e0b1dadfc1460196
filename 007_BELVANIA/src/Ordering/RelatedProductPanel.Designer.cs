namespace BELVANIA.Forms.Controls
{
    partial class RelatedProductPanel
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
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnBack = new Namtuk.MyCommandButtonNET();
            this.btnPageUp = new Namtuk.MyCommandButtonNET();
            this.btnPageDown = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // pnlBtns
            // 
            this.pnlBtns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBtns.Location = new System.Drawing.Point(0, 0);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(529, 245);
            this.pnlBtns.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnBack.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnBack.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.Location = new System.Drawing.Point(3, 249);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(96, 33);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "返回";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnPageUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.Location = new System.Drawing.Point(331, 249);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(96, 33);
            this.btnPageUp.TabIndex = 2;
            this.btnPageUp.Text = "∧";
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnPageDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.Location = new System.Drawing.Point(433, 249);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(96, 33);
            this.btnPageDown.TabIndex = 3;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // RelatedProductPanel
            // 
            this.Controls.Add(this.btnPageDown);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnlBtns);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "RelatedProductPanel";
            this.Size = new System.Drawing.Size(529, 285);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlBtns;
        private Namtuk.MyCommandButtonNET btnBack;
        private Namtuk.MyCommandButtonNET btnPageUp;
        private Namtuk.MyCommandButtonNET btnPageDown;
    }
}
