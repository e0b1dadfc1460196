/*
 * Displays one ReportItem in a local ReportViewer, loading the report definition and its queries
 * from a file in the Report folder under the application base directory. Load decides how
 * parameters are obtained: none are needed, the caller supplies them, defaults fill them, or the
 * user enters them in a ucReportParameterPanel whose view button reruns showReport. showReport
 * loads the definition and runs each embedded DataSet query through a reportdata object on its own
 * worker thread, pumping UI messages until all finish. It then binds the first result table of
 * each query and passes matching values as report parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Data.SqlClient;
using System.Xml.XPath;
using Microsoft.Reporting.WinForms;
using BELVANIA.Business;
using System.Collections.Generic;
using System.Threading;
using BELVANIA.Data;
using BELVANIA.Properties;
using ReportParameter = Microsoft.Reporting.WinForms.ReportParameter;


namespace BELVANIA.Forms
{
    public class frmReport : Form
    {
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.ComponentModel.IContainer components = null;

        private frmReport()
        {
            InitializeComponent();
        }
        private ReportItem _report = null;
        private SqlParameter[] _sqlParams = null;
        /// <summary>
        /// Defaults to the console terminal connection; only the one-argument constructor replaces
        /// it with the connection for the report's DataBase value.
        /// </summary>
        private string _connString = App.ConsoleTerminal.ConnectionString;
        private ucReportParameterPanel parameterPanel = null;

        /// <summary>
        /// Used when the caller already has the SQL parameters; Load shows the report straight away
        /// with them, and no parameter panel is added.
        /// </summary>
        public frmReport(ReportItem report, SqlParameter[] sqlParams)
            : this()
        {
            _report = report;
            _sqlParams = sqlParams;
        }

        public frmReport(ReportItem report)
            : this()
        {
            _report = report;
            // Adds the parameter panel, when the report has parameters, before Load runs, so the
            // viewer is already shifted below it.
            showParameterPanel();
            _connString = App.ConsoleTerminal.GetConnString(report.DataBase);
        }

        private void frmReport_Load(object sender, EventArgs e)
        {
            // Shows the form and pumps pending messages first so the window is painted before the
            // report queries start.
            this.Text = Language.Get("Report", "Report") + " - " + _report.Name;
            this.Show();
            System.Windows.Forms.Application.DoEvents();


            if (_report.Parameters.Count == 0)
                showReport(_report.ReportFileName, null);
            else if (_sqlParams != null)
                showReport(_report.ReportFileName, _sqlParams);
            else
            {
                // Tries to fill every parameter without user input: DateTime parameters get a
                // computed default, and @Userid gets the report's user id. Any other parameter
                // stops the loop and leaves the report unshown until the user presses the panel's
                // view button.
                bool isExecute = true;
                int pcount = _report.Parameters.Count;
                _sqlParams = new SqlParameter[pcount];
                for (int i = 0; i < pcount; i++)
                {
                    if (_report.Parameters[i].ParameterType == "System.DateTime")
                    {
                        // SqlDbType holds the enum member's name as text; an unknown name makes
                        // Enum.Parse throw.
                        SqlDbType type = (SqlDbType)Enum.Parse(typeof(SqlDbType), _report.Parameters[i].SqlDbType);
                        SqlParameter param = new SqlParameter(_report.Parameters[i].ParameterName, type);

                        DateTime d = DateTime.Today;
                        if (_report.Parameters[i].DefaultValue.Length > 0)
                        {
                            try
                            {
                                int Hour = 0;
                                int Minute = 0;
                                int Second = 0;
                                // DefaultValue is a time of day split on ':', space or the
                                // full-width colon. Example: "8:30" gives today at 08:30:00.
                                // Before 06:00, a parameter whose description contains 开始 moves to
                                // yesterday at 08:30; from 06:00 on, one whose description
                                // contains 结束 becomes the current time. A value that fails to
                                // parse leaves today at midnight.
                                string[] ts = _report.Parameters[i].DefaultValue.Split(':', ' ', '：');
                                Hour = Convert.ToInt32(ts[0]);
                                if (ts.Length > 1)
                                {
                                    Minute = Convert.ToInt32(ts[1]);
                                    if (ts.Length > 2)
                                    {
                                        Second = Convert.ToInt32(ts[2]);
                                    }
                                }
                                d = new DateTime(d.Year, d.Month, d.Day, Hour, Minute, Second);
                                if (DateTime.Now.Hour < 6)
                                {
                                    if (_report.Parameters[i].ParameterDesc.IndexOf("开始") >= 0)
                                    {
                                        //前一天
                                        d = d.AddDays(-1);
                                    }
                                }
                                else
                                {
                                    if (_report.Parameters[i].ParameterDesc.IndexOf("结束") >= 0)
                                    {
                                        //今天
                                        d = DateTime.Now;
                                    }
                                }
                            }
                            catch { }
                        }
                        param.Value = d;
                        _sqlParams[i] = param;
                    }
                    else if (_report.Parameters[i].ParameterName.Equals("@Userid", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // @Userid is matched case-insensitively and is always sent as an Int taken
                        // from the report's Userid.
                        SqlParameter param = new SqlParameter(_report.Parameters[i].ParameterName, SqlDbType.Int);
                        param.Value = _report.Userid;
                        _sqlParams[i] = param;
                    }
                    else
                    {
                        isExecute = false;
                        break;
                    }
                }
                if (isExecute)
                {
                    showReport(_report.ReportFileName, _sqlParams);
                }
            }
        }

        /// <summary>
        /// Places the parameter panel at the top left, grows the form by the panel's height plus
        /// one pixel, and moves the viewer down by the same amount while shrinking it. A panel 60
        /// high makes the form 61 taller and puts the viewer at Top 61.
        /// </summary>
        private void showParameterPanel()
        {
            if (_report.Parameters.Count == 0)
                return;
            parameterPanel = new ucReportParameterPanel(_report);
            parameterPanel.Left = 0;
            parameterPanel.Top = 0;
            this.Controls.Add(parameterPanel);
            parameterPanel.ViewButtonClick += new EventHandler(viewButton_Click);
            int height = parameterPanel.Height + 1;
            this.Height += height;
            reportViewer.Height = reportViewer.Height - height;
            reportViewer.Top = height;
        }

        /// <summary>
        /// Acts only when the sender is a parameter panel; its Parameters supply the values
        /// collected from the user.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            ucReportParameterPanel panel = sender as ucReportParameterPanel;
            if (panel != null)
            {
                showReport(_report.ReportFileName, panel.Parameters);
            }
        }

        /// <summary>
        /// The definition must be loaded first, since getParameters reads the report's parameter
        /// list from it. Data sources are cleared so a rerun doesn't keep the previous results, and
        /// report parameters are set only when SQL parameters exist. Any exception thrown here ends
        /// in one message box with the localized prefix and the exception text.
        /// </summary>
        private void showReport(string localReportFileName, SqlParameter[] sqlParams)
        {
            try
            {
                reportViewer.LocalReport.LoadReportDefinition(generateRdlc(localReportFileName));
                reportViewer.LocalReport.DataSources.Clear();
                List<ReportDataSource> rds = getReportDataSource(localReportFileName, sqlParams);
                foreach (ReportDataSource rd in rds)
                {
                    reportViewer.LocalReport.DataSources.Add(rd);
                }
                if(sqlParams!=null)
                    reportViewer.LocalReport.SetParameters(getParameters(sqlParams));
                reportViewer.RefreshReport();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(Language.Get("ErrorLoadingTheReport",Resources.ErrorLoadingTheReport) + msg);
            }
        }
        private ReportParameter[] getParameters(SqlParameter[] sqlParams)
        {
            List<ReportParameter> prms = new List<ReportParameter>();
            ReportParameterInfoCollection rpic = reportViewer.LocalReport.GetParameters();
            foreach (ReportParameterInfo item in rpic)
            {
                string name = item.Name;
                foreach (SqlParameter p in sqlParams)
                {
                    if (p.ParameterName.TrimStart('@').Equals(name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        prms.Add(new ReportParameter(name, p.Value.ToString()));
                        break;
                    }
                }
            }
            return prms.ToArray();
        }

        XmlDocument reportFileSourceDoc = null;
        /// <summary>
        /// Reads the report file and serializes the XmlDocument into a memory stream. The stream is
        /// rewound to position 0 so the viewer reads it from the start.
        /// </summary>
        private MemoryStream generateRdlc(string localReportName)
        {
            reportFileSourceDoc = new XmlDocument();

            string reportFilePath = AppDomain.CurrentDomain.BaseDirectory + "Report\\" + localReportName;
            reportFileSourceDoc.Load(reportFilePath);
            MemoryStream xmlMS = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlDocument));
            xmlSerializer.Serialize(xmlMS, reportFileSourceDoc);
            xmlMS.Position = 0;
            return xmlMS;
        }
        /// <summary>
        /// Loads the same report file again and finds the CommandText inside each DataSet element.
        /// A DataSet gets a reportdata entry only when it has a non-empty Name attribute and query
        /// text longer than three characters. Every entry starts its query on its own thread at
        /// once, so queries run in parallel, and the result list keeps the DataSet element order.
        /// </summary>
        private List<ReportDataSource> getReportDataSource(string localReportName, SqlParameter[] sqlParameters)
        {
            reportFileSourceDoc = new XmlDocument();

            string reportFilePath = AppDomain.CurrentDomain.BaseDirectory + "Report\\" + localReportName;
            reportFileSourceDoc.Load(reportFilePath);
            List<ReportDataSource> rds = new List<ReportDataSource>();
            XmlNodeList nd = reportFileSourceDoc.GetElementsByTagName("DataSet");
            List<reportdata> dsets = new List<reportdata>();
            foreach (XmlNode node in nd)
            {
                XmlNodeReader xnr = new XmlNodeReader(node);
                while (xnr.Read())
                {
                    if (xnr.LocalName == "CommandText")
                    {
                        string name = node.Attributes["Name"].Value;
                        string sql = xnr.ReadString();
                        if (name.Length > 0 && sql.Length > 3)
                        {
                            reportdata rdata = new reportdata();
                            dsets.Add(rdata);
                            rdata.name = name;
                            rdata.sql = sql;
                            rdata.sqlParameters = sqlParameters;
                            // DataSet names containing "Inventory", in any case, run against the
                            // inventory database: both database names from the selection list are
                            // replaced with the inventory name in the connection string.
                            if (name.IndexOf("Inventory", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                rdata.connstr = _connString.Replace("IntelliConsole", "IntelliInventory").Replace("ValnoLor", "IntelliInventory");
                            }
                            else
                            {
                                rdata.connstr = _connString;
                            }
                            rdata.Get();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
            }

            // Spins on the UI thread, pumping messages, until every reportdata reports isGeted.
            // reportdata sets that flag even after a failed query, so the loop ends once each
            // worker thread finishes.
            bool wait = true;
            while (wait)
            {
                System.Windows.Forms.Application.DoEvents();
                wait = false;
                foreach (reportdata rdata in dsets)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (!rdata.isGeted)
                    {
                        wait = true;
                    }
                }
            }

            // A query that produced no DataSet or no tables is bound to an empty DataTable, so
            // every DataSet named in the report still gets a data source.
            foreach (reportdata rdata in dsets)
            {
                if (rdata.dataset != null && rdata.dataset.Tables.Count>0)
                    rds.Add(new ReportDataSource(rdata.name, rdata.dataset.Tables[0]));
                else
                    rds.Add(new ReportDataSource(rdata.name, new DataTable()));
            }
            return rds;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            //
            // reportViewer
            //
            resources.ApplyResources(this.reportViewer, "reportViewer");
            this.reportViewer.Name = "reportViewer";
            //
            // frmReport
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.reportViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmReport_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }

    /// <summary>
    /// Holds one DataSet query from the report file and runs it on a worker thread; the UI thread
    /// polls isGeted and reads dataset once it is true.
    /// </summary>
    class reportdata
    {
        /// <summary>
        /// Counts failed attempts so a failing query is retried once: the first failure sees 0 and
        /// retries, and the second sees 1 and stops.
        /// </summary>
        private int errcount = 0;
        public reportdata()
        {
            this.isGeted = false;
        }
        public string name { get; set; }
        public string sql { get; set; }
        public string connstr { get; set; }
        public SqlParameter[] sqlParameters { get; set; }
        public DataSet dataset { get; set; }
        public bool isGeted { get; set; }
        /// <summary>
        /// Clears isGeted and starts get on a new thread, then returns immediately.
        /// </summary>
        public void Get()
        {
            this.isGeted = false;
            Thread th = new Thread(get);
            th.Start();
        }
        private void get()
        {
            SqlServer sqlserver = new SqlServer(this.connstr);
            isGeted = false;
            try
            {
                if (sqlserver.IsConn())
                {
                    sqlserver.CmdText = sql;
                    // Maps each parameter's DbType, which SqlParameter derives from its SqlDbType,
                    // to the SqlServer helper's own type, keeping the original Size. Strings and
                    // any unlisted type go as NChar, Date and DateTime go as DateTime, and every
                    // signed or unsigned integer width goes as Int.
                    if (sqlParameters != null && sqlParameters.Length > 0)
                    {
                        for (int i = 0; i < sqlParameters.Length; i++)
                        {
                            switch (sqlParameters[i].DbType)
                            {
                                case System.Data.DbType.String:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.NChar, sqlParameters[i].Size);
                                    break;
                                case System.Data.DbType.Date:
                                case System.Data.DbType.DateTime:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.DateTime, sqlParameters[i].Size);
                                    break;
                                case System.Data.DbType.Decimal:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.Decimal, sqlParameters[i].Size);
                                    break;
                                case System.Data.DbType.Boolean:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.Bit, sqlParameters[i].Size);
                                    break;
                                case System.Data.DbType.Double:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.Double, sqlParameters[i].Size);
                                    break;
                                case System.Data.DbType.Int16:
                                case System.Data.DbType.Int32:
                                case System.Data.DbType.Int64:
                                case System.Data.DbType.UInt16:
                                case System.Data.DbType.UInt32:
                                case System.Data.DbType.UInt64:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.Int, sqlParameters[i].Size);
                                    break;
                                default:
                                    sqlserver.Param(sqlParameters[i].ParameterName, sqlParameters[i].Value, SqlServer.DbType.NChar, sqlParameters[i].Size);
                                    break;
                            }
                        }
                    }
                    // dataset stays null when no connection could be opened; getReportDataSource
                    // then binds an empty table.
                    dataset = sqlserver.GetDataSet();
                }
                sqlserver.Dispose();
            }
            catch (Exception ex)
            {
                sqlserver.Dispose();
                // Retries by calling get again on the same thread.
                if (errcount++ < 1)
                {
                    System.Windows.Forms.Application.DoEvents();
                    get();
                }
            }
            sqlserver.Dispose();
            // Set last on every path, success or failure, which is what lets the waiting loop in
            // getReportDataSource finish.
            isGeted = true;
        }
    }
}
