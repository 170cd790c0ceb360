// Plain stand-in for Microsoft.Reporting.WinForms (Microsoft ReportViewer): the report renderer is not
// available here. This lays a report definition (RDLC) out as plain text pages: the page header, the
// body and the page footer, each item from top to bottom; a text box gives its value, a table its
// header, one line for each row of its data set and its footer, a list its items once for each row.
// Hidden items are left out; an image is named by its file, lines and rectangles' frames are not drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using PlainReports;

namespace Microsoft.Reporting.WinForms
{
    internal sealed class RdlcLayout
    {
        private readonly XElement report;
        private readonly Dictionary<string, IList<object>> dataSets = new Dictionary<string, IList<object>>(StringComparer.OrdinalIgnoreCase);
        private readonly PlainExpressions expressions;
        private readonly IList<object> firstSet;

        public RdlcLayout(XElement report, IDictionary<string, ReportParameter> parameters, IEnumerable<ReportDataSource> sources)
        {
            this.report = report;
            foreach (var p in Children(report, "ReportParameters").SelectMany(e => Children(e, "ReportParameter")))
            {
                string name = (string)p.Attribute("Name");
                if (!parameters.ContainsKey(name))
                {
                    // Only the first literal default value is taken, unlike ReportViewer: a
                    // parameter with several defaults gets one, and a default drawn from a data
                    // set gives none.
                    string value = Child(Child(Child(p, "DefaultValue"), "Values"), "Value")?.Value;
                    if (value != null) parameters[name] = new ReportParameter(name, value);
                }
            }
            expressions = new PlainExpressions(n => parameters.TryGetValue(n, out var p) ? p.Values.Cast<string>().FirstOrDefault() : null);
            foreach (var ds in sources)
                if (ds.Name != null && !dataSets.ContainsKey(ds.Name)) dataSets[ds.Name] = PlainExpressions.Rows(ds.Value);
            firstSet = Children(report, "DataSets").SelectMany(e => Children(e, "DataSet"))
                .Select(d => Rows((string)d.Attribute("Name"))).FirstOrDefault() ?? new List<object>();
        }

        private static XElement Child(XElement e, string name) => e?.Elements().FirstOrDefault(c => c.Name.LocalName == name);

        private static IEnumerable<XElement> Children(XElement e, string name) => e?.Elements().Where(c => c.Name.LocalName == name) ?? Enumerable.Empty<XElement>();

        private IList<object> Rows(string dataSet) =>
            dataSet != null && dataSets.TryGetValue(dataSet, out var rows) ? rows : new List<object>();

        public void Lay(PlainPages pages)
        {
            foreach (var part in new[] { Child(report, "PageHeader"), Child(report, "Body"), Child(report, "PageFooter") })
                Items(pages, Child(part, "ReportItems"), null, firstSet);
        }

        private bool Hidden(XElement item, object row, IList<object> rows)
        {
            var hidden = Child(Child(item, "Visibility"), "Hidden")?.Value;
            if (hidden == null) return false;
            var value = expressions.Evaluate(hidden, row, rows);
            return value is bool b ? b : string.Equals(PlainExpressions.Text(value), "true", StringComparison.OrdinalIgnoreCase);
        }

        private static double Size(XElement e, string name)
        {
            string v = Child(e, name)?.Value?.Trim() ?? "";
            int unit = v.IndexOfAny("abcdefghijklmnopqrstuvwxyz".ToCharArray());
            double.TryParse(unit < 0 ? v : v.Substring(0, unit), NumberStyles.Float, CultureInfo.InvariantCulture, out double n);
            // A size in pc falls to the default and is read as centimetres, unlike RDLC, where pc
            // is picas (a sixth of an inch); so 6pc gives 6 here instead of 2.54.
            switch (unit < 0 ? "cm" : v.Substring(unit))
            {
                case "in": return n * 2.54;
                case "mm": return n / 10;
                case "pt": return n / 72 * 2.54;
                default: return n;
            }
        }

        private void Items(PlainPages pages, XElement items, object row, IList<object> rows)
        {
            if (items == null) return;
            foreach (var item in items.Elements().OrderBy(e => Size(e, "Top")).ThenBy(e => Size(e, "Left")))
            {
                if (Hidden(item, row, rows)) continue;
                // Only text boxes, images, rectangles, lists and tables give lines; any other
                // item, such as a tablix, chart, subreport or gauge, is skipped without a trace,
                // while ReportViewer renders it.
                switch (item.Name.LocalName)
                {
                    case "Textbox":
                        string value = TextOf(item, row, rows);
                        if (value.Trim().Length > 0) pages.Add(value.TrimEnd('\r', '\n'));
                        break;
                    case "Image":
                        // An image is not drawn: a line names its file.
                        string source = PlainExpressions.Text(expressions.Evaluate(Child(item, "Value")?.Value, row, rows));
                        if (source.Length > 0) pages.Add("[Bild " + System.IO.Path.GetFileName(source) + "]");
                        break;
                    case "Rectangle":
                        Items(pages, Child(item, "ReportItems"), row, rows);
                        break;
                    case "List":
                        var listRows = Child(item, "DataSetName") != null ? Rows(Child(item, "DataSetName").Value) : rows;
                        foreach (var r in listRows)
                            Items(pages, Child(item, "ReportItems"), r, listRows);
                        break;
                    case "Table":
                        Table(pages, item);
                        break;
                }
            }
        }

        private string TextOf(XElement textbox, object row, IList<object> rows)
        {
            var value = Child(textbox, "Value");
            if (value != null) return Format(textbox, expressions.Evaluate(value.Value, row, rows));
            // The 2008 layout: paragraphs of text runs.
            return string.Join("\n", textbox.Descendants().Where(e => e.Name.LocalName == "Paragraph").Select(p =>
                string.Concat(p.Descendants().Where(e => e.Name.LocalName == "TextRun").Select(t =>
                    Format(t, expressions.Evaluate(Child(t, "Value")?.Value, row, rows))))));
        }

        private static string Format(XElement item, object value)
        {
            string format = Child(Child(item, "Style"), "Format")?.Value;
            if (format != null && value is IFormattable f && !(value is string)) return f.ToString(format, CultureInfo.CurrentCulture);
            return PlainExpressions.Text(value);
        }

        private void Table(PlainPages pages, XElement table)
        {
            // Table groups are not laid out; each detail row is listed once in data-set order,
            // with none of the sorting, filters or grouping that ReportViewer applies.
            var rows = Rows(Child(table, "DataSetName")?.Value);
            var widths = Children(Child(table, "TableColumns"), "TableColumn").Select(c => Math.Max(4, (int)(Size(c, "Width") * 4.6))).ToList();
            void Lines(XElement part, object row)
            {
                foreach (var tableRow in Children(Child(part, "TableRows"), "TableRow"))
                {
                    if (Hidden(tableRow, row, rows)) continue;
                    var cells = Children(Child(tableRow, "TableCells"), "TableCell").Select((cell, i) =>
                    {
                        var box = Child(Child(cell, "ReportItems"), "Textbox");
                        string text = box == null || Hidden(box, row, rows) ? "" : TextOf(box, row, rows).Replace("\r", "").Replace("\n", " ");
                        int width = i < widths.Count ? widths[i] : 12;
                        bool right = Child(Child(box, "Style"), "TextAlign")?.Value == "Right";
                        return right ? text.PadLeft(width) : text.PadRight(width);
                    });
                    string line = string.Join(" ", cells).TrimEnd();
                    if (line.Length > 0) pages.Add(line);
                }
            }
            Lines(Child(table, "Header"), null);
            foreach (var row in rows) Lines(Child(table, "Details"), row);
            Lines(Child(table, "Footer"), null);
        }
    }
}
