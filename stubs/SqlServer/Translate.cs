// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// Translates T-SQL expressions and queries (ScriptDom AST) into SQLite SQL, inferring the
// T-SQL type of each expression; T-SQL variables become bound SQLite parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub
{
    sealed class Src
    {
        public string Alias, Table; public List<string> Names = new List<string>();
        public Dictionary<string, SqlT> Types = new Dictionary<string, SqlT>(StringComparer.OrdinalIgnoreCase);
        public bool Known;
    }

    sealed class Scope { public Scope Parent; public List<Src> Srcs = new List<Src>(); }

    sealed class OutCol { public string Alias; public string Name; public SqlT Type; public VariableReference Var; }

    sealed class Tr
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly Session S; readonly Frame F;
        public readonly Dictionary<string, object> Pars = new Dictionary<string, object>();
        public Scope Scope = new Scope();
        readonly Dictionary<string, List<OutCol>> ctes = new Dictionary<string, List<OutCol>>(StringComparer.OrdinalIgnoreCase);
        int pn, nn;

        public Tr(Session s, Frame f) { S = s; F = f; }

        public static string Q(string id) => "[" + id + "]";
        public static string Str(string s) => "'" + s.Replace("'", "''") + "'";
        string Param(object v) { string n = "@p" + (pn++); Pars[n] = v; return n; }

        public static string Text(TSqlFragment f)
        {
            if (f?.ScriptTokenStream == null) return f?.GetType().Name;
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex && i < f.ScriptTokenStream.Count; i++) sb.Append(f.ScriptTokenStream[i].Text);
            var s = sb.ToString(); return s.Length > 200 ? s.Substring(0, 200) + "..." : s;
        }

        /// <summary>
        /// Any construct this translator cannot map is refused with error 50000 and the start of
        /// its text, whereas SQL Server would run it.
        /// </summary>
        public static TsqlError Unsupported(TSqlFragment f) =>
            new TsqlError(50000, "The SQL Server stand-in cannot run this " + f.GetType().Name + " (line " + f.StartLine + "): " + Text(f));

        public static string Lit(object v)
        {
            switch (v)
            {
                case null: return "NULL";
                case long l: return l.ToString(Inv);
                case double d: { var s = d.ToString("R", Inv); return s.Contains('.') || s.Contains('E') || s.Contains('N') || s.Contains('I') ? s : s + ".0"; }
                case byte[] b: return "X'" + Convert.ToHexString(b) + "'";
                default: return Str(v.ToString());
            }
        }

        public static object LiteralValue(Literal l, out SqlT t)
        {
            switch (l)
            {
                case IntegerLiteral il:
                    {
                        if (!long.TryParse(il.Value, NumberStyles.Integer, Inv, out var v)) { t = new SqlT(K.Decimal, 0, il.Value.Length, 0); return double.Parse(il.Value, Inv); }
                        t = v >= int.MinValue && v <= int.MaxValue ? SqlT.Int : SqlT.BigInt; return v;
                    }
                case NumericLiteral nl:
                    {
                        var s = nl.Value; int dot = s.IndexOf('.'); int scale = dot < 0 ? 0 : s.Length - dot - 1;
                        t = new SqlT(K.Decimal, 0, Math.Max(Math.Max(1, s.Replace(".", "").TrimStart('0').Length), scale), scale);
                        return double.Parse(s, NumberStyles.Float, Inv);
                    }
                case RealLiteral rl: t = SqlT.Float; return double.Parse(rl.Value, NumberStyles.Float, Inv);
                case MoneyLiteral ml: t = new SqlT(K.Money); return double.Parse(ml.Value.TrimStart('$', '€', '£'), NumberStyles.Float, Inv);
                case StringLiteral sl: t = new SqlT(sl.IsNational ? K.NVarChar : K.VarChar, Math.Max(1, sl.Value.Length)); return sl.Value;
                case NullLiteral _: t = SqlT.Null; return null;
                case BinaryLiteral bl: { var h = bl.Value.Substring(2); if (h.Length % 2 == 1) h = "0" + h; t = new SqlT(K.VarBinary, Math.Max(1, h.Length / 2)); return Convert.FromHexString(h); }
            }
            throw Unsupported(l);
        }

        public static SqlT TypeOf(DataTypeReference dt, bool castContext = false)
        {
            switch (dt)
            {
                case SqlDataTypeReference s:
                    {
                        string name = s.SqlDataTypeOption.ToString().ToLowerInvariant();
                        var args = s.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value).ToList();
                        var t = SqlT.Parse(name + (args.Count > 0 ? "(" + string.Join(",", args) + ")" : ""));
                        if (t == null) throw Unsupported(dt);
                        if (castContext && args.Count == 0 && (t.IsString && t.Len > 0 || t.Kind == K.Binary || t.Kind == K.VarBinary)) t.Len = 30;
                        return t;
                    }
                case XmlDataTypeReference _: return SqlT.NVarCharMax;
                case UserDataTypeReference u:
                    {
                        var args = u.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value).ToList();
                        return SqlT.Parse(u.Name.BaseIdentifier.Value + (args.Count > 0 ? "(" + string.Join(",", args) + ")" : "")) ?? throw new TsqlError(2715, "Column, parameter, or variable: Cannot find data type " + u.Name.BaseIdentifier.Value + ".");
                    }
            }
            throw Unsupported(dt);
        }

        static bool IsStr(SqlT t) => t != null && t.IsString;
        static bool IsNull(SqlT t) => t == null || t.Kind == K.Null;

        // a string operand becomes the target type (date, bit, number) as SQL Server converts it implicitly
        // assign: the value is stored into a column of type 'to' (numbers are rounded/truncated to it as SQL Server does)
        public string Coerce(string sql, SqlT from, SqlT to, ScalarExpression ex, bool assign = false)
        {
            while (ex is ParenthesisExpression pe) ex = pe.Expression;
            if (assign && to != null && from != null && from.IsNumeric && to.IsNumeric && !(ex is Literal) &&
                (to.Kind == K.Decimal && (from.Kind != K.Decimal || from.Scale > to.Scale) || to.Kind == K.Money && !from.IsInteger || to.Kind == K.Real && from.Kind != K.Real || to.IsInteger && !from.IsInteger))
                return "tsql_cast(" + sql + ", '" + from + "', '" + to + "', -1)";
            if (to == null || to.Kind == K.Null || from != null && from.Kind == to.Kind) return sql;
            if (!(from == null || from.IsString)) return sql;
            if (to.IsDate || to.Kind == K.Bit || to.IsNumeric || to.Kind == K.Guid)
            {
                if (ex is StringLiteral sl) return Lit(Conv.To(sl.Value, from, to));
                if (from != null && (to.IsDate || to.Kind == K.Bit || assign)) return "tsql_cast(" + sql + ", '" + from + "', '" + to + "', -1)";
            }
            return sql;
        }

        // ---------- expressions ----------
        public string E(ScalarExpression e, out SqlT t)
        {
            switch (e)
            {
                case Literal l when !(l is DefaultLiteral) && !(l is MaxLiteral):
                    {
                        var v = LiteralValue(l, out t);
                        return l is NumericLiteral || l is IntegerLiteral || l is RealLiteral ? (v is double d && l is NumericLiteral ? Lit(d) : l.Value) : Lit(v);
                    }
                case ColumnReferenceExpression cr: return Col(cr, out t);
                case VariableReference vr:
                    {
                        var v = F.Get(vr.Name);
                        t = v.Type; return Param(v.Value);
                    }
                case GlobalVariableExpression gv: return Global(gv.Name, out t);
                case ParenthesisExpression pe: return "(" + E(pe.Expression, out t) + ")";
                case UnaryExpression ue:
                    {
                        var a = E(ue.Expression, out t);
                        return ue.UnaryExpressionType == UnaryExpressionType.Negative ? "(-" + a + ")" : ue.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "(~" + a + ")" : a;
                    }
                case BinaryExpression be: return Bin(be, out t);
                case CastCall cc: return Cast(cc.Parameter, cc.DataType, null, out t);
                case ConvertCall cv: return Cast(cv.Parameter, cv.DataType, cv.Style, out t);
                case TryCastCall tc: return Cast(tc.Parameter, tc.DataType, null, out t);
                case TryConvertCall tv: return Cast(tv.Parameter, tv.DataType, tv.Style, out t);
                case FunctionCall fc: return Func(fc.FunctionName.Value, fc.Parameters, fc, out t);
                case LeftFunctionCall lf: return Func("LEFT", lf.Parameters, lf, out t);
                case RightFunctionCall rf: return Func("RIGHT", rf.Parameters, rf, out t);
                case CoalesceExpression ce:
                    {
                        var parts = new List<string>(); t = null; var ts = new List<SqlT>();
                        foreach (var x in ce.Expressions) { parts.Add(E(x, out var tx)); ts.Add(tx); t = SqlT.Higher(t, tx); }
                        for (int i = 0; i < parts.Count; i++) parts[i] = Coerce(parts[i], ts[i], t, ce.Expressions[i]);
                        return "coalesce(" + string.Join(", ", parts) + (parts.Count == 1 ? ", NULL" : "") + ")";
                    }
                case NullIfExpression ni: { var a = E(ni.FirstExpression, out t); var b = E(ni.SecondExpression, out var tb); return "nullif(" + a + ", " + Coerce(b, tb, t, ni.SecondExpression) + ")"; }
                case IIfCall ic:
                    {
                        var p = B(ic.Predicate); var a = E(ic.ThenExpression, out var ta); var b = E(ic.ElseExpression, out var tb);
                        t = SqlT.Higher(ta, tb); return "(CASE WHEN " + p + " THEN " + a + " ELSE " + b + " END)";
                    }
                case SearchedCaseExpression sc:
                    {
                        var sb = new StringBuilder("(CASE"); t = null;
                        foreach (var w in sc.WhenClauses) { sb.Append(" WHEN ").Append(B(w.WhenExpression)).Append(" THEN ").Append(E(w.ThenExpression, out var tt)); t = SqlT.Higher(t, tt); }
                        if (sc.ElseExpression != null) { sb.Append(" ELSE ").Append(E(sc.ElseExpression, out var te)); t = SqlT.Higher(t, te); }
                        return sb.Append(" END)").ToString();
                    }
                case SimpleCaseExpression sc:
                    {
                        var sb = new StringBuilder("(CASE ").Append(E(sc.InputExpression, out var ti)); t = null;
                        foreach (var w in sc.WhenClauses)
                        {
                            var wv = E(w.WhenExpression, out var tw);
                            sb.Append(" WHEN ").Append(Coerce(wv, tw, ti, w.WhenExpression)).Append(" THEN ").Append(E(w.ThenExpression, out var tt)); t = SqlT.Higher(t, tt);
                        }
                        if (sc.ElseExpression != null) { sb.Append(" ELSE ").Append(E(sc.ElseExpression, out var te)); t = SqlT.Higher(t, te); }
                        return sb.Append(" END)").ToString();
                    }
                case ScalarSubquery sq:
                    {
                        var q = Query(sq.QueryExpression, out var cols);
                        t = cols.Count > 0 ? cols[0].Type : null; return "(" + q + ")";
                    }
                case ParameterlessCall pc:
                    if (pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp) { t = SqlT.DateTime; return "tsql_now()"; }
                    t = new SqlT(K.NVarChar, 128); return Str(pc.ParameterlessCallType == ParameterlessCallType.User || pc.ParameterlessCallType == ParameterlessCallType.CurrentUser ? "dbo" : "sa");
            }
            throw Unsupported(e);
        }

        string Global(string name, out SqlT t)
        {
            t = SqlT.Int;
            switch (name.ToUpperInvariant())
            {
                case "@@IDENTITY": t = SqlT.Ident; return Param(S.Identity.HasValue ? (object)(double)S.Identity.Value : null);
                case "@@ROWCOUNT": return Param(S.RowCount);
                case "@@ERROR": return Param((long)(S.LastError?.Number ?? 0));
                // @@TRANCOUNT and @@NESTLEVEL are always 0 here, and @@FETCH_STATUS is always -1,
                // whereas SQL Server reports the open transaction count, the procedure nesting
                // depth and the outcome of the last FETCH.
                case "@@TRANCOUNT": case "@@NESTLEVEL": return "0";
                case "@@FETCH_STATUS": return "-1";
                // @@SPID and @@DATEFIRST are fixed numbers here, whereas SQL Server gives the
                // session's own id and a first weekday that follows SET DATEFIRST and the session
                // language.
                case "@@SPID": return "51";
                case "@@DATEFIRST": return "1";
                case "@@LANGUAGE": t = new SqlT(K.NVarChar, 128); return "'Deutsch'";
                case "@@SERVERNAME": case "@@SERVICENAME": t = new SqlT(K.NVarChar, 128); return "'TELDATEC-STANDIN'";
                case "@@VERSION": t = new SqlT(K.NVarChar, 300); return "'Microsoft SQL Server stand-in for TeldaTec (SQLite)'";
            }
            throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
        }

        string Col(ColumnReferenceExpression cr, out SqlT t)
        {
            t = null;
            if (cr.ColumnType == ColumnType.Wildcard) return "*";
            if (cr.MultiPartIdentifier == null) throw Unsupported(cr);
            var ids = cr.MultiPartIdentifier.Identifiers;
            string col = ids[ids.Count - 1].Value, q = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
            t = LookupCol(q, col);
            return (q != null ? Q(q) + "." : "") + Q(col);
        }

        SqlT LookupCol(string q, string col)
        {
            for (var sc = Scope; sc != null; sc = sc.Parent)
                foreach (var s in sc.Srcs)
                    if (q == null || q.Equals(s.Alias ?? s.Table, StringComparison.OrdinalIgnoreCase) || s.Alias == null && q.Equals(s.Table, StringComparison.OrdinalIgnoreCase))
                        if (s.Types.TryGetValue(col, out var t)) return t;
            return null;
        }

        string Bin(BinaryExpression be, out SqlT t)
        {
            string a = E(be.FirstExpression, out var ta), b = E(be.SecondExpression, out var tb);
            t = SqlT.Higher(ta, tb);
            switch (be.BinaryExpressionType)
            {
                case BinaryExpressionType.Add:
                    if (IsStr(ta) && (IsStr(tb) || IsNull(tb)) || IsNull(ta) && IsStr(tb)) return "(" + a + " || " + b + ")";
                    if (ta != null && ta.IsDate && tb != null && !tb.IsDate) { t = ta; return "tsql_dateadd('day', " + b + ", " + a + ")"; }
                    if (tb != null && tb.IsDate && ta != null && !ta.IsDate) { t = tb; return "tsql_dateadd('day', " + a + ", " + b + ")"; }
                    if (ta != null && tb != null && ta.Kind != K.Null && tb.Kind != K.Null && !ta.IsString && !tb.IsString) return "(" + a + " + " + b + ")";
                    if (IsStr(ta) || IsStr(tb)) t = (IsStr(ta) ? tb : ta) ?? t;
                    return "tsql_add(" + a + ", " + b + ")";
                case BinaryExpressionType.Subtract:
                    if (ta != null && ta.IsDate && tb != null && !tb.IsDate) { t = ta; return "tsql_dateadd('day', -(" + b + "), " + a + ")"; }
                    return "(" + a + " - " + b + ")";
                case BinaryExpressionType.Multiply: return "(" + a + " * " + b + ")";
                case BinaryExpressionType.Divide:
                    if (t != null && t.Kind == K.Decimal) t = new SqlT(K.Decimal, 0, 38, Math.Max(6, t.Scale));
                    return "tsql_div(" + a + ", " + b + ")";
                case BinaryExpressionType.Modulo: return "(" + a + " % " + b + ")";
                case BinaryExpressionType.BitwiseAnd: return "(" + a + " & " + b + ")";
                case BinaryExpressionType.BitwiseOr: return "(" + a + " | " + b + ")";
                case BinaryExpressionType.BitwiseXor: return "((" + a + " | " + b + ") - (" + a + " & " + b + "))";
            }
            throw Unsupported(be);
        }

        string Cast(ScalarExpression p, DataTypeReference dt, ScalarExpression style, out SqlT t)
        {
            t = TypeOf(dt, true);
            var a = E(p, out var ta);
            int st = -1;
            if (style != null) { var sv = LiteralValue((Literal)style, out _); st = (int)(long)sv; }
            var inner = p; while (inner is ParenthesisExpression pe) inner = pe.Expression;
            if (inner is Literal lit && !(lit is DefaultLiteral)) return Lit(Conv.To(LiteralValue(lit, out var lt), lt, t, st));
            return "tsql_cast(" + a + ", '" + (ta?.ToString() ?? "") + "', '" + t + "', " + st + ")";
        }

        static string DatePartName(ScalarExpression e) => e is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value : e is Literal s ? s.Value : throw Unsupported(e);

        string Func(string fname, IList<ScalarExpression> ps, TSqlFragment fc, out SqlT t)
        {
            string name = fname.ToUpperInvariant();
            var fcall = fc as FunctionCall;
            // Any call with a qualifier, such as a schema-qualified user-defined function, is
            // refused here with error 4121, and any name not listed below is refused with error
            // 195, whereas SQL Server runs user-defined scalar functions.
            if (fcall?.CallTarget != null) throw new TsqlError(4121, "Cannot find either column \"" + Text(fcall.CallTarget) + "\" or the user-defined function or aggregate \"" + Text(fcall.CallTarget) + "." + fname + "\", or the name is ambiguous.");
            var ts = new SqlT[ps.Count];
            string A(int i) => E(ps[i], out ts[i]);
            string All() => string.Join(", ", ps.Select((p, i) => A(i)));
            string distinct = fcall?.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            string over = "";
            if (fcall?.OverClause != null)
            {
                var oc = fcall.OverClause; var parts = new List<string>();
                if (oc.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", oc.Partitions.Select(x => E(x, out _))));
                if (oc.OrderByClause != null) parts.Add(Order(oc.OrderByClause).Trim());
                over = " OVER (" + string.Join(" ", parts) + ")";
            }
            void Need(int n) { if (ps.Count < n) throw new TsqlError(174, "The " + fname.ToLowerInvariant() + " function requires " + n + " argument(s)."); }
            switch (name)
            {
                case "COUNT": case "COUNT_BIG":
                    t = name == "COUNT" ? SqlT.Int : SqlT.BigInt;
                    return "count(" + (ps[0] is ColumnReferenceExpression c0 && c0.ColumnType == ColumnType.Wildcard ? "*" : distinct + A(0)) + ")" + over;
                case "SUM": case "AVG":
                    {
                        var a = A(0); var ta = ts[0];
                        t = ta == null ? null : ta.Kind == K.BigInt ? SqlT.BigInt : ta.IsInteger || ta.Kind == K.Bit ? SqlT.Int : ta.Kind == K.Decimal ? new SqlT(K.Decimal, 0, 38, name == "AVG" ? Math.Max(6, ta.Scale) : ta.Scale)
                            : ta.Kind == K.Money || ta.Kind == K.SmallMoney ? new SqlT(K.Money) : SqlT.Float;
                        if (name == "AVG" && t != null && (t.IsInteger)) return "CAST(avg(" + distinct + a + ")" + over + " AS INTEGER)";
                        return name.ToLowerInvariant() + "(" + distinct + a + ")" + over;
                    }
                case "MIN": case "MAX": { var a = A(0); t = ts[0]; return name.ToLowerInvariant() + "(" + a + ")" + over; }
                case "ROW_NUMBER": case "RANK": case "DENSE_RANK": t = SqlT.BigInt; return name.ToLowerInvariant() + "()" + over;
                case "NTILE": t = SqlT.BigInt; return "ntile(" + All() + ")" + over;
                case "ISNULL": { Need(2); var a = A(0); var b = A(1); t = IsNull(ts[0]) ? ts[1] : ts[0]; return "ifnull(" + a + ", " + Coerce(b, ts[1], ts[0], ps[1]) + ")"; }
                case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": t = name == "SYSDATETIME" ? new SqlT(K.DateTime2) : SqlT.DateTime; return "tsql_now()";
                // SYSUTCDATETIME is typed datetime here, whereas SQL Server returns datetime2 for
                // it.
                case "GETUTCDATE": case "SYSUTCDATETIME": t = SqlT.DateTime; return "tsql_utcnow()";
                case "YEAR": case "MONTH": case "DAY": Need(1); t = SqlT.Int; return "tsql_datepart('" + name.ToLowerInvariant() + "', " + A(0) + ")";
                case "DATEPART": Need(2); t = SqlT.Int; return "tsql_datepart('" + DatePartName(ps[0]) + "', " + A(1) + ")";
                case "DATENAME": Need(2); t = new SqlT(K.NVarChar, 30); return "tsql_datename('" + DatePartName(ps[0]) + "', " + A(1) + ")";
                case "DATEADD": { Need(3); var n = A(1); var d = A(2); t = ts[2] != null && ts[2].IsDate ? ts[2] : SqlT.DateTime; return "tsql_dateadd('" + DatePartName(ps[0]) + "', " + n + ", " + d + ")"; }
                case "DATEDIFF": Need(3); t = SqlT.Int; return "tsql_datediff('" + DatePartName(ps[0]) + "', " + A(1) + ", " + A(2) + ")";
                case "EOMONTH": Need(1); t = new SqlT(K.Date); return "tsql_eomonth(" + A(0) + ")";
                case "LEN": Need(1); t = SqlT.Int; return "tsql_len(" + A(0) + ")";
                case "DATALENGTH": { Need(1); var a = A(0); t = SqlT.Int; return "(length(CAST(" + a + " AS BLOB))" + (ts[0] != null && ts[0].IsUnicode ? " * 2" : "") + ")"; }
                case "SUBSTRING": { Need(3); var s = All(); t = ts[0] != null && ts[0].IsString ? ts[0] : new SqlT(K.NVarChar, 4000); return "tsql_substring(" + s + ")"; }
                case "LEFT": case "RIGHT": { Need(2); var s = All(); t = ts[0] != null && ts[0].IsString ? ts[0] : new SqlT(K.VarChar, 8000); return "tsql_" + name.ToLowerInvariant() + "(" + s + ")"; }
                case "UPPER": case "LOWER": { Need(1); var s = A(0); t = ts[0]; return "tsql_" + name.ToLowerInvariant() + "(" + s + ")"; }
                case "LTRIM": case "RTRIM": case "TRIM": { Need(1); var s = A(0); t = ts[0]; return name.ToLowerInvariant() + "(" + s + ")"; }
                case "REPLACE": { Need(3); var s = All(); t = ts[0] != null && ts[0].IsString ? new SqlT(ts[0].IsUnicode ? K.NVarChar : K.VarChar, -1) : SqlT.NVarCharMax; return "replace(" + s + ")"; }
                case "CHARINDEX": Need(2); t = SqlT.Int; return "tsql_charindex(" + All() + ")";
                case "REPLICATE": { Need(2); var s = All(); t = ts[0] ?? new SqlT(K.VarChar, 8000); return "tsql_replicate(" + s + ")"; }
                case "SPACE": Need(1); t = new SqlT(K.VarChar, 8000); return "tsql_replicate(' ', " + A(0) + ")";
                case "STR": t = new SqlT(K.VarChar, 10); return "tsql_str(" + All() + ")";
                case "CHAR": case "NCHAR": Need(1); t = new SqlT(name == "CHAR" ? K.Char : K.NChar, 1); return "char(" + A(0) + ")";
                case "ASCII": case "UNICODE": Need(1); t = SqlT.Int; return "unicode(" + A(0) + ")";
                case "ROUND": { Need(2); var s = All(); t = ts[0]; return "tsql_round(" + s + ")"; }
                case "ABS": case "FLOOR": case "CEILING": case "SIGN": case "SQRT": case "POWER": case "EXP": case "LOG": case "LOG10":
                    {
                        var s = All(); t = name == "SQRT" || name == "EXP" || name == "LOG" || name == "LOG10" ? SqlT.Float : ts[0];
                        return (name == "CEILING" ? "ceil" : name == "LOG" ? "ln" : name.ToLowerInvariant()) + "(" + s + ")";
                    }
                case "NEWID": t = SqlT.Guid; return "tsql_newid()";
                case "SCOPE_IDENTITY": t = SqlT.Ident; return Param(F.ScopeIdentity.HasValue ? (object)(double)F.ScopeIdentity.Value : null);
                case "IDENT_CURRENT":
                    {
                        Need(1); t = SqlT.Ident;
                        var nm = ps[0] is StringLiteral sl ? sl.Value.Split('.').Last().Trim('[', ']') : throw Unsupported(fc);
                        return "(SELECT CAST(seq AS REAL) FROM sqlite_sequence WHERE name = " + Str(nm) + " COLLATE NOCASE)";
                    }
                case "OBJECT_ID":
                    {
                        Need(1); t = SqlT.Int;
                        var nm = ps[0] is StringLiteral sl ? sl.Value.Split('.').Last().Trim('[', ']') : throw Unsupported(fc);
                        // This yields 1 for any existing table, view, temporary table or procedure
                        // and NULL otherwise, unlike SQL Server, which returns that object's own
                        // id. Schema and database parts of the name, and any second argument, are
                        // ignored.
                        return "(SELECT 1 FROM (SELECT name FROM sqlite_master WHERE type IN ('table','view') UNION ALL SELECT name FROM sqlite_temp_master UNION ALL SELECT name FROM __procs) WHERE name = " + Str(nm) + " COLLATE NOCASE LIMIT 1)";
                    }
                case "DB_NAME": t = new SqlT(K.NVarChar, 128); return Str(S.CurDb);
                // Login, user, host and application names are fixed strings here and any argument
                // is ignored, whereas SQL Server returns the names that belong to the current
                // connection.
                case "SUSER_SNAME": case "SUSER_NAME": case "SYSTEM_USER": t = new SqlT(K.NVarChar, 128); return "'sa'";
                case "USER_NAME": case "CURRENT_USER": t = new SqlT(K.NVarChar, 128); return "'dbo'";
                case "HOST_NAME": case "APP_NAME": t = new SqlT(K.NVarChar, 128); return "'localhost'";
                case "ISNUMERIC": Need(1); t = SqlT.Int; return "tsql_isnumeric(" + A(0) + ")";
                case "ISDATE": Need(1); t = SqlT.Int; return "(tsql_cast(" + A(0) + ", '', 'nvarchar(4000)', -1) IS NOT NULL)";
                case "CONCAT": t = new SqlT(K.NVarChar, 4000); return "tsql_concat(" + All() + ")";
                case "FORMAT": t = new SqlT(K.NVarChar, 4000); return "tsql_format(" + All() + ")";
                case "ERROR_MESSAGE": t = new SqlT(K.NVarChar, 4000); return Param(S.LastError?.Message);
                case "ERROR_NUMBER": t = SqlT.Int; return Param(S.LastError == null ? null : (object)(long)S.LastError.Number);
                // Once any error is recorded, severity and state are always 16 and 1 here, whereas
                // SQL Server returns the caught error's own severity and state.
                case "ERROR_SEVERITY": t = SqlT.Int; return S.LastError == null ? "NULL" : "16";
                case "ERROR_STATE": t = SqlT.Int; return S.LastError == null ? "NULL" : "1";
            }
            throw new TsqlError(195, "'" + fname + "' is not a recognized built-in function name.");
        }

        // ---------- predicates ----------
        static readonly Dictionary<BooleanComparisonType, string> Ops = new Dictionary<BooleanComparisonType, string>
        {
            [BooleanComparisonType.Equals] = " = ", [BooleanComparisonType.GreaterThan] = " > ", [BooleanComparisonType.LessThan] = " < ",
            [BooleanComparisonType.GreaterThanOrEqualTo] = " >= ", [BooleanComparisonType.LessThanOrEqualTo] = " <= ", [BooleanComparisonType.NotEqualToBrackets] = " <> ",
            [BooleanComparisonType.NotEqualToExclamation] = " <> ", [BooleanComparisonType.NotLessThan] = " >= ", [BooleanComparisonType.NotGreaterThan] = " <= ",
        };

        public string B(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string x = E(c.FirstExpression, out var tx), y = E(c.SecondExpression, out var ty);
                        x = Coerce(x, tx, ty, c.FirstExpression); y = Coerce(y, ty, tx, c.SecondExpression);
                        if (!Ops.TryGetValue(c.ComparisonType, out var op)) throw Unsupported(b);
                        return "(" + x + op + y + (IsStr(tx) && IsStr(ty) ? " COLLATE TSQL" : "") + ")";
                    }
                case BooleanBinaryExpression bb: return "(" + B(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + B(bb.SecondExpression) + ")";
                case BooleanNotExpression n: return "(NOT " + B(n.Expression) + ")";
                case BooleanParenthesisExpression p: return "(" + B(p.Expression) + ")";
                case BooleanIsNullExpression n: return "(" + E(n.Expression, out _) + (n.IsNot ? " IS NOT NULL)" : " IS NULL)");
                case InPredicate ip:
                    {
                        var x = E(ip.Expression, out var tx);
                        string list = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, out _)
                            : string.Join(", ", ip.Values.Select(v => Coerce(E(v, out var tv), tv, tx, v)));
                        return "(" + x + (ip.NotDefined ? " NOT IN (" : " IN (") + list + ")" + ")";
                    }
                case LikePredicate lp:
                    {
                        var x = E(lp.FirstExpression, out _); var y = E(lp.SecondExpression, out _);
                        var esc = lp.EscapeExpression != null ? ", " + E(lp.EscapeExpression, out _) : "";
                        return "(" + (lp.NotDefined ? "NOT " : "") + "tsql_like(" + x + ", " + y + esc + "))";
                    }
                case ExistsPredicate ep: return "EXISTS (" + Query(ep.Subquery.QueryExpression, out _) + ")";
                case BooleanTernaryExpression bt:
                    {
                        var x = E(bt.FirstExpression, out var tx);
                        var y = Coerce(E(bt.SecondExpression, out var ty), ty, tx, bt.SecondExpression);
                        var z = Coerce(E(bt.ThirdExpression, out var tz), tz, tx, bt.ThirdExpression);
                        return "(" + x + (bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + y + " AND " + z + ")";
                    }
            }
            throw Unsupported(b);
        }

        // ---------- queries ----------
        public void Ctes(WithCtesAndXmlNamespaces w, StringBuilder sb)
        {
            if (w == null || w.CommonTableExpressions.Count == 0) return;
            sb.Append("WITH ");
            bool first = true;
            foreach (var cte in w.CommonTableExpressions)
            {
                if (!first) sb.Append(", "); first = false;
                string name = cte.ExpressionName.Value;
                ctes[name] = null; // allow recursive reference
                var q = Query(cte.QueryExpression, out var cols);
                if (cte.Columns.Count > 0) for (int i = 0; i < cols.Count && i < cte.Columns.Count; i++) cols[i].Name = cols[i].Alias = cte.Columns[i].Value;
                ctes[name] = cols;
                sb.Append(Q(name));
                if (cte.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", cte.Columns.Select(c => Q(c.Value)))).Append(")");
                sb.Append(" AS (").Append(q).Append(")");
            }
            sb.Append(' ');
        }

        public string Query(QueryExpression q, out List<OutCol> cols, bool top = false)
        {
            string s;
            switch (q)
            {
                case QuerySpecification qs: return Spec(qs, out cols, top);
                case QueryParenthesisExpression qp:
                    s = Query(qp.QueryExpression, out cols, top);
                    if (qp.OrderByClause != null || qp.OffsetClause != null) s = "SELECT * FROM (" + s + ")" + Order(qp.OrderByClause) + Offset(qp.OffsetClause, null);
                    return s;
                case BinaryQueryExpression bq:
                    {
                        var a = Member(bq.FirstQueryExpression, out cols, top);
                        var b = Member(bq.SecondQueryExpression, out _, false);
                        string op = bq.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? (bq.All ? "UNION ALL" : "UNION")
                            : bq.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? "EXCEPT" : "INTERSECT";
                        return a + " " + op + " " + b + Order(bq.OrderByClause) + Offset(bq.OffsetClause, null);
                    }
            }
            throw Unsupported(q);
        }

        string Member(QueryExpression q, out List<OutCol> cols, bool top)
        {
            var s = Query(q, out cols, top);
            bool wrap = q.OrderByClause != null || q.OffsetClause != null || q is QuerySpecification qs && qs.TopRowFilter != null || q is QueryParenthesisExpression;
            return wrap ? "SELECT * FROM (" + s + ")" : s;
        }

        string Order(OrderByClause ob)
        {
            if (ob == null) return "";
            return " ORDER BY " + string.Join(", ", ob.OrderByElements.Select(o => E(o.Expression, out var t) + (IsStr(t) ? " COLLATE TSQL" : "") + (o.SortOrder == SortOrder.Descending ? " DESC" : "")));
        }

        string Offset(OffsetClause oc, TopRowFilter top)
        {
            if (oc != null) return " LIMIT " + (oc.FetchExpression != null ? E(oc.FetchExpression, out _) : "-1") + " OFFSET " + E(oc.OffsetExpression, out _);
            if (top != null)
            {
                // TOP with PERCENT is accepted only as a literal 100, which is dropped. Any other
                // percentage is refused, whereas SQL Server returns that share of the rows.
                if (top.Percent) { if (top.Expression is Literal l && l.Value == "100" || top.Expression is ParenthesisExpression pe && pe.Expression is Literal l2 && l2.Value == "100") return ""; throw Unsupported(top); }
                return " LIMIT " + E(top.Expression, out _);
            }
            return "";
        }

        public void PushScope() => Scope = new Scope { Parent = Scope };
        public void PopScope() => Scope = Scope.Parent;

        string Spec(QuerySpecification qs, out List<OutCol> cols, bool top)
        {
            PushScope();
            try
            {
                string from = qs.FromClause != null ? " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(TableRef)) : "";
                var sel = new List<string>(); cols = new List<OutCol>();
                foreach (var el in qs.SelectElements)
                {
                    switch (el)
                    {
                        case SelectStarExpression ss:
                            {
                                string qual = ss.Qualifier?.Identifiers.Last().Value;
                                sel.Add(qual == null ? "*" : Q(qual) + ".*");
                                foreach (var s in Scope.Srcs.Where(s => qual == null || qual.Equals(s.Alias ?? s.Table, StringComparison.OrdinalIgnoreCase)))
                                    foreach (var n in s.Names) cols.Add(new OutCol { Alias = n, Name = n, Type = s.Types.TryGetValue(n, out var nt) ? nt : null });
                                break;
                            }
                        case SelectScalarExpression se:
                            {
                                var x = E(se.Expression, out var t);
                                string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : null);
                                string alias = name ?? "__noname" + (nn++);
                                cols.Add(new OutCol { Alias = alias, Name = name ?? "", Type = t });
                                sel.Add(x + " AS " + Q(alias));
                                break;
                            }
                        case SelectSetVariable sv:
                            {
                                ScalarExpression ex = sv.Expression;
                                if (sv.AssignmentKind != AssignmentKind.Equals) ex = Compound(sv.Variable, sv.AssignmentKind, ex);
                                var x = E(ex, out var t);
                                string alias = "__v" + (nn++);
                                cols.Add(new OutCol { Alias = alias, Type = t, Var = sv.Variable });
                                sel.Add(x + " AS " + Q(alias));
                                break;
                            }
                        default: throw Unsupported(el);
                    }
                }
                string where = qs.WhereClause?.SearchCondition != null ? " WHERE " + B(qs.WhereClause.SearchCondition) : qs.WhereClause != null ? throw Unsupported(qs.WhereClause) : "";
                // Only plain expressions are accepted in GROUP BY. ROLLUP, CUBE and GROUPING SETS,
                // which SQL Server supports, are refused.
                string group = qs.GroupByClause != null ? " GROUP BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? E(eg.Expression, out _) : throw Unsupported(g))) : "";
                string having = qs.HavingClause != null ? " HAVING " + B(qs.HavingClause.SearchCondition) : "";
                string distinct = qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                return "SELECT " + distinct + string.Join(", ", sel) + from + where + group + having + Order(qs.OrderByClause) + Offset(qs.OffsetClause, qs.TopRowFilter);
            }
            finally { PopScope(); }
        }

        public static BinaryExpression Compound(VariableReference v, AssignmentKind k, ScalarExpression e)
        {
            var op = k switch
            {
                AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                AssignmentKind.ModEquals => BinaryExpressionType.Modulo, AssignmentKind.BitwiseAndEquals => BinaryExpressionType.BitwiseAnd,
                AssignmentKind.BitwiseOrEquals => BinaryExpressionType.BitwiseOr, _ => BinaryExpressionType.BitwiseXor
            };
            return new BinaryExpression { FirstExpression = new VariableReference { Name = v.Name }, SecondExpression = e, BinaryExpressionType = op };
        }

        // the SQLite name of a table; adds it to the current scope
        public string TableName(SchemaObjectName so, out TableMeta meta)
        {
            string db = so.DatabaseIdentifier?.Value, tbl = so.BaseIdentifier.Value;
            var syn = db == null && !tbl.StartsWith("#") ? S.Synonym(tbl) : null;
            if (syn != null) { db = syn[0]; tbl = syn[1]; }
            string schema = S.SchemaFor(db);
            meta = S.Meta(db ?? S.CurDb, tbl);
            return (schema != null ? Q(schema) + "." : "") + Q(tbl);
        }

        public Src AddSrc(string alias, string table, TableMeta meta)
        {
            var s = new Src { Alias = alias, Table = table, Known = meta != null };
            if (meta != null) { s.Names.AddRange(meta.Cols); foreach (var kv in meta.Types) s.Types[kv.Key] = kv.Value; }
            Scope.Srcs.Add(s);
            return s;
        }

        public string TableRef(TableReference tr)
        {
            switch (tr)
            {
                case NamedTableReference nt:
                    {
                        string alias = nt.Alias?.Value, tbl = nt.SchemaObject.BaseIdentifier.Value;
                        if (nt.SchemaObject.DatabaseIdentifier == null && ctes.TryGetValue(tbl, out var cc))
                        {
                            var s = new Src { Alias = alias, Table = tbl, Known = true };
                            if (cc != null) foreach (var c in cc) { s.Names.Add(c.Alias); s.Types[c.Alias] = c.Type; }
                            Scope.Srcs.Add(s);
                            return Q(tbl) + (alias != null ? " AS " + Q(alias) : "");
                        }
                        var name = TableName(nt.SchemaObject, out var meta);
                        AddSrc(alias, tbl, meta);
                        if (alias == null && nt.SchemaObject.DatabaseIdentifier == null && name != Q(tbl)) alias = tbl; // a synonym keeps its name
                        return name + (alias != null ? " AS " + Q(alias) : "");
                    }
                case QualifiedJoin qj:
                    {
                        var a = TableRef(qj.FirstTableReference); var b = TableRef(qj.SecondTableReference);
                        string j = qj.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => " JOIN ", QualifiedJoinType.LeftOuter => " LEFT JOIN ", QualifiedJoinType.RightOuter => " RIGHT JOIN ", _ => " FULL JOIN "
                        };
                        return a + j + b + " ON " + B(qj.SearchCondition);
                    }
                // Only CROSS JOIN is handled among unqualified joins. CROSS APPLY and OUTER APPLY
                // fall through to the refusal below, whereas SQL Server runs them.
                case UnqualifiedJoin uj when uj.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return TableRef(uj.FirstTableReference) + " CROSS JOIN " + TableRef(uj.SecondTableReference);
                case QueryDerivedTable qd:
                    {
                        PushScope();
                        string q; List<OutCol> cols;
                        try { q = Query(qd.QueryExpression, out cols); } finally { PopScope(); }
                        if (qd.Columns.Count > 0)
                        {
                            var ren = new List<string>();
                            for (int i = 0; i < cols.Count && i < qd.Columns.Count; i++) { ren.Add(Q(cols[i].Alias) + " AS " + Q(qd.Columns[i].Value)); cols[i].Alias = qd.Columns[i].Value; }
                            q = "SELECT " + string.Join(", ", ren) + " FROM (" + q + ")";
                        }
                        var s = new Src { Alias = qd.Alias?.Value, Table = qd.Alias?.Value, Known = true };
                        foreach (var c in cols) { s.Names.Add(c.Alias); s.Types[c.Alias] = c.Type; }
                        Scope.Srcs.Add(s);
                        return "(" + q + ") AS " + Q(qd.Alias?.Value ?? "__d" + (nn++));
                    }
                case JoinParenthesisTableReference jp: return "(" + TableRef(jp.Join) + ")";
            }
            throw Unsupported(tr);
        }
    }
}
