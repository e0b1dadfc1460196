/*
 * Shows one ReportItem in a ReportViewer. It loads the item's RDLC file from the Report folder
 * under the application base directory, runs each dataset query found in that file and binds the
 * results. The form opens in one of two ways. With SQL parameters, it renders as soon as it loads.
 * Without them, a ucReportParameterPanel is added above the viewer when the report has parameters,
 * and the panel's View button triggers rendering. showReport loads the definition first, then the
 * data sources, then the report parameters. Dataset queries go to IntelliInventory or
 * IntelliConsole depending on the data source text in the file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public class frmReport : System.Windows.Forms.Form
    {
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        #region Class Variables
        private ReportItem _report=null;
        /// <summary>
        /// Parameters given by the caller. It is null when the form was opened for panel input, and
        /// the Load handler uses that null to decide whether to render at once.
        /// </summary>
        private SqlParameter[] _sqlParams = null;
        /// <summary>
        /// Last loaded copy of the report file. generateRdlc and getReportDataSource each replace
        /// it by loading the file again.
        /// </summary>
        private XmlDocument reportFileSourceDoc=null;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Private so the form is always created with a report. Both public constructors chain here
        /// so the viewer exists before their fields are set.
        /// </summary>
        private frmReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds no parameter panel; the given parameters are used unchanged when the form loads.
        /// </summary>
        public frmReport(ReportItem report, SqlParameter[] sqlParams) : this()
        {
             _report = report;
            _sqlParams = sqlParams;
        }

        public frmReport(ReportItem report) : this()
        {
             // The panel is built here in the constructor, so the report's parameters are loaded
             // before the form's Load event.
             _report = report;
             showParameterPanel();
        }
        
        #region UI Handlers
        private void frmReport_Load(object sender, System.EventArgs e)
        {
                // The title is the localized word for Report followed by the report name, e.g.
                // 'Report - Monthly Sales'.
                this.Text = Language.Get("Report", "Report") + " - " + _report.Name;
                // Reading Parameters triggers the first load. With no parameters, or when SQL
                // parameters were passed to the constructor, the report renders at once with them.
                if (_report.Parameters.Count == 0 || _sqlParams != null)  
                    showReport(_report.ReportFileName,_sqlParams);

                Language.Set(this);
        }

        #endregion


        #region Methods
        private void showParameterPanel()
        {
            // Reports without parameters get no panel and no size change; the Load handler renders
            // them at once.
            if (_report.Parameters.Count == 0) return;
            ucReportParameterPanel control = new ucReportParameterPanel(_report);
            control.Left=0;
            control.Top=0;
            this.Controls.Add(control);
            // viewButton_Click renders only when the sender of this event is the panel itself,
            // because it reads the entered values from the sender.
            control.ViewButtonClick+=new EventHandler(viewButton_Click);

            //show form
            int panelH=control.Height+1;
            // Grows the form by the panel height plus one pixel and moves the viewer down by the
            // same amount. For an 80-pixel panel, the form becomes 81 pixels taller and the
            // viewer's top is 81.
            this.Height+=panelH;
            reportViewer.Top=panelH;
        }

        private void viewButton_Click(object sender, System.EventArgs e)
        {
            // as gives null for any other sender, and the click is then ignored.
            ucReportParameterPanel viewButton=sender as ucReportParameterPanel;
            if (viewButton!=null)
            {
                showReport(_report.ReportFileName,viewButton.Parameters);
            }
        }

        private void showReport(string localReportFileName, SqlParameter[] sqlParams)
        {
            try
            {
                // The definition must be loaded first, because getParameters below asks
                // LocalReport for the parameters this definition declares.
                reportViewer.LocalReport.LoadReportDefinition(generateRdlc(localReportFileName));
                
                // build report data source list
                reportViewer.LocalReport.DataSources.Clear();
                // Data sources from an earlier render were cleared just above, so repeated View
                // clicks do not pile them up.
                List<Microsoft.Reporting.WinForms.ReportDataSource> reportDataSourceList = getReportDataSource(localReportFileName, sqlParams);
                // Failures while loading the data raise an exception, which is reported to the
                // user below.
                if (reportDataSourceList != null)
                {
                    foreach (Microsoft.Reporting.WinForms.ReportDataSource reportDataSource in reportDataSourceList)
                    {
                        reportViewer.LocalReport.DataSources.Add(reportDataSource);
                    }
                }

                // build report parameter list
                try
                {
                    // With null parameters no report parameters are set. The inner catch absorbs
                    // any failure in matching or setting them, so the report still refreshes with
                    // its data.
                    if (sqlParams!=null)
                        reportViewer.LocalReport.SetParameters(getParameters(sqlParams));
                }
                catch  
                {
                }

                reportViewer.RefreshReport();
            }
            catch(Exception ex)
            {
                string strEx = ex.Message;
                // Shows the localized prefix followed by the exception message. Nothing is
                // rethrown, so the form stays open.
                System.Windows.Forms.MessageBox.Show(Language.Get("ErrorLoadingTheReport", " Loading The Report Error") + strEx);
            }
           
        }        

        private Microsoft.Reporting.WinForms.ReportParameter[] getParameters(SqlParameter[] sqlParams)
        {

            List<Microsoft.Reporting.WinForms.ReportParameter> parameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection reportParameterInfos = reportViewer.LocalReport.GetParameters();
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo reportParameterInfo in reportParameterInfos)
            {
                string reportParameterName = reportParameterInfo.Name;

                foreach (SqlParameter sqlParam in sqlParams)
                {
                    if (sqlParam.ParameterName.TrimStart('@').Equals(reportParameterName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Values are passed as text via ToString. A null Value throws here, and
                        // the caller's inner catch absorbs it, so then no parameters are set.
                        parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter(reportParameterName, sqlParam.Value.ToString()));
                        break;
                    }
                }
            }
            return parameters.ToArray();
        }
 
        /// <summary>
        /// Loads the report file and serializes it again into a memory stream for
        /// LoadReportDefinition. The stream is rewound to position 0 so the viewer reads it from
        /// the start.
        /// </summary>
        private MemoryStream generateRdlc(string localReportName)
        {
            reportFileSourceDoc = new XmlDocument();
            // With no resolver, external references in the file, such as a DTD, are not fetched
            // while loading.
            reportFileSourceDoc.XmlResolver = null;
            // The path is the base directory, then 'Report\\', then the file name, e.g.
            // BaseDirectory + Report\\Sales.rdlc.
            string path = System.AppDomain.CurrentDomain.BaseDirectory + "Report\\" + localReportName;
            reportFileSourceDoc.Load(path);
            MemoryStream stream = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlDocument));
            xmlSerializer.Serialize(stream, reportFileSourceDoc);
            stream.Position = 0;
            return stream;
        }
        
        /// <summary>
        /// Returns one ReportDataSource for each table produced by each usable dataset query, named
        /// after that dataset. Any exception is rethrown unchanged to showReport.
        /// </summary>
        private System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportDataSource> getReportDataSource(string localReportName, SqlParameter[] sqlParameters)
        {

            try
            {
                reportFileSourceDoc = new XmlDocument();
                reportFileSourceDoc.XmlResolver = null;
                string path = System.AppDomain.CurrentDomain.BaseDirectory + "Report\\" + localReportName;
                reportFileSourceDoc.Load(path);

                DataSet dataSet = null;
                List<Microsoft.Reporting.WinForms.ReportDataSource> reportDataSourceList = new List<Microsoft.Reporting.WinForms.ReportDataSource>();
                XmlNodeList dataSourceNodeList = reportFileSourceDoc.GetElementsByTagName("DataSource");
                XmlNodeList dataSetNodeList = reportFileSourceDoc.GetElementsByTagName("DataSet");
                Dictionary<string, string> reportCom = new Dictionary<string, string>();

                Dictionary<string, string> dsData = new Dictionary<string, string>();
                List<string> pName = new List<string>();
                List<string> pValues = new List<string>();
                // First pass maps each DataSource name to a database. It is IntelliInventory when
                // that text appears in the node's inner XML after its first character, otherwise
                // IntelliConsole. The first node read is the element itself, so the loop breaks at
                // once, and a repeated name keeps its first mapping.
                foreach (XmlNode node in dataSourceNodeList)
                {
                    XmlNodeReader reader = new XmlNodeReader(node);
                    while (reader.Read())
                    {
                        if (reader.LocalName == "DataSource")
                        {
                            string key = node.Attributes["Name"].Value;
                            string value = node.InnerXml.IndexOf("IntelliInventory") > 0 ? "IntelliInventory" : "IntelliConsole";
                            if (!reportCom.ContainsKey(key))
                            {
                                reportCom.Add(key, value);
                            }
                            break;
                        }
                    }
                }
                foreach (XmlNode node in dataSetNodeList)
                {
                    XmlNodeReader reader = new XmlNodeReader(node);
                    while (reader.Read())
                    {
                        // Second pass: the reader walks each DataSet's descendants to find its
                        // CommandText.
                        if (reader.LocalName == "CommandText")
                        {
                            string dataSetName =node.Attributes["Name"].Value;
                            string commandText = Regex.Replace(reader.ReadString(), @"\/\*.*?\*\/", "", RegexOptions.Singleline);
                            // Datasets with no name, or with 3 or fewer characters of command
                            // text, are skipped and add no data source.
                            if (dataSetName.Length > 0 && commandText.Length > 3)
                            {
                                // Looks up the database by the dataset's own name in the map built
                                // from DataSource names. A name that matches no DataSource is
                                // given IntelliInventory.
                                if (!reportCom.ContainsKey(dataSetName)) { reportCom.Add(dataSetName, "IntelliInventory"); }
                                // The connection string for that database is written into path,
                                // replacing the file path, which is no longer needed.
                                bool exists = Language.IsExistsDataBase(reportCom[dataSetName],out path);
                                // A space after the first character marks the text as SQL. Text
                                // without one is run as a stored procedure name with every caller
                                // parameter.
                                if (commandText.IndexOf(' ') > 0)
                                {
                                    List<SqlParameter> sql = new List<SqlParameter>();
                                    if (sqlParameters != null)
                                    {
                                        foreach (SqlParameter sp in sqlParameters)
                                        {
                                            // Only parameters whose names occur in the SQL text
                                            // are passed. For 'SELECT * FROM T WHERE D >= @From',
                                            // with @From and @To given, only @From is sent.
                                            if (commandText.IndexOf(sp.ParameterName, StringComparison.CurrentCultureIgnoreCase) > 0)
                                            {
                                                sql.Add(sp);
                                            }
                                        }
                                    }
                                    if (sql.Count > 0)
                                    {
                                        dataSet = SqlHelper.ExecuteDataset(path, CommandType.Text, commandText, sql.ToArray());
                                    }
                                    else
                                    {
                                        dataSet = SqlHelper.ExecuteDataset(path, CommandType.Text, commandText, null);
                                    }
                                }
                                else
                                {
                                    dataSet = SqlHelper.ExecuteDataset(path, CommandType.StoredProcedure, commandText, sqlParameters);
                                }
                                // A query that returns several tables adds several data sources
                                // under the same dataset name.
                                foreach (DataTable table in dataSet.Tables)
                                { 
                                    reportDataSourceList.Add(new Microsoft.Reporting.WinForms.ReportDataSource(dataSetName, table));
                                }
                            }
                        }
                    }
                }

                return reportDataSourceList;

            }
            catch (Exception e)
            {
                Exception ex = new Exception("Loading report error...");
                // throw; rethrows the caught exception with its stack trace intact.
                throw;
            }

        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, not during finalization.
            // base.Dispose then releases the form and its child controls, including the viewer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            this.reportViewer.AccessibleDescription = null;
            this.reportViewer.AccessibleName = null;
            resources.ApplyResources(this.reportViewer, "reportViewer");
            this.reportViewer.BackgroundImage = null;
            this.reportViewer.Font = null;
            this.reportViewer.Name = "reportViewer";
            // 
            // frmReport
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.reportViewer);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "frmReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmReport_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }


}
