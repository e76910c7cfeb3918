// Stands in for: the Access SQL dialect that the ACE OLE DB provider (Microsoft.ACE.OLEDB.12.0)
// reads. Turns the program's Access SQL into SQLite SQL at run time, so the given SQL stays as it
// is: @name markers by first appearance, TOP n, IsNull(x), Left/Mid, DCount with &, & as text
// concatenation, / as real division, True/False/Yes/No, ORDER BY before UNION, parenthesised UNION
// members, an alias reused in the same SELECT, UPDATE a, b, SET a.col, INSERT INTO x SELECT * by
// column name, ALTER COLUMN as a no-op. Also names the duplicate columns of a * join alias.Column.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
    internal static class SqlRewriter
    {
        internal sealed class Tok
        {
            public string Lead = " ", Text;
            public char Kind; // w word, q [name], s 'text', n number, p @param, ( ) , o other
            public Tok Copy() { return new Tok { Lead = Lead, Text = Text, Kind = Kind }; }
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "group", "order", "by", "having", "union", "all", "join", "left", "right",
            "inner", "outer", "cross", "full", "natural", "on", "as", "and", "or", "not", "is", "null", "in",
            "like", "between", "limit", "set", "values", "distinct", "case", "when", "then", "else", "end", "exists"
        };

        /// <summary>
        /// Returns the SQLite text, or null for a statement SQLite has nothing to do for (ALTER COLUMN).
        /// paramCount is the number of distinct markers, bound as @p0, @p1, ... in order of first
        /// appearance. columnsOf gives a table's column names (for INSERT INTO x SELECT *).
        /// </summary>
        public static string Rewrite(string sql, out int paramCount, Func<string, List<string>> columnsOf)
        {
            List<Tok> t = Tokenize(sql);
            paramCount = 0;
            if (t.Count > 3 && Is(t[0], "alter") && t.Any(x => Is(x, "column")) && !t.Any(x => Is(x, "add")))
                return null;
            paramCount = Markers(t);
            DCount(t);
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                bool call = i + 1 < t.Count && t[i + 1].Kind == '(';
                bool qualified = i > 0 && t[i - 1].Text == "." || i + 1 < t.Count && t[i + 1].Text == ".";
                if (x.Kind == 'o' && x.Text == "&") x.Text = "||";
                else if (x.Kind == 'o' && x.Text == "/") { t.Insert(i, T("*")); t.Insert(i + 1, T("1.0")); i += 2; }
                else if (call && Is(x, "isnull"))
                {
                    int close = Close(t, i + 1);
                    x.Text = "("; x.Kind = '(';
                    t.InsertRange(close + 1, new[] { T("IS"), T("NULL"), T(")") });
                }
                else if (call && Is(x, "mid")) x.Text = "substr";
                else if (call && Is(x, "left"))
                {
                    x.Text = "substr";
                    t.InsertRange(Args(t, i + 1)[0][1], new[] { T(","), T("1") });
                }
                else if (x.Kind == 'w' && !call && !qualified && !(i > 0 && Is(t[i - 1], "as")))
                {
                    if (Is(x, "true") || Is(x, "yes")) { x.Text = "-1"; x.Kind = 'n'; }
                    else if (Is(x, "false") || Is(x, "no")) { x.Text = "0"; x.Kind = 'n'; }
                }
            }
            Top(t);
            Unions(t);
            ReusedAliases(t);
            Update(t);
            InsertSelectAll(t, columnsOf);
            return Join(t);
        }

        /// <summary>
        /// Result names of a * join as ACE gives them: a name that occurs more than once is prefixed
        /// with the alias (or table) it comes from, as in a.ID. Names stay as they are when the
        /// statement cannot be followed.
        /// </summary>
        public static string[] QualifyDuplicates(string sql, string[] names, Func<string, List<string>> columnsOf)
        {
            var dup = names.GroupBy(n => n, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1)
                .Select(g => g.Key).ToList();
            if (dup.Count == 0) return names;
            try
            {
                List<Tok> t = Tokenize(sql);
                int select = t.FindIndex(x => Is(x, "select"));
                List<string> origin = Origins(t, select, columnsOf);
                if (origin.Count != names.Length) return names;
                return names.Select((n, i) => origin[i] != null && dup.Contains(n, StringComparer.OrdinalIgnoreCase)
                    ? origin[i] + "." + n : n).ToArray();
            }
            catch (Exception) { return names; }
        }

        // ---- tokens ----

        private static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0;
            while (true)
            {
                int ws = i;
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i >= s.Length) return list;
                int st = i;
                char c = s[i], kind;
                if (c == '\'')
                {
                    for (i++; i < s.Length; i++)
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') i++; else { i++; break; } }
                    kind = 's';
                }
                else if (c == '[') { i = s.IndexOf(']', i); i = i < 0 ? s.Length : i + 1; kind = 'q'; }
                else if (c == '@' || char.IsLetter(c) || c == '_')
                {
                    for (i++; i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$'); i++) { }
                    kind = c == '@' ? 'p' : 'w';
                }
                else if (char.IsDigit(c) || c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))
                {
                    for (i++; i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'); i++) { }
                    kind = 'n';
                }
                else
                {
                    i++;
                    if (i < s.Length && "<> <= >= != ||".Split(' ').Contains(s.Substring(st, 2))) i++;
                    kind = c == '(' || c == ')' || c == ',' ? c : 'o';
                }
                list.Add(new Tok { Lead = s.Substring(ws, st - ws), Text = s.Substring(st, i - st), Kind = kind });
            }
        }

        private static Tok T(string text)
        {
            char k = text == "(" || text == ")" || text == "," ? text[0] : char.IsLetter(text[0]) ? 'w' : 'o';
            return new Tok { Text = text, Kind = k };
        }

        private static List<Tok> Toks(string text) { var l = Tokenize(text); if (l.Count > 0) l[0].Lead = " "; return l; }

        private static bool Is(Tok x, string word) { return x.Kind == 'w' && string.Equals(x.Text, word, StringComparison.OrdinalIgnoreCase); }

        private static string Name(Tok x) { return x.Kind == 'q' ? x.Text.Substring(1, x.Text.Length - 2) : x.Text; }

        private static string Join(List<Tok> t)
        {
            var sb = new StringBuilder();
            foreach (Tok x in t)
            {
                bool glued = x.Lead == "" && sb.Length > 0 && (char.IsLetterOrDigit(sb[sb.Length - 1]) || sb[sb.Length - 1] == '_')
                    && (char.IsLetterOrDigit(x.Text[0]) || x.Text[0] == '_' || x.Text[0] == '@');
                sb.Append(glued ? " " : x.Lead).Append(x.Text);
            }
            return sb.ToString();
        }

        /// <summary>Index of the ')' that closes the '(' at open.</summary>
        private static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Kind == '(') depth++;
                else if (t[i].Kind == ')' && --depth == 0) return i;
            }
            return t.Count;
        }

        /// <summary>[start, end) of each comma-separated argument inside the parentheses at open.</summary>
        private static List<int[]> Args(List<Tok> t, int open)
        {
            var args = new List<int[]>();
            int close = Close(t, open), start = open + 1;
            for (int i = start; i <= close; i++)
            {
                if (t[i].Kind == '(') { i = Close(t, i); continue; }
                if (t[i].Kind == ',' || i == close) { args.Add(new[] { start, i }); start = i + 1; }
            }
            return args;
        }

        /// <summary>
        /// End of the clause list of the SELECT (or other statement part) starting at start: the
        /// first token at the same depth that is ')' or one of the given words, or the end.
        /// </summary>
        private static int End(List<Tok> t, int start, params string[] words)
        {
            for (int i = start; i < t.Count; i++)
            {
                if (t[i].Kind == '(') i = Close(t, i);
                else if (t[i].Kind == ')' || words.Any(w => Is(t[i], w))) return i;
            }
            return t.Count;
        }

        // ---- rewrites ----

        /// <summary>
        /// ACE binds by position and reads a marker name used twice as one parameter: each distinct
        /// @name (case-insensitive) becomes @pN in order of first appearance. A bare name in the
        /// VALUES list of an INSERT is an unknown field to ACE, so it is a parameter too.
        /// </summary>
        private static int Markers(List<Tok> t)
        {
            var names = new List<string>();
            int values = Is(t[0], "insert") ? t.FindIndex(x => Is(x, "values")) : -1;
            int valuesEnd = values >= 0 && values + 1 < t.Count ? Close(t, values + 1) : -1;
            for (int i = 0; i < t.Count; i++)
            {
                bool bare = i > values + 1 && i < valuesEnd && t[i].Kind == 'w' && !Keywords.Contains(t[i].Text)
                    && t[i + 1].Kind != '(' && t[i + 1].Text != "." && t[i - 1].Text != ".";
                if (t[i].Kind != 'p' && !bare) continue;
                string name = t[i].Text.TrimStart('@').ToLowerInvariant();
                int n = names.IndexOf(name);
                if (n < 0) { names.Add(name); n = names.Count - 1; }
                t[i].Text = "@p" + n;
                t[i].Kind = 'p';
            }
            return names.Count;
        }

        /// <summary>
        /// DCount('col', 'table', 'crit' &amp; x) becomes a counting subquery over the table under
        /// its own alias; a bare x is the outer row's column, so it is tied to the outer alias of
        /// that table.
        /// </summary>
        private static void DCount(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "dcount") || i + 1 >= t.Count || t[i + 1].Kind != '(') continue;
                List<int[]> a = Args(t, i + 1);
                string col = Unquote(t[a[0][0]].Text), table = Unquote(t[a[1][0]].Text);
                string outer = table;
                for (int k = 0; k + 1 < t.Count; k++)
                    if ((k < i || k > a[2][1]) && Is(t[k], table) && t[k + 1].Kind == 'w' && !Keywords.Contains(t[k + 1].Text))
                        outer = t[k + 1].Text;
                var crit = new StringBuilder();
                for (int k = a[2][0]; k < a[2][1]; k++)
                {
                    Tok x = t[k];
                    if (x.Kind == 's')
                        foreach (Tok c in Tokenize(Unquote(x.Text)))
                            crit.Append(' ').Append(c.Kind == 'w' && !Keywords.Contains(c.Text) ? "dcount_d." + c.Text : c.Text);
                    else if (x.Text != "&")
                    {
                        string name = Name(x);
                        crit.Append(' ').Append(x.Kind == 'q' || x.Kind == 'w' ? (name.Contains('.') ? name : outer + "." + name) : x.Text);
                    }
                }
                int close = Close(t, i + 1);
                t.RemoveRange(i, close - i + 1);
                t.InsertRange(i, Toks("(SELECT COUNT(dcount_d." + col + ") FROM " + table + " AS dcount_d WHERE" + crit + ")"));
            }
        }

        private static string Unquote(string s) { return s.Length > 1 && s[0] == '\'' ? s.Substring(1, s.Length - 2).Replace("''", "'") : s; }

        /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n; a UNION member is wrapped first.</summary>
        private static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "select")) continue;
                int j = i + 1;
                if (j < t.Count && (Is(t[j], "distinct") || Is(t[j], "all"))) j++;
                if (j + 1 >= t.Count || !Is(t[j], "top") || t[j + 1].Kind != 'n') continue;
                string n = t[j + 1].Text;
                t.RemoveRange(j, 2);
                int end = End(t, j, "union");
                bool member = end < t.Count && Is(t[end], "union") || i > 0 && Is(t[i - 1], "union")
                    || i > 1 && Is(t[i - 1], "all") && Is(t[i - 2], "union");
                t.InsertRange(end, new[] { T("LIMIT"), new Tok { Text = n, Kind = 'n' } });
                if (member)
                {
                    t.Insert(end + 2, T(")"));
                    t.InsertRange(i, new[] { T("SELECT"), T("*"), T("FROM"), T("(") });
                }
            }
        }

        /// <summary>
        /// SQLite takes neither parenthesised UNION members nor an ORDER BY before UNION: the
        /// parentheses go, and an ORDER BY of an earlier member moves to the end of the union
        /// (unless the last member has its own).
        /// </summary>
        private static void Unions(List<Tok> t)
        {
            for (int i = t.Count - 1; i >= -1; i--)
            {
                if (i >= 0 && !(t[i].Kind == '(' && i + 1 < t.Count && (Is(t[i + 1], "select") || t[i + 1].Kind == '('))) continue;
                int start = i + 1, end = i >= 0 ? Close(t, i) : t.Count;
                var members = new List<int[]>();
                int s = start;
                for (int k = start; k <= end; k++)
                {
                    if (k < end && t[k].Kind == '(') { k = Close(t, k); continue; }
                    if (k == end || Is(t[k], "union"))
                    {
                        members.Add(new[] { s, k });
                        if (k < end) { s = k + 1; if (Is(t[s], "all")) s++; }
                    }
                }
                if (members.Count < 2) continue;
                for (int m = members.Count - 1; m >= 0; m--)
                {
                    int ms = members[m][0], me = members[m][1];
                    if (t[ms].Kind == '(' && Close(t, ms) == me - 1) { t.RemoveAt(me - 1); t.RemoveAt(ms); }
                }
                // Recount the members after unwrapping, then move the ORDER BY clauses.
                end = i >= 0 ? Close(t, i) : t.Count;
                List<Tok> moved = null;
                bool lastHasOrder = false;
                for (int k = start; k < end; k++)
                {
                    if (t[k].Kind == '(') { k = Close(t, k); continue; }
                    if (!Is(t[k], "order")) continue;
                    int oe = End(t, k, "union");
                    if (oe >= end) { lastHasOrder = true; break; }
                    List<Tok> clause = t.GetRange(k, oe - k);
                    if (moved == null) moved = clause;
                    t.RemoveRange(k, oe - k);
                    end -= oe - k;
                    k--;
                }
                if (moved != null && !lastHasOrder) t.InsertRange(end, moved);
            }
        }

        /// <summary>
        /// Access lets a SELECT item use an alias given earlier in the same list; SQLite does not,
        /// so the alias is replaced by its expression.
        /// </summary>
        private static void ReusedAliases(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "select")) continue;
                var aliases = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
                int start = i + 1;
                while (true)
                {
                    int end = End(t, start, "from", "where", "group", "order", "union", "limit");
                    int itemEnd = start;
                    for (; itemEnd < end && t[itemEnd].Kind != ','; itemEnd++)
                        if (t[itemEnd].Kind == '(') itemEnd = Close(t, itemEnd);
                    for (int k = start; k < itemEnd; k++)
                    {
                        List<Tok> expr;
                        if ((t[k].Kind == 'w' || t[k].Kind == 'q') && aliases.TryGetValue(Name(t[k]), out expr)
                            && !(k > start && t[k - 1].Text == ".") && !(k + 1 < t.Count && (t[k + 1].Text == "." || t[k + 1].Kind == '('))
                            && !(k > start && Is(t[k - 1], "as")))
                        {
                            var with = new List<Tok> { new Tok { Lead = t[k].Lead, Text = "(", Kind = '(' } };
                            with.AddRange(expr.Select(x => x.Copy()));
                            with.Add(T(")"));
                            t.RemoveAt(k);
                            t.InsertRange(k, with);
                            k += with.Count - 1;
                            itemEnd += with.Count - 1;
                        }
                    }
                    if (itemEnd - start > 2 && Is(t[itemEnd - 2], "as"))
                        aliases[Name(t[itemEnd - 1])] = t.GetRange(start, itemEnd - start - 2);
                    if (itemEnd >= t.Count || t[itemEnd].Kind != ',') break;
                    start = itemEnd + 1;
                }
            }
        }

        /// <summary>
        /// UPDATE a, b SET a.x = ... WHERE c becomes UPDATE a SET x = ... WHERE EXISTS (SELECT 1 FROM
        /// b WHERE c); the table prefix of a SET target goes in any UPDATE.
        /// </summary>
        private static void Update(List<Tok> t)
        {
            if (!Is(t[0], "update")) return;
            int set = t.FindIndex(x => Is(x, "set"));
            if (set < 0) return;
            for (int k = set + 1; k < t.Count && !Is(t[k], "where"); k++)
            {
                if (t[k].Kind == '(') { k = Close(t, k); continue; }
                if ((k == set + 1 || t[k - 1].Kind == ',') && k + 3 < t.Count && t[k + 1].Text == "." && t[k + 3].Text == "=")
                    t.RemoveRange(k, 2);
            }
            int comma = t.FindIndex(1, set - 1, x => x.Kind == ',');
            if (comma < 0) return;
            List<Tok> others = t.GetRange(comma + 1, set - comma - 1);
            t.RemoveRange(comma, set - comma);
            int where = End(t, 0, "where");
            var exists = Toks("EXISTS (SELECT 1 FROM");
            exists.AddRange(others);
            if (where == t.Count) { t.Add(T("WHERE")); t.AddRange(exists); t.Add(T(")")); return; }
            exists.Add(T("WHERE"));
            t.InsertRange(where + 1, exists);
            t.Add(T(")"));
        }

        /// <summary>INSERT INTO x SELECT * FROM y: ACE matches the columns by name.</summary>
        private static void InsertSelectAll(List<Tok> t, Func<string, List<string>> columnsOf)
        {
            if (t.Count < 7 || !Is(t[0], "insert") || !Is(t[1], "into") || !Is(t[3], "select") || t[4].Text != "*" || !Is(t[5], "from"))
                return;
            List<string> into = columnsOf(Name(t[2])), from = columnsOf(Name(t[6]));
            List<string> cols = from.Where(c => into.Contains(c, StringComparer.OrdinalIgnoreCase)).Select(c => "[" + c + "]").ToList();
            t[4] = T(string.Join(", ", cols));
            t.InsertRange(3, Toks("(" + string.Join(", ", cols) + ")"));
        }

        // ---- result names ----

        /// <summary>For each result column of the SELECT at select: the alias it comes from, or null.</summary>
        private static List<string> Origins(List<Tok> t, int select, Func<string, List<string>> columnsOf)
        {
            var result = new List<string>();
            int start = select + 1;
            if (Is(t[start], "distinct") || Is(t[start], "all")) start++;
            int end = End(t, start, "from", "where", "group", "order", "union", "limit");
            List<object[]> sources = end < t.Count && Is(t[end], "from") ? Sources(t, end) : new List<object[]>();
            foreach (int[] item in Items(t, start, end))
            {
                int n = item[1] - item[0];
                if (n == 1 && t[item[0]].Text == "*")
                    foreach (object[] s in sources) result.AddRange(Enumerable.Repeat((string)s[0], Count(t, s, columnsOf)));
                else if (n == 3 && t[item[0] + 1].Text == "." && t[item[0] + 2].Text == "*")
                {
                    object[] s = sources.First(x => string.Equals((string)x[0], Name(t[item[0]]), StringComparison.OrdinalIgnoreCase));
                    result.AddRange(Enumerable.Repeat((string)s[0], Count(t, s, columnsOf)));
                }
                else result.Add(n == 3 && t[item[0] + 1].Text == "." ? Name(t[item[0]]) : null);
            }
            return result;
        }

        private static int Count(List<Tok> t, object[] source, Func<string, List<string>> columnsOf)
        {
            return source[1] is string ? columnsOf((string)source[1]).Count : Origins(t, (int)source[1], columnsOf).Count;
        }

        private static List<int[]> Items(List<Tok> t, int start, int end)
        {
            var items = new List<int[]>();
            int s = start;
            for (int k = start; k <= end; k++)
            {
                if (k < end && t[k].Kind == '(') { k = Close(t, k); continue; }
                if (k == end || t[k].Kind == ',') { items.Add(new[] { s, k }); s = k + 1; }
            }
            return items;
        }

        /// <summary>The sources of the FROM at from, in order: { alias, table name or index of the subquery's SELECT }.</summary>
        private static List<object[]> Sources(List<Tok> t, int from)
        {
            var sources = new List<object[]>();
            bool expect = true;
            int depth = 0;
            for (int k = from + 1; k < t.Count; k++)
            {
                Tok x = t[k];
                if (x.Kind == ')') { if (--depth < 0) break; continue; }
                if (depth == 0 && new[] { "where", "group", "order", "having", "union", "limit" }.Any(w => Is(x, w))) break;
                if (x.Kind == '(')
                {
                    if (!expect) { k = Close(t, k); continue; }
                    if (!Is(t[k + 1], "select")) { depth++; continue; }
                    int select = k + 1;
                    k = Alias(t, Close(t, k), out string alias);
                    sources.Add(new object[] { alias, select });
                    expect = false;
                }
                else if (Is(x, "join") || x.Kind == ',') expect = true;
                else if (Is(x, "on")) expect = false;
                else if (expect && (x.Kind == 'w' || x.Kind == 'q') && !Keywords.Contains(x.Text))
                {
                    k = Alias(t, k, out string alias);
                    sources.Add(new object[] { alias ?? Name(x), Name(x) });
                    expect = false;
                }
            }
            return sources;
        }

        /// <summary>Reads the optional [AS] alias after position at; returns the last index used.</summary>
        private static int Alias(List<Tok> t, int at, out string alias)
        {
            alias = null;
            int k = at + 1;
            if (k < t.Count && Is(t[k], "as")) k++;
            if (k < t.Count && (t[k].Kind == 'w' && !Keywords.Contains(t[k].Text) || t[k].Kind == 'q')) { alias = Name(t[k]); return k; }
            return at;
        }
    }
}
