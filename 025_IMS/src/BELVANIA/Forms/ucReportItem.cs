/*
 * Shows one report as a row with a logo, a "[module] name" link and a description, and opens
 * frmReport for that report as a modal dialog. Clicking the link or the control's background opens
 * the dialog. Clicking the logo opens it only after SetLogo has loaded an image.
 */
using System;
using BELVANIA.Business;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BELVANIA.Forms;

namespace BELVANIA.Forms
{
    public class ucReportItem : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblReportItemDesc;
        private System.Windows.Forms.LinkLabel llblReportItemName;
        private System.Windows.Forms.PictureBox picSplitBar;
        private System.Windows.Forms.Label LblPic;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ReportItem _report = null;

        private ucReportItem()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// A null report throws at once, so the Load and click handlers can use _report freely.
        /// </summary>
        public ucReportItem(ReportItem report):this()
        {
            if(report!=null)
                _report = report;
            else
                throw new ApplicationException("ERROR");
        }

        public void SetLogo(string path)
        {
            // Existence is checked on the path as given, and backslashes are converted to the
            // platform separator only when loading it.
            if (System.IO.File.Exists(path))
            {
                LblPic.Image = System.Drawing.Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                // Each successful call subscribes the handler again, so two calls would open two
                // dialogs per click.
                LblPic.Click += new EventHandler(llblReport_Click);
            }
        }

        private void ucReportItem_Load(object sender, System.EventArgs e)
        {
            // For example, module "Stock" and name "Balance" show as "[Stock] Balance".
            llblReportItemName.Text = string.Format("[{0}] {1}",_report.Module,_report.Name);
            lblReportItemDesc.Text = _report.Description;
            // Attached in Load rather than in InitializeComponent, so background clicks work only
            // once the control has loaded.
            this.Click += new EventHandler(llblReport_Click);
        }

        private void llblReportItemName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Each click builds a new frmReport and blocks until it closes.
            frmReport frm = new frmReport(_report);
            frm.ShowDialog();
        }
        private void llblReport_Click(object sender, System.EventArgs e)
        {
            frmReport frm = new frmReport(_report);
            frm.ShowDialog();
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
    }
}
