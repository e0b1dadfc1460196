using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Reporting.WinForms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Sales by day of the report panel: runs the dataset query of Report\SalesByDay.rdlc for the
    /// chosen days on the console database and shows it in the report viewer.
    /// </summary>
    public partial class FormReportQuery : Form
    {
        private string _ReportFileName = "SalesByDay.rdlc";

        public FormReportQuery()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>The same query screen over another report definition.</summary>
        protected FormReportQuery(string ReportFileName, string Title)
            : this()
        {
            _ReportFileName = ReportFileName;
            this.Text = Title;
        }

        private void FormReportQuery_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;
            Query();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        /// <summary>
        /// The days run from the start of From to the end of To. Every dataset of the definition is
        /// queried with @FromDate and @ToDate and bound by its name.
        /// </summary>
        public void Query()
        {
            DateTime from = dtFrom.Value.Date;
            DateTime to = dtTo.Value.Date.AddDays(1);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AppDomain.CurrentDomain.BaseDirectory + "Report\\" + _ReportFileName);
                reportViewer.LocalReport.LoadReportDefinition(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(doc.OuterXml)));
                reportViewer.LocalReport.DataSources.Clear();
                foreach (XmlElement ds in doc.GetElementsByTagName("DataSet"))
                {
                    XmlNodeList cmd = ds.GetElementsByTagName("CommandText");
                    if (cmd.Count == 0) continue;
                    DataTable dt = new DataTable();
                    SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (sql.IsConn())
                    {
                        sql.CmdText = cmd[0].InnerText;
                        sql.Param("@FromDate", from);
                        sql.Param("@ToDate", to);
                        dt = sql.GetTable() ?? new DataTable();
                    }
                    sql.Dispose();
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource(ds.GetAttribute("Name"), dt));
                }
                reportViewer.LocalReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("FromDate", from.ToString("yyyy-MM-dd")),
                    new ReportParameter("ToDate", dtTo.Value.Date.ToString("yyyy-MM-dd")) });
                reportViewer.RefreshReport();
            }
            catch (Exception ex)
            {
                App.POSError(Language.Get("ErrorLoadingTheReport", "Error loading the report: ") + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
