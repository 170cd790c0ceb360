// Plain stand-in for the ComponentOne reports (C1Report, C1FlexReport and their previews): the renderer
// is not available here. Shared parts: reading report definitions (XML files holding <Report> elements
// with Name, DataSource and Fields), the report base with its data source and fields, laying out its
// sections, fetching the rows of a RecordSource over SqlClient, and a PrintDocument that prints a
// report's plain pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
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
        /// The result of running recordSource (a query, or "Procedure (arguments)") against connectionString
        /// (an OLE DB connection string, whose Provider part is dropped) with SqlClient; null where either is missing.
        /// </summary>
        internal static object Rows(string connectionString, string recordSource, int commandTimeout)
        {
            if (string.IsNullOrWhiteSpace(recordSource) || string.IsNullOrWhiteSpace(connectionString))
                return null;
            // "Name (arguments)" calls the stored procedure Name.
            var call = System.Text.RegularExpressions.Regex.Match(recordSource, @"^\s*(\[?\w+\]?(?:\.\[?\w+\]?)*)\s*\((.*)\)\s*$", System.Text.RegularExpressions.RegexOptions.Singleline);
            if (call.Success && !call.Groups[1].Value.Equals("select", StringComparison.OrdinalIgnoreCase))
                recordSource = "EXEC " + call.Groups[1].Value + " " + call.Groups[2].Value;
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

    /// <summary>
    /// What both reports share: the definition read from a Report element (name, data source, fields) and
    /// pages listing the visible fields, a subreport's content indented under its field, then the rows.
    /// </summary>
    public abstract class PlainReport<TSource> : Component where TSource : ReportSource, new()
    {
        private PlainPages rendered;
        private XElement[] definitions = new XElement[0];

        /// <summary>The report's name from its definition.</summary>
        internal string Title { get; set; }

        internal bool Defined { get; private set; }

        public TSource DataSource { get; private set; } = new TSource();

        public void Load(string fileName, string reportName)
        {
            Apply(ReportCore.Load(fileName, reportName));
        }

        /// <summary>Takes over the definition; null leaves the report without one.</summary>
        internal void Apply(XElement report)
        {
            rendered = null;
            Defined = report != null;
            Title = ReportCore.Text(report, "Name") ?? Title;
            var source = ReportCore.Child(report, "DataSource");
            DataSource = new TSource
            {
                ConnectionString = ReportCore.Text(source, "ConnectionString"),
                RecordSource = ReportCore.Text(source, "RecordSource"),
            };
            definitions = report == null ? new XElement[0] : ReportCore.Fields(report);
            ReadFields(report);
        }

        /// <summary>The fields of the definition (none for null).</summary>
        internal abstract void ReadFields(XElement report);

        /// <summary>The text the field of that name holds now (null for none or a field without text).</summary>
        internal abstract string TextOf(string name);

        /// <summary>The listing line of each visible field, with the subreport it holds (or null).</summary>
        internal abstract IEnumerable<KeyValuePair<string, PlainReport<TSource>>> Lines();

        /// <summary>Lays out the report's pages, fetching its rows.</summary>
        /// <summary>Raised after Render, so a preview given the report shows its new pages.</summary>
        internal event Action Rendered;

        public void Render()
        {
            rendered = Compose();
            Rendered?.Invoke();
        }

        internal PlainPages Pages() => rendered ?? Compose();

        private PlainPages Compose()
        {
            if (!Defined)
                throw new InvalidOperationException("No report definition has been loaded into the report"
                    + (Title == null ? "." : " '" + Title + "'."));
            var pages = new PlainPages("Report " + Title);
            AddContent(pages, "");
            return pages;
        }

        private void AddContent(PlainPages pages, string indent)
        {
            if (definitions.Any(d => ReportCore.Text(d, "Section") != null))
            {
                AddSections(pages, indent);
                return;
            }
            foreach (var line in Lines())
            {
                pages.Add(line.Key, indent);
                if (line.Value != null && line.Value.Defined)
                    line.Value.AddContent(pages, indent + "    ");
            }
            pages.Add("Rows:", indent);
            pages.AddRows(DataSource.Rows(), indent + "  ");
        }

        private static double Number(XElement field, string name)
        {
            double.TryParse(ReportCore.Text(field, name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double n);
            return n;
        }

        /// <summary>
        /// A definition whose fields name their Section (0 detail, 1 report header, 2 report footer, 3 page
        /// header, 4 page footer): the fields of each section from top to bottom, those at one height on one
        /// line at its Left, each as wide as its Width (twips, 110 a character); the detail section once for each row.
        /// A Calculated field's text is an expression of the row's fields (Sum, Count, First, Last over all
        /// rows); Format formats its number or date.
        /// </summary>
        private void AddSections(PlainPages pages, string indent)
        {
            var rows = PlainExpressions.Rows(DataSource.Rows());
            var expressions = new PlainExpressions(null);
            string Value(XElement field, object row)
            {
                string text = TextOf(ReportCore.Text(field, "Name"));
                string calculated = ReportCore.Text(field, "Calculated");
                if (calculated != "-1" && !string.Equals(calculated, "true", StringComparison.OrdinalIgnoreCase)) return text ?? "";
                object value = expressions.Evaluate(text, row, rows, false);
                string format = ReportCore.Text(field, "Format");
                if (format != null && value is IFormattable f && !(value is string)) return f.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
                return PlainExpressions.Text(value);
            }
            void Lines(IEnumerable<XElement> fields, object row)
            {
                foreach (var line in fields.GroupBy(f => Number(f, "Top")).OrderBy(g => g.Key))
                {
                    if (line.Count() == 1 && Value(line.First(), row).Contains("\n"))
                    {
                        // A field alone on its line keeps its line breaks (an address block).
                        pages.Add(Value(line.First(), row).TrimEnd('\r', '\n'), indent + new string(' ', (int)(Number(line.First(), "Left") / 110)));
                        continue;
                    }
                    var text = new System.Text.StringBuilder();
                    foreach (var f in line.OrderBy(f => Number(f, "Left")))
                    {
                        string value = Value(f, row).Replace("\r", "").Replace("\n", " ");
                        int width = Math.Max(1, (int)(Number(f, "Width") / 110));
                        if (value.Length > width) value = value.Substring(0, width);
                        text.Append(' ', Math.Max(0, (int)(Number(f, "Left") / 110) - text.Length));
                        text.Append(ReportCore.Text(f, "Align") == "Right" ? value.PadLeft(width) : value.PadRight(width));
                    }
                    string joined = text.ToString().TrimEnd();
                    if (joined.Length > 0) pages.Add(joined, indent);
                }
            }
            var visible = definitions.Where(d => !string.Equals(ReportCore.Text(d, "Visible"), "False", StringComparison.OrdinalIgnoreCase)).ToList();
            IEnumerable<XElement> Section(string n) => visible.Where(d => ReportCore.Text(d, "Section") == n);
            Lines(Section("3"), rows.FirstOrDefault());
            Lines(Section("1"), rows.FirstOrDefault());
            foreach (var row in rows) Lines(Section("0"), row);
            Lines(Section("2"), rows.FirstOrDefault());
            Lines(Section("4"), rows.FirstOrDefault());
        }
    }

    /// <summary>The data source of a report.</summary>
    public abstract class ReportSource
    {
        private object fetched, recordset;
        private string connectionString, recordSource;

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; fetched = null; }
        }

        public string RecordSource
        {
            get { return recordSource; }
            set { recordSource = value; fetched = null; }
        }

        /// <summary>The rows the code set (a DataTable or DataRow), or else those last fetched from RecordSource.</summary>
        public object Recordset
        {
            get { return recordset ?? fetched; }
            set { recordset = value; }
        }

        /// <summary>Seconds the RecordSource query may run; 0 for the default.</summary>
        internal virtual int Timeout => 0;

        internal object Rows() => recordset ?? (fetched = ReportCore.Rows(connectionString, recordSource, Timeout));
    }

    /// <summary>The fields of a report, found by name.</summary>
    public abstract class FieldList<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> fields = new List<T>();
        private readonly Func<T, string> nameOf;

        internal FieldList(Func<T, string> nameOf)
        {
            this.nameOf = nameOf;
        }

        /// <summary>The field of that name, or null.</summary>
        public T this[string name] => fields.Find(f => string.Equals(nameOf(f), name, StringComparison.OrdinalIgnoreCase));

        internal void Add(T field) => fields.Add(field);

        public IEnumerator<T> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => fields.GetEnumerator();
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
