// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// T-SQL built-in functions that SQLite lacks, registered on each SQLite connection, and the
// case-insensitive collation (trailing spaces ignored) that SQL Server's default collation gives.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    static class Functions
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static int Collate(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

        static void F(SqliteConnection c, string name, Func<object[], object> f)
        {
            c.CreateFunction(name, (object[] a) =>
            {
                for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null;
                try { return f(a); }
                catch (TsqlError e) { throw new Exception("\u0001" + e.Number + "\u0001" + e.Message); }
            });
        }

        static string S(object o) => o == null ? null : o is double d ? d.ToString("R", Inv) : o is byte[] b ? Encoding.Unicode.GetString(b) : Convert.ToString(o, Inv);
        static long L(object o) => o is long l ? l : o is double d ? (long)d : long.Parse(S(o).Trim(), Inv);
        static double D(object o) => o is long l ? l : o is double d ? d : double.Parse(S(o).Trim(), NumberStyles.Float, Inv);

        public static void Register(SqliteConnection c)
        {
            c.CreateCollation("TSQL", Collate);
            F(c, "tsql_cast", a => Conv.To(a[0], SqlT.Parse((string)a[1]), SqlT.Parse((string)a[2]), a.Length > 3 && a[3] != null ? (int)L(a[3]) : -1));
            F(c, "tsql_now", a => Conv.Iso(DateTime.Now));
            F(c, "tsql_utcnow", a => Conv.Iso(DateTime.UtcNow));
            F(c, "tsql_datepart", a => a[1] == null ? null : (object)DatePart((string)a[0], Conv.ToDate(a[1])));
            F(c, "tsql_datename", a => a[1] == null ? null : DateName((string)a[0], Conv.ToDate(a[1])));
            F(c, "tsql_dateadd", a => a[1] == null || a[2] == null ? null : Conv.Iso(DateAdd((string)a[0], D(a[1]), Conv.ToDate(a[2]))));
            F(c, "tsql_datediff", a => a[1] == null || a[2] == null ? null : (object)DateDiff((string)a[0], Conv.ToDate(a[1]), Conv.ToDate(a[2])));
            // SQL Server's EOMONTH takes an optional month offset as a second argument, but this
            // stub reads only the first argument and ignores any offset.
            F(c, "tsql_eomonth", a => { if (a[0] == null) return null; var d = Conv.ToDate(a[0]); return Conv.Iso(new DateTime(d.Year, d.Month, 1).AddMonths(1).AddDays(-1)); });
            F(c, "tsql_add", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (a[0] is string s0 && a[1] is string s1) return s0 + s1;
                if (a[0] is long x && a[1] is long y) return x + y;
                try { return D(a[0]) + D(a[1]); }
                catch (FormatException) { throw new TsqlError(245, "Conversion failed when converting the varchar value '" + (a[0] is string ? a[0] : a[1]) + "' to data type int."); }
            });
            F(c, "tsql_len", a => a[0] == null ? null : (object)(long)S(a[0]).TrimEnd(' ').Length);
            F(c, "tsql_left", a => a[0] == null || a[1] == null ? null : Sub(S(a[0]), 0, L(a[1])));
            F(c, "tsql_right", a => { if (a[0] == null || a[1] == null) return null; var s = S(a[0]); long n = Math.Min(L(a[1]), s.Length); return n < 0 ? throw new TsqlError(536, "Invalid length parameter passed to the right function.") : s.Substring(s.Length - (int)n); });
            F(c, "tsql_substring", a => { if (a[0] == null || a[1] == null || a[2] == null) return null; long st = L(a[1]) - 1, ln = L(a[2]); if (st < 0) { ln += st; st = 0; } return Sub(S(a[0]), st, ln); });
            F(c, "tsql_upper", a => S(a[0])?.ToUpperInvariant());
            F(c, "tsql_lower", a => S(a[0])?.ToLowerInvariant());
            F(c, "tsql_charindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int start = a.Length > 2 && a[2] != null ? Math.Max(0, (int)L(a[2]) - 1) : 0;
                string s = S(a[1]);
                if (start > s.Length) return 0L;
                return (long)(s.IndexOf(S(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
            });
            F(c, "tsql_like", a => a[0] == null || a[1] == null ? null : (object)(Like(S(a[0]), S(a[1]), a.Length > 2 ? S(a[2]) : null) ? 1L : 0L));
            F(c, "tsql_replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
            F(c, "tsql_str", a =>
            {
                if (a[0] == null) return null;
                int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
                var s = Math.Round(D(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            // SQL Server's ISNUMERIC also returns 1 for strings such as "$" or "+", while here
            // only strings that parse as a double count as numeric.
            F(c, "tsql_isnumeric", a => a[0] is long || a[0] is double ? 1L : a[0] is string s && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out _) && s.Trim().Length > 0 ? 1L : 0L);
            F(c, "tsql_newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            F(c, "tsql_round", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int n = (int)L(a[1]); bool trunc = a.Length > 2 && a[2] != null && L(a[2]) != 0;
                if (a[0] is long l && n >= 0) return l;
                double x = D(a[0]), f = Math.Pow(10, n);
                double r = trunc ? Math.Truncate(x * f) / f : Math.Round(x * f, MidpointRounding.AwayFromZero) / f;
                return a[0] is long ? (object)(long)r : r;
            });
            F(c, "tsql_concat", a => string.Concat(a.Select(x => S(x) ?? "")));
            // SQL Server's FORMAT takes an optional culture argument and otherwise follows the
            // session language, but this stub ignores any third argument and always formats with
            // the invariant culture.
            F(c, "tsql_format", a =>
            {
                if (a[0] == null) return null;
                var ci = Inv;
                if (a[0] is string s) { try { return Conv.ParseDate(s).ToString(S(a[1]), ci); } catch (TsqlError) { return s; } }
                return D(a[0]).ToString(S(a[1]), ci);
            });
            F(c, "tsql_div", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (a[0] is long x && a[1] is long y) { if (y == 0) throw new TsqlError(8134, "Divide by zero error encountered."); return x / y; }
                double dy = D(a[1]); if (dy == 0) throw new TsqlError(8134, "Divide by zero error encountered.");
                return D(a[0]) / dy;
            });
        }

        static string Sub(string s, long start, long len)
        {
            if (len < 0) throw new TsqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            if (start >= s.Length) return "";
            return s.Substring((int)start, (int)Math.Min(len, s.Length - start));
        }

        static bool Like(string s, string pat, string esc)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pat.Length; i++)
            {
                char ch = pat[i];
                if (esc != null && esc.Length == 1 && ch == esc[0] && i + 1 < pat.Length) { sb.Append(Regex.Escape(pat[++i].ToString())); continue; }
                if (ch == '%') sb.Append(".*");
                else if (ch == '_') sb.Append('.');
                else if (ch == '[')
                {
                    int j = pat.IndexOf(']', i + 1);
                    if (j < 0) { sb.Append("\\["); continue; }
                    string cls = pat.Substring(i + 1, j - i - 1);
                    sb.Append('[').Append(cls.StartsWith("^") ? "^" + cls.Substring(1).Replace("\\", "\\\\") : cls.Replace("\\", "\\\\")).Append(']');
                    i = j;
                }
                else sb.Append(Regex.Escape(ch.ToString()));
            }
            sb.Append("$");
            return Regex.IsMatch(s.TrimEnd(' '), sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline) || Regex.IsMatch(s, sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// SQL Server also accepts microsecond and nanosecond as dateparts, but this stub does not
        /// know them and raises error 155 for each.
        /// </summary>
        static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "iso_week": case "isowk": case "isoww": return "iso_week";
            }
            throw new TsqlError(155, "'" + p + "' is not a recognized datepart option.");
        }

        static long DatePart(string p, DateTime d)
        {
            switch (Part(p))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                case "weekday": return ((int)d.DayOfWeek + 6) % 7 + 1; // DATEFIRST 1 (German)
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
                default: return ISOWeek.GetWeekOfYear(d);
            }
        }

        static readonly string[] Months = { "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli", "August", "September", "Oktober", "November", "Dezember" };
        static readonly string[] Days = { "Sonntag", "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag" };

        static string DateName(string p, DateTime d)
        {
            var part = Part(p);
            // SQL Server returns month and weekday names in the session language, but this stub
            // always returns the German names from Months and Days.
            if (part == "month") return Months[d.Month - 1];
            if (part == "weekday") return Days[(int)d.DayOfWeek];
            return DatePart(p, d).ToString(Inv);
        }

        static DateTime DateAdd(string p, double n, DateTime d)
        {
            int i = (int)n;
            switch (Part(p))
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "dayofyear": case "day": case "weekday": return d.AddDays(i);
                case "week": case "iso_week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                default: return d.AddMilliseconds(i);
            }
        }

        static long DateDiff(string p, DateTime a, DateTime b)
        {
            switch (Part(p))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "dayofyear": case "day": case "weekday": return (b.Date - a.Date).Days;
                case "week": case "iso_week": return ((b.Date.AddDays(-(int)b.DayOfWeek)) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7;
                case "hour": return (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours;
                case "minute": return (long)(b.AddSeconds(-b.Second).AddMilliseconds(-b.Millisecond) - a.AddSeconds(-a.Second).AddMilliseconds(-a.Millisecond)).TotalMinutes;
                case "second": return (long)(b.AddMilliseconds(-b.Millisecond) - a.AddMilliseconds(-a.Millisecond)).TotalSeconds;
                default: return (long)(b - a).TotalMilliseconds;
            }
        }
    }
}
