// Part of the stand-in for Microsoft SQL Server: turns the T-SQL the project sends into SQLite SQL, token by token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Tokenizes T-SQL, splits a batch into statements and rewrites the T-SQL constructs the project uses
    /// (dbo. prefixes, N'', TOP, ISNULL, LEN, CHARINDEX, DATEDIFF, CONVERT/CAST, string +, CREATE TABLE types)
    /// into SQLite SQL; the built-ins SQLite lacks are registered by <see cref="Functions"/>. It also tells the
    /// types of expressions from their tokens (for string '+' and for the types of result columns).
    /// </summary>
    internal static class SqlRewriter
    {
        #region Fields
        private static readonly HashSet<string> _reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "WHEN", "THEN", "ELSE", "CASE", "IN", "IS", "LIKE", "BETWEEN",
            "AS", "BY", "JOIN", "SET", "VALUES", "RETURN", "DISTINCT", "TOP", "HAVING", "EXISTS", "UNION", "ALL", "INTO", "GROUP",
            "ORDER", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "FULL", "ASC", "DESC", "LIMIT", "ESCAPE", "EXCEPT", "INTERSECT"
        };
        private static readonly HashSet<string> _hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK",
            "NOWAIT", "XLOCK", "SERIALIZABLE", "REPEATABLEREAD", "READCOMMITTED"
        };
        private static readonly HashSet<string> _stringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "substr", "tsql_left", "tsql_right", "ltrim", "rtrim", "trim", "upper", "lower", "replace", "char", "nchar", "space", "replicate"
        };
        private static readonly HashSet<string> _arithmetic = new HashSet<string> { "+", "-", "*", "/", "%", "||", "&", "|" };
        private static readonly string[] _numeric = { "bit", "tinyint", "smallint", "int", "bigint", "smallmoney", "money", "decimal", "numeric", "real", "float" };
        #endregion

        #region Tokenizing and splitting
        /// <summary>Splits T-SQL text into tokens; comments are dropped, N'' strings become plain strings.</summary>
        public static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new TdsError(105, 15, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    tokens.Add(new Token(c == '\'' ? TokenKind.String : TokenKind.Quoted, sb.ToString()));
                    continue;
                }
                int start = i;
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X')) i += 2;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.' ||
                        ((sql[i] == '+' || sql[i] == '-') && (sql[i - 1] == 'e' || sql[i - 1] == 'E') && !sql.Substring(start, i - start).StartsWith("0x")))) i++;
                    tokens.Add(new Token(TokenKind.Number, sql.Substring(start, i - start)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(TokenKind.Word, sql.Substring(start, i - start)));
                    continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "!<" || two == "!>")
                {
                    tokens.Add(new Token(TokenKind.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                    i += 2;
                    continue;
                }
                tokens.Add(new Token(TokenKind.Op, c.ToString()));
                i++;
            }
            return tokens;
        }

        /// <summary>
        /// Splits a batch into statements: at ';' and at the keywords that begin a statement at the top level
        /// (a SELECT that continues an INSERT, a UNION or a view stays in its statement). CREATE FUNCTION takes
        /// the rest of the batch, as T-SQL requires.
        /// </summary>
        public static List<List<Token>> Split(string sql)
        {
            var result = new List<List<Token>>();
            var cur = new List<Token>();
            int depth = 0;
            bool sawSelect = false;
            foreach (Token tk in Tokenize(sql))
            {
                if (depth == 0 && cur.Count > 0 && !(cur[0].Is("CREATE") && cur.Count > 1 && cur[1].Is("FUNCTION", "PROCEDURE", "PROC", "TRIGGER")))
                {
                    if (tk.IsOp(";")) { result.Add(cur); cur = new List<Token>(); sawSelect = false; continue; }
                    if (StartsStatement(tk, cur, sawSelect)) { result.Add(cur); cur = new List<Token>(); sawSelect = false; }
                }
                if (tk.IsOp(";") && cur.Count == 0) continue;
                if (tk.IsOp("(")) depth++;
                if (tk.IsOp(")")) depth--;
                if (depth == 0 && tk.Is("SELECT", "VALUES")) sawSelect = true;
                cur.Add(tk);
            }
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        private static bool StartsStatement(Token tk, List<Token> cur, bool sawSelect)
        {
            Token prev = cur[cur.Count - 1];
            if (tk.Is("IF")) return !prev.Is("TABLE", "VIEW", "FUNCTION", "INDEX", "PROCEDURE", "TRIGGER");
            if (tk.Is("INSERT", "CREATE", "ALTER", "DROP", "DECLARE", "USE", "PRINT", "EXEC", "EXECUTE", "TRUNCATE", "COMMIT", "ROLLBACK", "SAVE", "WHILE", "BEGIN"))
                return true;
            if (tk.Is("UPDATE", "DELETE")) return !prev.Is("ON");
            if (tk.Is("SET")) return !cur[0].Is("UPDATE") && !prev.Is("DELETE", "UPDATE");
            if (tk.Is("SELECT"))
                return !prev.Is("UNION", "ALL", "EXCEPT", "INTERSECT", "AS") && !((cur[0].Is("INSERT") || cur[0].Is("WITH")) && !sawSelect);
            return false;
        }

        /// <summary>The index of the ')' that closes the '(' at open (or the end when unbalanced).</summary>
        public static int Match(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        /// <summary>Joins tokens back into SQLite text.</summary>
        public static string Join(IEnumerable<Token> t)
        {
            return string.Join(" ", t.Select(x => x.ToString()));
        }

        /// <summary>A type written as tokens (e.g. [varchar] ( 5 )) as compact text: varchar(5).</summary>
        public static string TypeText(IEnumerable<Token> t)
        {
            return string.Concat(t.Select(x => x.Value));
        }
        #endregion

        #region Statements
        /// <summary>
        /// Rewrites one statement (DML, SELECT, CREATE TABLE/VIEW/INDEX) into SQLite SQL. The catalog tells text
        /// columns and function return types apart for string '+'; stringVars names the @variables of text type.
        /// </summary>
        public static string Rewrite(List<Token> stmt, Catalog catalog, int tranCount, ICollection<string> stringVars)
        {
            var t = new List<Token>(stmt);
            if (t[0].Is("CREATE") || (t[0].Is("ALTER") && t.Count > 1 && t[1].Is("TABLE"))) CleanOptions(t);
            if (t[0].Is("CREATE") && t.Count > 1 && t[1].Is("TABLE")) t = CreateTable(t);
            if (t[0].Is("ALTER") && t.Count > 4 && t[1].Is("TABLE"))
            {
                int add = t.FindIndex(x => x.Is("ADD"));
                if (add > 0 && add + 1 < t.Count && !t[add + 1].Is("CONSTRAINT", "COLUMN"))
                    t = t.Take(add + 1).Concat(new[] { new Token(TokenKind.Word, "COLUMN") }).Concat(ColumnDef(t.Skip(add + 1).ToList(), false)).ToList();
            }
            RewriteNames(t, tranCount);
            RewritePlus(t, catalog, stringVars);
            RewriteTop(t);
            if (t[0].Is("SELECT")) NameExpressions(t);
            return Join(t);
        }

        /// <summary>
        /// dbo. prefixes, literals, @@TRANCOUNT, COLLATE, table hints and the T-SQL built-ins renamed or reshaped;
        /// @variables in lower case (T-SQL names are case-insensitive, SQLite parameters are not).
        /// </summary>
        private static void RewriteNames(List<Token> t, int tranCount)
        {
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                bool call = k.Kind == TokenKind.Word && i + 1 < t.Count && t[i + 1].IsOp("(");
                if (k.IsName && string.Equals(k.Value, "dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].IsOp("."))
                {
                    t.RemoveRange(i, 2);
                    // The database part of a three-part name such as otherdb.dbo.T is dropped
                    // here, as is otherdb..T below, so the name resolves against the single SQLite
                    // database. SQL Server would look the object up in the named database.
                    if (i >= 2 && t[i - 1].IsOp(".") && t[i - 2].IsName) { t.RemoveRange(i - 2, 2); i -= 2; }
                    i--;
                }
                else if (k.IsName && i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsOp(".")) { t.RemoveRange(i, 3); i--; }
                else if (k.Kind == TokenKind.String) t[i] = new Token(TokenKind.String, Functions.Normalize(k.Value));
                else if (k.Is("@@TRANCOUNT")) t[i] = new Token(TokenKind.Number, tranCount.ToString(CultureInfo.InvariantCulture));
                else if (k.Kind == TokenKind.Word && k.Value.StartsWith("@")) t[i] = new Token(TokenKind.Word, k.Value.ToLowerInvariant());
                else if (k.Is("COLLATE") && i + 1 < t.Count) t[i + 1] = new Token(TokenKind.Word, "NOCASE");
                else if (k.Is("WITH") && i + 1 < t.Count && t[i + 1].IsOp("("))
                {
                    int close = Match(t, i + 1);
                    // Locking hints are removed and have no effect in this stub. SQL Server
                    // applies them, for example UPDLOCK holds update locks and READPAST skips
                    // locked rows.
                    if (t.Skip(i + 2).Take(close - i - 2).All(x => x.IsOp(",") || (x.Kind == TokenKind.Word && _hints.Contains(x.Value)))) { t.RemoveRange(i, close - i + 1); i--; }
                }
                else if (call) RewriteCall(t, i);
            }
        }

        private static void RewriteCall(List<Token> t, int i)
        {
            string f = t[i].Value.ToLowerInvariant();
            switch (f)
            {
                case "isnull": t[i] = new Token(TokenKind.Word, "ifnull"); break;
                case "substring": t[i] = new Token(TokenKind.Word, "substr"); break;
                case "left": case "right": t[i] = new Token(TokenKind.Word, "tsql_" + f); break;
                // COUNT_BIG becomes COUNT, and CallType then gives it int. SQL Server's COUNT_BIG
                // returns bigint.
                case "count_big": t[i] = new Token(TokenKind.Word, "count"); break;
                case "datediff": case "dateadd": case "datepart":
                    if (i + 2 < t.Count && t[i + 2].IsName) t[i + 2] = new Token(TokenKind.String, t[i + 2].Value.ToLowerInvariant());
                    break;
                case "convert":
                    {
                        int comma = i + 2, depth = 0;
                        while (comma < t.Count && !(depth == 0 && t[comma].IsOp(",")))
                        {
                            if (t[comma].IsOp("(")) depth++;
                            if (t[comma].IsOp(")")) depth--;
                            comma++;
                        }
                        string type = TypeText(t.Skip(i + 2).Take(comma - i - 2));
                        t.RemoveRange(i + 2, comma - i - 2);
                        t.Insert(i + 2, new Token(TokenKind.String, type));
                        t[i] = new Token(TokenKind.Word, "tsql_convert");
                        break;
                    }
                case "cast":
                    {
                        int close = Match(t, i + 1), depth = 0, asAt = -1;
                        for (int j = i + 2; j < close; j++)
                        {
                            if (t[j].IsOp("(")) depth++;
                            else if (t[j].IsOp(")")) depth--;
                            else if (depth == 0 && t[j].Is("AS")) asAt = j;
                        }
                        if (asAt < 0) break;
                        string type = TypeText(t.Skip(asAt + 1).Take(close - asAt - 1));
                        t.RemoveRange(asAt, close - asAt);
                        t.InsertRange(i + 2, new[] { new Token(TokenKind.String, type), new Token(TokenKind.Op, ",") });
                        t[i] = new Token(TokenKind.Word, "tsql_convert");
                        break;
                    }
            }
        }

        /// <summary>T-SQL '+' between strings becomes '||': when an operand next to it is text, every '+' of that chain is.</summary>
        private static void RewritePlus(List<Token> t, Catalog catalog, ICollection<string> vars)
        {
            var chains = new List<int>();
            for (int i = 1; i + 1 < t.Count; i++)
                if (t[i].IsOp("+") && IsOperandEnd(t[i - 1])
                    && (IsText(TypeOf(t, OperandStart(t, i - 1), i - 1, catalog, vars)) || IsText(TypeOf(t, i + 1, OperandEnd(t, i + 1), catalog, vars))))
                    chains.Add(i);
            foreach (int p in chains)
                for (int dir = -1; dir <= 1; dir += 2)
                    for (int j = p, depth = 0; j >= 0 && j < t.Count; j += dir)
                    {
                        Token x = t[j];
                        if (x.IsOp(dir > 0 ? "(" : ")")) depth++;
                        else if (x.IsOp(dir > 0 ? ")" : "(")) { if (depth-- == 0) break; }
                        else if (depth == 0 && (x.IsOp(",") || x.IsOp("=") || x.IsOp("<") || x.IsOp(">") || x.IsOp("<>") || x.IsOp("!=") || x.IsOp("<=") || x.IsOp(">=")
                            || (x.Kind == TokenKind.Word && (_reserved.Contains(x.Value) || x.Is("END"))))) break;
                        else if (depth == 0 && x.IsOp("+")) t[j] = new Token(TokenKind.Op, "||");
                    }
        }

        private static bool IsOperandEnd(Token x)
        {
            return x.IsOp(")") || x.Kind == TokenKind.Number || x.Kind == TokenKind.String || x.Kind == TokenKind.Quoted
                || (x.Kind == TokenKind.Word && (!_reserved.Contains(x.Value) || x.Is("END", "NULL")));
        }

        /// <summary>TOP n becomes LIMIT n at the end of its SELECT (TOP n PERCENT, as in views, is dropped).</summary>
        private static void RewriteTop(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("SELECT")) continue;
                int j = i + 1;
                if (j < t.Count && t[j].Is("DISTINCT", "ALL")) j++;
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                int k = j + 1;
                List<Token> count;
                if (k < t.Count && t[k].IsOp("(")) { int close = Match(t, k); count = t.GetRange(k, close - k + 1); k = close + 1; }
                else { count = t.GetRange(k, 1); k++; }
                bool percent = k < t.Count && t[k].Is("PERCENT");
                if (percent) k++;
                // WITH TIES is dropped, so only n rows come back. SQL Server also returns the rows
                // that tie with the last one on the ORDER BY columns.
                if (k + 1 < t.Count && t[k].Is("WITH") && t[k + 1].Is("TIES")) k += 2;
                t.RemoveRange(j, k - j);
                // TOP n PERCENT is removed without a LIMIT, so the query returns every row. SQL
                // Server returns only that percentage of the rows.
                if (percent) continue;
                int e = j;
                for (int depth = 0; e < t.Count; e++)
                {
                    if (t[e].IsOp("(")) depth++;
                    else if (t[e].IsOp(")")) { if (depth-- == 0) break; }
                    else if (depth == 0 && (t[e].IsOp(";") || t[e].Is("UNION", "EXCEPT", "INTERSECT"))) break;
                }
                t.Insert(e, new Token(TokenKind.Word, "LIMIT"));
                t.InsertRange(e + 1, count);
            }
        }

        /// <summary>An unnamed expression in the outer SELECT list gets an empty name, as SQL Server gives it.</summary>
        private static void NameExpressions(List<Token> t)
        {
            List<int[]> items = SelectItems(t, 0);
            for (int k = items.Count - 1; k >= 0; k--)
            {
                int a = items[k][0], b = items[k][1];
                if (b < a) continue;
                bool named = t[b].IsOp("*") || ExpressionEnd(t, a, b) < b || Enumerable.Range(a, b - a + 1).All(j => (j - a) % 2 == 0 ? t[j].IsName : t[j].IsOp("."));
                if (!named) t.InsertRange(b + 1, new[] { new Token(TokenKind.Word, "AS"), new Token(TokenKind.Quoted, "") });
            }
        }

        /// <summary>The items (first and last index) of the select list of the SELECT at index select.</summary>
        private static List<int[]> SelectItems(List<Token> t, int select)
        {
            int s = select + 1;
            if (s < t.Count && t[s].Is("DISTINCT", "ALL")) s++;
            var items = new List<int[]>();
            for (int e = s, depth = 0; e <= t.Count; e++)
            {
                bool end = e == t.Count || (depth == 0 && (t[e].IsOp(")") || t[e].Is("FROM", "INTO", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "LIMIT")));
                if (end || (depth == 0 && t[e].IsOp(","))) { items.Add(new[] { s, e - 1 }); s = e + 1; if (end) break; continue; }
                if (t[e].IsOp("(")) depth++;
                if (t[e].IsOp(")")) depth--;
            }
            return items;
        }

        /// <summary>The last index of a select item's expression, before its alias (AS name, or a name right after an operand).</summary>
        private static int ExpressionEnd(List<Token> t, int a, int b)
        {
            bool alias = b > a && (t[b].Kind == TokenKind.Quoted || t[b].Kind == TokenKind.String || (t[b].Kind == TokenKind.Word && !_reserved.Contains(t[b].Value) && !t[b].Is("END", "NULL")))
                && (t[b - 1].Is("AS") || IsOperandEnd(t[b - 1]));
            return !alias ? b : t[b - 1].Is("AS") ? b - 2 : b - 1;
        }
        #endregion

        #region Types
        /// <summary>
        /// The declared types (see <see cref="TypeDecl"/>) of the result columns, named names, of a rewritten SELECT,
        /// told by the tokens of its select list (null where they do not tell); a column of a '*' gets the type
        /// its name has in the schema.
        /// </summary>
        public static string[] ResultTypes(List<Token> t, string[] names, Catalog catalog, ICollection<string> vars)
        {
            var r = new string[names.Length];
            int select = t.FindIndex(x => x.Is("SELECT"));
            List<int[]> items = select < 0 ? new List<int[]>() : SelectItems(t, select);
            Predicate<int[]> star = x => x[1] >= x[0] && t[x[1]].IsOp("*") && (x[1] == x[0] || t[x[1] - 1].IsOp("."));
            int first = items.FindIndex(star), tail = items.Count - 1 - items.FindLastIndex(star);
            if (first < 0 && items.Count != names.Length) return r;
            for (int k = 0; k < names.Length; k++)
            {
                int item = first < 0 || k < first ? k : k >= names.Length - tail ? items.Count - (names.Length - k) : -1;
                r[k] = item < 0 ? catalog.ColumnType(null, names[k]) : TypeOf(t, items[item][0], ExpressionEnd(t, items[item][0], items[item][1]), catalog, vars);
            }
            return r;
        }

        /// <summary>True for a declared type of a character type.</summary>
        public static bool IsText(string decl)
        {
            int[] args;
            return decl != null && IsTextType(ParseDecl(decl, out args));
        }

        /// <summary>The declared type of the expression t[a..b] (operands joined by arithmetic operators), or null when unknown.</summary>
        private static string TypeOf(List<Token> t, int a, int b, Catalog catalog, ICollection<string> vars)
        {
            var types = new List<string>();
            var ops = new List<string>();
            for (int i = a; i <= b; i++)
            {
                while (i < b && (t[i].IsOp("-") || t[i].IsOp("+") || t[i].IsOp("~"))) i++;
                int e = OperandEnd(t, i);
                if (e > b) return null;
                types.Add(OperandType(t, i, e, catalog, vars));
                if (e == b) break;
                if (t[e + 1].Kind != TokenKind.Op || !_arithmetic.Contains(t[e + 1].Value)) return null;
                ops.Add(t[e + 1].Value);
                i = e + 1;
            }
            if (types.Count != ops.Count + 1) return null;
            for (int pass = 0; pass < 2; pass++)
                for (int k = 0; k < ops.Count; k++)
                    if (pass == 1 || ops[k] == "*" || ops[k] == "/" || ops[k] == "%")
                    {
                        types[k] = Combine(types[k], ops[k], types[k + 1]);
                        types.RemoveAt(k + 1);
                        ops.RemoveAt(k--);
                    }
            return types[0];
        }

        /// <summary>The last index of the operand that begins at i: a parenthesis, CASE ... END, a call or a (qualified) name.</summary>
        private static int OperandEnd(List<Token> t, int i)
        {
            if (t[i].IsOp("(")) return Match(t, i);
            if (t[i].Is("CASE"))
            {
                for (int j = i, depth = 0; j < t.Count; j++)
                {
                    if (t[j].Is("CASE")) depth++;
                    else if (t[j].Is("END") && --depth == 0) return j;
                }
                return t.Count - 1;
            }
            int e = i;
            if (t[i].IsName) while (e + 2 < t.Count && t[e + 1].IsOp(".") && (t[e + 2].IsName || t[e + 2].IsOp("*"))) e += 2;
            return e + 1 < t.Count && t[e + 1].IsOp("(") && IsFunctionName(t[e]) ? Match(t, e + 1) : e;
        }

        /// <summary>The first index of the operand that ends at e (see <see cref="OperandEnd"/>).</summary>
        private static int OperandStart(List<Token> t, int e)
        {
            int s = e;
            if (t[e].IsOp(")") || t[e].Is("END"))
                for (int depth = 0; s > 0; s--)
                {
                    if (t[s].IsOp(")") || t[s].Is("END")) depth++;
                    else if ((t[s].IsOp("(") || t[s].Is("CASE")) && --depth == 0) break;
                }
            if (t[s].IsOp("(") && s > 0 && IsFunctionName(t[s - 1])) s--;
            if (t[s].IsName) while (s >= 2 && t[s - 1].IsOp(".") && t[s - 2].IsName) s -= 2;
            return s;
        }

        private static bool IsFunctionName(Token x)
        {
            return x.IsName && !(x.Kind == TokenKind.Word && _reserved.Contains(x.Value));
        }

        /// <summary>The declared type of the operand t[i..e]: a literal, @variable, CASE, (subquery), (expression), call or column.</summary>
        private static string OperandType(List<Token> t, int i, int e, Catalog catalog, ICollection<string> vars)
        {
            Token x = t[i];
            string v = x.Value;
            // Every string literal is typed nvarchar in this stub, including those written without
            // N. In SQL Server a literal without the N prefix is varchar.
            if (x.Kind == TokenKind.String) return "nvarchar";
            // A whole number without a dot or exponent is always typed int here. SQL Server types
            // an integer literal above the int range, such as 3000000000, as numeric.
            if (x.Kind == TokenKind.Number)
                return v.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? null : v.IndexOfAny(new[] { 'e', 'E' }) >= 0 ? "float"
                    : v.IndexOf('.') < 0 ? "int" : DecimalType(Math.Max(v.Length - 1, 1), v.Length - v.IndexOf('.') - 1);
            if (x.Kind == TokenKind.Word && v.StartsWith("@")) return vars != null && vars.Contains(v.ToLowerInvariant()) ? "nvarchar" : null;
            if (x.IsOp("("))
            {
                if (i + 1 >= e || !t[i + 1].Is("SELECT")) return TypeOf(t, i + 1, e - 1, catalog, vars);
                int[] item = SelectItems(t, i + 1)[0];
                return TypeOf(t, item[0], ExpressionEnd(t, item[0], item[1]), catalog, vars);
            }
            if (x.Is("CASE"))
            {
                string type = null;
                for (int j = i + 1, depth = 0, s = -1; j <= e; j++)
                {
                    if (s >= 0 && depth == 0 && (j == e || t[j].Is("WHEN", "ELSE")))
                    {
                        if (j > s + 1 || !t[s].Is("NULL"))
                        {
                            string branch = TypeOf(t, s, j - 1, catalog, vars);
                            if (branch == null) return null;
                            type = type == null ? branch : Combine(type, "case", branch);
                        }
                        s = -1;
                    }
                    if (depth == 0 && t[j].Is("THEN", "ELSE")) s = j + 1;
                    if (t[j].IsOp("(") || t[j].Is("CASE")) depth++;
                    else if (t[j].IsOp(")") || t[j].Is("END")) depth--;
                }
                return type;
            }
            if (!x.IsName || x.Is("NULL")) return null;
            if (t[e].IsOp(")")) return CallType(t, t.FindIndex(i, y => y.IsOp("(")), e, catalog, vars);
            if (catalog == null) return null;
            string table = null;
            for (int k = 1; e >= i + 2 && k < t.Count && table == null; k++)
            {
                int n = t[k - 1].Is("AS") && k > 1 ? k - 2 : k - 1;
                if (!t[k].IsName || !string.Equals(t[k].Value, t[e - 2].Value, StringComparison.OrdinalIgnoreCase)) continue;
                if (t[n].IsName && catalog.HasTable(t[n].Value)) table = t[n].Value;
                else if (t[n].IsOp(")") && i < OperandStart(t, n) && t[OperandStart(t, n) + 1].Is("SELECT")) return DerivedType(t, OperandStart(t, n) + 1, t[e].Value, catalog, vars);
            }
            if (e >= i + 2 && table == null && catalog.HasTable(t[e - 2].Value)) table = t[e - 2].Value;
            return (table == null ? null : catalog.ColumnType(table, t[e].Value)) ?? catalog.ColumnType(null, t[e].Value);
        }

        /// <summary>
        /// The declared type of the column named column of the derived table (FROM (SELECT ...) alias) whose SELECT is
        /// at select; only for a reference before it, as in the select list that reads it (so no lookup comes back to itself).
        /// </summary>
        private static string DerivedType(List<Token> t, int select, string column, Catalog catalog, ICollection<string> vars)
        {
            foreach (int[] item in SelectItems(t, select))
                if (item[1] >= item[0] && string.Equals(t[item[1]].Value, column, StringComparison.OrdinalIgnoreCase))
                    return TypeOf(t, item[0], ExpressionEnd(t, item[0], item[1]), catalog, vars);
            return null;
        }

        /// <summary>The declared type of the call whose argument list is t[open..close]: a schema function's RETURNS type, or a built-in's.</summary>
        private static string CallType(List<Token> t, int open, int close, Catalog catalog, ICollection<string> vars)
        {
            string f = t[open - 1].Value.ToLowerInvariant(), returns = catalog == null ? null : catalog.FunctionReturnType(f);
            if (returns != null) return Declared(returns);
            int a = open + 1, b = a;
            if (a < close && t[a].Is("DISTINCT", "ALL")) a++;
            for (int depth = 0; b < close && !(depth == 0 && t[b].IsOp(",")); b++)
            {
                if (t[b].IsOp("(")) depth++;
                if (t[b].IsOp(")")) depth--;
            }
            string arg = TypeOf(t, a, b - 1, catalog, vars);
            int[] args;
            string name = ParseDecl(arg, out args);
            switch (f)
            {
                case "tsql_convert": return t[a].Kind == TokenKind.String ? Declared(t[a].Value) : null;
                case "count": case "len": case "charindex": case "year": case "month": case "day": case "datepart": case "datediff": return "int";
                // DATEADD is always typed datetime here. SQL Server gives DATEADD the type of its
                // date argument, so adding to a date value yields date.
                case "getdate": case "dateadd": return Declared("datetime");
                case "newid": return Declared("uniqueidentifier");
                case "min": case "max": case "abs": case "round": case "ifnull": case "coalesce": return arg;
                case "sum": case "avg":
                    if (name == "decimal" || name == "numeric") return DecimalType(38, Math.Max(args.Length > 1 ? args[1] : 0, f == "avg" ? 6 : 0));
                    return Array.IndexOf(_numeric, name) >= 0 && Array.IndexOf(_numeric, name) <= Array.IndexOf(_numeric, "int") ? "int" : arg;
            }
            return _stringFunctions.Contains(f) ? "nvarchar" : null;
        }

        /// <summary>
        /// The type of l op r ("case" joins the branches of a CASE) as SQL Server gives it: text for a '+' with text,
        /// the numeric type of higher precedence, and for decimals SQL Server's precision and scale rules.
        /// </summary>
        private static string Combine(string l, string op, string r)
        {
            // A '+' with any text operand is concatenation in this stub, which matches RewritePlus
            // turning it into '||'. In SQL Server, a string + int converts the string to int (int
            // has higher precedence), so '1' + 1 is 2, and a non-numeric string raises a
            // conversion error.
            if (op == "||" || (op == "+" && (IsText(l) || IsText(r)))) return "nvarchar";
            if (l == null || r == null) return null;
            int[] la, ra;
            string ln = ParseDecl(l, out la), rn = ParseDecl(r, out ra);
            int lr = Array.IndexOf(_numeric, ln), rr = Array.IndexOf(_numeric, rn);
            if (lr < 0 || rr < 0) return lr < 0 ? l : r;
            // Any mix involving real gives float here. SQL Server gives real for real with a lower
            // type such as int, and float only when float is involved.
            if (Math.Max(lr, rr) >= Array.IndexOf(_numeric, "real")) return "float";
            if (Math.Max(lr, rr) <= Array.IndexOf(_numeric, "bigint")) return lr >= rr ? l : r;
            // money and smallmoney fall through to the decimal rules below, so money + money comes
            // out as a decimal type. SQL Server keeps money arithmetic in money, for example money
            // * money is money.
            int ls, rs, lp = Precision(ln, la, out ls), rp = Precision(rn, ra, out rs), s, p;
            // '%' takes the addition rule in the final branch. For decimals, SQL Server gives
            // modulo precision min(p1 - s1, p2 - s2) + max(s1, s2) and scale max(s1, s2).
            if (op == "*") { p = lp + rp + 1; s = ls + rs; }
            else if (op == "/") { s = Math.Max(6, ls + rp + 1); p = lp - ls + rs + s; }
            else { s = Math.Max(ls, rs); p = Math.Max(lp - ls, rp - rs) + s + (op == "case" ? 0 : 1); }
            return DecimalType(p, s);
        }

        private static int Precision(string name, int[] args, out int scale)
        {
            scale = name.EndsWith("money") ? 4 : args.Length > 1 ? args[1] : 0;
            switch (name)
            {
                case "bit": return 1;
                case "tinyint": return 3;
                case "smallint": return 5;
                case "int": case "smallmoney": return 10;
                case "bigint": case "money": return 19;
                default: return args.Length > 0 ? args[0] : 18;
            }
        }

        /// <summary>decimal(p, s), precision above 38 cut as SQL Server does (keeping a scale of at least 6).</summary>
        private static string DecimalType(int p, int s)
        {
            if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
            return TypeDecl("decimal", new List<string> { p.ToString(CultureInfo.InvariantCulture), s.ToString(CultureInfo.InvariantCulture) });
        }

        /// <summary>The declared type for a T-SQL type written as text: decimal(18,4) → decimal_18_4_real.</summary>
        private static string Declared(string type)
        {
            int open = type.IndexOf('(');
            return TypeDecl(open < 0 ? type.Trim() : type.Substring(0, open).Trim(),
                open < 0 ? new List<string>() : type.Substring(open + 1).TrimEnd(')', ' ').Split(',').Select(x => x.Trim()).ToList());
        }
        #endregion

        #region DDL
        /// <summary>Drops the storage options SQLite has no use for: CLUSTERED, WITH (...), ON [PRIMARY], INCLUDE (...).</summary>
        private static void CleanOptions(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is("CLUSTERED", "NONCLUSTERED", "PERSISTED")) { t.RemoveAt(i--); continue; }
                bool group = i + 1 < t.Count && t[i + 1].IsOp("(");
                if ((t[i].Is("WITH") || t[i].Is("INCLUDE")) && group && !t.Skip(i + 2).Take(Match(t, i + 1) - i - 2).Any(x => x.Is("SELECT")))
                { t.RemoveRange(i, Match(t, i + 1) - i + 1); i--; continue; }
                if (i + 1 < t.Count && t[i].Is("WITH") && t[i + 1].Is("SCHEMABINDING", "CHECK", "NOCHECK", "ENCRYPTION")) { t.RemoveRange(i, 2); i--; continue; }
                if (i + 1 < t.Count && t[i].Is("ON", "TEXTIMAGE_ON") && t[i + 1].IsName && t[i + 1].Value.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)
                    && !(i + 2 < t.Count && t[i + 2].Is("KEY"))) { t.RemoveRange(i, 2); i--; continue; }
                if (i + 2 < t.Count && t[i].Is("NOT") && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION")) { t.RemoveRange(i, 3); i--; }
            }
        }

        /// <summary>
        /// CREATE TABLE: every column gets a declared type that keeps its T-SQL type and gives SQLite the right
        /// affinity (see <see cref="TypeDecl"/>); an IDENTITY key becomes INTEGER PRIMARY KEY AUTOINCREMENT.
        /// </summary>
        private static List<Token> CreateTable(List<Token> t)
        {
            int p = t.FindIndex(x => x.IsOp("(")), q = Match(t, p);
            var elements = new List<List<Token>>();
            for (int i = p + 1, depth = 0, s = p + 1; i <= q; i++)
            {
                if (i == q || (depth == 0 && t[i].IsOp(","))) { elements.Add(t.GetRange(s, i - s)); s = i + 1; continue; }
                if (t[i].IsOp("(")) depth++;
                if (t[i].IsOp(")")) depth--;
            }
            string identity = null, key = null;
            foreach (List<Token> e in elements)
            {
                int pk = e.FindIndex(x => x.Is("PRIMARY"));
                if (IsConstraint(e) && pk >= 0)
                {
                    int open = e.FindIndex(pk, x => x.IsOp("("));
                    List<Token> cols = e.GetRange(open + 1, Match(e, open) - open - 1).Where(x => x.IsName && !x.Is("ASC", "DESC")).ToList();
                    key = cols.Count == 1 ? cols[0].Value : "";
                }
                else if (!IsConstraint(e) && e.Count > 0)
                {
                    if (pk >= 0) key = e[0].Value;
                    if (e.Any(x => x.Is("IDENTITY"))) identity = e[0].Value;
                }
            }
            bool autoKey = identity != null && string.Equals(identity, key, StringComparison.OrdinalIgnoreCase);
            var result = t.GetRange(0, p + 1);
            foreach (List<Token> e in elements)
            {
                if (e.Count == 0 || e[0].Is("INDEX") || (autoKey && IsConstraint(e) && e.Any(x => x.Is("PRIMARY")))) continue;
                if (result.Count > p + 1) result.Add(new Token(TokenKind.Op, ","));
                result.AddRange(IsConstraint(e) ? e : ColumnDef(e, autoKey && string.Equals(e[0].Value, identity, StringComparison.OrdinalIgnoreCase)));
            }
            result.Add(new Token(TokenKind.Op, ")"));
            return result;
        }

        private static bool IsConstraint(List<Token> e)
        {
            return e.Count > 0 && e[0].Is("CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX");
        }

        /// <summary>One column definition: its T-SQL type mapped, the options SQLite lacks dropped.</summary>
        private static List<Token> ColumnDef(List<Token> e, bool autoKey)
        {
            var r = new List<Token> { e[0] };
            if (e.Count > 1 && e[1].Is("AS")) { r.AddRange(e.Skip(1)); return r; }
            int i = 1;
            string type = e.Count > 1 ? e[1].Value : "";
            var args = new List<string>();
            if (e.Count > 3 && e[2].IsOp("("))
            {
                int close = Match(e, 2);
                args = e.GetRange(3, close - 3).Where(x => !x.IsOp(",")).Select(x => x.Value).ToList();
                i = close;
            }
            i++;
            string decl = TypeDecl(type, args);
            if (autoKey) r.AddRange(new[] { "INTEGER", "PRIMARY", "KEY", "AUTOINCREMENT" }.Select(w => new Token(TokenKind.Word, w)));
            else
            {
                r.Add(new Token(TokenKind.Word, decl));
                if (IsTextType(type) || type.Equals("uniqueidentifier", StringComparison.OrdinalIgnoreCase))
                    r.AddRange(new[] { new Token(TokenKind.Word, "COLLATE"), new Token(TokenKind.Word, "NOCASE") });
            }
            for (; i < e.Count; i++)
            {
                Token x = e[i];
                // The IDENTITY seed and increment are skipped. AUTOINCREMENT then numbers from 1
                // in steps of 1, and an IDENTITY column that is not the table's single-column
                // primary key gets no generated values at all. SQL Server starts at the given seed
                // and steps by the given increment for any IDENTITY column.
                if (x.Is("IDENTITY")) { if (i + 1 < e.Count && e[i + 1].IsOp("(")) i = Match(e, i + 1); }
                else if (x.Is("ROWGUIDCOL", "SPARSE")) { }
                else if (x.Is("COLLATE")) i++;
                else if (autoKey && x.Is("PRIMARY")) i++;
                else if (x.Is("DEFAULT") && i + 2 < e.Count && e[i + 1].Kind == TokenKind.Word && e[i + 2].IsOp("("))
                {
                    int close = Match(e, i + 2);
                    r.Add(x);
                    r.Add(new Token(TokenKind.Op, "("));
                    r.AddRange(e.GetRange(i + 1, close - i));
                    r.Add(new Token(TokenKind.Op, ")"));
                    i = close;
                }
                else r.Add(x);
            }
            return r;
        }

        /// <summary>
        /// The SQLite declared type for a T-SQL type: the T-SQL name and its arguments joined by '_', plus a word
        /// that gives SQLite the affinity (decimal(18,2) → decimal_18_2_real, bit → bit_int, datetime → datetime_text).
        /// The result reader maps it back with <see cref="ParseDecl"/>.
        /// </summary>
        public static string TypeDecl(string type, List<string> args)
        {
            string n = type.ToLowerInvariant();
            switch (n)
            {
                case "bit": return "bit_int";
                case "decimal": case "numeric":
                    return n + "_" + (args.Count > 0 ? args[0] : "18") + "_" + (args.Count > 1 ? args[1] : "0") + "_real";
                case "money": case "smallmoney": return n + "_real";
                case "char": case "varchar": case "nchar": case "nvarchar": return n + "_" + (args.Count > 0 ? args[0].ToLowerInvariant() : "1");
                case "sysname": case "xml": case "uniqueidentifier": case "datetime": case "smalldatetime": case "datetime2": case "date": case "time": case "datetimeoffset":
                    return n + "_text";
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return n + "_blob";
                default: return n;
            }
        }

        /// <summary>Splits a declared type back into its T-SQL name and numeric arguments.</summary>
        public static string ParseDecl(string decl, out int[] args)
        {
            string[] parts = (decl ?? "").ToLowerInvariant().Split('_');
            int v;
            args = parts.Skip(1).Where(x => int.TryParse(x, out v)).Select(int.Parse).ToArray();
            return parts[0];
        }

        /// <summary>True for the T-SQL character types.</summary>
        public static bool IsTextType(string type)
        {
            switch (type.Trim().ToLowerInvariant())
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": return true;
                default: return false;
            }
        }
        #endregion
    }
}
