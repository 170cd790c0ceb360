// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// T-SQL data types and the conversions between them. Values are kept in SQLite's storage form:
// null, long (integers, bit), double (float, real, decimal, money), string (text, datetime as
// 'yyyy-MM-dd HH:mm:ss.fff', uniqueidentifier) or byte[] (binary).
using System;
using System.Globalization;
using System.Text;

namespace SqlServerStub
{
    enum K { Null, TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Money, SmallMoney, Real, Float, Date, SmallDateTime, DateTime, DateTime2, Time,
             Char, VarChar, Text, NChar, NVarChar, NText, Binary, VarBinary, Image, Guid }

    sealed class SqlT
    {
        public K Kind; public int Len; public int Prec; public int Scale; // Len -1 = max
        public SqlT(K k, int len = 0, int prec = 0, int scale = 0) { Kind = k; Len = len; Prec = prec; Scale = scale; }

        public static readonly SqlT BigInt = new SqlT(K.BigInt), Int = new SqlT(K.Int), Bit = new SqlT(K.Bit), Float = new SqlT(K.Float),
            DateTime = new SqlT(K.DateTime), NVarCharMax = new SqlT(K.NVarChar, -1), Guid = new SqlT(K.Guid), Null = new SqlT(K.Null),
            Ident = new SqlT(K.Decimal, 0, 38, 0), VarBinaryMax = new SqlT(K.VarBinary, -1);

        public bool IsString => Kind >= K.Char && Kind <= K.NText;
        public bool IsUnicode => Kind >= K.NChar && Kind <= K.NText;
        public bool IsBinary => Kind >= K.Binary && Kind <= K.Image;
        public bool IsDate => Kind >= K.Date && Kind <= K.DateTime2;
        public bool IsInteger => Kind >= K.TinyInt && Kind <= K.BigInt;
        public bool IsNumeric => Kind >= K.TinyInt && Kind <= K.Float;

        // precedence of SQL Server's implicit conversions (higher wins)
        public int Precedence => Kind switch
        {
            K.DateTime2 => 30, K.DateTime => 29, K.SmallDateTime => 28, K.Date => 27, K.Time => 26, K.Float => 25, K.Real => 24, K.Decimal => 23,
            K.Money => 22, K.SmallMoney => 21, K.BigInt => 20, K.Int => 19, K.SmallInt => 18, K.TinyInt => 17, K.Bit => 16, K.NText => 15, K.Text => 14,
            K.Image => 13, K.Guid => 12, K.NVarChar => 11, K.NChar => 10, K.VarChar => 9, K.Char => 8, K.VarBinary => 7, K.Binary => 6, _ => 0
        };

        public override string ToString()
        {
            string n = Kind.ToString().ToLowerInvariant();
            switch (Kind)
            {
                case K.Char: case K.VarChar: case K.NChar: case K.NVarChar: case K.Binary: case K.VarBinary:
                    return n + "(" + (Len < 0 ? "max" : Len.ToString(CultureInfo.InvariantCulture)) + ")";
                case K.Decimal: return "decimal(" + Prec + "," + Scale + ")";
                case K.Guid: return "uniqueidentifier";
                case K.Null: return "";
                default: return n;
            }
        }

        public static SqlT Parse(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            s = s.Trim().ToLowerInvariant();
            string name = s, args = null;
            int p = s.IndexOf('(');
            if (p >= 0) { name = s.Substring(0, p).Trim(); args = s.Substring(p + 1).TrimEnd(')', ' '); }
            string[] a = args == null ? new string[0] : args.Split(',');
            int A(int i, int d) => a.Length > i ? (a[i].Trim() == "max" ? -1 : int.Parse(a[i].Trim(), CultureInfo.InvariantCulture)) : d;
            switch (name)
            {
                case "bigint": return new SqlT(K.BigInt);
                case "int": case "integer": return new SqlT(K.Int);
                case "smallint": return new SqlT(K.SmallInt);
                case "tinyint": return new SqlT(K.TinyInt);
                case "bit": return new SqlT(K.Bit);
                case "decimal": case "numeric": case "dec": return new SqlT(K.Decimal, 0, A(0, 18), A(1, 0));
                case "money": return new SqlT(K.Money);
                case "smallmoney": return new SqlT(K.SmallMoney);
                case "real": return new SqlT(K.Real);
                case "float": return A(0, 53) <= 24 ? new SqlT(K.Real) : new SqlT(K.Float);
                case "date": return new SqlT(K.Date);
                case "smalldatetime": return new SqlT(K.SmallDateTime);
                case "datetime": return new SqlT(K.DateTime);
                // A datetimeoffset is read as datetime2 here, so its offset is lost. SQL Server
                // keeps datetimeoffset as a type of its own and stores the offset with the value.
                case "datetime2": case "datetimeoffset": return new SqlT(K.DateTime2);
                case "time": return new SqlT(K.Time);
                case "char": case "character": return new SqlT(K.Char, A(0, 1));
                case "varchar": return new SqlT(K.VarChar, A(0, 1));
                case "text": return new SqlT(K.Text, -1);
                case "nchar": return new SqlT(K.NChar, A(0, 1));
                // xml and sql_variant become nvarchar(max) in this stub. SQL Server treats both as
                // distinct types with their own conversion rules.
                case "nvarchar": case "sysname": case "xml": case "sql_variant": return new SqlT(K.NVarChar, name == "sysname" ? 128 : name == "nvarchar" ? A(0, 1) : -1);
                case "ntext": return new SqlT(K.NText, -1);
                case "binary": return new SqlT(K.Binary, A(0, 1));
                // rowversion and timestamp are plain varbinary(8) here. In SQL Server they are
                // binary(8) values that the server fills in itself on every insert or update.
                case "varbinary": case "timestamp": case "rowversion": return new SqlT(K.VarBinary, name == "varbinary" ? A(0, 1) : 8);
                case "image": return new SqlT(K.Image, -1);
                case "uniqueidentifier": return new SqlT(K.Guid);
            }
            return null;
        }

        // result type of a binary operator between two typed operands
        public static SqlT Higher(SqlT a, SqlT b)
        {
            if (a == null || a.Kind == K.Null) return b;
            if (b == null || b.Kind == K.Null) return a;
            // Decimal with decimal always gives precision 38 here, with the larger of the two
            // scales. SQL Server derives precision and scale from both operands and the operator:
            // decimal(5,2) times decimal(5,2) is decimal(11,4) there, but decimal(38,2) here.
            if (a.Kind == K.Decimal && b.Kind == K.Decimal) return new SqlT(K.Decimal, 0, 38, Math.Max(a.Scale, b.Scale));
            if (a.IsString && b.IsString)
            {
                bool u = a.IsUnicode || b.IsUnicode;
                int len = a.Len < 0 || b.Len < 0 ? -1 : Math.Min(a.Len + b.Len, 8000);
                return new SqlT(u ? K.NVarChar : K.VarChar, len);
            }
            return a.Precedence >= b.Precedence ? a : b;
        }
    }

    sealed class TsqlError : Exception
    {
        public int Number; public int State;
        public TsqlError(int number, string msg, int state = 1) : base(msg) { Number = number; State = state; }
    }

    static class Conv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public const string IsoFmt = "yyyy-MM-dd HH:mm:ss.fff";

        static readonly string[] DateFormats = {
            "dd.MM.yyyy HH:mm:ss.fff", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy", "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm", "d.M.yyyy",
            "dd.MM.yy", "d.M.yy", "dd.MM.yy HH:mm:ss",
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
            "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff",
            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "d/M/yyyy H:mm:ss", "d/M/yyyy",
            "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy", "HH:mm:ss", "HH:mm:ss.fff", "HH:mm",
            "MM/dd/yyyy HH:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "MM/dd/yyyy", "M/d/yyyy",
            "MMM d yyyy h:mmtt", "MMM dd yyyy hh:mmtt", "MMM d yyyy  h:mmtt", "MMM d yyyy",
        };

        // reads a date as SQL Server does under a German login (dateformat dmy); ISO forms are read as ISO
        public static DateTime ParseDate(string s)
        {
            s = s.Trim();
            if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var d))
            {
                if (s.Length <= 12 && s.Contains(':')) d = new DateTime(1900, 1, 1) + d.TimeOfDay;
                return d;
            }
            throw new TsqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        public static string Iso(DateTime d) => d.ToString(IsoFmt, Inv);

        public static DateTime ToDate(object v)
        {
            switch (v)
            {
                case string s: return ParseDate(s);
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double x: return new DateTime(1900, 1, 1).AddDays(x);
                case DateTime d: return d;
            }
            throw new TsqlError(241, "Conversion failed when converting date and/or time.");
        }

        public static object FromClr(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case byte b: return (long)b;
                case short s: return (long)s;
                case int i: return (long)i;
                case long l: return l;
                case float f: return (double)f;
                case double d: return d;
                case decimal m: return (double)m;
                case DateTime dt: return Iso(dt);
                case Guid g: return g.ToString().ToUpperInvariant();
                case string s: return s;
                case byte[] b: return b;
            }
            return v.ToString();
        }

        static string Num(double d) => d.ToString("R", Inv);

        // converts a storage value of type 'from' (may be null = unknown) to type 'to'; style as in CONVERT
        public static object To(object v, SqlT from, SqlT to, int style = -1)
        {
            if (v == null || v is DBNull || to == null || to.Kind == K.Null) return v is DBNull ? null : v;
            switch (to.Kind)
            {
                case K.TinyInt: case K.SmallInt: case K.Int: case K.BigInt:
                    {
                        long r;
                        if (v is long l) r = l;
                        else if (v is double d) r = (long)Math.Truncate(d);
                        else if (v is string s)
                        {
                            s = s.Trim();
                            if (from != null && from.IsDate) r = (long)(ToDate(s) - new DateTime(1900, 1, 1)).TotalDays;
                            else if (s.Length == 0) r = 0; // SQL Server converts an empty string to 0
                            else if (!long.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out r))
                            {
                                if (from != null && !from.IsString && double.TryParse(s, NumberStyles.Float, Inv, out var dd)) r = (long)dd;
                                else throw new TsqlError(245, "Conversion failed when converting the " + (from?.IsUnicode == true ? "nvarchar" : "varchar") + " value '" + s + "' to data type " + to + ".");
                            }
                        }
                        else throw new TsqlError(529, "Explicit conversion from data type varbinary to " + to + " is not allowed.");
                        long min = to.Kind == K.TinyInt ? 0 : to.Kind == K.SmallInt ? short.MinValue : to.Kind == K.Int ? int.MinValue : long.MinValue;
                        long max = to.Kind == K.TinyInt ? 255 : to.Kind == K.SmallInt ? short.MaxValue : to.Kind == K.Int ? int.MaxValue : long.MaxValue;
                        if (r < min || r > max) throw new TsqlError(8115, "Arithmetic overflow error converting expression to data type " + to + ".");
                        return r;
                    }
                case K.Bit:
                    if (v is long lb) return lb != 0 ? 1L : 0L;
                    if (v is double db) return db != 0 ? 1L : 0L;
                    if (v is string sb)
                    {
                        sb = sb.Trim();
                        if (sb.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                        if (sb.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                        if (double.TryParse(sb, NumberStyles.Float, Inv, out var x)) return x != 0 ? 1L : 0L;
                        throw new TsqlError(245, "Conversion failed when converting the varchar value '" + sb + "' to data type bit.");
                    }
                    break;
                case K.Decimal: case K.Money: case K.SmallMoney: case K.Real: case K.Float:
                    {
                        double r;
                        if (v is long l) r = l;
                        else if (v is double d) r = d;
                        else if (v is string s)
                        {
                            if (from != null && from.IsDate) r = (ToDate(s) - new DateTime(1900, 1, 1)).TotalDays;
                            // SQL Server converts an empty string to 0 as float and real, but not as decimal or money
                            else if (s.Trim().Length == 0 && (to.Kind == K.Real || to.Kind == K.Float)) r = 0;
                            else if (!double.TryParse(s.Trim(), NumberStyles.Float, Inv, out r))
                                throw new TsqlError(8114, "Error converting data type " + (from?.IsUnicode == true ? "nvarchar" : "varchar") + " to " + to + ".");
                        }
                        else throw new TsqlError(529, "Explicit conversion from data type varbinary to " + to + " is not allowed.");
                        // Only the scale is applied here, capped at 15 digits, and the precision
                        // is never checked. Converting 1000 to decimal(3,0) therefore returns
                        // 1000, where SQL Server fails with error 8115 (arithmetic overflow).
                        if (to.Kind == K.Decimal) r = Math.Round(r, Math.Min(to.Scale, 15), MidpointRounding.AwayFromZero);
                        else if (to.Kind == K.Money || to.Kind == K.SmallMoney) r = Math.Round(r, 4, MidpointRounding.AwayFromZero);
                        else if (to.Kind == K.Real) r = (float)r;
                        return r;
                    }
                case K.Date: case K.SmallDateTime: case K.DateTime: case K.DateTime2:
                    {
                        var d = ToDate(v);
                        if (to.Kind == K.Date) d = d.Date;
                        // SQL Server rounds smalldatetime to the nearest minute, so 12:30:45
                        // becomes 12:31. Here the seconds are cut off, giving 12:30.
                        if (to.Kind == K.SmallDateTime) d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
                        // datetime and datetime2 keep whole milliseconds here. SQL Server rounds
                        // datetime to steps of .000, .003 and .007 seconds, so a time ending in
                        // .005 reads back as .007 there but as .005 here.
                        return Iso(d);
                    }
                case K.Time:
                    return v is string st ? ToDate(st).ToString("HH:mm:ss.fffffff", Inv) : v.ToString();
                case K.Guid:
                    if (v is string g)
                    {
                        if (!System.Guid.TryParse(g, out var gg)) throw new TsqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                        return gg.ToString().ToUpperInvariant();
                    }
                    if (v is byte[] gb && gb.Length == 16) return new Guid(gb).ToString().ToUpperInvariant();
                    break;
                case K.Binary: case K.VarBinary: case K.Image:
                    // to.Len is ignored for binary targets, so the bytes pass through unchanged.
                    // SQL Server pads a binary(n) value with zero bytes on the right or truncates
                    // it to n bytes.
                    if (v is byte[]) return v;
                    // Non-Unicode text is encoded as ISO-8859-1 here. The Latin1_General collation
                    // that SQL Server uses works with code page 1252, so signs such as the euro
                    // map to different bytes than in SQL Server.
                    if (v is string bs) return from != null && from.IsUnicode ? Encoding.Unicode.GetBytes(bs) : Encoding.GetEncoding(28591).GetBytes(bs);
                    if (v is long bl) { var b = BitConverter.GetBytes(bl); Array.Reverse(b); return to.Kind == K.VarBinary && from?.Kind == K.Int ? b[4..] : b; }
                    break;
                default: // strings
                    {
                        string s;
                        if (v is string str)
                        {
                            s = str;
                            if (from != null && from.IsDate) s = FormatDate(ParseDate(str), from.Kind, style);
                        }
                        else if (v is long l) s = l.ToString(Inv);
                        else if (v is double d)
                        {
                            if (from == null) s = Num(d);
                            else if (from.Kind == K.Decimal) s = d.ToString("F" + from.Scale, Inv);
                            else if (from.Kind == K.Money || from.Kind == K.SmallMoney) s = d.ToString("F2", Inv);
                            else if (from.IsInteger || from.Kind == K.Bit) s = ((long)d).ToString(Inv);
                            else s = d.ToString(style == 1 || style == 2 ? "E16" : "G6", Inv);
                        }
                        else if (v is byte[] bb) s = from != null && from.IsString ? Encoding.Unicode.GetString(bb) : Encoding.GetEncoding(28591).GetString(bb);
                        else s = v.ToString();
                        int len = to.Len == 0 ? 30 : to.Len;
                        if (len > 0 && s.Length > len) s = s.Substring(0, len);
                        if ((to.Kind == K.Char || to.Kind == K.NChar) && len > 0 && s.Length < len) s = s.PadRight(len);
                        return s;
                    }
            }
            throw new TsqlError(529, "Explicit conversion from data type " + (from?.ToString() ?? "?") + " to " + to + " is not allowed.");
        }

        public static string FormatDate(DateTime d, K kind, int style)
        {
            switch (style)
            {
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 4: return d.ToString("dd.MM.yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 5: return d.ToString("dd-MM-yy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 8: case 108: return d.ToString("HH:mm:ss", Inv);
                case 12: return d.ToString("yyMMdd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 126: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                case 114: return d.ToString("HH:mm:ss:fff", Inv);
            }
            if (kind == K.Date) return d.ToString("yyyy-MM-dd", Inv);
            return d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + d.ToString("h:mmtt", Inv).PadLeft(7);
        }

        // storage value of an expression whose type is unknown: the kind of the stored value
        public static SqlT TypeOfValue(object v) => v switch
        {
            long l => l >= int.MinValue && l <= int.MaxValue ? SqlT.Int : SqlT.BigInt,
            double _ => SqlT.Float,
            string s => new SqlT(K.NVarChar, s.Length > 4000 ? -1 : 4000),
            byte[] _ => SqlT.VarBinaryMax,
            _ => null
        };
    }
}
