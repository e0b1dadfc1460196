namespace BELVANIA.Forms.Controls
{
    partial class ProductPanelCust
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnPageUp = new Namtuk.MyCommandButtonNET();
            this.btnPageDown = new Namtuk.MyCommandButtonNET();
            this.tBarCode = new System.Windows.Forms.TextBox();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageUp.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(12));
            this.btnPageUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageUp.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnPageUp.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnPageUp.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPageUp.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnPageUp.Depth = 2;
            this.btnPageUp.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(3));
            this.btnPageUp.DropDownPicture = null;
            this.btnPageUp.DropDownWidth = 18;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnPageUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPageUp.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPageUp.Image = null;
            this.btnPageUp.ImageDisabled = null;
            this.btnPageUp.ImageDown = null;
            this.btnPageUp.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnPageUp.ImageFocus = null;
            this.btnPageUp.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPageUp.ImageOver = null;
            this.btnPageUp.Location = new System.Drawing.Point(331, 319);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageUp.ShowFocus = false;
            this.btnPageUp.Size = new System.Drawing.Size(96, 33);
            this.btnPageUp.TabIndex = 1034;
            this.btnPageUp.Tag = "";
            this.btnPageUp.Text = "∧";
            this.btnPageUp.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(0));
            this.btnPageUp.TextEffectSize = 1F;
            this.btnPageUp.TextFadeCycle = -1;
            this.btnPageUp.TextFadeSpeed = 10;
            this.btnPageUp.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPageUp.UseVisualStyleBackColor = false;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageDown.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(12));
            this.btnPageDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageDown.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnPageDown.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnPageDown.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPageDown.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPageDown.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnPageDown.Depth = 2;
            this.btnPageDown.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(3));
            this.btnPageDown.DropDownPicture = null;
            this.btnPageDown.DropDownWidth = 18;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnPageDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPageDown.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPageDown.Image = null;
            this.btnPageDown.ImageDisabled = null;
            this.btnPageDown.ImageDown = null;
            this.btnPageDown.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnPageDown.ImageFocus = null;
            this.btnPageDown.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPageDown.ImageOver = null;
            this.btnPageDown.Location = new System.Drawing.Point(433, 319);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageDown.ShowFocus = false;
            this.btnPageDown.Size = new System.Drawing.Size(96, 33);
            this.btnPageDown.TabIndex = 1033;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(0));
            this.btnPageDown.TextEffectSize = 1F;
            this.btnPageDown.TextFadeCycle = -1;
            this.btnPageDown.TextFadeSpeed = 10;
            this.btnPageDown.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPageDown.UseVisualStyleBackColor = false;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // tBarCode
            // 
            this.tBarCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tBarCode.Location = new System.Drawing.Point(11, 318);
            this.tBarCode.Multiline = true;
            this.tBarCode.Name = "tBarCode";
            this.tBarCode.Size = new System.Drawing.Size(208, 36);
            this.tBarCode.TabIndex = 1035;
            this.tBarCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tBarCode.TextChanged += new System.EventHandler(this.tBarCode_TextChanged);
            // 
            // pnlBtns
            // 
            this.pnlBtns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBtns.Location = new System.Drawing.Point(6, 1);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(523, 311);
            this.pnlBtns.TabIndex = 1036;
            // 
            // ProductPanelCust
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.tBarCode);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Name = "ProductPanelCust";
            this.Size = new System.Drawing.Size(535, 357);
            this.Load += new System.EventHandler(this.ProductPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Namtuk.MyCommandButtonNET btnPageUp;
        private Namtuk.MyCommandButtonNET btnPageDown;
        private System.Windows.Forms.TextBox tBarCode;
        private System.Windows.Forms.Panel pnlBtns;
    }
}
