// Plain stand-in for the ComponentOne reports (C1Report, C1FlexReport and their previews): the renderer
// is not available here. Shared parts: reading report definitions (XML files holding <Report> elements
// with Name, DataSource and Fields), fetching the rows of a RecordSource over SqlClient, and a
// PrintDocument that prints a report's plain pages.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PlainReports
{
    internal static class ReportCore
    {
        /// <summary>The definition of report reportName in the file, refusing a missing file or report.</summary>
        internal static XElement Load(string fileName, string reportName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("The report definition file '" + fileName + "' does not exist.", fileName);
            var report = Find(XDocument.Load(fileName).Root, reportName);
            if (report == null)
                throw new ArgumentException("The report '" + reportName + "' is not defined in the file '" + fileName + "'.");
            return report;
        }

        /// <summary>The element named reportName among root and the Report elements under it, or null.</summary>
        internal static XElement Find(XElement root, string reportName) =>
            root.DescendantsAndSelf().FirstOrDefault(e => (e.Name.LocalName == "Report" || e.Name.LocalName == "FlexReport")
                && string.Equals(Text(e, "Name"), reportName, StringComparison.OrdinalIgnoreCase));

        /// <summary>The text of the first child element with that local name, or null.</summary>
        internal static string Text(XElement e, string name) =>
            e?.Elements().FirstOrDefault(c => c.Name.LocalName == name)?.Value;

        internal static XElement Child(XElement e, string name) =>
            e?.Elements().FirstOrDefault(c => c.Name.LocalName == name);

        /// <summary>The field definitions: the elements with a Name under the report's Fields element.</summary>
        internal static XElement[] Fields(XElement report) =>
            (Child(report, "Fields")?.Elements() ?? Enumerable.Empty<XElement>()).Where(f => Text(f, "Name") != null).ToArray();

        /// <summary>A subreport given inline as a Report element, or by name of a report of the same file.</summary>
        internal static XElement Subreport(XElement field)
        {
            var sub = Child(field, "Subreport");
            if (sub == null) return null;
            return sub.Elements().FirstOrDefault(e => e.Name.LocalName == "Report" || e.Name.LocalName == "FlexReport")
                ?? Find(field.Document?.Root ?? field, sub.Value.Trim());
        }

        /// <summary>
        /// The rows for a report: the Recordset the code set, or else the result of running RecordSource
        /// against ConnectionString (an OLE DB connection string, whose Provider part is dropped) with SqlClient.
        /// </summary>
        internal static object Rows(object recordset, string connectionString, string recordSource, int commandTimeout)
        {
            if (recordset != null || string.IsNullOrWhiteSpace(recordSource) || string.IsNullOrWhiteSpace(connectionString))
                return recordset;
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            builder.Remove("Provider");
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand(recordSource, connection))
            {
                if (commandTimeout > 0) command.CommandTimeout = commandTimeout;
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        /// <summary>One listing line for a field.</summary>
        internal static string FieldLine(string name, string text, object picture)
        {
            var line = name + ": " + text;
            if (picture is string path && path.Length > 0) line += " [picture " + path + "]";
            else if (picture is Image image) line += " [picture " + image.Width + "x" + image.Height + "]";
            return line;
        }
    }

    /// <summary>Prints the plain pages of a report, laid out anew when printing starts.</summary>
    internal sealed class PlainPrintDocument : PrintDocument
    {
        private readonly Func<PlainPages> layout;
        private PlainPages pages;
        private int next;

        public PlainPrintDocument(Func<PlainPages> layout)
        {
            this.layout = layout;
        }

        internal PlainPages Pages() => layout();

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pages = layout();
            next = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Print page units are hundredths of an inch.
            pages.DrawPage(e.Graphics, next++, 100f / 72f, PointF.Empty);
            e.HasMorePages = next < pages.PageCount;
        }
    }
}
