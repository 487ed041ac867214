// Part of the stand-in for Microsoft SQL Server: one catalog (database) = one SQLite file, created from the schema.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// A catalog named in Initial Catalog: the SQLite file DIR/name.db, made from the T-SQL schema file when it
    /// does not exist yet. It keeps the scalar functions of the schema (table __tsql_functions) and registers
    /// them, with the built-ins, on every connection it opens.
    /// </summary>
    internal sealed class Catalog
    {
        #region Fields
        private static readonly Dictionary<string, Catalog> _catalogs = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        private readonly string _path;
        private readonly Dictionary<string, string[]> _functions = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly object _columnsLock = new object();
        private Dictionary<string, Dictionary<string, string>> _columns;
        private SqliteConnection _schemaConn;
        #endregion

        #region Properties
        /// <summary>The catalog's name as the client gave it.</summary>
        public string Name { get; private set; }
        #endregion

        #region Opening
        private Catalog(string name, string path)
        {
            Name = name;
            _path = path;
        }

        /// <summary>
        /// The catalog of that name; its file is created from the schema file when missing. Without a schema
        /// file, or with a name that cannot be a file name, a missing catalog is error 4060.
        /// </summary>
        public static Catalog Open(string name, string dataDir, string schemaFile)
        {
            lock (_catalogs)
            {
                Catalog c;
                if (_catalogs.TryGetValue(name, out c)) return c;
                string path = Path.Combine(dataDir, name.ToLowerInvariant() + ".db");
                if (name.Length == 0 || !Regex.IsMatch(name, @"^[\w\- ]+$") || (!File.Exists(path) && schemaFile == null))
                    throw new TdsError(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
                c = new Catalog(name, path);
                if (!File.Exists(path)) c.CreateFromSchema(schemaFile);
                using (SqliteConnection conn = c.Connect())
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT name, params, returns, body FROM __tsql_functions";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read()) c._functions[r.GetString(0)] = new[] { r.GetString(0), r.GetString(1), r.GetString(2), r.GetString(3) };
                }
                _catalogs[name] = c;
                return c;
            }
        }

        /// <summary>Opens a connection to the catalog file with foreign keys on and the functions registered.</summary>
        public SqliteConnection Connect()
        {
            return Connect(_path);
        }

        private SqliteConnection Connect(string path)
        {
            var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 30 }.ToString());
            conn.Open();
            Execute(conn, "PRAGMA foreign_keys = ON; PRAGMA journal_mode = WAL; CREATE TABLE IF NOT EXISTS __tsql_functions (name TEXT PRIMARY KEY, params TEXT, returns TEXT, body TEXT)");
            Functions.Register(conn);
            lock (_functions)
                foreach (string[] f in _functions.Values) Register(conn, f);
            return conn;
        }

        /// <summary>Runs SQLite SQL without results.</summary>
        public static void Execute(SqliteConnection conn, string sql)
        {
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the schema file (batches split on lines holding only GO) into a new file, then puts it in place.</summary>
        private void CreateFromSchema(string schemaFile)
        {
            string tmp = _path + ".tmp";
            File.Delete(tmp);
            int batchNo = 0;
            try
            {
                using (SqliteConnection conn = _schemaConn = Connect(tmp))
                {
                    Execute(conn, "BEGIN");
                    foreach (string batch in Regex.Split(File.ReadAllText(schemaFile), @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        batchNo++;
                        foreach (List<Token> stmt in SqlRewriter.Split(batch))
                        {
                            string sql = Prepare(conn, stmt, 1, null);
                            if (sql != null) Execute(conn, sql);
                        }
                    }
                    Execute(conn, "COMMIT");
                }
                _schemaConn = null;
                File.Move(tmp, _path);
            }
            catch (Exception ex)
            {
                TdsError e = ex as TdsError ?? TdsError.From(ex, "INSERT", null);
                string why = "schema " + schemaFile + ", batch " + batchNo + ": " + e.Number + " " + e.Text;
                Console.Error.WriteLine("catalog " + Name + " not created: " + why);
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(tmp)), Path.GetFileName(tmp) + "*")) File.Delete(f);
                lock (_functions) _functions.Clear();
                throw new TdsError(4060, 11, "Cannot open database \"" + Name + "\" requested by the login. The login failed. (" + why + ")");
            }
        }
        #endregion

        #region Statements
        /// <summary>
        /// The SQLite SQL for one T-SQL statement, or null when the statement is handled here: SET options and
        /// PRINT have no effect, CREATE FUNCTION is stored and registered, ALTER TABLE ... CHECK CONSTRAINT is a no-op.
        /// stringVars names the @parameters of a character type.
        /// </summary>
        public string Prepare(SqliteConnection conn, List<Token> t, int tranCount, ICollection<string> stringVars)
        {
            Token a = t[0], b = t.Count > 1 ? t[1] : null;
            if (a.Is("SET") && b != null && b.Value.StartsWith("@"))
                throw new TdsError(50000, 16, "Variables are not supported by the SQL Server stand-in.");
            if (a.Is("SET", "PRINT")) return null;
            if (a.Is("CREATE", "ALTER") && b != null && b.Is("FUNCTION")) { CreateFunction(conn, t); return null; }
            if (a.Is("DROP") && b != null && b.Is("FUNCTION"))
            {
                string name = t.Last(x => x.IsName).Value;
                lock (_functions) _functions.Remove(name);
                Execute(conn, "DELETE FROM __tsql_functions WHERE name = '" + name.Replace("'", "''") + "'");
                return null;
            }
            if (a.Is("ALTER") && b != null && b.Is("TABLE") && t.Any(x => x.Is("CONSTRAINT")))
            {
                if (!t.Any(x => x.Is("ADD"))) return null;
                throw new TdsError(50000, 16, "ALTER TABLE ... ADD CONSTRAINT is not supported by the SQL Server stand-in: declare the constraint in CREATE TABLE.");
            }
            if (!a.Is("SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "WITH", "TRUNCATE"))
                throw new TdsError(156, 15, "Incorrect syntax near the keyword '" + a.Value + "'.");
            if (a.Is("TRUNCATE")) return "DELETE FROM " + SqlRewriter.Rewrite(t.Skip(2).ToList(), this, tranCount, null);
            string sql = SqlRewriter.Rewrite(t, this, tranCount, stringVars);
            if (a.Is("CREATE", "ALTER", "DROP")) _columns = null;
            return sql;
        }

        /// <summary>
        /// CREATE FUNCTION [dbo].f(@a type, ...) RETURNS type AS BEGIN RETURN expr END: the expression is rewritten,
        /// stored in __tsql_functions and registered. Any other body is refused.
        /// </summary>
        private void CreateFunction(SqliteConnection conn, List<Token> t)
        {
            int open = t.FindIndex(x => x.IsOp("("));
            string name = t.Take(open).Last(x => x.IsName).Value;
            int close = SqlRewriter.Match(t, open);
            var ps = new List<string>();
            var textVars = new List<string>();
            for (int i = open + 1, s = i, depth = 0; i <= close; i++)
            {
                if (i == close || (depth == 0 && t[i].IsOp(",")))
                {
                    if (i > s)
                    {
                        List<Token> p = t.GetRange(s, i - s);
                        int eq = p.FindIndex(x => x.IsOp("="));
                        string type = SqlRewriter.TypeText(p.Skip(p.Count > 1 && p[1].Is("AS") ? 2 : 1).Take((eq < 0 ? p.Count : eq) - (p.Count > 1 && p[1].Is("AS") ? 2 : 1)));
                        ps.Add(p[0].Value.ToLowerInvariant() + " " + type);
                        if (SqlRewriter.IsTextType(type.Split('(')[0])) textVars.Add(p[0].Value.ToLowerInvariant());
                    }
                    s = i + 1;
                    continue;
                }
                if (t[i].IsOp("(")) depth++;
                if (t[i].IsOp(")")) depth--;
            }
            int j = close + 1;
            int asAt = t.FindIndex(j, x => x.Is("AS"));
            if (j >= t.Count || !t[j].Is("RETURNS") || asAt < 0) throw new TdsError(102, 15, "Incorrect syntax near '" + name + "'.");
            int typeEnd = t.FindIndex(j, x => x.Is("AS", "WITH"));
            string returns = SqlRewriter.TypeText(t.Skip(j + 1).Take(typeEnd - j - 1));
            int end = t.Count;
            while (t[end - 1].IsOp(";")) end--;
            j = asAt + 1;
            if (j < end && t[j].Is("BEGIN") && t[end - 1].Is("END")) { j++; end--; }
            while (end > j && t[end - 1].IsOp(";")) end--;
            if (returns.Equals("table", StringComparison.OrdinalIgnoreCase) || j >= end || !t[j].Is("RETURN") || t.Skip(j + 1).Take(end - j - 1).Any(x => x.Is("DECLARE", "SET", "IF", "RETURN")))
                throw new TdsError(50000, 16, "The SQL Server stand-in runs only scalar functions whose body is a single RETURN expression: " + name + ".");
            string body = SqlRewriter.Rewrite(t.GetRange(j + 1, end - j - 1), this, 0, textVars);
            var f = new[] { name, string.Join("\n", ps), returns, body };
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "INSERT OR REPLACE INTO __tsql_functions (name, params, returns, body) VALUES ($n, $p, $r, $b)";
                cmd.Parameters.AddWithValue("$n", f[0]);
                cmd.Parameters.AddWithValue("$p", f[1]);
                cmd.Parameters.AddWithValue("$r", f[2]);
                cmd.Parameters.AddWithValue("$b", f[3]);
                cmd.ExecuteNonQuery();
            }
            lock (_functions) _functions[name] = f;
            Register(conn, f);
        }

        /// <summary>
        /// Registers a stored function: a call converts its arguments to the parameter types, evaluates
        /// SELECT expr with them bound on the same connection (so the expression may read tables), and
        /// converts the result to the return type.
        /// </summary>
        private static void Register(SqliteConnection conn, string[] f)
        {
            string[][] ps = f[1].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { ' ' }, 2)).ToArray();
            SqliteCommand cmd = null;
            conn.CreateFunction(f[0], (object[] args) =>
            {
                if (args.Length != ps.Length)
                    throw new TdsError(313, 16, "An insufficient number of arguments were supplied for the procedure or function " + f[0] + ".");
                if (cmd == null)
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT " + f[3];
                    foreach (string[] p in ps) cmd.Parameters.Add(new SqliteParameter(p[0], DBNull.Value));
                }
                for (int i = 0; i < ps.Length; i++) cmd.Parameters[i].Value = Functions.Convert(MaxLength(ps[i][1]), args[i], -1) ?? DBNull.Value;
                return Functions.Convert(MaxLength(f[2]), cmd.ExecuteScalar(), -1);
            }, false);
        }

        private static string MaxLength(string type)
        {
            return SqlRewriter.IsTextType(type) ? type + "(max)" : type;
        }
        #endregion

        #region Schema facts
        /// <summary>
        /// The declared type of a column of a table or view (a computed view column gets the type of its expression,
        /// see <see cref="SqlRewriter.ResultTypes"/>); with table null, the type every column of that name has
        /// (nvarchar when they are of differing character types). Null when unknown.
        /// </summary>
        public string ColumnType(string table, string column)
        {
            Dictionary<string, string> columns;
            string type;
            return Columns().TryGetValue(table ?? "", out columns) && columns.TryGetValue(column, out type) ? type : null;
        }

        /// <summary>True for the name of a table or view.</summary>
        public bool HasTable(string name)
        {
            return name.Length > 0 && Columns().ContainsKey(name);
        }

        /// <summary>The column types of every table and view (in creation order, so a view's computed columns can use the views before it); "" holds them by name.</summary>
        private Dictionary<string, Dictionary<string, string>> Columns()
        {
            lock (_columnsLock)
            {
                if (_columns != null) return _columns;
                var all = _columns = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
                var objects = new List<string[]>();
                SqliteConnection conn = _schemaConn ?? Connect();
                try
                {
                    using (SqliteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT name, type, sql FROM sqlite_master WHERE type IN ('table', 'view') ORDER BY rowid";
                        using (SqliteDataReader r = cmd.ExecuteReader())
                            while (r.Read()) objects.Add(new[] { r.GetString(0), r.GetString(1), r.GetString(2) });
                        cmd.CommandText = "SELECT name, type FROM pragma_table_info($t)";
                        foreach (string[] o in objects)
                        {
                            var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("$t", o[0]);
                            try
                            {
                                using (SqliteDataReader r = cmd.ExecuteReader())
                                    while (r.Read()) columns[r.GetString(0)] = r.GetString(1).Length == 0 ? null : r.GetString(1);
                            }
                            catch (SqliteException) { continue; } // a view over a missing table has no columns
                            all[o[0]] = columns;
                            if (o[1] != "view") continue;
                            string[] names = columns.Keys.ToArray();
                            string[] types = SqlRewriter.ResultTypes(SqlRewriter.Tokenize(o[2]), names, this, null);
                            for (int i = 0; i < names.Length; i++) columns[names[i]] = columns[names[i]] ?? types[i];
                        }
                    }
                }
                finally
                {
                    if (conn != _schemaConn) conn.Dispose();
                }
                var byName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, string> c in all.Values.SelectMany(x => x))
                {
                    string seen;
                    byName[c.Key] = !byName.TryGetValue(c.Key, out seen) || seen == c.Value ? c.Value : SqlRewriter.IsText(seen) && SqlRewriter.IsText(c.Value) ? "nvarchar" : null;
                }
                all[""] = byName;
                return all;
            }
        }

        /// <summary>The declared return type of a stored function, or null.</summary>
        public string FunctionReturnType(string name)
        {
            string[] f;
            lock (_functions) return _functions.TryGetValue(name, out f) ? f[2] : null;
        }

        /// <summary>The name of the CREATE UNIQUE INDEX (not a constraint) on exactly those columns ("T.a, T.b"), or null.</summary>
        public string UniqueIndexFor(string table, string columns)
        {
            var wanted = columns.Split(',').Select(c => c.Trim().Substring(c.Trim().IndexOf('.') + 1)).OrderBy(c => c, StringComparer.OrdinalIgnoreCase);
            using (SqliteConnection conn = Connect())
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT l.name, group_concat(i.name) FROM pragma_index_list($t) l, pragma_index_info(l.name) i WHERE l.\"unique\" = 1 AND l.origin = 'c' GROUP BY l.name";
                cmd.Parameters.AddWithValue("$t", table);
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        if (r.GetString(1).Split(',').OrderBy(c => c, StringComparer.OrdinalIgnoreCase).SequenceEqual(wanted, StringComparer.OrdinalIgnoreCase))
                            return r.GetString(0);
            }
            return null;
        }
        #endregion
    }
}
