// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// Runs T-SQL batches, RPC calls and stored procedures: control flow is interpreted here,
// each query or DML statement is translated (Translate.cs) and run on SQLite.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub
{
    sealed class Var { public SqlT Type; public object Value; }

    sealed class Frame
    {
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public long? ScopeIdentity; public bool InProc; public string Proc;
        public Var Get(string name) => Vars.TryGetValue(name, out var v) ? v : throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
    }

    sealed class ReturnSignal : Exception { public int Value; public ReturnSignal(int v) { Value = v; } }
    sealed class BreakSignal : Exception { }
    sealed class CancelSignal : Exception { }
    sealed class ContinueSignal : Exception { }

    sealed class Arg { public string Name; public object Value; public SqlT Type; public bool IsDefault; }

    sealed partial class Session
    {
        public TsqlError LastError;
        public Func<bool> CheckCancel;
        static readonly ConcurrentDictionary<string, TSqlScript> ParseCache = new ConcurrentDictionary<string, TSqlScript>();

        public static TSqlScript Parse(string sql)
        {
            if (ParseCache.TryGetValue(sql, out var s)) return s;
            var p = new TSql160Parser(true);
            var frag = p.Parse(new StringReader(sql), out IList<ParseError> errs);
            if (errs.Count > 0) throw new TsqlError(102, errs[0].Message + " (line " + errs[0].Line + ")");
            s = (TSqlScript)frag;
            if (sql.Length > 200) ParseCache[sql] = s;
            return s;
        }

        public void RunBatch(string sql)
        {
            ErrorProc = null;
            var script = Parse(sql);
            // One frame serves every batch of the script, so a variable declared before a GO is
            // still visible after it; SQL Server scopes variables to a single batch and rejects
            // such a reference with error 137.
            var f = new Frame();
            try
            {
                foreach (var b in script.Batches)
                    foreach (var st in b.Statements) Run(st, f, sql);
            }
            catch (ReturnSignal) { }
            catch (BreakSignal) { }
            catch (ContinueSignal) { }
        }

        public int RunRpc(string name, List<TdsSession.RpcParam> pars)
        {
            ErrorProc = null;
            var args = pars.Select(p => new Arg { Name = p.Name, Value = p.Value, Type = p.Type }).ToList();
            if (Bare(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) { ExecuteSql(args, false); return 0; }
            string def = FindProc(Bare(name)) ?? throw new TsqlError(2812, "Could not find stored procedure '" + name + "'.");
            return CallProc(def, args, false);
        }

        static string Bare(string name)
        {
            var parts = new List<string>(); var cur = new System.Text.StringBuilder(); bool br = false;
            foreach (char c in name)
            {
                if (c == '[') br = true; else if (c == ']') br = false;
                else if (c == '.' && !br) { parts.Add(cur.ToString()); cur.Clear(); }
                else cur.Append(c);
            }
            parts.Add(cur.ToString());
            return parts.Last().Trim();
        }

        string FindProc(string name)
        {
            var rows = Query("SELECT def FROM __procs WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }, out _, out _);
            return rows.Count > 0 ? (string)rows[0][0] : null;
        }

        static ProcedureStatementBody ParseProc(string def)
        {
            var st = Parse(def).Batches.SelectMany(b => b.Statements).FirstOrDefault() as ProcedureStatementBody;
            return st ?? throw new TsqlError(50000, "stored procedure text is not a CREATE PROCEDURE");
        }

        void Bind(Frame f, IList<ProcedureParameter> ps, List<Arg> args, string proc)
        {
            int pos = 0; var done = new HashSet<ProcedureParameter>();
            foreach (var a in args)
            {
                ProcedureParameter p;
                if (string.IsNullOrEmpty(a.Name))
                {
                    if (pos >= ps.Count) throw new TsqlError(8144, "Procedure or function " + proc + " has too many arguments specified.");
                    p = ps[pos++];
                }
                else
                {
                    string n = a.Name.Trim(); if (!n.StartsWith("@")) n = "@" + n;
                    p = ps.FirstOrDefault(x => x.VariableName.Value.Equals(n, StringComparison.OrdinalIgnoreCase))
                        ?? throw new TsqlError(8145, n + " is not a parameter for procedure " + proc + ".");
                }
                if (a.IsDefault) continue;
                var t = Tr.TypeOf(p.DataType);
                f.Vars[p.VariableName.Value] = new Var { Type = t, Value = Conv.To(a.Value, a.Type, t) };
                done.Add(p);
            }
            foreach (var p in ps)
            {
                if (done.Contains(p)) continue;
                var t = Tr.TypeOf(p.DataType);
                if (p.Value == null) throw new TsqlError(201, "Procedure or function '" + proc + "' expects parameter '" + p.VariableName.Value + "', which was not supplied.");
                var v = Eval(p.Value, f, out var vt);
                f.Vars[p.VariableName.Value] = new Var { Type = t, Value = Conv.To(v, vt, t) };
            }
        }

        /// <summary>
        /// The nested argument is not read, and nothing limits the nesting depth, whereas SQL
        /// Server stops at 32 levels with error 217. Parameters are bound as input only, both here
        /// and in sp_executesql. Values assigned inside the body are never copied back to the
        /// caller, so an OUTPUT argument keeps its old value, unlike SQL Server.
        /// </summary>
        int CallProc(string def, List<Arg> args, bool nested)
        {
            var body = ParseProc(def);
            string name = body.ProcedureReference.Name.BaseIdentifier.Value;
            var f = new Frame { InProc = true, Proc = name };
            bool noCount = NoCount; // SET options made in a procedure end with it
            try
            {
                Bind(f, body.Parameters, args, name);
                try { if (body.StatementList != null) foreach (var st in body.StatementList.Statements) Run(st, f, def); }
                catch (ReturnSignal r) { return r.Value; }
                return 0;
            }
            catch (TsqlError) { if (ErrorProc == null) ErrorProc = name; throw; }
            finally { NoCount = noCount; }
        }

        void ExecuteSql(List<Arg> args, bool inProc)
        {
            if (args.Count == 0 || !(args[0].Value is string sql)) throw new TsqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            var f = new Frame { InProc = true };
            string decl = args.Count > 1 ? args[1].Value as string : null;
            var rest = args.Skip(2).ToList();
            var ps = new List<ProcedureParameter>();
            if (!string.IsNullOrWhiteSpace(decl)) ps.AddRange(ParseProc("CREATE PROCEDURE __x " + decl + " AS RETURN").Parameters);
            Bind(f, ps, rest, "sp_executesql");
            var script = Parse(sql);
            try { foreach (var b in script.Batches) foreach (var st in b.Statements) Run(st, f, sql); }
            catch (ReturnSignal) { }
        }

        public object Eval(ScalarExpression e, Frame f, out SqlT t)
        {
            var inner = e; while (inner is ParenthesisExpression pe) inner = pe.Expression;
            if (inner is Literal l && !(l is DefaultLiteral)) return Tr.LiteralValue(l, out t);
            if (inner is VariableReference vr) { var v = f.Get(vr.Name); t = v.Type; return v.Value; }
            var tr = new Tr(this, f);
            var sql = tr.E(e, out t);
            var rows = Query("SELECT " + sql, tr.Pars, out _, out _);
            return rows[0][0];
        }

        bool Cond(BooleanExpression b, Frame f)
        {
            var tr = new Tr(this, f);
            var rows = Query("SELECT CASE WHEN " + tr.B(b) + " THEN 1 ELSE 0 END", tr.Pars, out _, out _);
            return (long)rows[0][0] == 1;
        }

        // cmd: 0xC3 INSERT, 0xC4 DELETE, 0xC5 UPDATE (SqlClient counts rows affected only for these)
        void Done(Frame f, long count, ushort cmd) { RowCount = count; Sink?.Done(f.InProc, NoCount ? (long?)null : count, cmd); }

        void Run(TSqlStatement st, Frame f, string text)
        {
            if (CheckCancel != null && CheckCancel()) throw new CancelSignal();
            switch (st)
            {
                case SelectStatement s: Select(s, f); break;
                case InsertStatement s: Insert(s, f); break;
                case UpdateStatement s: Update(s, f); break;
                case DeleteStatement s: Delete(s, f); break;
                case DeclareVariableStatement d:
                    foreach (var dv in d.Declarations)
                    {
                        var t = Tr.TypeOf(dv.DataType);
                        object v = null;
                        if (dv.Value != null) v = Conv.To(Eval(dv.Value, f, out var vt), vt, t);
                        // Every run of a DECLARE resets the variable, to null or to its
                        // initializer, and declaring the same name twice just overwrites it. In
                        // SQL Server a duplicate declaration is error 134. A DECLARE without a
                        // value inside a WHILE loop also does not reset the variable on later
                        // passes.
                        f.Vars[dv.VariableName.Value] = new Var { Type = t, Value = v };
                    }
                    break;
                case SetVariableStatement sv:
                    {
                        if (sv.Expression == null) throw Tr.Unsupported(st);
                        var v = f.Get(sv.Variable.Name);
                        var ex = sv.AssignmentKind == AssignmentKind.Equals ? sv.Expression : Tr.Compound(sv.Variable, sv.AssignmentKind, sv.Expression);
                        v.Value = Conv.To(Eval(ex, f, out var t), t, v.Type);
                        RowCount = 1;
                        break;
                    }
                case IfStatement i:
                    if (Cond(i.Predicate, f)) Run(i.ThenStatement, f, text);
                    else if (i.ElseStatement != null) Run(i.ElseStatement, f, text);
                    break;
                case WhileStatement w:
                    while (Cond(w.Predicate, f))
                    {
                        if (CheckCancel != null && CheckCancel()) throw new CancelSignal();
                        try { Run(w.Statement, f, text); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                case BeginEndBlockStatement be: foreach (var s in be.StatementList.Statements) Run(s, f, text); break;
                case ReturnStatement r:
                    {
                        int v = 0;
                        if (r.Expression != null) { var x = Conv.To(Eval(r.Expression, f, out var t), t, SqlT.Int); v = x == null ? 0 : (int)(long)x; }
                        throw new ReturnSignal(v);
                    }
                case BreakStatement _: throw new BreakSignal();
                case ContinueStatement _: throw new ContinueSignal();
                case ExecuteStatement e: Execute(e, f); break;
                case PredicateSetStatement ps: if ((ps.Options & SetOptions.NoCount) != 0) NoCount = ps.IsOn; break;
                // These statements have no effect in this stub. ROLLBACK does not undo changes,
                // PRINT sends no message, SET IDENTITY_INSERT is not needed to write an identity
                // column, and every other SET option apart from NOCOUNT is dropped. SQL Server
                // acts on each of them.
                case SetIdentityInsertStatement _: case SetOnOffStatement _: case SetCommandStatement _: case SetTransactionIsolationLevelStatement _:
                case PrintStatement _: case BeginTransactionStatement _: case CommitTransactionStatement _: case RollbackTransactionStatement _: case SaveTransactionStatement _:
                case AlterTableTriggerModificationStatement _: case AlterTableConstraintModificationStatement _:
                    break;
                case CreateTriggerStatement ct: StoreTrigger(ct, text); break;
                case EnableDisableTriggerStatement ed:
                    foreach (var n in ed.All ? new List<SchemaObjectName> { null } : ed.TriggerNames)
                        Exec("UPDATE __triggers SET enabled = @e WHERE tbl = @t AND (@n IS NULL OR name = @n)", new Dictionary<string, object>
                            { ["@e"] = ed.TriggerEnforcement == TriggerEnforcement.Enable ? 1L : 0L, ["@t"] = ed.TriggerObject.Name.BaseIdentifier.Value, ["@n"] = n?.BaseIdentifier.Value });
                    break;
                case TryCatchStatement tc:
                    try { foreach (var s in tc.TryStatements.Statements) Run(s, f, text); }
                    catch (TsqlError e) { LastError = e; foreach (var s in tc.CatchStatements.Statements) Run(s, f, text); }
                    break;
                case RaiseErrorStatement re:
                    {
                        var msg = Eval(re.FirstParameter, f, out _);
                        var sev = Conv.To(Eval(re.SecondParameter, f, out var st2), st2, SqlT.Int);
                        var text2 = Convert.ToString(msg, System.Globalization.CultureInfo.InvariantCulture);
                        foreach (var op in re.OptionalParameters)
                        {
                            var v = Convert.ToString(Eval(op, f, out _), System.Globalization.CultureInfo.InvariantCulture);
                            int k = text2.IndexOf('%');
                            while (k >= 0 && k + 1 < text2.Length && text2[k + 1] == '%') k = text2.IndexOf('%', k + 2);
                            if (k < 0) break;
                            // Width, precision and flag characters between % and the type letter
                            // are skipped, and the value is inserted unpadded. For example, '%5d'
                            // with 7 gives "7", where SQL Server gives "    7".
                            int end = k + 1; while (end < text2.Length && !char.IsLetter(text2[end])) end++;
                            text2 = text2.Substring(0, k) + v + text2.Substring(Math.Min(text2.Length, end + 1));
                        }
                        // A severity of 10 or below produces nothing here, while SQL Server sends
                        // an informational message. When the first argument is a message number,
                        // the error text is that number itself rather than the text registered for
                        // it in SQL Server. The state argument is never evaluated.
                        if ((long)(sev ?? 16L) > 10) throw new TsqlError(msg is long n ? (int)n : 50000, text2);
                        break;
                    }
                case ThrowStatement th:
                    // LastError stays set after its CATCH block ends, so a bare THROW anywhere
                    // later in the session rethrows the last caught error. SQL Server accepts a
                    // THROW without arguments only inside a CATCH block.
                    if (th.ErrorNumber == null) throw LastError ?? new TsqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new TsqlError(Convert.ToInt32(Eval(th.ErrorNumber, f, out _)), Convert.ToString(Eval(th.Message, f, out _)));
                case UseStatement u: Use(u.DatabaseName.Value); break;
                case CreateTableStatement ct: CreateTable(ct); break;
                case ProcedureStatementBody pb: StoreProc(pb, text); break;
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects)
                    {
                        Exec("DELETE FROM __procs WHERE name = @n", new Dictionary<string, object> { ["@n"] = o.BaseIdentifier.Value });
                        if (Changes == 0 && !dp.IsIfExists) throw new TsqlError(3701, "Cannot drop the procedure '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                    }
                    break;
                case DropTableStatement dt:
                    foreach (var o in dt.Objects)
                    {
                        string n = o.BaseIdentifier.Value;
                        Exec("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + Tr.Q(n));
                        if (n.StartsWith("#")) TempMeta.Remove(n); else Exec("DELETE FROM __cols WHERE tbl = @n", new Dictionary<string, object> { ["@n"] = n });
                    }
                    InvalidateMeta();
                    break;
                case CreateViewStatement cv:
                    {
                        var tr = new Tr(this, f);
                        var q = tr.Query(cv.SelectStatement.QueryExpression, out _);
                        string cols = cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(c => Tr.Q(c.Value))) + ")" : "";
                        Exec("CREATE VIEW " + Tr.Q(cv.SchemaObjectName.BaseIdentifier.Value) + cols + " AS " + Inline(q, tr.Pars));
                        break;
                    }
                case CreateSynonymStatement cs:
                    Exec("CREATE TABLE IF NOT EXISTS __synonyms (name TEXT PRIMARY KEY COLLATE NOCASE, db TEXT, tbl TEXT)");
                    Exec("INSERT INTO __synonyms VALUES (@n, @d, @t)", new Dictionary<string, object> { ["@n"] = cs.Name.BaseIdentifier.Value,
                        ["@d"] = cs.ForName.DatabaseIdentifier?.Value ?? CurDb, ["@t"] = cs.ForName.BaseIdentifier.Value });
                    InvalidateMeta();
                    break;
                case DropViewStatement dv: foreach (var o in dv.Objects) Exec("DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + Tr.Q(o.BaseIdentifier.Value)); break;
                case CreateIndexStatement ci:
                    {
                        string tbl = ci.OnName.BaseIdentifier.Value;
                        // With IF NOT EXISTS, a repeated index name is silently skipped, where SQL
                        // Server raises an error. INCLUDE columns, a filter predicate and index
                        // options are ignored. The index name is also prefixed with the table
                        // name.
                        Exec("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + Tr.Q(tbl + "_" + ci.Name.Value) + " ON " + Tr.Q(tbl) + " (" +
                             string.Join(", ", ci.Columns.Select(c => Tr.Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")");
                        break;
                    }
                case AlterTableAddTableElementStatement at:
                    {
                        string tbl = at.SchemaObjectName.BaseIdentifier.Value;
                        // Constraints added by ALTER TABLE are never created, so they are not
                        // enforced, unlike SQL Server. This is true also when columns are added in
                        // the same statement. Added columns are recorded as non-identity.
                        if (at.Definition.ColumnDefinitions.Count == 0) break; // constraints only
                        var rows = Query("SELECT coalesce(max(ord), 0) FROM __cols WHERE tbl = @t", new Dictionary<string, object> { ["@t"] = tbl }, out _, out _);
                        long ord = (long)rows[0][0];
                        foreach (var cd in at.Definition.ColumnDefinitions)
                        {
                            var (def, t, ident) = ColumnDef(cd, null);
                            Exec("ALTER TABLE " + Tr.Q(tbl) + " ADD COLUMN " + def);
                            Exec("INSERT INTO __cols VALUES (@t, @c, @o, @ty, 0)", new Dictionary<string, object> { ["@t"] = tbl, ["@c"] = cd.ColumnIdentifier.Value, ["@o"] = ++ord, ["@ty"] = t.ToString() });
                        }
                        InvalidateMeta();
                        break;
                    }
                case TruncateTableStatement tt:
                    Exec("DELETE FROM " + Tr.Q(tt.TableName.BaseIdentifier.Value));
                    Exec("DELETE FROM sqlite_sequence WHERE name = @n", new Dictionary<string, object> { ["@n"] = tt.TableName.BaseIdentifier.Value });
                    break;
                default: throw Tr.Unsupported(st);
            }
        }

        // parameters inlined as literals (for DDL, where SQLite takes no bound parameters)
        static string Inline(string sql, Dictionary<string, object> pars)
        {
            foreach (var kv in pars.OrderByDescending(k => k.Key.Length)) sql = sql.Replace(kv.Key, Tr.Lit(kv.Value));
            return sql;
        }

        void Select(SelectStatement s, Frame f)
        {
            if (s.Into != null) { SelectInto(s, f); return; }
            var tr = new Tr(this, f);
            var sb = new System.Text.StringBuilder();
            tr.Ctes(s.WithCtesAndXmlNamespaces, sb);
            sb.Append(tr.Query(s.QueryExpression, out var cols, true));
            var rows = Query(sb.ToString(), tr.Pars, out var names, out var origin);
            if (cols.Any(c => c.Var != null))
            {
                if (rows.Count > 0)
                {
                    var last = rows[rows.Count - 1];
                    for (int i = 0; i < cols.Count && i < last.Length; i++)
                    {
                        var v = f.Get(cols[i].Var.Name);
                        v.Value = Conv.To(last[i], cols[i].Type ?? origin[i], v.Type);
                    }
                }
                RowCount = rows.Count;
                return;
            }
            var byAlias = new Dictionary<string, OutCol>(StringComparer.OrdinalIgnoreCase);
            foreach (var c in cols) if (!byAlias.ContainsKey(c.Alias)) byAlias[c.Alias] = c;
            var result = new List<Column>();
            for (int i = 0; i < names.Length; i++)
            {
                byAlias.TryGetValue(names[i], out var oc);
                var t = origin[i] ?? oc?.Type;
                if (t == null || t.Kind == K.Null)
                {
                    t = null;
                    foreach (var r in rows) if (r[i] != null) { t = Conv.TypeOfValue(r[i]); break; }
                    if (rows.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue))) t = SqlT.BigInt;
                }
                string name = names[i].StartsWith("__noname") ? "" : oc?.Name ?? names[i];
                result.Add(new Column(name, t));
            }
            RowCount = rows.Count;
            Sink?.Result(result, rows, f.InProc);
        }

        void SelectInto(SelectStatement s, Frame f)
        {
            var tr = new Tr(this, f);
            var q = tr.Query(s.QueryExpression, out var cols);
            string tbl = s.Into.BaseIdentifier.Value; bool temp = tbl.StartsWith("#");
            Exec("CREATE " + (temp ? "TEMP " : "") + "TABLE " + Tr.Q(tbl) + " AS " + Inline(q, tr.Pars));
            var meta = new TableMeta { Name = tbl };
            var info = Query("SELECT name FROM pragma_table_info(@t" + (temp ? ", 'temp'" : "") + ")", new Dictionary<string, object> { ["@t"] = tbl }, out _, out _);
            int k = 0;
            foreach (var r in info)
            {
                string c = (string)r[0]; var oc = cols.FirstOrDefault(x => x.Alias.Equals(c, StringComparison.OrdinalIgnoreCase));
                var t = oc?.Type ?? SqlT.NVarCharMax; meta.Cols.Add(c); meta.Types[c] = t;
                if (!temp) Exec("INSERT INTO __cols VALUES (@t, @c, @o, @ty, 0)", new Dictionary<string, object> { ["@t"] = tbl, ["@c"] = c, ["@o"] = ++k, ["@ty"] = t.ToString() });
            }
            if (temp) TempMeta[tbl] = meta; else InvalidateMeta();
            Done(f, Query("SELECT count(*) FROM " + Tr.Q(tbl), null, out _, out _)[0][0] is long n ? n : 0, 0xC3);
        }

        NamedTableReference Target(TableReference t) => t as NamedTableReference ?? throw Tr.Unsupported(t);

        void Insert(InsertStatement s, Frame f)
        {
            var spec = s.InsertSpecification;
            if (spec.OutputClause != null || spec.OutputIntoClause != null) throw Tr.Unsupported(spec.OutputClause ?? (TSqlFragment)spec.OutputIntoClause);
            var tgt = Target(spec.Target);
            var tr = new Tr(this, f);
            var sb = new System.Text.StringBuilder();
            tr.Ctes(s.WithCtesAndXmlNamespaces, sb);
            string tname = tgt.SchemaObject.BaseIdentifier.Value;
            string name = tr.TableName(tgt.SchemaObject, out var meta);
            if (meta == null) throw new TsqlError(208, "Invalid object name '" + tname + "'.");
            var cols = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList() : meta.Cols.Where(c => c != meta.Identity).ToList();
            foreach (var c in cols) if (!meta.Types.ContainsKey(c)) throw new TsqlError(207, "Invalid column name '" + c + "'.");
            string source;
            switch (spec.InsertSource)
            {
                case ValuesInsertSource vs when vs.IsDefaultValues: source = " DEFAULT VALUES"; cols.Clear(); break;
                case ValuesInsertSource vs:
                    {
                        var rowsSql = new List<string>();
                        foreach (var row in vs.RowValues)
                        {
                            if (row.ColumnValues.Count != cols.Count) throw new TsqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                            var vals = new List<string>();
                            for (int i = 0; i < cols.Count; i++)
                            {
                                var ve = row.ColumnValues[i];
                                if (ve is DefaultLiteral)
                                {
                                    if (vs.RowValues.Count > 1) throw Tr.Unsupported(ve);
                                    cols.RemoveAt(i); row.ColumnValues.RemoveAt(i); i--; continue;
                                }
                                vals.Add(tr.Coerce(tr.E(ve, out var vt), vt, meta.Types[cols[i]], ve, true));
                            }
                            rowsSql.Add("(" + string.Join(", ", vals) + ")");
                        }
                        source = " VALUES " + string.Join(", ", rowsSql);
                        break;
                    }
                case SelectInsertSource sis: source = " " + tr.Query(sis.Select, out _); break;
                case ExecuteInsertSource eis:
                    {
                        var cap = new Capture(); var old = Sink; Sink = cap;
                        try { Execute(new ExecuteStatement { ExecuteSpecification = eis.Execute }, f); } finally { Sink = old; }
                        long total = 0;
                        foreach (var row in cap.Rows)
                        {
                            var p = new Dictionary<string, object>();
                            // Values are matched by position. Extra values in a result row are
                            // dropped, and missing ones leave their columns to the default. SQL
                            // Server rejects a column-count mismatch here with error 213.
                            for (int i = 0; i < cols.Count && i < row.Length; i++) p["@c" + i] = Conv.To(row[i], null, meta.Types[cols[i]]);
                            Exec("INSERT INTO " + name + " (" + string.Join(", ", cols.Select(Tr.Q)) + ") VALUES (" + string.Join(", ", cols.Select((c, i) => "@c" + i)) + ")", p);
                            total++;
                        }
                        AfterInsert(meta, f, total);
                        return;
                    }
                default: throw Tr.Unsupported(spec.InsertSource);
            }
            sb.Append("INSERT INTO ").Append(name).Append(cols.Count > 0 ? " (" + string.Join(", ", cols.Select(Tr.Q)) + ")" : "").Append(source);
            Exec(sb.ToString(), tr.Pars);
            AfterInsert(meta, f, Changes);
        }

        void AfterInsert(TableMeta meta, Frame f, long n)
        {
            if (meta.Identity != null && n > 0) { f.ScopeIdentity = Identity = LastRowId; }
            Done(f, n, 0xC3);
        }

        sealed class Capture : ISink
        {
            public List<object[]> Rows = new List<object[]>();
            public void Result(List<Column> cols, List<object[]> rows, bool inProc) => Rows.AddRange(rows);
            public void Done(bool inProc, long? count, ushort cmd) { }
            public void ReturnStatus(int v) { }
            public void ChangeDatabase(string o, string n) { }
        }

        // finds the FROM entry that an UPDATE/DELETE target names (by alias or table name)
        static Src FindTarget(Tr tr, string tname) =>
            tr.Scope.Srcs.FirstOrDefault(s => s.Alias != null && s.Alias.Equals(tname, StringComparison.OrdinalIgnoreCase))
            ?? tr.Scope.Srcs.FirstOrDefault(s => s.Alias == null && s.Table.Equals(tname, StringComparison.OrdinalIgnoreCase));

        void Update(UpdateStatement s, Frame f)
        {
            var spec = s.UpdateSpecification;
            if (spec.OutputClause != null || spec.TopRowFilter != null) throw Tr.Unsupported(spec);
            var tgt = Target(spec.Target);
            var tr = new Tr(this, f);
            var sb = new System.Text.StringBuilder();
            tr.Ctes(s.WithCtesAndXmlNamespaces, sb);
            string tname = tgt.SchemaObject.BaseIdentifier.Value;
            tr.PushScope();
            string from = spec.FromClause != null ? string.Join(", ", spec.FromClause.TableReferences.Select(tr.TableRef)) : null;
            var src = from != null ? FindTarget(tr, tname) : null;
            string realName; TableMeta meta;
            if (src != null) { realName = Tr.Q(src.Table); meta = Meta(CurDb, src.Table); if (src.Alias == null) src.Alias = src.Table; }
            else
            {
                realName = tr.TableName(tgt.SchemaObject, out meta);
                tr.AddSrc(tgt.Alias?.Value, tname, meta);
            }
            if (meta == null) throw new TsqlError(208, "Invalid object name '" + tname + "'.");
            var setCols = new List<string>(); var setVals = new List<string>();
            foreach (var sc in spec.SetClauses)
            {
                if (!(sc is AssignmentSetClause a) || a.Column == null) throw Tr.Unsupported(sc);
                string c = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
                if (!meta.Types.TryGetValue(c, out var ct)) throw new TsqlError(207, "Invalid column name '" + c + "'.");
                ScalarExpression ex = a.NewValue;
                string v;
                if (a.AssignmentKind != AssignmentKind.Equals)
                {
                    var bin = Tr.Compound(new VariableReference { Name = "@x" }, a.AssignmentKind, ex); bin.FirstExpression = a.Column;
                    v = tr.E(bin, out var bt);
                }
                else v = tr.Coerce(tr.E(ex, out var vt), vt, ct, ex, true);
                setCols.Add(Tr.Q(c)); setVals.Add(v);
            }
            string where = spec.WhereClause?.SearchCondition != null ? " WHERE " + tr.B(spec.WhereClause.SearchCondition) : spec.WhereClause != null ? throw Tr.Unsupported(spec.WhereClause) : "";
            if (src != null)
            {
                sb.Append("UPDATE ").Append(realName).Append(" SET ").Append(string.Join(", ", setCols.Select((c, i) => c + " = __u.[v" + i + "]")))
                  .Append(" FROM (SELECT ").Append(Tr.Q(src.Alias)).Append(".rowid AS __rid").Append(string.Concat(setVals.Select((v, i) => ", " + v + " AS [v" + i + "]")))
                  .Append(" FROM ").Append(from).Append(where).Append(") AS __u WHERE ").Append(realName).Append(".rowid = __u.__rid");
            }
            else
            {
                sb.Append("UPDATE ").Append(realName).Append(tgt.Alias != null ? " AS " + Tr.Q(tgt.Alias.Value) : "").Append(" SET ")
                  .Append(string.Join(", ", setCols.Select((c, i) => c + " = " + setVals[i]))).Append(from != null ? " FROM " + from : "").Append(where);
            }
            Exec(sb.ToString(), tr.Pars);
            Done(f, Changes, 0xC5);
        }

        void Delete(DeleteStatement s, Frame f)
        {
            var spec = s.DeleteSpecification;
            if (spec.OutputClause != null || spec.TopRowFilter != null) throw Tr.Unsupported(spec);
            var tgt = Target(spec.Target);
            var tr = new Tr(this, f);
            var sb = new System.Text.StringBuilder();
            tr.Ctes(s.WithCtesAndXmlNamespaces, sb);
            string tname = tgt.SchemaObject.BaseIdentifier.Value;
            tr.PushScope();
            string target, rows, table = tname;
            if (spec.FromClause == null)
            {
                target = tr.TableName(tgt.SchemaObject, out var meta);
                if (meta == null) throw new TsqlError(208, "Invalid object name '" + tname + "'.");
                tr.AddSrc(null, tname, meta);
                rows = spec.WhereClause?.SearchCondition != null ? " WHERE " + tr.B(spec.WhereClause.SearchCondition) : spec.WhereClause != null ? throw Tr.Unsupported(spec.WhereClause) : "";
            }
            else
            {
                string from = string.Join(", ", spec.FromClause.TableReferences.Select(tr.TableRef));
                var src = FindTarget(tr, tname);
                string alias;
                if (src != null) { target = Tr.Q(src.Table); alias = src.Alias ?? src.Table; table = src.Table; }
                else
                {
                    target = tr.TableName(tgt.SchemaObject, out var meta);
                    if (meta == null) throw new TsqlError(208, "Invalid object name '" + tname + "'.");
                    tr.AddSrc(null, tname, meta); from = target + ", " + from; alias = tname;
                }
                string where = spec.WhereClause?.SearchCondition != null ? " WHERE " + tr.B(spec.WhereClause.SearchCondition) : "";
                rows = " WHERE rowid IN (SELECT " + Tr.Q(alias) + ".rowid FROM " + from + where + ")";
            }
            // The table's enabled delete triggers see the deleted rows in the table "deleted", as in SQL Server.
            var triggers = tgt.SchemaObject.DatabaseIdentifier == null ? Triggers(table) : new List<string>();
            if (triggers.Count > 0)
            {
                Exec("CREATE TEMP TABLE [deleted] AS SELECT * FROM " + target + " WHERE 0");
                Exec(sb + "INSERT INTO temp.[deleted] SELECT * FROM " + target + rows, tr.Pars);
            }
            Exec(sb + "DELETE FROM " + target + rows, tr.Pars);
            long n = Changes;
            if (triggers.Count > 0)
                try
                {
                    var m = Meta(CurDb, table);
                    TempMeta["deleted"] = new TableMeta { Name = "deleted", Cols = m.Cols, Types = m.Types };
                    foreach (var def in triggers)
                    {
                        var body = (CreateTriggerStatement)Parse(def).Batches[0].Statements[0];
                        var tf = new Frame { InProc = true, Proc = body.Name.BaseIdentifier.Value };
                        try { foreach (var st in body.StatementList.Statements) Run(st, tf, def); }
                        catch (ReturnSignal) { }
                    }
                }
                finally { TempMeta.Remove("deleted"); Exec("DROP TABLE temp.[deleted]"); }
            Done(f, n, 0xC4);
        }

        // The texts of the enabled delete triggers on table tbl (none in a database built before the stand-in kept them).
        List<string> Triggers(string tbl)
        {
            try { return Query("SELECT def FROM __triggers WHERE tbl = @t AND enabled = 1", new Dictionary<string, object> { ["@t"] = tbl }, out _, out _).Select(r => (string)r[0]).ToList(); }
            catch (TsqlError) { return new List<string>(); }
        }

        // A trigger runs after the rows are deleted; this stand-in keeps delete triggers only.
        void StoreTrigger(CreateTriggerStatement ct, string text)
        {
            if (ct.TriggerType == TriggerType.InsteadOf || ct.TriggerActions.Any(a => a.TriggerActionType != TriggerActionType.Delete)) throw Tr.Unsupported(ct);
            string name = ct.Name.BaseIdentifier.Value;
            if (Query("SELECT name FROM __triggers WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }, out _, out _).Count > 0)
                throw new TsqlError(2714, "There is already an object named '" + name + "' in the database.");
            Exec("INSERT INTO __triggers (name, tbl, def, enabled) VALUES (@n, @t, @d, 1)", new Dictionary<string, object>
                { ["@n"] = name, ["@t"] = ct.TriggerObject.Name.BaseIdentifier.Value, ["@d"] = text.Substring(ct.StartOffset, ct.FragmentLength) });
        }

        void Execute(ExecuteStatement e, Frame f)
        {
            var spec = e.ExecuteSpecification;
            switch (spec.ExecutableEntity)
            {
                case ExecutableProcedureReference pr:
                    {
                        string name;
                        if (pr.ProcedureReference.ProcedureVariable != null) name = Convert.ToString(f.Get(pr.ProcedureReference.ProcedureVariable.Name).Value);
                        else
                        {
                            var so = pr.ProcedureReference.ProcedureReference.Name;
                            if (so.DatabaseIdentifier != null && !so.DatabaseIdentifier.Value.Equals(CurDb, StringComparison.OrdinalIgnoreCase))
                                throw new TsqlError(50000, "The SQL Server stand-in cannot call procedures of another database (" + Tr.Text(so) + ").");
                            name = so.BaseIdentifier.Value;
                        }
                        var args = new List<Arg>();
                        foreach (var p in pr.Parameters)
                        {
                            var a = new Arg { Name = p.Variable?.Name };
                            if (p.ParameterValue is DefaultLiteral) a.IsDefault = true;
                            else if (p.ParameterValue is ColumnReferenceExpression cr && cr.MultiPartIdentifier?.Count == 1) { a.Value = cr.MultiPartIdentifier.Identifiers[0].Value; a.Type = new SqlT(K.NVarChar, 128); }
                            else if (p.ParameterValue is IdentifierLiteral il) { a.Value = il.Value; a.Type = new SqlT(K.NVarChar, 128); }
                            else { a.Value = Eval(p.ParameterValue, f, out var t); a.Type = t; }
                            args.Add(a);
                        }
                        int rv;
                        if (Bare(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) { ExecuteSql(args, f.InProc); rv = 0; }
                        else
                        {
                            string def = FindProc(Bare(name)) ?? throw new TsqlError(2812, "Could not find stored procedure '" + name + "'.");
                            rv = CallProc(def, args, true);
                        }
                        if (spec.Variable != null) { var v = f.Get(spec.Variable.Name); v.Value = Conv.To((long)rv, SqlT.Int, v.Type); }
                        break;
                    }
                case ExecutableStringList sl:
                    {
                        var sb = new System.Text.StringBuilder();
                        foreach (var x in sl.Strings) sb.Append(Convert.ToString(Eval(x, f, out _), System.Globalization.CultureInfo.InvariantCulture));
                        var sql = sb.ToString();
                        var f2 = new Frame { InProc = f.InProc };
                        var script = Parse(sql);
                        try { foreach (var b in script.Batches) foreach (var st in b.Statements) Run(st, f2, sql); }
                        catch (ReturnSignal) { }
                        break;
                    }
                default: throw Tr.Unsupported(e);
            }
        }

        // ---------- DDL ----------
        static string Affinity(SqlT t) => t.IsInteger || t.Kind == K.Bit ? "INTEGER" : t.IsNumeric ? "REAL" : t.IsBinary ? "BLOB" : "TEXT";

        (string def, SqlT type, bool ident) ColumnDef(ColumnDefinition cd, List<string> pk)
        {
            if (cd.ComputedColumnExpression != null) throw Tr.Unsupported(cd);
            var t = Tr.TypeOf(cd.DataType);
            string c = cd.ColumnIdentifier.Value;
            // An IDENTITY column becomes the table's SQLite rowid key, so it is always unique and
            // the primary key. In SQL Server, IDENTITY implies neither. The increment is ignored,
            // so IDENTITY(1,2) still counts 1, 2, 3.
            if (cd.IdentityOptions != null) return (Tr.Q(c) + " INTEGER PRIMARY KEY AUTOINCREMENT", t, true);
            var s = Tr.Q(c) + " " + Affinity(t) + (t.IsString || t.Kind == K.Guid ? " COLLATE TSQL" : "");
            // Only NOT NULL, UNIQUE and PRIMARY KEY take effect. CHECK and FOREIGN KEY constraints
            // are dropped without error, whereas SQL Server enforces them.
            foreach (var con in cd.Constraints)
            {
                if (con is NullableConstraintDefinition nc && !nc.Nullable) s += " NOT NULL";
                else if (con is UniqueConstraintDefinition uc) { if (uc.IsPrimaryKey && pk != null) pk.Add(c); else s += " UNIQUE"; }
            }
            if (cd.DefaultConstraint != null) s += " DEFAULT (" + DefaultSql(cd.DefaultConstraint.Expression, t) + ")";
            return (s, t, false);
        }

        string DefaultSql(ScalarExpression e, SqlT t)
        {
            while (e is ParenthesisExpression pe) e = pe.Expression;
            // Every parameterless call gets the local date and time as text, including
            // CURRENT_USER or SYSTEM_USER. In SQL Server those give a user name.
            if (e is FunctionCall fc && (fc.FunctionName.Value.Equals("getdate", StringComparison.OrdinalIgnoreCase) || fc.FunctionName.Value.Equals("sysdatetime", StringComparison.OrdinalIgnoreCase))
                || e is ParameterlessCall)
                return "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
            var tr = new Tr(this, new Frame());
            var sql = tr.Coerce(tr.E(e, out var et), et, t, e);
            if (tr.Pars.Count > 0) throw Tr.Unsupported(e);
            return sql;
        }

        void CreateTable(CreateTableStatement ct)
        {
            string tbl = ct.SchemaObjectName.BaseIdentifier.Value; bool temp = tbl.StartsWith("#");
            if (!temp && Meta(CurDb, tbl) != null) throw new TsqlError(2714, "There is already an object named '" + tbl + "' in the database.");
            var defs = new List<string>(); var pk = new List<string>(); var meta = new TableMeta { Name = tbl };
            foreach (var cd in ct.Definition.ColumnDefinitions)
            {
                var (def, t, ident) = ColumnDef(cd, pk);
                defs.Add(def);
                string c = cd.ColumnIdentifier.Value; meta.Cols.Add(c); meta.Types[c] = t;
                if (ident) meta.Identity = c;
            }
            foreach (var tc in ct.Definition.TableConstraints)
                if (tc is UniqueConstraintDefinition uc)
                {
                    var cols = uc.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                    if (uc.IsPrimaryKey) pk.AddRange(cols); else defs.Add("UNIQUE (" + string.Join(", ", cols.Select(Tr.Q)) + ")");
                }
            if (pk.Count > 0 && !(pk.Count == 1 && pk[0].Equals(meta.Identity, StringComparison.OrdinalIgnoreCase)))
                defs.Add((meta.Identity != null ? "UNIQUE" : "PRIMARY KEY") + " (" + string.Join(", ", pk.Select(Tr.Q)) + ")");
            Exec("CREATE " + (temp ? "TEMP " : "") + "TABLE " + Tr.Q(tbl) + " (" + string.Join(", ", defs) + ")");
            if (temp) { TempMeta[tbl] = meta; return; }
            int ord = 0;
            foreach (var c in meta.Cols)
                Exec("INSERT INTO __cols VALUES (@t, @c, @o, @ty, @i)", new Dictionary<string, object> { ["@t"] = tbl, ["@c"] = c, ["@o"] = (long)++ord, ["@ty"] = meta.Types[c].ToString(), ["@i"] = c == meta.Identity ? 1L : 0L });
            var io = ct.Definition.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null)?.IdentityOptions;
            // Only a literal seed is applied. Writing seed − 1 into sqlite_sequence makes the
            // first generated value the seed, for example seed 100 stores 99 and the first row
            // gets 100.
            if (io?.IdentitySeed != null && io.IdentitySeed is Literal seed && long.TryParse(seed.Value, out var sv) && sv != 1)
                Exec("INSERT INTO sqlite_sequence (name, seq) VALUES (@n, @s)", new Dictionary<string, object> { ["@n"] = tbl, ["@s"] = sv - 1 });
            InvalidateMeta();
        }

        void StoreProc(ProcedureStatementBody pb, string text)
        {
            string name = pb.ProcedureReference.Name.BaseIdentifier.Value;
            string def = text.Substring(pb.StartOffset, pb.FragmentLength);
            if (pb is CreateProcedureStatement && FindProc(name) != null) throw new TsqlError(2714, "There is already an object named '" + name + "' in the database.");
            if (pb is AlterProcedureStatement && FindProc(name) == null) throw new TsqlError(208, "Invalid object name '" + name + "'.");
            Exec("INSERT OR REPLACE INTO __procs (name, def) VALUES (@n, @d)", new Dictionary<string, object> { ["@n"] = name, ["@d"] = def });
        }
    }
}
