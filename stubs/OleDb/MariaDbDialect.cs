// Stand-in for System.Data.OleDb (Microsoft's OLE DB data provider with the SQLOLEDB provider for
// SQL Server), compiled as source into each assembly that uses it. It hands every command on to
// MariaDB through the MySqlConnector package. This file holds what SQL Server and MariaDB (session
// sql_mode MSSQL,NO_BACKSLASH_ESCAPES) take differently, and rewrites only that:
//   select top N              -> ... LIMIT N (a subquery under IN is wrapped in a derived table)
//   string + string           -> string || string (only where one side is a string: a literal,
//                                CHAR(..), a cast to a character type, or another such chain)
//   dbo.X                     -> X
//   x LIKE '..[%]..'          -> x LIKE '..\%..' ESCAPE '\' (a pattern literal holding [ or \: its
//                                one-character classes [c] match c, a backslash matches itself)
//   @@ServerName              -> @@hostname
//   CREATE TABLE: IDENTITY(1,1) -> AUTO_INCREMENT with a key, ntext -> LONGTEXT, float (SQL
//                Server's 8-byte float) -> DOUBLE
//   CREATE [UNIQUE] [NON]CLUSTERED INDEX ... INCLUDE (..) WITH (.., IGNORE_DUP_KEY = ON, ..)
//                             -> CREATE [UNIQUE] INDEX ...; IGNORE_DUP_KEY is kept as the index
//                                comment, and an INSERT into such a table becomes INSERT IGNORE, so
//                                duplicate rows are dropped silently as on SQL Server
//   ALTER TABLE t ADD a .., b .. -> ALTER TABLE t ADD (a .., b ..)
//   IF cond BEGIN s1; .. END  -> IF cond THEN s1; .. END IF, sent as one statement
//   BACKUP DATABASE d TO DISK='path' -> a SQL dump of the database written to path
//   DBCC .., ALTER DATABASE .. SET .. -> nothing (MariaDB has no log file to shrink)
// and MariaDB's "table doesn't exist" error becomes SQL Server's "Invalid object name 'X'.".
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OleDb
{
    internal static class MariaDbDialect
    {
        internal const string SqlMode = "MSSQL,NO_BACKSLASH_ESCAPES";
        const string IgnoreDupKey = "IGNORE_DUP_KEY";
        static readonly Dictionary<string, bool> ignoreDupTables = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        // "Provider=SQLOLEDB;Data Source=host[,port];Initial Catalog=db;User ID=u;Password=p" (the
        // Provider key is absent for SqlClient) to MySqlConnector's connection string.
        internal static string ToMySqlConnectionString(string connectionString, out string database)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            string provider = Value(given, "Provider");
            // The real OleDbConnection opens with any OLE DB provider registered on the machine,
            // such as Microsoft.ACE.OLEDB.12.0, and rejects a string with no Provider key. This
            // stub does the opposite: it accepts only SQLOLEDB or no Provider at all, and throws
            // the not-registered message for every other provider.
            if (provider != "" && !provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            string source = Value(given, "Data Source", "Server", "Address");
            string[] hostPort = source.Split(',');
            database = Value(given, "Initial Catalog", "Database");
            // A Data Source without ",port" connects to 3306 here, MariaDB's default, where
            // SQLOLEDB would use SQL Server's 1433. A named instance such as host\SQLEXPRESS is
            // passed on whole as the host name.
            var builder = new MySqlConnectionStringBuilder
            {
                Server = hostPort[0].Trim(),
                Port = hostPort.Length > 1 ? uint.Parse(hostPort[1].Trim()) : 3306,
                Database = database,
                UserID = Value(given, "User ID", "UID"),
                Password = Value(given, "Password", "PWD"),
                IgnoreCommandTransaction = true,
                ConvertZeroDateTime = true,
                AllowUserVariables = true,
                CharacterSet = "utf8mb4",
            };
            return builder.ConnectionString;
        }

        static string Value(DbConnectionStringBuilder builder, params string[] keys)
        {
            foreach (string key in keys)
                if (builder.TryGetValue(key, out object value))
                    return Convert.ToString(value);
            return "";
        }

        internal static void SetSessionMode(MySqlConnection connection)
        {
            using (var cmd = new MySqlCommand("SET SESSION sql_mode='" + SqlMode + "'", connection))
                cmd.ExecuteNonQuery();
        }

        // ---- tokens ----
        internal enum Kind { Space, Str, Ident, Word, Num, Punct, Param }

        internal sealed class Token
        {
            public Kind Kind;
            public string Text;
            public Token(Kind kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) { return (Kind == Kind.Word || Kind == Kind.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
            public bool IsOperand { get { return Kind == Kind.Str || Kind == Kind.Ident || Kind == Kind.Word || Kind == Kind.Num || Kind == Kind.Param; } }
            public override string ToString() { return Text; }
        }

        internal static List<Token> Lex(string sql)
        {
            var list = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c) || (c == '-' && i + 1 < n && sql[i + 1] == '-') || (c == '/' && i + 1 < n && sql[i + 1] == '*'))
                {
                    while (i < n)
                    {
                        if (char.IsWhiteSpace(sql[i])) i++;
                        else if (sql[i] == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; }
                        else if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; }
                        else break;
                    }
                    list.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    i = sql.IndexOf('\'', start) + 1;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') i += 2; else break; } else i++; }
                    i = Math.Min(i + 1, n);
                    list.Add(new Token(Kind.Str, sql.Substring(start, i - start)));
                }
                else if (c == '"' || c == '[' || c == '`')
                {
                    char close = c == '[' ? ']' : c;
                    int e = sql.IndexOf(close, i + 1);
                    i = e < 0 ? n : e + 1;
                    list.Add(new Token(Kind.Ident, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    list.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '+' || sql[i + 1] == '-') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Token(Kind.Num, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    list.Add(new Token(c == '?' ? Kind.Param : Kind.Punct, c.ToString()));
                }
            }
            return list;
        }

        static string Join(List<Token> tokens, int from = 0, int to = -1)
        {
            var sb = new StringBuilder();
            for (int i = from; i < (to < 0 ? tokens.Count : to); i++) sb.Append(tokens[i].Text);
            return sb.ToString();
        }

        static int NextSig(List<Token> t, int i) { i++; while (i < t.Count && t[i].Kind == Kind.Space) i++; return i; }
        static int PrevSig(List<Token> t, int i) { i--; while (i >= 0 && t[i].Kind == Kind.Space) i--; return i; }

        static int MatchClose(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        static int MatchOpen(List<Token> t, int close)
        {
            int depth = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].Is(")")) depth++;
                else if (t[i].Is("(") && --depth == 0) return i;
            }
            return 0;
        }

        static string Unquote(string name)
        {
            return name.Length > 1 && (name[0] == '[' || name[0] == '"' || name[0] == '`') ? name.Substring(1, name.Length - 2) : name;
        }

        // ---- statements ----
        internal enum Action { Run, Skip, Backup }

        internal sealed class Statement
        {
            public Action Action;
            public string Sql;
            public string BackupPath;
        }

        // Splits a command text into its statements and rewrites each one for MariaDB.
        internal static List<Statement> Translate(string commandText, MySqlConnection connection)
        {
            var result = new List<Statement>();
            List<Token> all = Lex(commandText ?? "");
            Statement block = TranslateIfBlock(all, connection);
            if (block != null)
            {
                result.Add(block);
                return result;
            }
            int from = 0;
            for (int i = 0; i <= all.Count; i++)
            {
                if (i < all.Count && !all[i].Is(";")) continue;
                var part = all.GetRange(from, i - from);
                from = i + 1;
                if (part.TrueForAll(x => x.Kind == Kind.Space)) continue;
                result.Add(TranslateStatement(part, connection));
            }
            return result;
        }

        // A whole command "IF cond BEGIN s1; s2; END": the condition and each statement of the block
        // are rewritten, and the block is sent as MariaDB's IF cond THEN s1; s2; END IF.
        static Statement TranslateIfBlock(List<Token> all, MySqlConnection connection)
        {
            int first = NextSig(all, -1), begin = -1, depth = 0;
            if (first >= all.Count || !all[first].Is("if")) return null;
            for (int i = first; i < all.Count && begin < 0; i++)
            {
                if (all[i].Is("(")) depth++;
                else if (all[i].Is(")")) depth--;
                else if (depth == 0 && all[i].Is("begin")) begin = i;
            }
            int end = PrevSig(all, all.Count);
            if (end >= 0 && all[end].Is(";")) end = PrevSig(all, end);
            if (begin < 0 || end <= begin || !all[end].Is("end")) return null;
            var sql = new StringBuilder(TranslateStatement(all.GetRange(0, begin), connection).Sql).Append(" THEN ");
            foreach (Statement st in Translate(Join(all, begin + 1, end), connection))
                sql.Append(st.Sql).Append("; ");
            return new Statement { Action = Action.Run, Sql = sql.Append("END IF").ToString() };
        }

        static Statement TranslateStatement(List<Token> t, MySqlConnection connection)
        {
            DropDbo(t);
            for (int i = 0; i < t.Count; i++)
                if (t[i].Is("@@ServerName")) t[i] = new Token(Kind.Word, "@@hostname");
            var words = new List<Token>();
            for (int i = 0; i < t.Count && words.Count < 6; i++)
                if (t[i].Kind != Kind.Space) words.Add(t[i]);
            var st = new Statement { Action = Action.Run };

            if (words[0].Is("DBCC") || (words.Count > 1 && words[0].Is("ALTER") && words[1].Is("DATABASE")))
                st.Action = Action.Skip;
            else if (words[0].Is("BACKUP"))
            {
                Token path = t.FindLast(x => x.Kind == Kind.Str);
                st.Action = Action.Backup;
                st.BackupPath = path.Text.Substring(path.Text.IndexOf('\'') + 1).TrimEnd('\'').Replace("''", "'");
            }
            else if (words[0].Is("CREATE") && t.Exists(x => x.Is("INDEX")))
                RewriteCreateIndex(t);
            else if (words.Count > 2 && words[0].Is("CREATE") && words[1].Is("TABLE"))
            {
                RewriteColumnTypes(t);
                lock (ignoreDupTables) ignoreDupTables.Remove(Unquote(words[2].Text));
            }
            else if (words.Count > 1 && (words[0].Is("ALTER") && words[1].Is("TABLE")))
            {
                RewriteColumnTypes(t);
                RewriteAlterAdd(t);
            }
            else if (words[0].Is("INSERT"))
            {
                Token table = words[1].Is("INTO") ? words[2] : words[1];
                if (IsIgnoreDupTable(Unquote(table.Text), connection))
                    t.Insert(t.IndexOf(words[0]) + 1, new Token(Kind.Word, " IGNORE"));
            }
            RewriteTop(t);
            RewriteConcat(t);
            RewriteLike(t);
            st.Sql = Join(t);
            return st;
        }

        static void DropDbo(List<Token> t)
        {
            for (int i = t.Count - 2; i >= 0; i--)
                if ((t[i].Is("dbo") || string.Equals(t[i].Text, "[dbo]", StringComparison.OrdinalIgnoreCase)) && t[i + 1].Is(".") && (i == 0 || !t[i - 1].Is(".")))
                    t.RemoveRange(i, 2);
        }

        static void RewriteCreateIndex(List<Token> t)
        {
            t.RemoveAll(x => x.Is("NONCLUSTERED") || x.Is("CLUSTERED"));
            int on = t.FindIndex(x => x.Is("ON"));
            int open = t.FindIndex(on, x => x.Is("("));
            int close = MatchClose(t, open);
            string rest = Join(t, close + 1);
            t.RemoveRange(close + 1, t.Count - close - 1);
            if (Regex.IsMatch(rest, @"IGNORE_DUP_KEY\s*=\s*ON", RegexOptions.IgnoreCase))
            {
                t.Add(new Token(Kind.Word, " COMMENT '" + IgnoreDupKey + "'"));
                string table = Unquote(t[NextSig(t, on)].Text);
                lock (ignoreDupTables) ignoreDupTables[table] = true;
            }
        }

        static void RewriteColumnTypes(List<Token> t)
        {
            bool hasPrimaryKey = t.Exists(x => x.Is("PRIMARY"));
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is("ntext")) t[i] = new Token(Kind.Word, "LONGTEXT");
                else if (t[i].Is("float") && !(NextSig(t, i) < t.Count && t[NextSig(t, i)].Is("("))) t[i] = new Token(Kind.Word, "DOUBLE");
                else if (t[i].Is("NONCLUSTERED") || t[i].Is("CLUSTERED")) t[i] = new Token(Kind.Space, "");
                else if (t[i].Is("IDENTITY"))
                {
                    int next = NextSig(t, i);
                    // SQL Server starts an IDENTITY column at its seed and steps by its increment.
                    // Here the parenthesised pair is dropped, so IDENTITY(100,5) numbers rows as
                    // plain AUTO_INCREMENT does rather than 100, 105, 110.
                    if (next < t.Count && t[next].Is("(")) t.RemoveRange(i + 1, MatchClose(t, next) - i);
                    t[i] = new Token(Kind.Word, hasPrimaryKey ? "AUTO_INCREMENT UNIQUE" : "AUTO_INCREMENT PRIMARY KEY");
                }
            }
        }

        // ALTER TABLE t ADD a int, b int -> ALTER TABLE t ADD (a int, b int)
        static void RewriteAlterAdd(List<Token> t)
        {
            int add = t.FindIndex(x => x.Is("ADD"));
            if (add < 0) return;
            int first = NextSig(t, add);
            if (first >= t.Count || t[first].Is("(") || t[first].Is("CONSTRAINT") || t[first].Is("PRIMARY") || t[first].Is("UNIQUE")
                || t[first].Is("INDEX") || t[first].Is("FOREIGN") || t[first].Is("CHECK") || t[first].Is("COLUMN")) return;
            int depth = 0;
            bool several = false;
            for (int i = first; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")")) depth--;
                else if (t[i].Is(",") && depth == 0) several = true;
            }
            if (!several) return;
            t.Insert(first, new Token(Kind.Punct, "("));
            t.Add(new Token(Kind.Punct, ")"));
        }

        static bool IsIgnoreDupTable(string table, MySqlConnection connection)
        {
            lock (ignoreDupTables)
            {
                if (ignoreDupTables.TryGetValue(table, out bool known)) return known;
                using (var cmd = new MySqlCommand("select count(*) from information_schema.statistics where table_schema=database() and table_name=? and index_comment=?", connection))
                {
                    cmd.Parameters.AddWithValue("table", table);
                    cmd.Parameters.AddWithValue("comment", IgnoreDupKey);
                    bool found = Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                    ignoreDupTables[table] = found;
                    return found;
                }
            }
        }

        // select top N ... -> select ... LIMIT N, at the end of that select's own scope.
        static void RewriteTop(List<Token> t)
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!t[i].Is("top")) continue;
                int sel = PrevSig(t, i);
                if (sel >= 0 && (t[sel].Is("distinct") || t[sel].Is("all"))) sel = PrevSig(t, sel);
                int num = NextSig(t, i);
                if (sel < 0 || !t[sel].Is("select") || num >= t.Count) continue;
                int numEnd = num;
                if (t[num].Is("(")) { numEnd = MatchClose(t, num); num = NextSig(t, num); }
                // TOP followed by anything but a number literal is left as written and reaches
                // MariaDB unchanged. This includes TOP (?) and TOP (@n), which SQL Server accepts.
                if (t[num].Kind != Kind.Num) continue;
                string limit = t[num].Text;
                int end = i, depth = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].Is("(")) depth++;
                    else if (t[end].Is(")") && depth-- == 0) break;
                }
                int open = PrevSig(t, sel);
                int before = open >= 0 && t[open].Is("(") ? PrevSig(t, open) : -1;
                bool underIn = before >= 0 && (t[before].Is("in") || t[before].Is("any") || t[before].Is("all") || t[before].Is("some"));
                t.Insert(end, new Token(Kind.Word, " LIMIT " + limit + (underIn ? ") limited_rows" : "")));
                t.RemoveRange(i, NextSig(t, numEnd) - i);
                if (underIn) t.Insert(sel, new Token(Kind.Word, "select * from ("));
            }
        }

        // string + string -> string || string, where one side is known to be a string.
        static void RewriteConcat(List<Token> t)
        {
            var plus = new List<int>();
            for (int i = 0; i < t.Count; i++)
                if (t[i].Is("+")) plus.Add(i);
            if (plus.Count == 0) return;
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (int p in plus)
                {
                    if (t[p].Text == "||") continue;
                    int leftEnd = PrevSig(t, p), rightStart = NextSig(t, p);
                    if (leftEnd < 0 || rightStart >= t.Count) continue;
                    int leftStart = OperandStart(t, leftEnd), rightEnd = OperandEnd(t, rightStart);
                    if (leftStart < 0 || rightEnd < 0) continue;
                    int outerLeft = PrevSig(t, leftStart), outerRight = NextSig(t, rightEnd);
                    if (IsString(t, leftStart, leftEnd) || IsString(t, rightStart, rightEnd)
                        || (outerLeft >= 0 && t[outerLeft].Text == "||") || (outerRight < t.Count && t[outerRight].Text == "||"))
                    {
                        t[p] = new Token(Kind.Punct, "||");
                        changed = true;
                    }
                }
            }
        }

        // SQL Server's LIKE takes [c] as the character c (so code writes [%], [_], [[] for literal
        // wildcards) and a backslash as itself; MariaDB has no [..] classes and escapes with a
        // backslash. A pattern literal with other classes (sets, ranges) is left as it is.
        static void RewriteLike(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int p = NextSig(t, i);
                if (!t[i].Is("like") || p >= t.Count || t[p].Kind != Kind.Str) continue;
                int after = NextSig(t, p);
                if (after < t.Count && (t[after].Is("+") || t[after].Text == "||" || t[after].Is("escape"))) continue;
                int quote = t[p].Text.IndexOf('\'');
                string pattern = t[p].Text.Substring(quote + 1, t[p].Text.Length - quote - 2).Replace("''", "'");
                if (pattern.IndexOf('[') < 0 && pattern.IndexOf('\\') < 0) continue;
                var sb = new StringBuilder();
                int k = 0;
                for (; k < pattern.Length; k++)
                {
                    char c = pattern[k];
                    if (c == '[')
                    {
                        if (k + 2 >= pattern.Length || pattern[k + 2] != ']' || pattern[k + 1] == '^') break;
                        c = pattern[k + 1];
                        k += 2;
                        if (c == '%' || c == '_') sb.Append('\\');
                    }
                    if (c == '\\') sb.Append('\\');
                    sb.Append(c);
                }
                if (k < pattern.Length) continue;
                t[p] = new Token(Kind.Str, t[p].Text.Substring(0, quote + 1) + sb.ToString().Replace("'", "''") + "'");
                t.Insert(p + 1, new Token(Kind.Word, " ESCAPE '\\'"));
            }
        }

        static readonly HashSet<string> keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "where", "and", "or", "not", "on", "when", "then", "else", "set", "values", "by", "as", "in",
            "like", "is", "case", "from", "having", "distinct", "top", "return", "between"
        };

        static readonly HashSet<string> stringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "char", "nchar", "ltrim", "rtrim", "upper", "lower", "substring", "left", "right", "replace", "space"
        };

        static int OperandStart(List<Token> t, int end)
        {
            if (t[end].Is(")"))
            {
                int open = MatchOpen(t, end), name = PrevSig(t, open);
                return name >= 0 && t[name].Kind == Kind.Word && !keywords.Contains(t[name].Text) ? name : open;
            }
            if (!t[end].IsOperand || (t[end].Kind == Kind.Word && keywords.Contains(t[end].Text))) return -1;
            while (end >= 2 && t[end - 1].Is(".") && (t[end - 2].Kind == Kind.Word || t[end - 2].Kind == Kind.Ident)) end -= 2;
            return end;
        }

        static int OperandEnd(List<Token> t, int start)
        {
            if (t[start].Is("(")) return MatchClose(t, start);
            if (!t[start].IsOperand || (t[start].Kind == Kind.Word && keywords.Contains(t[start].Text))) return -1;
            int next = NextSig(t, start);
            if (t[start].Kind == Kind.Word && next < t.Count && t[next].Is("(")) return MatchClose(t, next);
            while (start + 2 < t.Count && t[start + 1].Is(".") && (t[start + 2].Kind == Kind.Word || t[start + 2].Kind == Kind.Ident)) start += 2;
            return start;
        }

        static bool IsString(List<Token> t, int start, int end)
        {
            if (start == end) return t[start].Kind == Kind.Str;
            if (t[start].Kind == Kind.Word)
            {
                if (stringFunctions.Contains(t[start].Text)) return true;
                if (t[start].Is("cast") || t[start].Is("convert"))
                    for (int i = start; i <= end; i++)
                        if (t[i].Is("varchar") || t[i].Is("nvarchar") || t[i].Is("char") || t[i].Is("nchar")) return true;
                return false;
            }
            int depth = 0;
            for (int i = start; i <= end; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")")) depth--;
                else if (depth == 1 && (t[i].Text == "||" || (t[i].Kind == Kind.Str && start + 2 == end))) return true;
            }
            return false;
        }

        // MariaDB's "Table 'db.x' doesn't exist" as SQL Server says it, with the name as the
        // statement wrote it (so "dbo.X" when the code wrote dbo.X).
        internal static string InvalidObjectName(string commandText, string mariaDbMessage)
        {
            Match m = Regex.Match(mariaDbMessage, @"Table '(?:[^'.]*\.)?([^']*)'");
            string name = m.Success ? m.Groups[1].Value : "";
            Match written = Regex.Match(commandText ?? "", @"((?:\[?dbo\]?\.)?\[?" + Regex.Escape(name) + @"\]?)(?![\w])", RegexOptions.IgnoreCase);
            return "Invalid object name '" + (written.Success ? written.Groups[1].Value.Replace("[", "").Replace("]", "") : name) + "'.";
        }

        // BACKUP DATABASE: every table's definition and rows, written to path as SQL.
        internal static void Backup(MySqlConnection connection, string path)
        {
            var tables = new List<string>();
            var dump = new StringBuilder();
            dump.Append("-- Backup of database ").Append(connection.Database).Append(", ").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append('\n');
            dump.Append("SET NAMES utf8mb4;\nSET FOREIGN_KEY_CHECKS=0;\nSET SESSION sql_mode='NO_AUTO_VALUE_ON_ZERO,NO_BACKSLASH_ESCAPES';\n");
            using (var mode = new MySqlCommand("SET SESSION sql_mode='NO_BACKSLASH_ESCAPES'", connection)) mode.ExecuteNonQuery();
            try
            {
                using (var cmd = new MySqlCommand("SHOW FULL TABLES WHERE Table_type='BASE TABLE'", connection))
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read()) tables.Add(reader.GetString(0));
                foreach (string table in tables)
                {
                    using (var cmd = new MySqlCommand("SHOW CREATE TABLE `" + table + "`", connection))
                    using (var reader = cmd.ExecuteReader())
                    {
                        reader.Read();
                        dump.Append("\nDROP TABLE IF EXISTS `").Append(table).Append("`;\n").Append(reader.GetString(1)).Append(";\n");
                    }
                    using (var cmd = new MySqlCommand("SELECT * FROM `" + table + "`", connection))
                    using (var reader = cmd.ExecuteReader())
                        while (reader.Read())
                        {
                            dump.Append("INSERT INTO `").Append(table).Append("` VALUES (");
                            for (int i = 0; i < reader.FieldCount; i++)
                                dump.Append(i == 0 ? "" : ",").Append(SqlValue(reader.GetValue(i)));
                            dump.Append(");\n");
                        }
                }
            }
            finally
            {
                SetSessionMode(connection);
            }
            // SQL Server's BACKUP DATABASE writes its own backup format on the database server's
            // disk, for RESTORE DATABASE to read. This stub instead writes plain SQL text with
            // File.WriteAllText on the machine running the program. The dump holds only base
            // tables, with no views or routines.
            File.WriteAllText(path, dump.ToString(), new UTF8Encoding(false));
        }

        static string SqlValue(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _: return "NULL";
                case bool b: return b ? "1" : "0";
                case double dbl: return dbl.ToString("R", CultureInfo.InvariantCulture);
                case float flt: return flt.ToString("R", CultureInfo.InvariantCulture);
                case DateTime d: return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
                case byte[] bytes: return bytes.Length == 0 ? "''" : "0x" + BitConverter.ToString(bytes).Replace("-", "");
                case string s: return "'" + s.Replace("'", "''") + "'";
                case IFormattable f when !(value is TimeSpan) && !(value is Guid): return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }
    }
}
