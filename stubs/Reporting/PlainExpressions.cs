// Plain stand-in helper shared by the report renderer stand-ins (Microsoft.Reporting.WinForms and the
// C1 reports; the real renderers are not available here). It evaluates the small part of the report
// expression languages that plain report definitions use: text and number literals, fields
// (Fields!Name.Value, or a bare name in C1), parameters (Parameters!Name.Value), & and + to join,
// = and <> to compare, and the functions First, Last, Sum, Count, Format, CDate, CDbl and IIf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;

namespace PlainReports
{
    /// <summary>
    /// Evaluates report value expressions by recursive descent. Evaluate sets the text, position
    /// and current row, Comparison calls Join, and Join calls Term for literals, names and
    /// functions, each of them advancing pos. Aggregates re-parse their argument once per row by
    /// rewinding pos. Unlike the report language, there is no division, and &amp;, +, - and * all
    /// apply left to right with no precedence. A field that a row lacks gives null instead of an
    /// error.
    /// </summary>
    internal sealed class PlainExpressions
    {
        private readonly Func<string, object> parameter;
        private string text;
        private int pos;
        private object row;
        private IList<object> rows;

        /// <summary>parameter gives a parameter's value by name (null for none).</summary>
        public PlainExpressions(Func<string, object> parameter)
        {
            this.parameter = parameter ?? (n => null);
        }

        /// <summary>The rows of a data source value (DataTable, DataView, BindingSource or other list).</summary>
        public static IList<object> Rows(object source)
        {
            if (source is DataTable table) return table.Rows.Cast<object>().ToList();
            if (source is IListSource listSource) return listSource.GetList().Cast<object>().ToList();
            if (source is IEnumerable list && !(source is string)) return list.Cast<object>().ToList();
            return source == null ? new List<object>() : new List<object> { source };
        }

        /// <summary>The value of a field of a row (DataRow, DataRowView or object), null where it has none.</summary>
        public static object Field(object item, string name)
        {
            if (item is DataRowView view) item = view.Row;
            if (item is DataRow dataRow)
                return dataRow.Table.Columns.Contains(name) ? dataRow[name] : null;
            return item == null ? null : TypeDescriptor.GetProperties(item).Find(name, true)?.GetValue(item);
        }

        public static string Text(object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is byte[]) return "";
            if (value is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToString("d") : d.ToString();
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The value of a definition's value text: as it stands unless it begins with "=" (withEquals) or
        /// always (for C1's calculated texts); row is the current row, rows those its aggregates run over.
        /// </summary>
        public object Evaluate(string value, object row, IList<object> rows, bool withEquals = true)
        {
            if (value == null) return null;
            if (withEquals)
            {
                if (!value.TrimStart().StartsWith("=")) return value;
                value = value.TrimStart().Substring(1);
            }
            text = value; pos = 0; this.row = row; this.rows = rows ?? new List<object>();
            var result = Comparison();
            Skip();
            if (pos < text.Length) throw new FormatException("The stand-in cannot evaluate the expression '" + value + "' at '" + text.Substring(pos) + "'.");
            return result;
        }

        private void Skip()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
        }

        private bool Take(string s)
        {
            Skip();
            if (string.Compare(text, pos, s, 0, s.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            pos += s.Length;
            return true;
        }

        private object Comparison()
        {
            var left = Join();
            if (Take("<>")) return !Equal(left, Join());
            if (Take("=")) return Equal(left, Join());
            return left;
        }

        private static bool Equal(object a, object b)
        {
            if (Number(a, out double x) && Number(b, out double y)) return x == y;
            return string.Equals(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
        }

        private object Join()
        {
            var left = Term();
            while (true)
            {
                if (Take("&")) left = Text(left) + Text(Term());
                else if (Take("+"))
                {
                    var right = Term();
                    left = Number(left, out double x) && Number(right, out double y) ? (object)(x + y) : Text(left) + Text(right);
                }
                else if (Take("-")) { Number(left, out double x); Number(Term(), out double y); left = x - y; }
                else if (Take("*")) { Number(left, out double x); Number(Term(), out double y); left = x * y; }
                else return left;
            }
        }

        private static bool Number(object value, out double number)
        {
            number = 0;
            if (value is string s) return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
            if (value == null || value is DBNull || value is bool || value is DateTime) return false;
            try { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; }
            catch (Exception) { return false; }
        }

        private object Term()
        {
            Skip();
            if (pos >= text.Length) throw new FormatException("The expression '" + text + "' ends too early.");
            if (Take("("))
            {
                var inner = Comparison();
                Take(")");
                return inner;
            }
            if (text[pos] == '"')
            {
                int end = pos + 1;
                var s = new System.Text.StringBuilder();
                while (end < text.Length && !(text[end] == '"' && (end + 1 >= text.Length || text[end + 1] != '"')))
                {
                    if (text[end] == '"') end++;
                    s.Append(text[end++]);
                }
                pos = end + 1;
                return s.ToString();
            }
            if (char.IsDigit(text[pos]))
            {
                int start = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                return double.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
            }
            string name = Name();
            if (Take("!"))
            {
                string member = Name();
                if (Take(".")) Name();
                if (name.Equals("Parameters", StringComparison.OrdinalIgnoreCase)) return parameter(member);
                // Every global except ExecutionTime gives 1 here, so PageNumber and TotalPages are
                // always 1, unlike in ReportViewer.
                if (name.Equals("Globals", StringComparison.OrdinalIgnoreCase)) return member.Equals("ExecutionTime", StringComparison.OrdinalIgnoreCase) ? (object)DateTime.Now : 1;
                return Field(row ?? rows.FirstOrDefault(), member);
            }
            if (!Take("(")) return Field(row ?? rows.FirstOrDefault(), name);
            var saved = row;
            switch (name.ToUpperInvariant())
            {
                // Each of these re-evaluates its first argument once per row. Further arguments,
                // such as a scope name, are parsed and ignored, so the aggregate always covers the
                // rows passed to Evaluate and never a named scope as in ReportViewer.
                case "FIRST": case "LAST": case "SUM": case "COUNT":
                    {
                        int start = pos;
                        var values = new List<object>();
                        foreach (var r in rows)
                        {
                            pos = start; row = r;
                            values.Add(Comparison());
                        }
                        if (rows.Count == 0) { row = null; Comparison(); }
                        while (Take(",")) Term();
                        Take(")");
                        row = saved;
                        switch (name.ToUpperInvariant())
                        {
                            case "FIRST": return values.FirstOrDefault();
                            case "LAST": return values.LastOrDefault();
                            // Counts every row, nulls included, where the report language's Count
                            // skips null values.
                            case "COUNT": return values.Count;
                            default: return values.Sum(v => Number(v, out double n) ? n : 0);
                        }
                    }
                case "FORMAT": case "FORMATNUMBER":
                    {
                        var value = Comparison();
                        string format = Take(",") ? Text(Comparison()) : "N2";
                        if (name.Equals("FormatNumber", StringComparison.OrdinalIgnoreCase)) format = "N" + format;
                        Take(")");
                        if (value is DateTime d) return d.ToString(format);
                        return Number(value, out double n) ? n.ToString(format) : Text(value);
                    }
                case "CDATE":
                    {
                        var value = Comparison(); Take(")");
                        return value is DateTime || value == null || value is DBNull ? value : Convert.ToDateTime(Text(value), CultureInfo.CurrentCulture);
                    }
                case "CDBL":
                    {
                        var value = Comparison(); Take(")");
                        return Number(value, out double n) ? n : 0;
                    }
                case "IIF":
                    {
                        var test = Comparison(); Take(",");
                        var yes = Comparison(); Take(",");
                        var no = Comparison(); Take(")");
                        return test is bool b && b ? yes : no;
                    }
                default:
                    throw new FormatException("The stand-in knows no function '" + name + "' (in '" + text + "').");
            }
        }

        private string Name()
        {
            Skip();
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_')) pos++;
            if (pos == start) throw new FormatException("The stand-in cannot read the expression '" + text + "' at '" + text.Substring(pos) + "'.");
            return text.Substring(start, pos - start);
        }
    }
}
