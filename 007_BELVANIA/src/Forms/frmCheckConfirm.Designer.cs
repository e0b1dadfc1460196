namespace BELVANIA.Forms
{
    partial class frmCheckConfirm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckConfirm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAllTips = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.TipsDot = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.TipsDel = new System.Windows.Forms.Label();
            this.Tips0 = new System.Windows.Forms.Label();
            this.Tips9 = new System.Windows.Forms.Label();
            this.Tips8 = new System.Windows.Forms.Label();
            this.Tips7 = new System.Windows.Forms.Label();
            this.Tips6 = new System.Windows.Forms.Label();
            this.Tips5 = new System.Windows.Forms.Label();
            this.Tips4 = new System.Windows.Forms.Label();
            this.Tips3 = new System.Windows.Forms.Label();
            this.Tips2 = new System.Windows.Forms.Label();
            this.Tips1 = new System.Windows.Forms.Label();
            this.label_Tips = new System.Windows.Forms.Label();
            this.textBox_Tips = new System.Windows.Forms.TextBox();
            this.lblChange = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnAllTips);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.TipsDot);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.TipsDel);
            this.panel1.Controls.Add(this.Tips0);
            this.panel1.Controls.Add(this.Tips9);
            this.panel1.Controls.Add(this.Tips8);
            this.panel1.Controls.Add(this.Tips7);
            this.panel1.Controls.Add(this.Tips6);
            this.panel1.Controls.Add(this.Tips5);
            this.panel1.Controls.Add(this.Tips4);
            this.panel1.Controls.Add(this.Tips3);
            this.panel1.Controls.Add(this.Tips2);
            this.panel1.Controls.Add(this.Tips1);
            this.panel1.Controls.Add(this.label_Tips);
            this.panel1.Controls.Add(this.textBox_Tips);
            this.panel1.Controls.Add(this.lblChange);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Image = global::BELVANIA.Properties.Resources.printer1;
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // btnAllTips
            // 
            resources.ApplyResources(this.btnAllTips, "btnAllTips");
            this.btnAllTips.Name = "btnAllTips";
            this.btnAllTips.UseVisualStyleBackColor = true;
            this.btnAllTips.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TipsDot
            // 
            resources.ApplyResources(this.TipsDot, "TipsDot");
            this.TipsDot.BackColor = System.Drawing.SystemColors.HighlightText;
            this.TipsDot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TipsDot.Name = "TipsDot";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TipsDel
            // 
            resources.ApplyResources(this.TipsDel, "TipsDel");
            this.TipsDel.BackColor = System.Drawing.SystemColors.HighlightText;
            this.TipsDel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TipsDel.Name = "TipsDel";
            // 
            // Tips0
            // 
            resources.ApplyResources(this.Tips0, "Tips0");
            this.Tips0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips0.Name = "Tips0";
            // 
            // Tips9
            // 
            resources.ApplyResources(this.Tips9, "Tips9");
            this.Tips9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips9.Name = "Tips9";
            // 
            // Tips8
            // 
            resources.ApplyResources(this.Tips8, "Tips8");
            this.Tips8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips8.Name = "Tips8";
            // 
            // Tips7
            // 
            resources.ApplyResources(this.Tips7, "Tips7");
            this.Tips7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips7.Name = "Tips7";
            // 
            // Tips6
            // 
            resources.ApplyResources(this.Tips6, "Tips6");
            this.Tips6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips6.Name = "Tips6";
            // 
            // Tips5
            // 
            resources.ApplyResources(this.Tips5, "Tips5");
            this.Tips5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips5.Name = "Tips5";
            // 
            // Tips4
            // 
            resources.ApplyResources(this.Tips4, "Tips4");
            this.Tips4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips4.Name = "Tips4";
            // 
            // Tips3
            // 
            resources.ApplyResources(this.Tips3, "Tips3");
            this.Tips3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips3.Name = "Tips3";
            // 
            // Tips2
            // 
            resources.ApplyResources(this.Tips2, "Tips2");
            this.Tips2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips2.Name = "Tips2";
            // 
            // Tips1
            // 
            resources.ApplyResources(this.Tips1, "Tips1");
            this.Tips1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Tips1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tips1.Name = "Tips1";
            // 
            // label_Tips
            // 
            resources.ApplyResources(this.label_Tips, "label_Tips");
            this.label_Tips.Name = "label_Tips";
            // 
            // textBox_Tips
            // 
            this.textBox_Tips.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_Tips, "textBox_Tips");
            this.textBox_Tips.Name = "textBox_Tips";
            this.textBox_Tips.TextChanged += new System.EventHandler(this.textBox_tips_TextChanged);
            // 
            // lblChange
            // 
            resources.ApplyResources(this.lblChange, "lblChange");
            this.lblChange.ForeColor = System.Drawing.Color.Red;
            this.lblChange.Name = "lblChange";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // frmCheckConfirm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCheckConfirm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCheckConfirm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblChange;
        private System.Windows.Forms.Label label_Tips;
        private System.Windows.Forms.TextBox textBox_Tips;
        private System.Windows.Forms.Label TipsDot;
        private System.Windows.Forms.Label TipsDel;
        private System.Windows.Forms.Label Tips0;
        private System.Windows.Forms.Label Tips9;
        private System.Windows.Forms.Label Tips8;
        private System.Windows.Forms.Label Tips7;
        private System.Windows.Forms.Label Tips6;
        private System.Windows.Forms.Label Tips5;
        private System.Windows.Forms.Label Tips4;
        private System.Windows.Forms.Label Tips3;
        private System.Windows.Forms.Label Tips2;
        private System.Windows.Forms.Label Tips1;
        private System.Windows.Forms.Button btnAllTips;
        private System.Windows.Forms.Label label2;
    }
}
