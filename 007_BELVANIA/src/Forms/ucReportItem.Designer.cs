namespace BELVANIA.Forms
{
    partial class ucReportItem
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucReportItem));
            this.lblReportItemDesc = new System.Windows.Forms.Label();
            this.llblReportItemName = new System.Windows.Forms.LinkLabel();
            this.picSplitBar = new System.Windows.Forms.PictureBox();
            this.LblPic = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picSplitBar)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReportItemDesc
            // 
            this.lblReportItemDesc.AutoSize = true;
            this.lblReportItemDesc.Location = new System.Drawing.Point(78, 45);
            this.lblReportItemDesc.Name = "lblReportItemDesc";
            this.lblReportItemDesc.Size = new System.Drawing.Size(98, 14);
            this.lblReportItemDesc.TabIndex = 0;
            this.lblReportItemDesc.Text = "lblReportDesc";
            // 
            // llblReportItemName
            // 
            this.llblReportItemName.AutoSize = true;
            this.llblReportItemName.Location = new System.Drawing.Point(78, 13);
            this.llblReportItemName.Name = "llblReportItemName";
            this.llblReportItemName.Size = new System.Drawing.Size(105, 14);
            this.llblReportItemName.TabIndex = 1;
            this.llblReportItemName.TabStop = true;
            this.llblReportItemName.Text = "llblReportName";
            this.llblReportItemName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblReportItemName_LinkClicked);
            // 
            // picSplitBar
            // 
            this.picSplitBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picSplitBar.Image = ((System.Drawing.Image)(resources.GetObject("picSplitBar.Image")));
            this.picSplitBar.Location = new System.Drawing.Point(10, 69);
            this.picSplitBar.Name = "picSplitBar";
            this.picSplitBar.Size = new System.Drawing.Size(826, 3);
            this.picSplitBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSplitBar.TabIndex = 11;
            this.picSplitBar.TabStop = false;
            // 
            // LblPic
            // 
            this.LblPic.Image = ((System.Drawing.Image)(resources.GetObject("LblPic.Image")));
            this.LblPic.Location = new System.Drawing.Point(7, 5);
            this.LblPic.Name = "LblPic";
            this.LblPic.Size = new System.Drawing.Size(68, 60);
            this.LblPic.TabIndex = 12;
            // 
            // ucReportItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.LblPic);
            this.Controls.Add(this.picSplitBar);
            this.Controls.Add(this.llblReportItemName);
            this.Controls.Add(this.lblReportItemDesc);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.Name = "ucReportItem";
            this.Size = new System.Drawing.Size(840, 76);
            this.Load += new System.EventHandler(this.ucReportItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picSplitBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblReportItemDesc;
        private System.Windows.Forms.LinkLabel llblReportItemName;
        private System.Windows.Forms.PictureBox picSplitBar;
        private System.Windows.Forms.Label LblPic;
    }
}
