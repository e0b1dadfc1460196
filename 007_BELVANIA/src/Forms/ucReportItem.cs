/*
 * Shows one report as a row with an icon, a "[Module] Name" link and a description. Clicking the
 * link, the row itself, or a logo loaded by SetLogo opens the report in a modal frmReport, which
 * is disposed once it closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    /// <summary>
    /// 报表条目控件
    /// </summary>
    public partial class ucReportItem : UserControl
    {
        #region 变量定义
        private BELVANIA.Business.ReportItem _report = null;
        #endregion

        #region 类构造函数
        /// <summary>
        /// 无参数构造函数，禁止使用
        /// </summary>
        private ucReportItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 有参数构造函数
        /// </summary>
        /// <param name="report">报表对象</param>
        public ucReportItem(BELVANIA.Business.ReportItem report)
            : this()
        {
            // A null report throws an ApplicationException with a localized message, so _report is
            // never null once construction succeeds.
            if (report != null)
                _report = report;
            else
                throw new ApplicationException(Language.Get("ReportObjectIsNull", Resources.ReportObjectIsNull));
        }
        #endregion

        public void SetLogo(string path)
        {
            // Nothing changes when the file is missing; backslashes are turned into the platform
            // separator before the image is loaded and the logo made clickable.
            if (File.Exists(path))
            {
                this.LblPic.Image = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                this.LblPic.Click += new System.EventHandler(this.llblReport_Click);
            }
        }

        private void ucReportItem_Load(object sender, EventArgs e)
        {
            llblReportItemName.Text = String.Format("[{0}] {1}", _report.Module, _report.Name);
            lblReportItemDesc.Text = _report.Description;
            // Clicks on the control's own surface open the report as well, not just the link.
            this.Click += new EventHandler(llblReport_Click);
        }

        private void llblReportItemName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            frmReport fReport = new frmReport(_report);
            fReport.ShowDialog();
            fReport.Dispose();
        }

        private void llblReport_Click(object sender, EventArgs e)
        {
            frmReport fReport = new frmReport(_report);
            fReport.ShowDialog();
            fReport.Dispose();
        }
    }
}
