// Stand-in for Microsoft SQL Server: T-SQL expressions, queries and table names translated to
// SQLite. Variables become SQLite parameters (@v_name); comparisons, '+' and LIKE call the T-SQL
// rules of Values; scalar functions of the schema script are inlined.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

class Translator
{
    readonly List<Token> tokens;
    public int Position;
    readonly Session session;
    public readonly HashSet<string> UsedVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, string> substitutions;

    public Translator(List<Token> tokens, int position, Session session, Dictionary<string, string> substitutions = null)
    {
        this.tokens = tokens;
        Position = position;
        this.session = session;
        this.substitutions = substitutions;
    }

    public Token Peek(int ahead = 0) => tokens[Math.Min(Position + ahead, tokens.Count - 1)];
    public Token Next() => tokens[Math.Min(Position++, tokens.Count - 1)];
    public bool AtEnd => Peek().Kind == TokenKind.End;

    public bool Accept(string word)
    {
        if (Peek().Is(word) || Peek().IsSymbol(word)) { Position++; return true; }
        return false;
    }

    public void Expect(string word)
    {
        if (!Accept(word)) throw new SqlError("Incorrect syntax near '" + Peek().Text + "' (expected " + word + ").", 102);
    }

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS",
        "JOIN", "ON", "AND", "OR", "NOT", "AS", "INTO", "SET", "VALUES", "WITH", "BY", "IS", "NULL", "LIKE", "IN", "BETWEEN",
        "WHEN", "THEN", "ELSE", "END", "CASE", "EXISTS", "DESC", "ASC", "IF", "BEGIN", "RETURN", "PRINT", "DECLARE", "UPDATE",
        "INSERT", "DELETE", "DROP", "CREATE", "ALTER", "EXEC", "EXECUTE", "WHILE", "GRANT", "TOP", "DISTINCT", "OPTION",
    };

    public static bool IsKeyword(Token token) => token.Kind == TokenKind.Word && Keywords.Contains(token.Text);

    // ---- names -------------------------------------------------------------------------------

    /// <summary>
    /// Reads a dotted name (up to database.schema.object) and gives its parts.
    /// </summary>
    public List<string> ReadName()
    {
        var parts = new List<string>();
        while (true)
        {
            Token token = Next();
            if (token.Kind != TokenKind.Word && token.Kind != TokenKind.Quoted && token.Kind != TokenKind.Temp && token.Kind != TokenKind.Variable)
                throw new SqlError("Incorrect syntax near '" + token.Text + "'.", 102);
            parts.Add(token.Text);
            if (!Peek().IsSymbol(".")) return parts;
            Position++;
            if (Peek().IsSymbol(".")) { parts.Add("dbo"); Position++; }
        }
    }

    /// <summary>
    /// The SQLite table of a T-SQL object name: "schema.table" (dbo when none is given), a temp
    /// table or table variable as itself.
    /// </summary>
    public static string TableName(List<string> parts)
    {
        string last = parts[parts.Count - 1];
        if (last.StartsWith("#") || last.StartsWith("@")) return last;
        string schema = parts.Count >= 2 ? parts[parts.Count - 2] : "dbo";
        if (parts.Count >= 3 && parts[parts.Count - 3].Equals("master", StringComparison.OrdinalIgnoreCase) && schema.Equals("dbo", StringComparison.OrdinalIgnoreCase))
            schema = "master.dbo";
        return schema + "." + last;
    }

    public string ReadTable() => Quote(session.ResolveTable(TableName(ReadName())));

    // ---- expressions --------------------------------------------------------------------------

    public string Expression() => Or();

    string Or()
    {
        string left = And();
        while (Accept("OR")) left = "(" + left + " OR " + And() + ")";
        return left;
    }

    string And()
    {
        string left = Not();
        while (Accept("AND")) left = "(" + left + " AND " + Not() + ")";
        return left;
    }

    string Not()
    {
        if (Accept("NOT")) return "(NOT " + Not() + ")";
        return Predicate();
    }

    string Predicate()
    {
        if (Accept("EXISTS"))
        {
            Expect("(");
            string query = Select(out _);
            Expect(")");
            return "EXISTS (" + query + ")";
        }
        string left = Additive();
        Token t = Peek();
        if (t.Kind == TokenKind.Symbol && (t.Text == "=" || t.Text == "<>" || t.Text == "!=" || t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">="))
        {
            Position++;
            string op = t.Text == "!=" ? "<>" : t.Text;
            return "(tsql_cmp(" + left + ", " + Additive() + ") " + op + " 0)";
        }
        bool not = false;
        if (Peek().Is("NOT") && (Peek(1).Is("LIKE") || Peek(1).Is("IN") || Peek(1).Is("BETWEEN"))) { Position++; not = true; }
        if (Accept("LIKE"))
            return (not ? "(NOT " : "(") + "tsql_like(" + left + ", " + Additive() + "))";
        if (Accept("BETWEEN"))
        {
            string low = Additive();
            Expect("AND");
            string high = Additive();
            return (not ? "(NOT " : "(") + "(tsql_cmp(" + left + ", " + low + ") >= 0 AND tsql_cmp(" + left + ", " + high + ") <= 0))";
        }
        if (Accept("IN"))
        {
            Expect("(");
            string list;
            if (Peek().Is("SELECT")) list = left + " IN (" + Select(out _) + ")";
            else
            {
                var items = new List<string>();
                do items.Add("tsql_cmp(" + left + ", " + Expression() + ") = 0"); while (Accept(","));
                list = string.Join(" OR ", items);
            }
            Expect(")");
            return (not ? "(NOT (" : "((") + list + "))";
        }
        if (Accept("IS"))
        {
            bool isNot = Accept("NOT");
            Expect("NULL");
            return "(" + left + (isNot ? " IS NOT NULL)" : " IS NULL)");
        }
        return left;
    }

    string Additive()
    {
        string left = Multiplicative();
        while (true)
        {
            if (Accept("+")) left = "tsql_add(" + left + ", " + Multiplicative() + ")";
            else if (Accept("-")) left = "(" + left + " - " + Multiplicative() + ")";
            else if (Accept("&")) left = "(" + left + " & " + Multiplicative() + ")";
            else if (Accept("|")) left = "(" + left + " | " + Multiplicative() + ")";
            else return left;
        }
    }

    string Multiplicative()
    {
        string left = Unary();
        while (true)
        {
            if (Accept("*")) left = "(" + left + " * " + Unary() + ")";
            else if (Accept("/")) left = "(" + left + " / " + Unary() + ")";
            else if (Accept("%")) left = "(" + left + " % " + Unary() + ")";
            else return left;
        }
    }

    string Unary()
    {
        if (Accept("-")) return "(- " + Unary() + ")";
        if (Accept("+")) return Unary();
        if (Accept("~")) return "(~ " + Unary() + ")";
        return Primary();
    }

    static string Literal(string text) => "'" + text.Replace("'", "''") + "'";

    string Primary()
    {
        Token t = Next();
        switch (t.Kind)
        {
            case TokenKind.Number:
                return t.Text.StartsWith(".") ? "0" + t.Text : t.Text;
            case TokenKind.String:
                return Literal(t.Text);
            case TokenKind.Variable:
                return Variable(t.Text);
            case TokenKind.Symbol when t.Text == "(":
            {
                string inner = Peek().Is("SELECT") ? Select(out _) : Expression();
                Expect(")");
                return "(" + inner + ")";
            }
            case TokenKind.Symbol when t.Text == "*":
                return "*";
            case TokenKind.Word when t.Is("NULL"):
                return "NULL";
            case TokenKind.Word when t.Is("CASE"):
                return Case();
            case TokenKind.Word when t.Is("CAST"):
            {
                Expect("(");
                string value = Expression();
                Expect("AS");
                string type = ReadType();
                Expect(")");
                return Cast(value, type);
            }
            case TokenKind.Word when t.Is("CONVERT") || t.Is("TRY_CONVERT"):
            {
                Expect("(");
                string type = ReadType();
                Expect(",");
                string value = Expression();
                string style = Accept(",") ? Next().Text : null;
                Expect(")");
                // Only styles 108 and 112 change the result here, and any other style number is
                // read and dropped; SQL Server applies its other styles too, such as 103 for
                // dd/mm/yyyy.
                if (style == "108") return Cast("strftime('%H:%M:%S', " + value + ")", type);
                if (style == "112") return Cast("strftime('%Y%m%d', " + value + ")", type);
                return Cast(value, type);
            }
            case TokenKind.Word:
            case TokenKind.Quoted:
            case TokenKind.Temp:
            {
                Position--;
                List<string> name = ReadName();
                if (Peek().IsSymbol("(") && t.Kind == TokenKind.Word) return Function(name);
                // A column qualified by a (schema-qualified) table name: the table's alias is its bare name.
                if (name.Count > 2) name = name.Skip(name.Count - 2).ToList();
                return string.Join(".", name.Select(part => part == "*" ? part : Quote(part)));
            }
        }
        throw new SqlError("Incorrect syntax near '" + t.Text + "'.", 102);
    }

    string Variable(string name)
    {
        if (name.StartsWith("@@"))
        {
            switch (name.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return session.RowCount.ToString();
                case "@@IDENTITY": return session.LastIdentity == null ? "NULL" : session.LastIdentity.ToString();
                case "@@SPID": return session.Spid.ToString();
                // @@VERSION gives this fixed text here, whereas SQL Server gives a description of
                // its own product, version and platform.
                case "@@VERSION": return Literal("Microsoft SQL Server stand-in on SQLite");
                // @@TRANCOUNT is only ever 1 or 0 here; SQL Server counts each nested BEGIN
                // TRANSACTION, so two open levels give 2 there.
                case "@@TRANCOUNT": return session.InTransaction ? "1" : "0";
                // @@ERROR is always 0 here, whereas SQL Server gives the error number of the
                // statement just before, and 0 only when that statement succeeded.
                case "@@ERROR": return "0";
                default: throw new SqlError("The statement uses " + name + ", which the stand-in does not translate.");
            }
        }
        string key = name.Substring(1);
        if (substitutions != null && substitutions.TryGetValue(name, out string value)) return value;
        if (!session.HasVariable(key)) throw new SqlError("Must declare the scalar variable \"" + name + "\".", 137);
        UsedVariables.Add(key);
        return "@v_" + key.ToLowerInvariant();
    }

    string Case()
    {
        var sb = new StringBuilder("CASE");
        if (!Peek().Is("WHEN")) sb.Append(" ").Append(Expression());
        while (Accept("WHEN"))
        {
            sb.Append(" WHEN ").Append(Expression());
            Expect("THEN");
            sb.Append(" THEN ").Append(Expression());
        }
        if (Accept("ELSE")) sb.Append(" ELSE ").Append(Expression());
        Expect("END");
        return sb.Append(" END").ToString();
    }

    /// <summary>
    /// Reads a type name such as "varchar(100)", "decimal(18, 2)" or "nvarchar(max)".
    /// </summary>
    public string ReadType()
    {
        var type = new StringBuilder(Next().Text.ToLowerInvariant());
        if (Peek().IsSymbol("."))
        {
            Position++;
            type.Clear().Append(Next().Text.ToLowerInvariant());
        }
        if (Accept("("))
        {
            type.Append('(');
            while (!Peek().IsSymbol(")")) type.Append(Next().Text.ToLowerInvariant());
            Position++;
            type.Append(')');
        }
        return type.ToString();
    }

    public static string Cast(string value, string type)
    {
        return "tsql_cast(" + value + ", " + Literal(type) + ")";
    }

    string Function(List<string> name)
    {
        string function = name[name.Count - 1].ToUpperInvariant();
        Expect("(");
        var args = new List<string>();
        if (function == "COUNT" && Peek().IsSymbol("*")) { Position++; args.Add("*"); }
        else if ((function == "DATEPART" || function == "DATEADD" || function == "DATEDIFF") && !Peek().IsSymbol(")"))
        {
            args.Add(Literal(Next().Text.ToLowerInvariant()));
            while (Accept(",")) args.Add(Expression());
        }
        else if (!Peek().IsSymbol(")"))
        {
            bool distinct = Accept("DISTINCT");
            do args.Add(Expression()); while (Accept(","));
            if (distinct) args[0] = "DISTINCT " + args[0];
        }
        Expect(")");
        if (name.Count > 1 && !new[] { "SYS", "INFORMATION_SCHEMA" }.Contains(name[0].ToUpperInvariant()) || session.IsUserFunction(name))
            return session.InlineFunction(name, args, UsedVariables);
        string a = string.Join(", ", args);
        switch (function)
        {
            case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return "tsql_getdate()";
            case "GETUTCDATE": case "SYSUTCDATETIME": return "strftime('%Y-%m-%d %H:%M:%f', 'now')";
            case "ISNULL": case "COALESCE": return (function == "ISNULL" ? "ifnull(" : "coalesce(") + a + ")";
            case "NULLIF": return "nullif(" + a + ")";
            case "IIF": return "(CASE WHEN " + args[0] + " THEN " + args[1] + " ELSE " + args[2] + " END)";
            case "LEN": return "length(rtrim(CAST(" + args[0] + " AS TEXT)))";
            case "DATALENGTH": return "tsql_datalength(" + args[0] + ")";
            case "SUBSTRING": return "substr(" + a + ")";
            case "LEFT": return "substr(" + args[0] + ", 1, " + args[1] + ")";
            case "RIGHT": return "tsql_right(" + a + ")";
            // The optional third argument of CHARINDEX, the start position, is dropped here; SQL
            // Server begins the search at that position.
            case "CHARINDEX": return "instr(" + args[1] + ", " + args[0] + ")";
            case "CHAR": case "NCHAR": return "char(" + a + ")";
            case "UPPER": case "LOWER": case "REPLACE": case "LTRIM": case "RTRIM": case "ABS": case "ROUND": case "COUNT": case "MAX": case "MIN": case "SUM": case "AVG":
                return function.ToLowerInvariant() + "(" + a + ")";
            case "TRIM": return "trim(" + a + ")";
            case "FLOOR": return "tsql_floor(" + a + ")";
            case "CEILING": return "(-tsql_floor(-(" + a + ")))";
            case "NEWID": return "tsql_newid()";
            case "NEWSEQUENTIALID": return "tsql_newsequentialid()";
            // IDENT_CURRENT ignores its table argument here and gives the session's last identity;
            // SQL Server gives the last identity made for that table by any session.
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return session.LastIdentity == null ? "NULL" : session.LastIdentity.ToString();
            case "OBJECT_ID": return "tsql_object_id(" + args[0] + ")";
            case "SCHEMA_ID": return "(SELECT schema_id FROM \"sys.schemas\" WHERE tsql_cmp(name, " + args[0] + ") = 0)";
            // DB_NAME ignores any argument here and names the session's database; SQL Server,
            // given a database id, names that database instead.
            case "DB_NAME": return Literal(session.Database);
            case "HOST_NAME": return Literal(Environment.MachineName);
            // These always give sa here; SQL Server gives the name of the current login or
            // database user.
            case "SUSER_SNAME": case "USER_NAME": case "SUSER_NAME": return Literal("sa");
            case "DATEPART": return "tsql_datepart(" + a + ")";
            case "YEAR": return "tsql_datepart('year', " + a + ")";
            case "MONTH": return "tsql_datepart('month', " + a + ")";
            case "DAY": return "tsql_datepart('day', " + a + ")";
            case "DATEADD": return "tsql_dateadd(" + a + ")";
            // STR ignores its length and decimals arguments here and pads nothing; SQL Server
            // right-justifies the number in a field of 10 characters by default.
            case "STR": return "CAST(" + args[0] + " AS TEXT)";
        }
        throw new SqlError("The function " + string.Join(".", name) + " is not translated by the stand-in.", 195);
    }

    // ---- queries -----------------------------------------------------------------------------

    public class SelectItem
    {
        public string Sql, Alias, Type, AssignTo;
    }

    public class QueryParts
    {
        public List<SelectItem> Items = new List<SelectItem>();
        public string Into;
        public string Top;
        public bool Distinct;
        public string From, Where, Tail;
    }

    /// <summary>
    /// Reads a SELECT (with UNION) and gives its SQLite text.
    /// </summary>
    public string Select(out QueryParts parts)
    {
        parts = SelectCore();
        bool union = Peek().Is("UNION");
        var sb = new StringBuilder(Render(parts, !union));
        while (Peek().Is("UNION"))
        {
            Position++;
            bool all = Accept("ALL");
            QueryParts next = SelectCore();
            sb.Append(all ? " UNION ALL " : " UNION ").Append(Render(next, false));
        }
        if (Peek().Is("ORDER") && Peek(1).Is("BY"))
        {
            Position += 2;
            sb.Append(" ORDER BY ").Append(OrderList());
        }
        if (union && parts.Top != null) sb.Append(" LIMIT ").Append(parts.Top);
        return sb.ToString();
    }

    public static string Render(QueryParts parts, bool withLimit)
    {
        var sb = new StringBuilder("SELECT ");
        if (parts.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", parts.Items.Select(i => i.Alias == null ? i.Sql : i.Sql + " AS " + Quote(i.Alias))));
        if (parts.From != null) sb.Append(" FROM ").Append(parts.From);
        if (parts.Where != null) sb.Append(" WHERE ").Append(parts.Where);
        if (parts.Tail != null) sb.Append(parts.Tail);
        if (withLimit && parts.Top != null) sb.Append(" LIMIT ").Append(parts.Top);
        return sb.ToString();
    }

    QueryParts SelectCore()
    {
        Expect("SELECT");
        var parts = new QueryParts();
        if (Accept("DISTINCT")) parts.Distinct = true;
        Accept("ALL");
        if (Accept("TOP"))
        {
            bool paren = Accept("(");
            parts.Top = paren ? Expression() : Next().Text;
            if (paren) Expect(")");
            // PERCENT is read and dropped, so TOP 10 PERCENT keeps 10 rows here; SQL Server keeps
            // that percentage of the rows.
            Accept("PERCENT");
        }
        do parts.Items.Add(SelectItemOf()); while (Accept(","));
        if (Accept("INTO")) parts.Into = TableName(ReadName());
        if (Accept("FROM")) parts.From = FromList(out _);
        if (Accept("WHERE")) parts.Where = Expression();
        var tail = new StringBuilder();
        if (Peek().Is("GROUP") && Peek(1).Is("BY"))
        {
            Position += 2;
            var groups = new List<string>();
            do groups.Add(Expression()); while (Accept(","));
            tail.Append(" GROUP BY ").Append(string.Join(", ", groups));
        }
        if (Accept("HAVING")) tail.Append(" HAVING ").Append(Expression());
        if (Peek().Is("ORDER") && Peek(1).Is("BY"))
        {
            Position += 2;
            tail.Append(" ORDER BY ").Append(OrderList());
        }
        if (tail.Length > 0) parts.Tail = tail.ToString();
        return parts;
    }

    string OrderList()
    {
        var items = new List<string>();
        do
        {
            string item = Expression();
            if (Accept("DESC")) item += " DESC";
            else Accept("ASC");
            items.Add(item);
        } while (Accept(","));
        return string.Join(", ", items);
    }

    SelectItem SelectItemOf()
    {
        var item = new SelectItem();
        if (Peek().Kind == TokenKind.Variable && Peek(1).IsSymbol("=") && !Peek().Text.StartsWith("@@"))
        {
            item.AssignTo = Next().Text.Substring(1);
            Position++;
        }
        else if (Peek().IsName && Peek(1).IsSymbol("=") && !IsKeyword(Peek()))
        {
            item.Alias = Next().Text;
            Position++;
        }
        else if (Peek().IsName && Peek(1).IsSymbol(".") && Peek(2).IsSymbol("*"))
        {
            item.Sql = Quote(Next().Text) + ".*";
            Position += 2;
            return item;
        }
        Token first = Peek();
        int start = Position;
        item.Sql = Expression();
        if ((first.Is("CAST") || first.Is("CONVERT")) && item.Sql.StartsWith("tsql_cast(") && Position > start)
            item.Type = ExplicitType(start);
        if (Accept("AS")) item.Alias = Next().Text;
        else if ((Peek().IsName && !IsKeyword(Peek())) || Peek().Kind == TokenKind.String) item.Alias = Next().Text;
        if (item.Alias == null && item.AssignTo == null)
        {
            Token last = tokens[Position - 1];
            if (last.IsName && Position - start >= 1) item.Alias = last.Text;
        }
        return item;
    }

    string ExplicitType(int start)
    {
        var t = new Translator(tokens, start + 2, session);
        if (tokens[start].Is("CONVERT")) return t.ReadType();
        t.Expression();
        t.Expect("AS");
        return t.ReadType();
    }

    public class Source
    {
        public string Table, Alias, Join, On, Sql;
    }

    /// <summary>
    /// Reads the FROM list, joins included, and gives its SQLite text and its sources.
    /// </summary>
    public string FromList(out List<Source> sources)
    {
        sources = new List<Source>();
        var sb = new StringBuilder();
        sources.Add(TableSource(null));
        sb.Append(sources[0].Sql);
        while (true)
        {
            string join = null;
            if (Accept(",")) join = ",";
            else if (Peek().Is("JOIN") || Peek().Is("INNER") || Peek().Is("LEFT") || Peek().Is("RIGHT") || Peek().Is("CROSS") || Peek().Is("FULL"))
            {
                var words = new List<string>();
                while (!Peek().Is("JOIN")) words.Add(Next().Text.ToUpperInvariant());
                Position++;
                words.Add("JOIN");
                join = string.Join(" ", words.Where(w => w != "OUTER" || words.Contains("LEFT")));
                if (join == "JOIN") join = "INNER JOIN";
            }
            else break;
            Source source = TableSource(join);
            if (Accept("ON")) source.On = Expression();
            sources.Add(source);
            sb.Append(join == "," ? ", " : " " + join + " ").Append(source.Sql);
            if (source.On != null) sb.Append(" ON ").Append(source.On);
        }
        return sb.ToString();
    }

    Source TableSource(string join)
    {
        var source = new Source { Join = join };
        if (Accept("("))
        {
            source.Table = "(" + Select(out _) + ")";
            Expect(")");
        }
        else
            source.Table = ReadTable();
        if (Accept("AS")) source.Alias = Next().Text;
        else if (Peek().IsName && !IsKeyword(Peek())) source.Alias = Next().Text;
        else if (!source.Table.StartsWith("(")) source.Alias = tokens[Position - 1].Text;
        // Table hints, as (NOLOCK) or WITH (NOLOCK), are skipped and have no effect here; SQL
        // Server applies them to the locking of that table.
        if (Peek().IsSymbol("(") && Peek(1).IsName && Peek(2).IsSymbol(")"))
            Position += 3;
        if (Peek().Is("WITH") && Peek(1).IsSymbol("(") && Peek(2).IsName && Peek(3).IsSymbol(")"))
            Position += 4;
        source.Sql = source.Table + (source.Alias == null ? "" : " AS " + Quote(source.Alias));
        return source;
    }
}
