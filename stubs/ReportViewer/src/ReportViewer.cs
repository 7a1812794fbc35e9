// Stand-in for Microsoft.Reporting.WebForms (the ReportViewer control, a report renderer that no
// registry serves for .NET Framework): a plain renderer that does not read the .rdlc at ReportPath.
// It shows the LocalReport's parameters and each data source as an HTML table; LocalReport.Render
// returns those same HTML bytes, whatever format is asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : WebControl
    {
        private readonly LocalReport _localReport = new LocalReport();

        [Browsable(false)]
        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        /// <summary>
        /// Stored in view state but read by nothing here, so it changes no output; ReportViewer
        /// uses it to show or hide the find box of its toolbar.
        /// </summary>
        public bool ShowFindControls
        {
            get { object o = ViewState["ShowFindControls"]; return o == null || (bool)o; }
            set { ViewState["ShowFindControls"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        /// <summary>
        /// Writes only the report HTML inside the div, with no toolbar, paging or export menu,
        /// which ReportViewer renders around the report.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(_localReport.RenderHtml());
        }
    }

    public class LocalReport
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }

        /// <summary>
        /// This flag and EnableHyperlinks are kept but never read, since this HTML has no images or
        /// links; in LocalReport they decide whether external images and hyperlinks may appear.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public bool EnableHyperlinks { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        /// <summary>A parameter set again replaces the earlier value of the same name.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                _parameters.RemoveAll(p => p.Name == parameter.Name);
                _parameters.Add(parameter);
            }
        }

        /// <summary>Nothing runs in a sandbox here, so there is nothing to release.</summary>
        public void ReleaseSandboxAppDomain()
        {
        }

        /// <summary>
        /// deviceInfo is ignored as well, and streams and warnings are always empty, where
        /// LocalReport fills them from the rendering.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "text/html";
            encoding = "utf-8";
            fileNameExtension = "html";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(RenderHtml());
        }

        internal string RenderHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<div class=\"report\">");
            if (!string.IsNullOrEmpty(ReportPath))
            {
                html.Append("<h2 class=\"report-name\">").Append(HttpUtility.HtmlEncode(Path.GetFileNameWithoutExtension(ReportPath))).Append("</h2>");
            }
            if (_parameters.Count > 0)
            {
                html.Append("<table class=\"report-parameters\">");
                foreach (ReportParameter parameter in _parameters)
                {
                    string[] values = new string[parameter.Values.Count];
                    parameter.Values.CopyTo(values, 0);
                    html.Append("<tr><th>").Append(HttpUtility.HtmlEncode(parameter.Name)).Append("</th><td>")
                        .Append(HttpUtility.HtmlEncode(string.Join(", ", values))).Append("</td></tr>");
                }
                html.Append("</table>");
            }
            foreach (ReportDataSource dataSource in _dataSources)
            {
                AppendTable(html, dataSource);
            }
            html.Append("</div>");
            return html.ToString();
        }

        private static void AppendTable(StringBuilder html, ReportDataSource dataSource)
        {
            html.Append("<table class=\"report-data\" data-name=\"").Append(HttpUtility.HtmlAttributeEncode(dataSource.Name)).Append("\">");
            html.Append("<caption>").Append(HttpUtility.HtmlEncode(dataSource.Name)).Append("</caption>");
            DataTable table = dataSource.Value as DataTable;
            if (table == null && dataSource.Value is DataView)
            {
                table = ((DataView)dataSource.Value).ToTable();
            }
            if (table != null)
            {
                html.Append("<tr>");
                foreach (DataColumn column in table.Columns)
                {
                    html.Append("<th>").Append(HttpUtility.HtmlEncode(column.ColumnName)).Append("</th>");
                }
                html.Append("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    html.Append("<tr>");
                    foreach (DataColumn column in table.Columns)
                    {
                        html.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(row[column], CultureInfo.CurrentCulture))).Append("</td>");
                    }
                    html.Append("</tr>");
                }
            }
            else if (dataSource.Value is IEnumerable)
            {
                PropertyDescriptorCollection properties = null;
                foreach (object item in (IEnumerable)dataSource.Value)
                {
                    if (properties == null)
                    {
                        properties = TypeDescriptor.GetProperties(item);
                        html.Append("<tr>");
                        foreach (PropertyDescriptor property in properties)
                        {
                            html.Append("<th>").Append(HttpUtility.HtmlEncode(property.Name)).Append("</th>");
                        }
                        html.Append("</tr>");
                    }
                    html.Append("<tr>");
                    foreach (PropertyDescriptor property in properties)
                    {
                        html.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(property.GetValue(item), CultureInfo.CurrentCulture))).Append("</td>");
                    }
                    html.Append("</tr>");
                }
            }
            html.Append("</table>");
        }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public ReportDataSource(string name, DataTable dataSourceValue) : this(name, (object)dataSourceValue)
        {
        }

        public ReportDataSource(string name, IEnumerable dataSourceValue) : this(name, (object)dataSourceValue)
        {
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) : this(name, new[] { value })
        {
        }

        public ReportParameter(string name, string[] values)
        {
            Name = name;
            Values = new StringCollection();
            Values.AddRange(values);
        }

        public string Name { get; set; }

        public StringCollection Values { get; private set; }
    }

    /// <summary>A rendering warning; this renderer gives none.</summary>
    public sealed class Warning
    {
    }
}
