/*
 * A small status window: a borderless form, centered on screen and kept out of the taskbar, that
 * holds one label whose text callers can replace through RefreshTxt.
 */
using System;
using System.Windows.Forms;


namespace BELVANIA
{
    public class StartFrm : System.Windows.Forms.Form
    {
        private Label label1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public StartFrm()
        {
            InitializeComponent();
        }

        private void StartFrm_Load(object sender, EventArgs e)
        {

        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Sets the label text directly; like any control member, call it on the thread that
        /// created the form.
        /// </summary>
        public void RefreshTxt(string txt)
        {
            label1.Text = txt;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(76, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在启动德宝富系统.......";
            // 
            // StartFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 112);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StartFrm";
            this.Load += new System.EventHandler(this.StartFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
