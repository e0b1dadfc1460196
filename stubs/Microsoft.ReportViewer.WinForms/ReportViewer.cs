// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control of Microsoft Report Viewer,
// which no package registry serves for .NET Framework and which renders only on Windows). No
// report renderer is rebuilt: LocalReport reads the parameter names from the RDLC definition,
// and ReportViewer shows the report's parameters as text and each data source as a grid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public List<string> Values { get; } = new List<string>();
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name) { Name = name; }
        public string Name { get; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
    }

    public class LocalReport
    {
        readonly List<string> definedParameters = new List<string>();
        internal readonly Dictionary<string, string> ParameterValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        /// <summary>Reads an RDLC definition; the names of its ReportParameter elements become the report's parameters.</summary>
        public void LoadReportDefinition(Stream report)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(report);
            definedParameters.Clear();
            ParameterValues.Clear();
            foreach (XmlElement p in doc.SelectNodes("//*[local-name()='ReportParameter']"))
                definedParameters.Add(p.GetAttribute("Name"));
        }

        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(definedParameters.ConvertAll(n => new ReportParameterInfo(n)));
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
                ParameterValues[p.Name] = string.Join(", ", p.Values);
        }
    }

    public class ReportViewer : UserControl
    {
        readonly Label parameters = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        readonly TabControl sources = new TabControl { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            Controls.Add(sources);
            Controls.Add(parameters);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>Shows the parameters and one grid page per data source.</summary>
        public void RefreshReport()
        {
            List<string> p = new List<string>();
            foreach (KeyValuePair<string, string> kv in LocalReport.ParameterValues) p.Add(kv.Key + " = " + kv.Value);
            parameters.Text = string.Join("   ", p);
            sources.TabPages.Clear();
            foreach (ReportDataSource ds in LocalReport.DataSources)
            {
                TabPage page = new TabPage(ds.Name);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = ds.Value, ReadOnly = true, AllowUserToAddRows = false });
                sources.TabPages.Add(page);
            }
        }
    }
}
