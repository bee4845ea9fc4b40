// Stands in for SQL Server (for the GWM_DB database) over SQLite: runs T-SQL batches by translating each
// statement for SQLite, with variables, stored procedures, IF, CREATE TABLE/DATABASE and SQL Server comparisons.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    sealed class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>A token: w word, q [quoted] name, s 'string', n number, v @variable (upper case), p punctuation.</summary>
    sealed class Tok
    {
        public readonly char K;
        public readonly string T;
        public Tok(char k, string t) { K = k; T = t; }
        public bool Is(string w) => K == 'w' && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
        public override string ToString() => K == 'q' ? "[" + T.Replace("]", "]]") + "]" : K == 's' ? "'" + T.Replace("'", "''") + "'" : T;
    }

    /// <summary>A statement: plain tokens, a BEGIN…END block (Body) or an IF (T is the condition).</summary>
    sealed class Stmt
    {
        public List<Tok> T;
        public List<Stmt> Body;
        public Stmt Then, Else;
        public bool If;
    }

    sealed class Var
    {
        public string Type;
        public object Value;
    }

    /// <summary>One database file; statements on it run one at a time, and one session at a time holds a transaction.</summary>
    sealed class Db
    {
        public string Name, Path;
        public Engine TxOwner;
        public readonly Dictionary<string, Dictionary<string, string>> Types = new(StringComparer.OrdinalIgnoreCase);
    }

    sealed class Engine
    {
        static readonly Dictionary<string, Db> Dbs = new(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "EXEC", "EXECUTE", "CREATE", "DROP", "ALTER", "USE",
            "IF", "BEGIN", "END", "ELSE", "RETURN", "PRINT", "TRUNCATE", "COMMIT", "ROLLBACK", "GO",
        };
        static long txCounter;

        readonly Session wire;
        readonly string dir;
        readonly Func<bool> attention;
        string loginDb;
        Db db;
        SqliteConnection conn;
        bool rpc;
        int depth;
        public long TxId;

        public Engine(Session session, string dataDir, Func<bool> attentionWaiting) { wire = session; dir = dataDir; attention = attentionWaiting; }

        public string DbName => db.Name;
        bool InProc => rpc || depth > 0;

        // ---- databases, connections, transactions ----

        Db Find(string name, bool create)
        {
            lock (Dbs)
            {
                if (Dbs.TryGetValue(name, out var d)) return d;
                string path = Directory.GetFiles(dir, "*.db").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
                if (path == null && !create) return null;
                path ??= Path.Combine(dir, name + ".db");
                return Dbs[name] = new Db { Name = Path.GetFileNameWithoutExtension(path), Path = path };
            }
        }

        static SqliteConnection Open(Db d, Func<bool> attention = null)
        {
            var c = new SqliteConnection("Data Source=" + d.Path + ";Pooling=False");
            c.Open();
            if (attention != null) SQLitePCL.raw.sqlite3_progress_handler(c.Handle, 100000, _ => attention() ? 1 : 0, null); // an ATTENTION or a closed connection stops a long statement
            c.CreateCollation("CI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            c.CreateCollation("DT", Conv.CompareDates);
            c.CreateFunction("getdate", () => Conv.Canon(DateTime.Now), false);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "PRAGMA busy_timeout = 10000; PRAGMA foreign_keys = ON";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "PRAGMA journal_mode";
            if ((string)cmd.ExecuteScalar() != "wal") { cmd.CommandText = "PRAGMA journal_mode = WAL"; cmd.ExecuteNonQuery(); }
            return c;
        }

        public string Login(string name)
        {
            if (string.IsNullOrEmpty(name)) name = "master";
            var d = Find(name, name.Equals("master", StringComparison.OrdinalIgnoreCase));
            if (d == null) return "Cannot open database \"" + name + "\" requested by the login. The login failed.";
            loginDb = d.Name;
            Use(d);
            return null;
        }

        void Use(Db d)
        {
            conn?.Dispose();
            db = d;
            conn = Open(d, attention);
        }

        /// <summary>USE: an open transaction goes along into the other database.</summary>
        void SwitchDb(string name)
        {
            var d = Find(name, false) ?? throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            long tx = TxId;
            // Switching databases commits the open transaction and starts a new one in the other
            // file, so a later ROLLBACK undoes only work done after the USE. In SQL Server one
            // transaction spans both databases and rolls back as a whole.
            if (tx != 0) Commit();
            string old = db.Name;
            Use(d);
            if (tx != 0) { Begin(); TxId = tx; }
            wire.EnvDatabase(d.Name, old);
        }

        public void Begin()
        {
            lock (db)
            {
                var until = DateTime.Now.AddSeconds(30);
                // Only one transaction per database file can be open here. Another session's BEGIN
                // waits up to 30 seconds and then fails with 1222. SQL Server locks rows and
                // pages, lets such transactions run side by side, and by default waits with no
                // time limit.
                while (db.TxOwner != null && db.TxOwner != this)
                    if (until < DateTime.Now || !Monitor.Wait(db, until - DateTime.Now)) throw new SqlError(1222, "Lock request time out period exceeded.");
                Run(conn, "BEGIN IMMEDIATE");
                db.TxOwner = this;
                TxId = Interlocked.Increment(ref txCounter);
            }
        }

        public void Commit() => EndTx("COMMIT");
        public void Rollback() => EndTx("ROLLBACK");

        void EndTx(string sql)
        {
            lock (db)
            {
                // COMMIT or ROLLBACK with no transaction of this session open does nothing here,
                // where SQL Server reports error 3902 or 3903.
                if (db.TxOwner != this) return;
                try { Run(conn, sql); }
                finally { db.TxOwner = null; TxId = 0; Monitor.PulseAll(db); }
            }
        }

        /// <summary>A pooled connection handed out again: no transaction, back in the login database.</summary>
        public void Reset()
        {
            if (TxId != 0) Rollback();
            if (db != null && !db.Name.Equals(loginDb, StringComparison.OrdinalIgnoreCase)) Use(Find(loginDb, false));
        }

        public void Close()
        {
            if (db == null) return;
            if (TxId != 0) Rollback();
            conn.Dispose();
        }

        static void Run(SqliteConnection c, string sql)
        {
            using var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>Writes of a session outside a transaction go through the session that holds one (SQLite has one writer per file).</summary>
        SqliteConnection ConnFor(bool write) => write && db.TxOwner != null && db.TxOwner != this ? db.TxOwner.conn : conn;

        // ---- requests ----

        public void Batch(string sql) => Request(sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), false, null);

        public void Rpc(string proc, List<(string Name, string Type, object Value)> ps)
        {
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            if (proc != "sp_executesql") { Request(null, vars, true, () => CallProc(proc, ps.Select(p => (p.Name, p.Value)).ToList())); return; }
            foreach (var p in ps.Skip(2)) vars[p.Name.ToUpperInvariant()] = new Var { Type = p.Type, Value = p.Value };
            Request(ps.Count > 0 ? Conv.Str(ps[0].Value) : "", vars, true, null);
        }

        void Request(string sql, Dictionary<string, Var> vars, bool isRpc, Action call)
        {
            rpc = isRpc;
            depth = 0;
            bool failed = true;
            try
            {
                // Any error ends the whole request at the failing statement, whereas SQL Server
                // ends only the statement for many errors, such as a duplicate key, and carries on
                // with the batch.
                if (call != null) call(); else Exec(Parse(Lex(sql)), vars);
                failed = false;
            }
            catch (SqlError e) { wire.Error(e.Number, e.Message); }
            catch (SqliteException e)
            {
                string m = e.Message;
                int q = m.IndexOf(": '", StringComparison.Ordinal);
                if (q > 0 && m.EndsWith("'.")) m = m.Substring(q + 3, m.Length - q - 5) + ".";
                // The text sent is SQLite's own message. A duplicate in a unique index gets 2627
                // here, where SQL Server gives 2601.
                wire.Error(m.Contains("UNIQUE constraint") ? 2627 : m.Contains("NOT NULL constraint") ? 515 : m.Contains("no such table") ? 208
                    : m.Contains("no such column") ? 207 : m.Contains("syntax error") ? 102 : 50000, m);
            }
            catch (Exception e) { wire.Error(50000, e.Message); }
            wire.Finish(isRpc, failed);
        }

        /// <summary>Runs statements; false once RETURN is met.</summary>
        bool Exec(List<Stmt> list, Dictionary<string, Var> vars)
        {
            foreach (var s in list)
            {
                if (s.Body != null) { if (!Exec(s.Body, vars)) return false; }
                else if (s.If)
                {
                    var branch = Conv.Long(Scalar(s.T, vars, "CASE WHEN ", " THEN 1 ELSE 0 END")) == 1 ? s.Then : s.Else;
                    if (branch != null && !Exec(new List<Stmt> { branch }, vars)) return false;
                }
                else if (!Simple(s.T, vars)) return false;
            }
            return true;
        }

        bool Simple(List<Tok> t, Dictionary<string, Var> vars)
        {
            string w0 = t[0].K == 'w' ? t[0].T.ToUpperInvariant() : "";
            bool proc = t.Count > 1 && (t[1].Is("PROC") || t[1].Is("PROCEDURE"));
            switch (w0)
            {
                // GO is skipped and PRINT sends no message here. SQL Server rejects GO as a syntax
                // error and returns PRINT text as an informational message.
                case "GO": case "PRINT": return true;
                case "RETURN": return false;
                case "USE": { int i = 1; SwitchDb(Name(t, ref i)); return true; }
                case "DECLARE": Declare(t, vars); return true;
                case "EXEC": case "EXECUTE": Execute(t, vars); return true;
                case "SET":
                    if (t.Count > 2 && t[1].K == 'v') Set(vars, t[1].T, Scalar(t.GetRange(3, t.Count - 3), vars));
                    return true; // SET NOCOUNT, ANSI_NULLS, … change nothing here
                case "CREATE" when t[1].Is("DATABASE"): { int i = 2; CreateDatabase(Name(t, ref i)); return true; }
                case "CREATE" when t[1].Is("TABLE"): CreateTable(t); return true;
                case "CREATE" when proc: case "ALTER" when proc: StoreProc(t); return true;
                case "DROP" when proc:
                    {
                        int i = 2;
                        string name = Name(t, ref i);
                        lock (db) using (var cmd = Command(Lex("DELETE FROM _procs WHERE name = @N"), new() { ["@N"] = new Var { Value = name } }, ConnFor(true))) cmd.ExecuteNonQuery();
                        return true;
                    }
                case "SELECT" when AssignSelect(t, vars) || VarSelect(t, vars): return true;
            }
            Generic(t, vars, w0);
            return true;
        }

        void Generic(List<Tok> t, Dictionary<string, Var> vars, string w0)
        {
            lock (db)
            {
                // A write made while another session holds the database's transaction runs on that
                // session's connection. It therefore joins that transaction and is lost if that
                // transaction rolls back, whereas SQL Server would block the write until the other
                // transaction ends.
                var c = ConnFor(w0 != "SELECT");
                using (var cmd = Command(t, vars, c))
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        var schema = r.GetSchemaTable();
                        var rows = new List<object[]>();
                        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row); }
                        var cols = new List<Col>();
                        for (int i = 0; i < r.FieldCount; i++)
                            cols.Add(Col.Of(r.GetName(i), Declared(c, schema.Rows[i]["BaseTableName"] as string, schema.Rows[i]["BaseColumnName"] as string) ?? ByValue(rows, i), rows, i));
                        wire.Results(cols, rows);
                        wire.StatementDone(0xC1, rows.Count, InProc);
                    }
                    else if (w0 is "INSERT" or "UPDATE" or "DELETE")
                        wire.StatementDone(w0 == "INSERT" ? 0xC3 : w0 == "DELETE" ? 0xC4 : 0xC5, r.RecordsAffected, InProc);
                }
                if (w0 is "CREATE" or "DROP" or "ALTER") db.Types.Clear();
            }
        }

        /// <summary>The T-SQL type a table column was created with, e.g. "decimal(9,2)".</summary>
        string Declared(SqliteConnection c, string table, string column)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(column)) return null;
            if (!db.Types.TryGetValue(table, out var cols))
            {
                db.Types[table] = cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using var cmd = c.CreateCommand();
                cmd.CommandText = "SELECT name, type FROM pragma_table_info($t)";
                cmd.Parameters.AddWithValue("$t", table);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    string decl = r.GetString(1);
                    int sp = decl.IndexOf(' '), par = decl.IndexOf('(');
                    cols[r.GetString(0)] = sp < 0 ? decl : decl.Substring(0, sp) + (par < 0 ? "" : decl.Substring(par));
                }
            }
            return cols.TryGetValue(column, out var type) ? type : null;
        }

        static string ByValue(List<object[]> rows, int i)
        {
            var vals = rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
            // An expression column is typed from its values: any fractional value makes it money,
            // and whole numbers make it int or bigint by range. SQL Server types it from the
            // expression, so a float or decimal result arrives here as money.
            if (vals.Any(v => v is double)) return "money";
            if (vals.Any(v => v is long)) return vals.All(v => !(v is long l) || l == (int)l) ? "int" : "bigint";
            return vals.Any(v => v is byte[]) ? "varbinary" : "nvarchar";
        }

        SqliteCommand Command(List<Tok> t, Dictionary<string, Var> vars, SqliteConnection c, string pre = "", string post = "")
        {
            var cmd = c.CreateCommand();
            cmd.CommandText = pre + Translate(t) + post;
            foreach (var v in t.Where(x => x.K == 'v').Select(x => x.T).Distinct())
                cmd.Parameters.AddWithValue(v, Get(vars, v).Value ?? DBNull.Value);
            return cmd;
        }

        static Var Get(Dictionary<string, Var> vars, string name) =>
            vars.TryGetValue(name, out var v) ? v : throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");

        static void Set(Dictionary<string, Var> vars, string name, object value)
        {
            var v = Get(vars, name);
            v.Value = Conv.Coerce(value, v.Type);
        }

        object Scalar(List<Tok> t, Dictionary<string, Var> vars, string pre = "", string post = "")
        {
            lock (db)
            {
                using var cmd = Command(t, vars, conn, "SELECT " + pre, post);
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        object Eval(List<Tok> t, Dictionary<string, Var> vars) =>
            t.Count == 1 && t[0].K == 'v' ? Get(vars, t[0].T).Value : t.Count == 1 && t[0].K == 's' ? t[0].T : Scalar(t, vars);

        void Declare(List<Tok> t, Dictionary<string, Var> vars)
        {
            for (int i = 1; i < t.Count; i++)
            {
                string name = t[i++].T;
                if (t[i].Is("AS")) i++;
                var v = vars[name] = new Var { Type = TypeAt(t, ref i) };
                if (i < t.Count && t[i].T == "=")
                {
                    int s = ++i;
                    i = Until(t, i, ",");
                    v.Value = Conv.Coerce(Eval(t.GetRange(s, i - s), vars), v.Type);
                }
            }
        }

        /// <summary>SELECT @a = expr, … FROM …: the last row's values go into the variables.</summary>
        bool AssignSelect(List<Tok> t, Dictionary<string, Var> vars)
        {
            if (t.Count < 3 || t[1].K != 'v' || t[2].T != "=") return false;
            int from = Until(t, 1, "FROM");
            var names = new List<string>();
            var q = new List<Tok> { t[0] };
            for (int i = 1; i < from;)
            {
                int e = Math.Min(Until(t, i, ","), from);
                names.Add(t[i].T);
                if (q.Count > 1) q.Add(new Tok('p', ","));
                q.AddRange(t.GetRange(i + 2, e - i - 2));
                i = e + 1;
            }
            q.AddRange(t.Skip(from));
            lock (db)
            {
                using var cmd = Command(q, vars, conn);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                    for (int k = 0; k < names.Count; k++) Set(vars, names[k], r.GetValue(k));
            }
            return true;
        }

        /// <summary>SELECT 'Name' = @x, @y AS Other: one row typed by the variables' declared types.</summary>
        bool VarSelect(List<Tok> t, Dictionary<string, Var> vars)
        {
            var names = new List<string>();
            var vs = new List<Var>();
            for (int i = 1; i < t.Count;)
            {
                int e = Until(t, i, ",");
                var it = t.GetRange(i, e - i);
                i = e + 1;
                if (it.Count == 3 && it[0].K == 's' && it[1].T == "=" && it[2].K == 'v') { names.Add(it[0].T); vs.Add(Get(vars, it[2].T)); }
                else if (it.Count >= 1 && it.Count <= 3 && it[0].K == 'v' && (it.Count == 1 || it[it.Count - 1].K is 'w' or 'q' or 's'))
                { names.Add(it.Count > 1 ? it[it.Count - 1].T : ""); vs.Add(Get(vars, it[0].T)); }
                else return false;
            }
            var rows = new List<object[]> { vs.Select(v => v.Value).ToArray() };
            wire.Results(vs.Select((v, k) => Col.Of(names[k], v.Type ?? ByValue(rows, k), rows, k)).ToList(), rows);
            wire.StatementDone(0xC1, 1, InProc);
            return true;
        }

        // ---- stored procedures ----

        void Execute(List<Tok> t, Dictionary<string, Var> vars)
        {
            int i = 1;
            // The status variable is skipped and never assigned, whereas SQL Server stores the
            // procedure's return code in it.
            if (t[i].K == 'v' && t[i + 1].T == "=") i += 2; // EXEC @status = Proc
            string name = Name(t, ref i);
            var args = new List<(string, object)>();
            while (i < t.Count)
            {
                if (t[i].T == ",") { i++; continue; }
                string pn = null;
                if (t[i].K == 'v' && i + 1 < t.Count && t[i + 1].T == "=") { pn = t[i].T; i += 2; }
                int e = Until(t, i, ",");
                // OUTPUT and OUT are stripped, so the value goes in only and the caller's variable
                // is not updated afterwards, unlike SQL Server.
                args.Add((pn, Eval(t.GetRange(i, e - i).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList(), vars)));
                i = e;
            }
            CallProc(name, args);
        }

        void CallProc(string name, List<(string Name, object Value)> args)
        {
            string text;
            lock (db)
            {
                using var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT body FROM _procs WHERE name = $n";
                cmd.Parameters.AddWithValue("$n", name);
                try { text = cmd.ExecuteScalar() as string; } catch (SqliteException) { text = null; }
            }
            if (text == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var t = Lex(text);
            int i = 2;
            Name(t, ref i);
            if (t[i].T == "(") i++;
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            for (int pos = 0; t[i].K == 'v'; pos++)
            {
                string pn = t[i++].T;
                if (t[i].Is("AS")) i++;
                var v = vars[pn] = new Var { Type = TypeAt(t, ref i) };
                // Named arguments that match no parameter, and surplus positional ones, are
                // ignored here, where SQL Server raises errors 8145 and 8144.
                int a = args.FindIndex(x => pn.Equals(x.Name, StringComparison.OrdinalIgnoreCase));
                if (a < 0 && pos < args.Count && args[pos].Name == null) a = pos;
                if (i < t.Count && t[i].T == "=")
                {
                    int s = ++i;
                    while (!(t[i].T is "," or ")") && !t[i].Is("AS") && !t[i].Is("OUTPUT") && !t[i].Is("OUT")) i++;
                    v.Value = Conv.Coerce(Eval(t.GetRange(s, i - s), vars), v.Type);
                }
                else if (a < 0) throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + pn + "', which was not supplied.");
                if (a >= 0) v.Value = Conv.Coerce(args[a].Value, v.Type);
                while (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY") || t[i].Is("VARYING") || t[i].T == ",") i++;
            }
            while (!t[i].Is("AS")) i++;
            depth++;
            try { Exec(Parse(t.GetRange(i + 1, t.Count - i - 1)), vars); }
            finally { depth--; }
        }

        void StoreProc(List<Tok> t)
        {
            int i = 2;
            string name = Name(t, ref i);
            lock (db)
            {
                Run(ConnFor(true), "CREATE TABLE IF NOT EXISTS _procs(name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
                using var cmd = ConnFor(true).CreateCommand();
                // CREATE silently replaces a procedure of the same name, and the body is parsed
                // only when it is called. SQL Server rejects CREATE for an existing name with
                // error 2714.
                cmd.CommandText = "INSERT OR REPLACE INTO _procs(name, body) VALUES ($n, $b)";
                cmd.Parameters.AddWithValue("$n", name);
                cmd.Parameters.AddWithValue("$b", string.Join(" ", t));
                cmd.ExecuteNonQuery();
            }
        }

        // ---- CREATE DATABASE / CREATE TABLE ----

        void CreateDatabase(string name)
        {
            if (Find(name, false) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            Open(Find(name, true)).Dispose();
        }

        /// <summary>CREATE TABLE with T-SQL types: the SQLite column keeps the T-SQL type (plus an affinity word) and a collation.</summary>
        void CreateTable(List<Tok> t)
        {
            int i = 2;
            string table = Name(t, ref i);
            int close = Match(t, i);
            var defs = new List<(string Col, string Def)>();
            var pk = new List<string>();
            var extra = new List<string>();
            string identity = null;
            for (int s = i + 1; s < close;)
            {
                int e = Math.Min(Until(t, s, ","), close);
                var it = t.GetRange(s, e - s);
                s = e + 1;
                int j = it[0].Is("CONSTRAINT") ? 2 : 0;
                if (it[j].Is("PRIMARY")) { pk.AddRange(KeyCols(it, j)); continue; }
                if (it[j].Is("UNIQUE")) { extra.Add("UNIQUE (" + string.Join(", ", KeyCols(it, j).Select(c => "[" + c + "]")) + ")"); continue; }
                if (it[j].Is("FOREIGN")) { extra.Add(string.Join(" ", it.Skip(j))); continue; }
                // CHECK constraints, both here and at column level below, are dropped and never
                // enforced, whereas SQL Server rejects rows that break them.
                if (it[j].Is("CHECK")) continue;
                string col = it[0].T;
                j = 1;
                var (b, p, sc) = Conv.Type(TypeAt(it, ref j));
                // decimal, numeric and money columns are stored as REAL doubles and their scale is
                // never applied, so 1.005 stays 1.005 in a decimal(9,2) column. SQL Server keeps
                // exact values rounded to the scale.
                string aff = b is "money" or "smallmoney" or "decimal" or "numeric" ? " REAL" : b is "datetime" or "smalldatetime" or "date" or "datetime2" ? " TEXT" : "";
                // A length such as varchar(20) is kept in the type name only, and longer text is
                // stored in full. SQL Server fails such an insert with a truncation error.
                var def = new StringBuilder("[" + col + "] " + b + aff + (p == null ? "" : "(" + p + (sc == null ? "" : "," + sc) + ")"));
                def.Append(Conv.IsText(b) ? " COLLATE CI" : aff == " TEXT" ? " COLLATE DT" : "");
                for (; j < it.Count; j++)
                {
                    var k = it[j];
                    // The IDENTITY seed and increment are read past and ignored, so numbering
                    // starts at 1 and steps by 1. Explicit values are also accepted without SET
                    // IDENTITY_INSERT, which SQL Server requires.
                    if (k.Is("IDENTITY")) { identity = col; if (j + 1 < it.Count && it[j + 1].T == "(") j = Match(it, j + 1); }
                    else if (k.Is("NOT")) { def.Append(" NOT NULL"); j++; }
                    else if (k.Is("PRIMARY")) { pk.Add(col); j++; }
                    else if (k.Is("UNIQUE")) def.Append(" UNIQUE");
                    else if (k.Is("COLLATE") || k.Is("CONSTRAINT")) j++;
                    else if (k.Is("CHECK")) j = Match(it, j + 1);
                    else if (k.Is("REFERENCES")) { j++; Name(it, ref j); if (j < it.Count && it[j].T == "(") j = Match(it, j); }
                    else if (k.Is("DEFAULT"))
                    {
                        int a = j + 1, z = it[a].T == "(" ? Match(it, a) : it[a].T == "-" ? a + 1 : a + 1 < it.Count && it[a + 1].T == "(" ? Match(it, a + 1) : a;
                        def.Append(" DEFAULT (" + Translate(it.GetRange(a, z - a + 1)) + ")");
                        j = z;
                    }
                }
                defs.Add((col, def.ToString()));
            }
            var sql = new StringBuilder("CREATE TABLE [" + table + "] (");
            string trigger = null;
            if (identity != null && (pk.Count == 0 || pk.Count == 1 && pk[0].Equals(identity, StringComparison.OrdinalIgnoreCase)))
            {
                int k = defs.FindIndex(d => d.Col == identity);
                defs[k] = (identity, "[" + identity + "] INTEGER PRIMARY KEY AUTOINCREMENT");
                pk.Clear();
            }
            else if (identity != null)
            {
                int k = defs.FindIndex(d => d.Col == identity);
                defs[k] = (identity, defs[k].Def.Replace(" NOT NULL", ""));
                // Numbering by MAX + 1 lets a deleted highest number be issued again, which a SQL
                // Server identity does not do.
                trigger = $"CREATE TRIGGER [{table}_identity] AFTER INSERT ON [{table}] WHEN NEW.[{identity}] IS NULL BEGIN " +
                          $"UPDATE [{table}] SET [{identity}] = (SELECT IFNULL(MAX([{identity}]), 0) + 1 FROM [{table}]) WHERE rowid = NEW.rowid; END";
            }
            sql.Append(string.Join(", ", defs.Select(d => d.Def)));
            if (pk.Count > 0) sql.Append(", PRIMARY KEY (" + string.Join(", ", pk.Select(c => "[" + c + "]")) + ")");
            foreach (var x in extra) sql.Append(", " + x);
            sql.Append(')');
            lock (db)
            {
                Run(ConnFor(true), sql.ToString());
                if (trigger != null) Run(ConnFor(true), trigger);
                db.Types.Clear();
            }
        }

        static List<string> KeyCols(List<Tok> it, int j)
        {
            while (it[j].T != "(") j++;
            var cols = new List<string>();
            for (j++; it[j].T != ")"; j++)
                if (it[j].T != "," && !it[j].Is("ASC") && !it[j].Is("DESC")) cols.Add(it[j].T);
            return cols;
        }

        // ---- tokens ----

        /// <summary>A (possibly dbo.-qualified) name at t[i]; i moves past it.</summary>
        static string Name(List<Tok> t, ref int i)
        {
            while (i + 1 < t.Count && t[i + 1].T == ".") i += 2;
            return t[i++].T;
        }

        /// <summary>A type such as varchar(20), decimal(9,2) or varchar(max) at t[i]; i moves past it.</summary>
        static string TypeAt(List<Tok> t, ref int i)
        {
            string type = t[i++].T.ToLowerInvariant();
            if (i < t.Count && t[i].T == "(")
            {
                int e = Match(t, i);
                type += "(" + string.Join("", t.GetRange(i + 1, e - i - 1).Select(x => x.T)) + ")";
                i = e + 1;
            }
            return type;
        }

        static int Match(List<Tok> t, int open)
        {
            for (int j = open, d = 0; j < t.Count; j++)
            {
                if (t[j].T == "(") d++;
                else if (t[j].T == ")" && --d == 0) return j;
            }
            return t.Count - 1;
        }

        /// <summary>Index of the next stop token (a comma or a keyword) outside parentheses, or the end.</summary>
        static int Until(List<Tok> t, int i, string stop)
        {
            for (int d = 0; i < t.Count; i++)
            {
                if (t[i].T == "(") d++;
                else if (t[i].T == ")") d--;
                else if (d == 0 && (t[i].K == 'p' && t[i].T == stop || t[i].Is(stop))) return i;
            }
            return i;
        }

        static List<Tok> Lex(string s)
        {
            var t = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if (c is 'N' or 'n' && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c is '\'' or '[' or '"')
                {
                    char end = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (s[i] == end && !(i + 1 < n && s[i + 1] == end)) break;
                        if (s[i] == end) i++;
                        sb.Append(s[i]);
                    }
                    i++;
                    t.Add(new Tok(c == '\'' ? 's' : 'q', sb.ToString()));
                    continue;
                }
                int st = i;
                if (c == '@' || c == '_' || c == '#' || char.IsLetter(c))
                {
                    for (i++; i < n && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '@' or '#' or '$'); i++) { }
                    string w = s.Substring(st, i - st);
                    t.Add(c == '@' ? new Tok('v', w.ToUpperInvariant()) : new Tok('w', w));
                    continue;
                }
                if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
                {
                    for (i++; i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.'); i++) { }
                    t.Add(new Tok('n', s.Substring(st, i - st)));
                    continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two is "<>" or "!=" or "<=" or ">=" or "||") { t.Add(new Tok('p', two)); i += 2; continue; }
                t.Add(new Tok('p', c.ToString()));
                i++;
            }
            return t;
        }

        static List<Stmt> Parse(List<Tok> t)
        {
            var list = new List<Stmt>();
            for (int i = 0; i < t.Count;)
            {
                var s = ParseOne(t, ref i);
                if (s != null) list.Add(s);
            }
            return list;
        }

        static Stmt ParseOne(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].T == ";") i++;
            if (i >= t.Count) return null;
            var k = t[i];
            if (k.Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
            {
                var b = new Stmt { Body = new List<Stmt>() };
                for (i++; ;)
                {
                    while (i < t.Count && t[i].T == ";") i++;
                    if (i >= t.Count) break;
                    if (t[i].Is("END")) { i++; break; }
                    var s = ParseOne(t, ref i);
                    if (s != null) b.Body.Add(s);
                }
                return b;
            }
            if (k.Is("IF"))
            {
                int e = End(t, i);
                var s = new Stmt { If = true, T = t.GetRange(i + 1, e - i - 1) };
                i = e;
                s.Then = ParseOne(t, ref i);
                int save = i;
                while (i < t.Count && t[i].T == ";") i++;
                if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = ParseOne(t, ref i); }
                else i = save;
                return s;
            }
            if (k.Is("END") || k.Is("ELSE")) { i++; return null; }
            bool proc = (k.Is("CREATE") || k.Is("ALTER")) && i + 1 < t.Count && (t[i + 1].Is("PROC") || t[i + 1].Is("PROCEDURE"));
            int end = proc ? t.Count : End(t, i);
            var st = new Stmt { T = t.GetRange(i, end - i) };
            i = end;
            return st;
        }

        /// <summary>Where the statement starting at t[i] ends: a ';' or the next statement keyword outside parentheses and CASE.</summary>
        static int End(List<Tok> t, int i)
        {
            bool update = t[i].Is("UPDATE"), insert = t[i].Is("INSERT"), sawSet = false, sawValues = false;
            int depth = 0, cases = 0;
            for (int j = i + 1; j < t.Count; j++)
            {
                var k = t[j];
                if (k.T == "(") depth++;
                else if (k.T == ")") depth--;
                if (depth > 0 || k.K != 'w' && k.T != ";") continue;
                if (k.T == ";") return j;
                if (k.Is("CASE")) cases++;
                else if (cases > 0 && k.Is("END")) cases--;
                else if (cases > 0 && k.Is("ELSE")) { }
                else if (k.Is("VALUES")) sawValues = true;
                else if (!Starts.Contains(k.T)) { }
                else if (k.Is("SELECT") && (insert && !sawValues || t[j - 1].Is("UNION") || t[j - 1].Is("ALL") || t[j - 1].Is("EXCEPT") || t[j - 1].Is("INTERSECT"))) insert = false;
                else if (k.Is("SET") && update && !sawSet) sawSet = true;
                else return j;
            }
            return t.Count;
        }

        /// <summary>T-SQL tokens to SQLite text: no dbo., INFORMATION_SCHEMA.TABLES, TOP n → LIMIT n, ISNULL/LEN/SUBSTRING, '+' on strings, 'true'/'false' after a comparison.</summary>
        /// <summary>Outer select list: 'Name' = expr becomes expr AS [Name]; a.b items are named b (as SQL Server does), so ORDER BY b is not ambiguous in SQLite.</summary>
        static List<Tok> AliasColumns(List<Tok> t)
        {
            int from = Until(t, 0, "FROM");
            var r = new List<Tok>();
            for (int i = 0, depth = 0; i < t.Count; i++)
            {
                bool start = i > 0 && (t[i - 1].T == "," || t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT"));
                if (depth == 0 && i + 1 < from && start && t[i].K == 's' && t[i + 1].T == "=") // 'Name' = expr
                {
                    int e = Math.Min(Until(t, i, ","), from);
                    r.AddRange(t.GetRange(i + 2, e - i - 2));
                    r.Add(new Tok('w', "AS"));
                    r.Add(new Tok('q', t[i].T));
                    i = e - 1;
                    continue;
                }
                r.Add(t[i]);
                if (t[i].T == "(") depth++;
                else if (t[i].T == ")") depth--;
                if (depth == 0 && i < from && i >= 3 && (i + 1 == from || t[i + 1].T == ",") && t[i - 1].T == "." && t[i].K is 'w' or 'q'
                    && (t[i - 3].T == "," || t[i - 3].Is("SELECT") || t[i - 3].Is("DISTINCT")))
                {
                    r.Add(new Tok('w', "AS"));
                    r.Add(new Tok('q', t[i].T));
                }
            }
            return r;
        }

        static string Translate(List<Tok> t)
        {
            if (t.Count > 0 && t[0].Is("SELECT")) t = AliasColumns(t);
            var sb = new StringBuilder();
            string limit = null;
            for (int i = 0, depth = 0; i < t.Count; i++)
            {
                var k = t[i];
                bool next(string x) => i + 1 < t.Count && t[i + 1].T == x;
                if ((k.K is 'w' or 'q') && k.T.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next(".")) { i++; continue; }
                if (k.Is("INFORMATION_SCHEMA") && next("."))
                {
                    // Any INFORMATION_SCHEMA view, COLUMNS as much as TABLES, becomes this list of
                    // tables, which has only TABLE_NAME and TABLE_TYPE.
                    sb.Append(" (SELECT name COLLATE NOCASE AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' AND name <> '_procs')");
                    i += 2;
                    continue;
                }
                if (k.Is("TOP") && depth == 0 && limit == null)
                {
                    if (next("(")) { limit = t[i + 2].ToString(); i += 3; } else limit = t[++i].ToString();
                    continue;
                }
                string s = k.ToString();
                if (k.Is("GETDATE") && next("(") && i + 2 < t.Count && t[i + 2].T == ")") { s = "(getdate() COLLATE DT)"; i += 2; }
                else if (k.K == 'w' && next("(")) s = k.T.ToUpperInvariant() switch { "ISNULL" => "IFNULL", "LEN" => "LENGTH", "SUBSTRING" => "SUBSTR", _ => s };
                else if (k.T == "+" && k.K == 'p' && (t[i - 1].K == 's' || i + 1 < t.Count && t[i + 1].K == 's')) s = "||";
                else if (k.K == 's' && i > 0 && t[i - 1].T is "=" or "<>" or "!=" && (k.T.Equals("true", StringComparison.OrdinalIgnoreCase) || k.T.Equals("false", StringComparison.OrdinalIgnoreCase)))
                    s = k.T.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
                if (k.T == "(") depth++;
                else if (k.T == ")") depth--;
                sb.Append(' ').Append(s);
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }
    }

    /// <summary>Value conversions between what SQLite keeps and the T-SQL types.</summary>
    static class Conv
    {
        static readonly CultureInfo Us = MakeUs();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static CultureInfo MakeUs()
        {
            var c = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            c.DateTimeFormat.Calendar.TwoDigitYearMax = 2049;
            return c;
        }

        /// <summary>Base name, length/precision and scale of a type such as "decimal(9,2)".</summary>
        public static (string, int?, int?) Type(string type)
        {
            type = (type ?? "").ToLowerInvariant();
            int par = type.IndexOf('(');
            if (par < 0) return (type.Trim(), null, null);
            var args = type.Substring(par + 1).TrimEnd(')').Split(',');
            int? a = int.TryParse(args[0], out var x) ? x : null, b = args.Length > 1 && int.TryParse(args[1], out var y) ? y : null;
            return (type.Substring(0, par).Trim(), a, b);
        }

        public static bool IsText(string b) => b is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname";

        public static decimal Pow10(int n) { decimal p = 1; while (n-- > 0) p *= 10; return p; }

        /// <summary>
        /// Times keep whole milliseconds, while a SQL Server datetime rounds them to .000, .003 or
        /// .007 seconds.
        /// </summary>
        public static string Canon(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        /// <summary>Date text as SQL Server (us_english) reads it: M/d/yyyy, MM/dd/yy (2049 cut-off), with times, ISO; '' is 1900-01-01.</summary>
        public static DateTime? ParseDate(string s) =>
            string.IsNullOrWhiteSpace(s) ? new DateTime(1900, 1, 1) : DateTime.TryParse(s, Us, DateTimeStyles.AllowWhiteSpaces, out var d) ? d : null;

        /// <summary>Collation of datetime columns: both sides compared as dates, whatever text form they were stored or sent in.</summary>
        public static int CompareDates(string a, string b)
        {
            if (a.Length == 23 && b.Length == 23 && a[10] == ' ' && b[10] == ' ') return string.CompareOrdinal(a, b); // both canonical
            DateTime? x = ParseDate(a), y = ParseDate(b);
            if (x != null && y != null) return x.Value.CompareTo(y.Value);
            // Text that is not a date sorts after every date here instead of raising the
            // conversion error 241 that SQL Server gives.
            return x == null && y == null ? string.CompareOrdinal(a, b) : x == null ? 1 : -1;
        }

        public static DateTime? Date(object v) => v is DateTime d ? d : v is string s ? ParseDate(s) : null;

        /// <summary>
        /// Text with a fraction is truncated, so '1.5' gives 1, and 'true' or 'false' gives 1 or 0
        /// for every integer type. SQL Server fails to convert such text to int and accepts 'true'
        /// and 'false' only for bit.
        /// </summary>
        public static long Long(object v) => v switch
        {
            long l => l,
            double d => (long)d,
            string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => 1,
            string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => 0,
            string s => (long)decimal.Parse(s, NumberStyles.Float, Inv),
            _ => Convert.ToInt64(v, Inv),
        };

        public static decimal Dec(object v) => v is string s ? decimal.Parse(s, NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv);
        public static double Dbl(object v) => v is string s ? double.Parse(s, NumberStyles.Float, Inv) : Convert.ToDouble(v, Inv);
        public static string Str(object v) => v is byte[] b ? Encoding.Latin1.GetString(b) : Convert.ToString(v, Inv);

        /// <summary>A value as SQLite keeps it for a column or variable of the given T-SQL type.</summary>
        public static object Coerce(object v, string type)
        {
            if (v == null || v is DBNull) return null;
            var (b, _, _) = Type(type);
            switch (b)
            {
                // bit is kept like any integer, so 5 stays 5, where SQL Server stores 1 for every
                // nonzero value.
                case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": return Long(v);
                case "money": case "smallmoney": case "decimal": case "numeric": case "float": case "real": return Dbl(v);
                case "datetime": case "smalldatetime": case "date": case "datetime2":
                    var d = Date(v);
                    // An unreadable date is kept as given, where SQL Server raises error 241.
                    return d == null ? v : Canon(d.Value);
            }
            // Text is not cut to the declared length, whereas SQL Server truncates a value
            // assigned to a varchar(10) variable to ten characters.
            return IsText(b) && !(v is byte[]) ? Str(v) : v;
        }
    }
}
