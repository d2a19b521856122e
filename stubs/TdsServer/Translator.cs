// Stand-in for SQL Server (not the real product): turns the T-SQL the site sends into PostgreSQL.
// The T-SQL functions themselves (ISNULL, LEN, CONVERT styles, DATEADD, ...) live in PostgreSQL,
// created by Prelude at start; this class only rewrites the syntax PostgreSQL does not share.
using System.Text;

namespace TdsServer;

/// <summary>
/// Stands in for SQL Server by rewriting T-SQL text into PostgreSQL text. Comments are dropped, and
/// constructs not matched below are printed as they were lexed.
/// </summary>
enum Kind { Word, Ident, Str, Num, Op, Group }

class Node
{
    public Kind Kind;
    public string Text;                 // Word/Num/Op text, Ident/Str value
    public List<Node> Items;            // Group children (inside the parentheses)
    public bool Raw;                    // Word emitted as it is (already PostgreSQL)
    public static Node W(string t) => new Node { Kind = Kind.Word, Text = t, Raw = true };
    public static Node S(string t) => new Node { Kind = Kind.Str, Text = t };
    public static Node G(List<Node> items) => new Node { Kind = Kind.Group, Items = items };
    public bool Is(string word) => Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == Kind.Op && Text == op;
}

/// <summary>One translated statement.</summary>
class Statement
{
    public string Sql;                                      // null: nothing to run (SET NOCOUNT ...)
    public List<string> Params = new();                     // $1, $2 ... as T-SQL names (@x), lower case
    public Dictionary<string, string> Names = new();        // lower case -> as written in the select list
    public List<string> Created = new();                    // CREATE TABLE: table and column names as written
    public string IdentityTable;                            // INSERT: RETURNING the identity of this table
    public byte CurCmd = 0xC1;                              // TDS DONE curcmd: select 0xC1, insert 0xC3, delete 0xC4, update 0xC5
}

class Translator
{
    static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase) {
        "all", "analyse", "analyze", "and", "any", "array", "as", "asc", "both", "case", "cast", "check", "collate",
        "column", "constraint", "create", "default", "desc", "distinct", "do", "else", "end", "except", "false",
        "fetch", "for", "foreign", "from", "grant", "group", "having", "in", "into", "limit", "not", "null",
        "offset", "on", "only", "or", "order", "primary", "references", "select", "table", "then", "to", "true",
        "union", "unique", "user", "using", "when", "where", "with", "window" };

    static readonly HashSet<string> SetOptions = new(StringComparer.OrdinalIgnoreCase) {
        "NOCOUNT", "ANSI_NULLS", "ANSI_PADDING", "ANSI_WARNINGS", "ANSI_NULL_DFLT_ON", "QUOTED_IDENTIFIER", "ARITHABORT",
        "CONCAT_NULL_YIELDS_NULL", "NUMERIC_ROUNDABORT", "TEXTSIZE", "DATEFORMAT", "LANGUAGE", "XACT_ABORT",
        "IMPLICIT_TRANSACTIONS", "CURSOR_CLOSE_ON_COMMIT", "DATEFIRST", "LOCK_TIMEOUT", "DEADLOCK_PRIORITY" };

    readonly Func<string, string> identity;   // table -> its identity column, or null
    readonly Func<string> lastIdentity;       // SCOPE_IDENTITY() of the session, "NULL" when none
    Statement st;
    bool routine;                             // inside a function body: @x is the variable _x

    public Translator(Func<string, string> identity, Func<string> lastIdentity)
    {
        this.identity = identity;
        this.lastIdentity = lastIdentity;
    }

    /// <summary>A batch split into statements on top-level semicolons; CREATE FUNCTION takes the rest.</summary>
    public static List<string> Split(string batch)
    {
        var result = new List<string>();
        var tokens = Lex(batch, out var spans);
        int start = 0;
        for (int i = 0; i < tokens.Count; i++)
        {
            if (i == start && i + 1 < tokens.Count && tokens[i].Is("CREATE") && (tokens[i + 1].Is("FUNCTION") || tokens[i + 1].Is("PROCEDURE")))
            {
                result.Add(batch.Substring(spans[i]));
                return result;
            }
            if (tokens[i].IsOp(";"))
            {
                if (i > start) result.Add(batch.Substring(spans[start], spans[i] - spans[start]));
                start = i + 1;
            }
        }
        if (start < tokens.Count) result.Add(batch.Substring(spans[start]));
        return result;
    }

    /// <summary>Batches of a script file: split on lines that hold only GO.</summary>
    public static List<string> SplitGo(string script)
    {
        var batches = new List<string>();
        var current = new StringBuilder();
        foreach (var line in script.Split('\n'))
        {
            // A line such as "GO 5", which sqlcmd treats as a repeat count, does not match here
            // and stays inside the batch.
            if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
            {
                batches.Add(current.ToString());
                current.Clear();
            }
            else current.Append(line).Append('\n');
        }
        batches.Add(current.ToString());
        return batches.Where(b => Lex(b, out _).Count > 0).ToList();
    }

    public Statement Translate(string sql)
    {
        st = new Statement();
        routine = false;
        var nodes = Nest(Lex(sql, out _), 0, out _);
        if (nodes.Count == 0) return st;
        var first = nodes[0];
        // A SET of a listed option yields no SQL, so options such as DATEFORMAT, LANGUAGE or
        // XACT_ABORT have no effect here. SQL Server applies them to the session.
        if (first.Is("SET") && nodes.Count > 1 && SetOptions.Contains(nodes[1].Text ?? "")) return st;
        // USE and PRINT produce nothing here, whereas SQL Server switches the database or sends
        // the message to the client.
        if (first.Is("USE") || first.Is("PRINT")) return st;
        // Only the keyword is kept, so ROLLBACK TRANSACTION with a savepoint name rolls back the
        // whole transaction here. SQL Server rolls back only to that savepoint.
        if ((first.Is("BEGIN") || first.Is("COMMIT") || first.Is("ROLLBACK")) && nodes.Count <= 3)
        {
            st.Sql = first.Text.ToUpperInvariant();
            return st;
        }
        if (first.Is("CREATE") && nodes.Count > 1 && nodes[1].Is("FUNCTION"))
        {
            st.CurCmd = 0xC6;
            st.Sql = Function(nodes);
            return st;
        }
        if (first.Is("INSERT")) st.CurCmd = 0xC3;
        if (first.Is("DELETE")) st.CurCmd = 0xC4;
        if (first.Is("UPDATE")) st.CurCmd = 0xC5;
        if (first.Is("CREATE") || first.Is("DROP") || first.Is("ALTER")) st.CurCmd = 0xC6;
        Rewrite(nodes, true);
        if (first.Is("INSERT"))
        {
            int t = nodes.Count > 1 && nodes[1].Is("INTO") ? 2 : 1;
            if (t < nodes.Count && (nodes[t].Kind == Kind.Word || nodes[t].Kind == Kind.Ident))
            {
                string table = nodes[t].Text.ToLowerInvariant();
                string column = identity(table);
                if (column != null)
                {
                    st.IdentityTable = table;
                    nodes.Add(Node.W("RETURNING " + column));
                }
            }
        }
        st.Sql = Render(nodes);
        return st;
    }

    // ------------------------------------------------------------------ lexing

    static List<Node> Lex(string s, out List<int> spans)
    {
        var list = new List<Node>();
        spans = new List<int>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? n : e + 2;
                continue;
            }
            spans.Add(i);
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                i++;
                while (i < n)
                {
                    if (s[i] == '\'')
                    {
                        if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(s[i++]);
                }
                list.Add(new Node { Kind = Kind.Str, Text = sb.ToString() });
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                int e = s.IndexOf(close, i + 1);
                if (e < 0) e = n;
                // A doubled ]] inside brackets, which SQL Server reads as one ], ends the name
                // here. The same holds for a doubled quote inside quotes.
                list.Add(new Node { Kind = Kind.Ident, Text = s.Substring(i + 1, e - i - 1) });
                i = Math.Min(n, e + 1);
            }
            else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                int b = i += 2;
                while (i < n && Uri.IsHexDigit(s[i])) i++;
                list.Add(Node.W("'\\x" + s.Substring(b, i - b) + "'::bytea"));   // binary literal
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int b = i;
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                {
                    i += 2;
                    while (i < n && char.IsDigit(s[i])) i++;
                }
                list.Add(new Node { Kind = Kind.Num, Text = s.Substring(b, i - b) });
            }
            else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                int b = i;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                list.Add(new Node { Kind = Kind.Word, Text = s.Substring(b, i - b) });
            }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                string op = two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" ? two : c.ToString();
                if (op == "!<") op = ">=";
                if (op == "!>") op = "<=";
                list.Add(new Node { Kind = Kind.Op, Text = op });
                i += two == op || op.Length == 2 ? 2 : 1;
            }
        }
        return list;
    }

    static List<Node> Nest(List<Node> tokens, int start, out int end)
    {
        var list = new List<Node>();
        int i = start;
        while (i < tokens.Count)
        {
            var t = tokens[i];
            if (t.IsOp(")")) { end = i + 1; return list; }
            if (t.IsOp("("))
            {
                list.Add(Node.G(Nest(tokens, i + 1, out i)));
                continue;
            }
            list.Add(t);
            i++;
        }
        end = i;
        return list;
    }

    // ------------------------------------------------------------------ rewriting

    static List<List<Node>> Args(List<Node> items)
    {
        var args = new List<List<Node>> { new() };
        foreach (var x in items)
        {
            if (x.IsOp(",")) args.Add(new List<Node>());
            else args[^1].Add(x);
        }
        return args;
    }

    static List<Node> Join(List<List<Node>> args)
    {
        var list = new List<Node>();
        for (int i = 0; i < args.Count; i++)
        {
            if (i > 0) list.Add(new Node { Kind = Kind.Op, Text = "," });
            list.AddRange(args[i]);
        }
        return list;
    }

    /// <summary>A T-SQL type (word and optional size group) as a PostgreSQL type.</summary>
    static string MapType(string name, Node size)
    {
        string arg = size == null ? null : Render(size.Items);
        bool max = arg != null && arg.Trim().Equals("max", StringComparison.OrdinalIgnoreCase);
        switch (name.ToLowerInvariant())
        {
            case "nvarchar": case "varchar": case "sysname": return max || arg == null ? "text" : "varchar(" + arg + ")";
            // char and nchar become varchar, so values are not padded with trailing spaces to the
            // declared length as they are in SQL Server.
            case "nchar": case "char": return "varchar(" + (arg ?? "1") + ")";
            case "ntext": case "text": case "xml": return "text";
            case "int": case "integer": return "integer";
            // tinyint maps to smallint, so negative values and values above 255 are accepted here,
            // while SQL Server rejects them for tinyint.
            case "tinyint": case "smallint": return "smallint";
            case "bigint": return "bigint";
            case "bit": return "boolean";
            // Every variant keeps milliseconds. SQL Server keeps datetime2 to 100 nanoseconds by
            // default and rounds smalldatetime to the minute.
            case "datetime": case "smalldatetime": case "datetime2": return "timestamp(3)";
            case "date": return "date";
            case "float": return "float8";
            case "real": return "real";
            case "money": case "smallmoney": return "numeric(19,4)";
            case "decimal": case "numeric": return arg == null ? "numeric(18,0)" : "numeric(" + arg + ")";
            case "image": case "varbinary": case "binary": return "bytea";
            case "uniqueidentifier": return "uuid";
            default: return null;
        }
    }

    /// <summary>Rewrites a list of nodes in place; top is the statement level.</summary>
    void Rewrite(List<Node> nodes, bool top)
    {
        bool ddl = nodes.Count > 1 && nodes[0].Is("CREATE") && nodes[1].Is("TABLE");
        if (ddl)
        {
            // column definitions: "name type(...)"; IDENTITY(s,i) -> identity column
            var body = nodes.FirstOrDefault(x => x.Kind == Kind.Group);
            if (body != null)
            {
                var defs = Args(body.Items);
                if (nodes[2].Kind is Kind.Word or Kind.Ident) st.Created.Add(nodes[2].Text);
                foreach (var def in defs)
                {
                    if (def.Count > 1 && (def[0].Kind is Kind.Word or Kind.Ident) && !(def[0].Is("PRIMARY") || def[0].Is("UNIQUE") || def[0].Is("CONSTRAINT") || def[0].Is("FOREIGN") || def[0].Is("CHECK")))
                        st.Created.Add(def[0].Text);
                    if (def.Count > 1 && def[1].Kind == Kind.Word)
                    {
                        var size = def.Count > 2 && def[2].Kind == Kind.Group ? def[2] : null;
                        string type = MapType(def[1].Text, size);
                        if (type != null)
                        {
                            def[1] = Node.W(type);
                            if (size != null) def.RemoveAt(2);
                        }
                    }
                    int k = def.FindIndex(x => x.Is("IDENTITY"));
                    if (k > 0)
                    {
                        var seed = k + 1 < def.Count && def[k + 1].Kind == Kind.Group ? Args(def[k + 1].Items) : null;
                        if (seed != null) def.RemoveAt(k + 1);
                        def[k] = Node.W("GENERATED BY DEFAULT AS IDENTITY" + (seed != null && seed.Count == 2
                            ? " (START WITH " + Render(seed[0]) + " INCREMENT BY " + Render(seed[1]) + ")" : ""));
                    }
                }
                body.Items = Join(defs);
            }
        }
        Selects(nodes, top);
        for (int i = 0; i < nodes.Count; i++)
        {
            var x = nodes[i];
            var next = i + 1 < nodes.Count ? nodes[i + 1] : null;
            if (x.Kind == Kind.Group)
            {
                Rewrite(x.Items, false);
                continue;
            }
            if (x.Kind == Kind.Word && !x.Raw && next != null && next.Kind == Kind.Group)
            {
                i = Call(nodes, i);
                continue;
            }
            if (x.Kind == Kind.Word && !x.Raw)
            {
                string u = x.Text.ToUpperInvariant();
                // @@IDENTITY gives the same session value as SCOPE_IDENTITY. In SQL Server it also
                // counts identities made in other scopes, such as triggers.
                if (u == "@@IDENTITY") { nodes[i] = Node.W("CAST(" + lastIdentity() + " AS numeric(38,0))"); continue; }
                if (u.StartsWith("@"))
                {
                    nodes[i] = Node.W(Variable(x.Text));
                    continue;
                }
                if (u == "LIKE") { nodes[i] = Node.W("ILIKE"); continue; }
                if (u == "DBO" && next != null && next.IsOp(".")) { nodes.RemoveAt(i + 1); nodes.RemoveAt(i); i--; continue; }
                if (u == "COLLATE" && i + 1 < nodes.Count)
                {
                    // Any collation other than Chinese_PRC is dropped, so the comparison uses the
                    // database default rather than the collation SQL Server would apply.
                    bool prc = nodes[i + 1].Text.StartsWith("Chinese_PRC", StringComparison.OrdinalIgnoreCase);
                    nodes.RemoveAt(i + 1);
                    nodes.RemoveAt(i);
                    if (prc && i > 0 && i + 1 < nodes.Count && nodes[i].Kind == Kind.Op && "<>=!".Contains(nodes[i].Text[0]))
                    {
                        // a comparison under the Chinese_PRC collation: pinyin order
                        var left = nodes[i - 1];
                        var right = nodes[i + 1];
                        Rewrite(new List<Node> { left }, false);
                        Rewrite(new List<Node> { right }, false);
                        nodes[i - 1] = Node.W("(prc(" + Render(new List<Node> { left }) + ") COLLATE \"zh-x-icu\")");
                        nodes[i + 1] = Node.W("prc(" + Render(new List<Node> { right }) + ")");
                        i++;
                    }
                    i--;
                    continue;
                }
            }
        }
    }

    string Variable(string name)
    {
        if (routine) return "_" + name.TrimStart('@').ToLowerInvariant();
        string key = name.ToLowerInvariant();
        int k = st.Params.IndexOf(key);
        if (k < 0) { st.Params.Add(key); k = st.Params.Count - 1; }
        return "$" + (k + 1);
    }

    /// <summary>A function call at i (name, group); returns the index of the last node handled.</summary>
    int Call(List<Node> nodes, int i)
    {
        string name = nodes[i].Text.ToUpperInvariant();
        var group = nodes[i + 1];
        var args = Args(group.Items);
        switch (name)
        {
            case "CONVERT":
                if (args.Count >= 2 && args[0].Count > 0)
                {
                    string type = MapType(args[0][0].Text ?? "", args[0].Count > 1 ? args[0][1] : null) ?? Render(args[0]);
                    Rewrite(args[1], false);
                    string expr = Render(args[1]);
                    if (args.Count > 2) expr = "tsql_style(" + expr + ", " + Render(args[2]) + ")";
                    nodes[i] = Node.W("CAST(" + expr + " AS " + type + ")");
                    nodes.RemoveAt(i + 1);
                    return i;
                }
                break;
            case "CAST":
                {
                    int a = group.Items.FindLastIndex(x => x.Is("AS"));
                    if (a > 0 && a + 1 < group.Items.Count)
                    {
                        var expr = group.Items.GetRange(0, a);
                        Rewrite(expr, false);
                        var t = group.Items[a + 1];
                        string type = MapType(t.Text ?? "", a + 2 < group.Items.Count ? group.Items[a + 2] : null) ?? Render(group.Items.GetRange(a + 1, group.Items.Count - a - 1));
                        nodes[i] = Node.W("CAST(" + Render(expr) + " AS " + type + ")");
                        nodes.RemoveAt(i + 1);
                        return i;
                    }
                }
                break;
            case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                if (args[0].Count == 1 && args[0][0].Kind == Kind.Word) args[0][0] = Node.S(args[0][0].Text.ToLowerInvariant());
                group.Items = Join(args);
                break;
            case "SCOPE_IDENTITY": case "IDENT_CURRENT":
                // The IDENT_CURRENT table argument is ignored, and the session's last identity is
                // returned. SQL Server instead returns the last identity of that table from any
                // session.
                nodes[i] = Node.W("CAST(" + lastIdentity() + " AS numeric(38,0))");
                nodes.RemoveAt(i + 1);
                return i;
            case "NEWID":
                nodes[i] = Node.W("gen_random_uuid");
                break;
            case "COUNT":
                Rewrite(group.Items, false);
                nodes[i] = Node.W("CAST(count(" + Render(group.Items) + ") AS integer)");
                nodes.RemoveAt(i + 1);
                return i;
        }
        nodes[i] = Node.W(nodes[i].Text.ToLowerInvariant());
        Rewrite(group.Items, false);
        return i + 1;
    }

    /// <summary>SELECT forms at this level: TOP n, "alias = expr" items, FOR XML PATH('') joins.</summary>
    void Selects(List<Node> nodes, bool top)
    {
        for (int s = 0; s < nodes.Count; s++)
        {
            if (!nodes[s].Is("SELECT")) continue;
            int end = EndOf(nodes, s);
            int p = s + 1;
            if (p < end && (nodes[p].Is("DISTINCT") || nodes[p].Is("ALL"))) p++;
            string limit = null;
            // Only the single node after TOP is taken. PERCENT or WITH TIES, which SQL Server
            // accepts, stay behind in the select list.
            if (p + 1 < end && nodes[p].Is("TOP"))
            {
                limit = Render(new List<Node> { nodes[p + 1] });
                nodes.RemoveRange(p, 2);
                end -= 2;
            }
            int from = p;
            while (from < end && !nodes[from].Is("FROM") && !nodes[from].Is("INTO")) from++;
            // select items
            var items = Args(nodes.GetRange(p, from - p));
            foreach (var item in items)
            {
                if (item.Count > 2 && (item[0].Kind == Kind.Word || item[0].Kind == Kind.Ident) && !item[0].Text.StartsWith("@") && item[1].IsOp("="))
                {
                    var alias = item[0];
                    item.RemoveRange(0, 2);
                    item.Add(Node.W("AS"));
                    item.Add(alias);
                }
                for (int k = 0; k < item.Count; k++)
                {
                    if (k > 0 && item[k - 1].Is("AS") && item[k].Kind == Kind.Str) item[k] = new Node { Kind = Kind.Ident, Text = item[k].Text };
                }
                if (top) Collect(item);
                if (top && item.Count > 1 && item[^2].Is("AS")) st.Names[item[^1].Text.ToLowerInvariant()] = item[^1].Text;
            }
            var list = Join(items);
            nodes.RemoveRange(p, from - p);
            nodes.InsertRange(p, list);
            end += list.Count - (from - p);
            from = p + list.Count;
            // FOR XML PATH(''): the rows joined into one string
            int f = from;
            while (f + 1 < end && !(nodes[f].Is("FOR") && nodes[f + 1].Is("XML"))) f++;
            if (f + 1 < end)
            {
                int o = from;
                while (o + 1 < f && !(nodes[o].Is("ORDER") && nodes[o + 1].Is("BY"))) o++;
                var order = o + 1 < f ? nodes.GetRange(o, f - o) : new List<Node>();
                nodes.RemoveRange(f, end - f);
                if (order.Count > 0) nodes.RemoveRange(o, f - o);
                var agg = new List<Node> { Node.W("CAST"), Node.G(new List<Node>(list) { Node.W("AS text") }), new Node { Kind = Kind.Op, Text = "," }, Node.S("") };
                agg.AddRange(order);
                nodes.RemoveRange(p, list.Count);
                nodes.Insert(p, Node.W("string_agg"));
                nodes.Insert(p + 1, Node.G(agg));
            }
            end = EndOf(nodes, s);
            // SQL Server sorts NULL first in ascending order, PostgreSQL last
            int by = p;
            while (by + 1 < end && !(nodes[by].Is("ORDER") && nodes[by + 1].Is("BY"))) by++;
            if (by + 1 < end)
            {
                var keys = Args(nodes.GetRange(by + 2, end - by - 2));
                foreach (var key in keys) if (key.Count > 0) key.Add(Node.W(key[^1].Is("DESC") ? "NULLS LAST" : "NULLS FIRST"));
                var joined = Join(keys);
                nodes.RemoveRange(by + 2, end - by - 2);
                nodes.InsertRange(by + 2, joined);
                end = EndOf(nodes, s);
            }
            if (limit != null)
            {
                nodes.Insert(end, Node.W("LIMIT"));
                nodes.Insert(end + 1, new Node { Kind = Kind.Num, Text = limit });
            }
            s = end;
        }
    }

    static int EndOf(List<Node> nodes, int s)
    {
        int end = s + 1;
        while (end < nodes.Count && !nodes[end].Is("UNION") && !nodes[end].Is("EXCEPT") && !nodes[end].Is("INTERSECT")) end++;
        return end;
    }

    /// <summary>Names as written in the select list, to give result columns their T-SQL case.</summary>
    void Collect(List<Node> item)
    {
        for (int k = 0; k < item.Count; k++)
        {
            var x = item[k];
            if (x.Kind == Kind.Group) Collect(x.Items);
            else if ((x.Kind == Kind.Word && !x.Raw || x.Kind == Kind.Ident) && !(k + 1 < item.Count && item[k + 1].Kind == Kind.Group))
                st.Names.TryAdd(x.Text.ToLowerInvariant(), x.Text);
        }
    }

    static string Render(List<Node> nodes)
    {
        var sb = new StringBuilder();
        Node prev = null;
        foreach (var x in nodes)
        {
            bool tight = prev == null || prev.IsOp(".") || x.IsOp(".") || x.IsOp(",") || (x.Kind == Kind.Group && prev.Kind == Kind.Word);
            if (!tight) sb.Append(' ');
            switch (x.Kind)
            {
                case Kind.Str: sb.Append('\'').Append(x.Text.Replace("'", "''")).Append('\''); break;
                case Kind.Ident:
                    bool plain = x.Text.Length > 0 && (char.IsLetter(x.Text[0]) || x.Text[0] == '_') && x.Text.All(c => char.IsLetterOrDigit(c) || c == '_') && !Reserved.Contains(x.Text);
                    sb.Append(plain ? x.Text : "\"" + x.Text.ToLowerInvariant().Replace("\"", "\"\"") + "\"");
                    break;
                case Kind.Group: sb.Append('(').Append(Render(x.Items)).Append(')'); break;
                default: sb.Append(x.Text); break;
            }
            prev = x;
        }
        return sb.ToString();
    }

    // ------------------------------------------------------------------ functions

    /// <summary>CREATE FUNCTION name(@p type, ...) RETURNS type AS BEGIN ... END as PL/pgSQL.</summary>
    string Function(List<Node> nodes)
    {
        routine = true;
        int i = 2;
        var name = new List<Node>();
        while (i < nodes.Count && nodes[i].Kind != Kind.Group) name.Add(nodes[i++]);
        Rewrite(name, false);
        var parameters = Args(nodes[i++].Items).Where(a => a.Count >= 2)
            .Select(a => Variable(a[0].Text) + " " + MapType(a[1].Text, a.Count > 2 ? a[2] : null));
        i++; // RETURNS
        string returns = MapType(nodes[i].Text, i + 1 < nodes.Count && nodes[i + 1].Kind == Kind.Group ? nodes[i + 1] : null);
        while (i < nodes.Count && !nodes[i].Is("BEGIN")) i++;
        var declare = new StringBuilder();
        var body = new StringBuilder();
        int pos = i;
        Block(nodes, ref pos, declare, body);
        return "CREATE OR REPLACE FUNCTION " + Render(name).ToLowerInvariant() + "(" + string.Join(", ", parameters) + ") RETURNS " + returns +
               " LANGUAGE plpgsql AS $fn$\nDECLARE\n" + declare + "BEGIN\n" + body + "END\n$fn$";
    }

    static bool StatementStart(Node x) =>
        x.Is("SET") || x.Is("DECLARE") || x.Is("WHILE") || x.Is("IF") || x.Is("ELSE") || x.Is("RETURN") ||
        x.Is("BEGIN") || x.Is("END") || x.Is("SELECT") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE");

    /// <summary>Tokens of one expression: up to the next statement at this level (CASE ... END kept whole).</summary>
    List<Node> Expression(List<Node> nodes, ref int i)
    {
        var expr = new List<Node>();
        int cases = 0;
        while (i < nodes.Count)
        {
            var x = nodes[i];
            if (x.Is("CASE")) cases++;
            else if (x.Is("END") && cases > 0) cases--;
            else if (cases == 0 && StatementStart(x) && expr.Count > 0) break;
            expr.Add(x);
            i++;
        }
        Rewrite(expr, false);
        return expr;
    }

    void Block(List<Node> nodes, ref int i, StringBuilder declare, StringBuilder body)
    {
        if (nodes[i].Is("BEGIN"))
        {
            i++;
            while (i < nodes.Count && !nodes[i].Is("END")) Single(nodes, ref i, declare, body);
            i++;
        }
        else Single(nodes, ref i, declare, body);
    }

    void Single(List<Node> nodes, ref int i, StringBuilder declare, StringBuilder body)
    {
        var x = nodes[i];
        if (x.Is("DECLARE"))
        {
            i++;
            var defs = new List<Node>();
            while (i < nodes.Count && !StatementStart(nodes[i])) defs.Add(nodes[i++]);
            foreach (var d in Args(defs).Where(a => a.Count >= 2))
            {
                declare.Append(Variable(d[0].Text) + " " + MapType(d[1].Text, d.Count > 2 && d[2].Kind == Kind.Group ? d[2] : null) + ";\n");
                int eq = d.FindIndex(n => n.IsOp("="));
                if (eq > 0)
                {
                    var init = d.GetRange(eq + 1, d.Count - eq - 1);
                    Rewrite(init, false);
                    body.Append(Variable(d[0].Text) + " := " + Render(init) + ";\n");
                }
            }
        }
        else if (x.Is("SET"))
        {
            string target = Variable(nodes[i + 1].Text);
            i += 3;
            body.Append(target + " := " + Render(Expression(nodes, ref i)) + ";\n");
        }
        else if (x.Is("WHILE"))
        {
            i++;
            body.Append("WHILE " + Render(Expression(nodes, ref i)) + " LOOP\n");
            Block(nodes, ref i, declare, body);
            body.Append("END LOOP;\n");
        }
        else if (x.Is("IF"))
        {
            i++;
            body.Append("IF " + Render(Expression(nodes, ref i)) + " THEN\n");
            Block(nodes, ref i, declare, body);
            if (i < nodes.Count && nodes[i].Is("ELSE"))
            {
                i++;
                body.Append("ELSE\n");
                Block(nodes, ref i, declare, body);
            }
            body.Append("END IF;\n");
        }
        else if (x.Is("RETURN"))
        {
            i++;
            body.Append("RETURN " + Render(Expression(nodes, ref i)) + ";\n");
        }
        else
        {
            var stmt = Expression(nodes, ref i);
            body.Append(Render(stmt) + ";\n");
        }
    }
}
