// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// One SQLite file per database name; a missing file is built by running the project's T-SQL
// scripts. Column types (T-SQL) live in the table __cols, procedure texts in __procs, trigger texts in __triggers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStub
{
    sealed class TableMeta
    {
        public string Name; public List<string> Cols = new List<string>(); public Dictionary<string, SqlT> Types = new Dictionary<string, SqlT>(StringComparer.OrdinalIgnoreCase);
        public string Identity;
    }

    sealed class Server
    {
        public static readonly object Lock = new object();
        public readonly string DataDir, SchemaDir;
        public readonly Dictionary<string, TableMeta> MetaCache = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);
        public Server(string data, string schema) { DataDir = data; SchemaDir = schema; }

        // Database names are case-insensitive, as in SQL Server: rvs_User and rvs_user are one file.
        public string PathOf(string db) => Path.Combine(DataDir, db.ToLowerInvariant() + ".sqlite");

        /// <summary>
        /// A database that does not exist is built on first use, here or through USE, where SQL
        /// Server fails the login with error 4060 or the USE with error 911.
        /// </summary>
        public void EnsureBuilt(string db)
        {
            string path = PathOf(db);
            if (File.Exists(path)) return;
            // Every database without a schema folder of its own is built from the same scripts: model is kept
            // and copied for the others.
            bool system = db.Equals("master", StringComparison.OrdinalIgnoreCase) || db.Equals("tempdb", StringComparison.OrdinalIgnoreCase);
            bool gemeinsam = !system && !(SchemaDir != null && Directory.Exists(Path.Combine(SchemaDir, db)));
            string vorlage = Path.Combine(DataDir, "__schema.sqlite");
            if (gemeinsam && File.Exists(vorlage))
            {
                File.Copy(vorlage, path);
                return;
            }
            string tmp = path + ".building";
            if (File.Exists(tmp)) File.Delete(tmp);
            Program.Log("building database " + db);
            using (var s = new Session(this, db, null, tmp))
            {
                s.Exec("CREATE TABLE __cols (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, ord INTEGER, type TEXT, ident INTEGER)");
                s.Exec("CREATE TABLE __procs (name TEXT PRIMARY KEY COLLATE NOCASE, def TEXT)");
                s.Exec("CREATE TABLE __triggers (name TEXT PRIMARY KEY COLLATE NOCASE, tbl TEXT COLLATE NOCASE, def TEXT, enabled INTEGER)");
                string dir = SchemaDir;
                if (dir != null && Directory.Exists(Path.Combine(dir, db))) dir = Path.Combine(dir, db);
                if (dir != null && !system && Directory.Exists(dir))
                    foreach (var f in Directory.GetFiles(dir, "*.sql").OrderBy(x => Path.GetFileName(x), StringComparer.Ordinal))
                    {
                        var text = File.ReadAllText(f);
                        int n = 0;
                        foreach (var batch in SplitGo(text))
                        {
                            n++;
                            if (batch.Trim().Length == 0) continue;
                            try { s.RunBatch(batch); }
                            catch (TsqlError e)
                            {
                                s.Dispose();
                                try { File.Delete(tmp); } catch { }
                                string msg = Path.GetFileName(f) + ", batch " + n + ": error " + e.Number + ": " + e.Message;
                                Program.Log("schema script failed: " + msg);
                                throw new TsqlError(4060, "Building the database from the scripts failed: " + msg);
                            }
                        }
                    }
            }
            SqliteConnection.ClearAllPools();
            File.Move(tmp, path);
            // The copies are of model: a database that model's scripts build on the way (rvs_Master) keeps the rows
            // they write into it alone.
            if (gemeinsam && !File.Exists(vorlage) && db.Equals("model", StringComparison.OrdinalIgnoreCase)) File.Copy(path, vorlage);
            lock (MetaCache) MetaCache.Clear();
        }

        static IEnumerable<string> SplitGo(string text)
        {
            var cur = new System.Text.StringBuilder();
            foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
            {
                // A GO line with a count, such as GO 2, is not taken as a separator here, unlike
                // sqlcmd and SSMS, which run the batch that many times.
                if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { yield return cur.ToString(); cur.Clear(); }
                else cur.Append(line).Append('\n');
            }
            yield return cur.ToString();
        }
    }

    sealed partial class Session : IDisposable
    {
        readonly Server server;
        public readonly string LoginDb;
        public string CurDb;
        SqliteConnection conn;
        readonly HashSet<string> attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public ISink Sink;
        public string ErrorProc;
        public long? Identity;
        public long RowCount;
        public bool NoCount;
        public readonly Dictionary<string, TableMeta> TempMeta = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);

        public Session(Server srv, string db, ISink sink, string pathOverride = null)
        {
            server = srv; Sink = sink; LoginDb = CurDb = db;
            lock (Server.Lock)
            {
                if (pathOverride == null) srv.EnsureBuilt(db);
                Open(pathOverride ?? srv.PathOf(db));
            }
        }

        void Open(string path)
        {
            conn?.Dispose(); attached.Clear(); TempMeta.Clear();
            conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            conn.Open();
            Functions.Register(conn);
            // A lock held by another connection fails the statement after 10 seconds, while SQL
            // Server by default (LOCK_TIMEOUT -1) waits without limit.
            Exec("PRAGMA busy_timeout = 10000");
        }

        public void Reset()
        {
            lock (Server.Lock)
            {
                if (!CurDb.Equals(LoginDb, StringComparison.OrdinalIgnoreCase) || TempMeta.Count > 0) { CurDb = LoginDb; Open(server.PathOf(LoginDb)); }
                Identity = null; RowCount = 0; NoCount = false;
            }
        }

        public void Use(string db)
        {
            server.EnsureBuilt(db);
            string old = CurDb;
            Open(server.PathOf(db)); CurDb = db;
            Sink?.ChangeDatabase(old, db);
        }

        public void Dispose() { conn?.Dispose(); conn = null; }

        // schema name to use in SQLite for a database name ("main" for the current one)
        public string SchemaFor(string db)
        {
            if (string.IsNullOrEmpty(db) || db.Equals(CurDb, StringComparison.OrdinalIgnoreCase)) return null;
            if (!attached.Contains(db))
            {
                server.EnsureBuilt(db);
                Exec("ATTACH DATABASE '" + server.PathOf(db).Replace("'", "''") + "' AS [" + db + "]");
                attached.Add(db);
            }
            return db;
        }

        public TableMeta Meta(string db, string table)
        {
            if (table.StartsWith("#") || TempMeta.ContainsKey(table)) return TempMeta.TryGetValue(table, out var tm) ? tm : null;
            string schema = SchemaFor(db);
            string key = (schema ?? CurDb) + "." + table;
            lock (server.MetaCache) if (server.MetaCache.TryGetValue(key, out var m)) return m;
            var rows = Query("SELECT col, type, ident FROM " + (schema == null ? "" : "[" + schema + "].") + "__cols WHERE tbl = @t ORDER BY ord",
                new Dictionary<string, object> { ["@t"] = table }, out _, out _);
            TableMeta meta = null;
            if (rows.Count > 0)
            {
                meta = new TableMeta { Name = table };
                foreach (var r in rows)
                {
                    string c = (string)r[0]; meta.Cols.Add(c); meta.Types[c] = SqlT.Parse((string)r[1]);
                    if ((long)r[2] != 0) meta.Identity = c;
                }
            }
            lock (server.MetaCache) server.MetaCache[key] = meta;
            return meta;
        }

        public void InvalidateMeta() { lock (server.MetaCache) server.MetaCache.Clear(); }

        // A synonym of the current database (CREATE SYNONYM, kept in __synonyms): its database and table, or null.
        public string[] Synonym(string name)
        {
            string key = CurDb + ".synonym." + name;
            lock (server.MetaCache) if (server.MetaCache.TryGetValue(key, out var m)) return m?.Cols.ToArray();
            List<object[]> rows;
            try { rows = Query("SELECT db, tbl FROM __synonyms WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }, out _, out _); }
            catch (TsqlError) { rows = new List<object[]>(); }
            TableMeta syn = rows.Count == 0 ? null : new TableMeta { Name = name, Cols = { (string)rows[0][0], (string)rows[0][1] } };
            lock (server.MetaCache) server.MetaCache[key] = syn;
            return syn?.Cols.ToArray();
        }

        public void Exec(string sql, Dictionary<string, object> pars = null) => Query(sql, pars, out _, out _);

        public long Changes => raw.sqlite3_changes(conn.Handle);
        public long LastRowId => raw.sqlite3_last_insert_rowid(conn.Handle);

        // runs one SQLite statement; returns rows; names and origin types of the result columns
        public List<object[]> Query(string sql, Dictionary<string, object> pars, out string[] names, out SqlT[] origin)
        {
            var db = conn.Handle;
            int rc = raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt);
            if (rc != raw.SQLITE_OK) throw MapError(raw.sqlite3_errmsg(db).utf8_to_string(), sql);
            try
            {
                if (pars != null)
                    foreach (var kv in pars)
                    {
                        int i = raw.sqlite3_bind_parameter_index(stmt, kv.Key);
                        if (i == 0) continue;
                        switch (kv.Value)
                        {
                            case null: raw.sqlite3_bind_null(stmt, i); break;
                            case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                            case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                            case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                            default: raw.sqlite3_bind_text(stmt, i, kv.Value.ToString()); break;
                        }
                    }
                int n = raw.sqlite3_column_count(stmt);
                names = new string[n]; origin = new SqlT[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                    string tbl = raw.sqlite3_column_table_name(stmt, i).utf8_to_string(), col = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
                    if (tbl != null && col != null && !tbl.StartsWith("__"))
                    {
                        string dbn = raw.sqlite3_column_database_name(stmt, i).utf8_to_string();
                        var meta = dbn == "temp" ? (TempMeta.TryGetValue(tbl, out var tm) ? tm : null) : Meta(dbn == "main" ? CurDb : dbn, tbl);
                        if (meta != null && meta.Types.TryGetValue(col, out var t)) origin[i] = t;
                    }
                }
                var rows = new List<object[]>();
                while (true)
                {
                    rc = raw.sqlite3_step(stmt);
                    if (rc == raw.SQLITE_DONE) break;
                    if (rc != raw.SQLITE_ROW) throw MapError(raw.sqlite3_errmsg(db).utf8_to_string(), sql);
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                            default: row[i] = null; break;
                        }
                    }
                    rows.Add(row);
                }
                return rows;
            }
            finally { raw.sqlite3_finalize(stmt); }
        }

        static TsqlError MapError(string msg, string sql)
        {
            if (msg.StartsWith("\u0001"))
            {
                var parts = msg.Split('\u0001');
                return new TsqlError(int.Parse(parts[1]), parts[2]);
            }
            if (Environment.GetEnvironmentVariable("SQLSTUB_DEBUG") != null) Program.Log("sqlite: " + msg + " in: " + sql);
            const string nt = "no such table: ", nc = "no such column: ";
            if (msg.StartsWith(nt)) return new TsqlError(208, "Invalid object name '" + msg.Substring(nt.Length) + "'.");
            if (msg.StartsWith(nc)) { var c = msg.Substring(nc.Length); c = c.Substring(c.LastIndexOf('.') + 1); return new TsqlError(207, "Invalid column name '" + c + "'."); }
            if (msg.StartsWith("ambiguous column name: ")) return new TsqlError(209, "Ambiguous column name '" + msg.Substring(23) + "'.");
            // Every unique failure becomes 2627, while SQL Server gives 2601 for a duplicate in a
            // unique index that is not a constraint.
            if (msg.StartsWith("UNIQUE constraint failed")) return new TsqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (" + msg + ").");
            if (msg.StartsWith("NOT NULL constraint failed: "))
            {
                var c = msg.Substring(28); int dot = c.IndexOf('.');
                // The message always ends "INSERT fails." and names the table without its database
                // and schema; SQL Server says "UPDATE fails." for an update and names the table as
                // database.schema.table.
                return new TsqlError(515, "Cannot insert the value NULL into column '" + c.Substring(dot + 1) + "', table '" + c.Substring(0, Math.Max(0, dot)) + "'; column does not allow nulls. INSERT fails.");
            }
            // All syntax errors become 102, though SQL Server has others, such as 156 for
            // incorrect syntax near a keyword.
            if (msg.Contains("syntax error")) return new TsqlError(102, "Incorrect syntax (stand-in could not run the statement: " + msg + ").");
            // SQL Server gives 50000 only to a RAISERROR with a message text; here every unmapped
            // SQLite error carries it.
            return new TsqlError(50000, "SQL Server stand-in: " + msg);
        }
    }
}
