// Stand-in for Microsoft SQL Server: one session's T-SQL, statement by statement, on its own SQLite
// connection (so temp tables and variables are the session's): DECLARE/SET/SELECT @var,
// IF/ELSE/BEGIN/END/RETURN, PRINT, SELECT (INTO), INSERT, UPDATE and DELETE (with FROM and JOIN),
// CREATE/DROP/ALTER TABLE, CREATE SCHEMA/FUNCTION, GRANT, EXEC sp_executesql and transactions. A
// statement it can't translate fails with an error that names it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Data.Sqlite;

class Variable
{
    public string Type;
    public object Value;
}

class Session : IDisposable
{
    static int nextSpid = 51;
    readonly SqliteConnection db;
    SqliteTransaction transaction;
    public long TransactionId;
    public readonly int Spid = System.Threading.Interlocked.Increment(ref nextSpid);
    public string Database = "master";
    public long RowCount;
    public long? LastIdentity;
    Dictionary<string, Variable> variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
    List<Outcome> sink;
    List<string> tableVariables = new List<string>();
    bool noCount;

    public bool InTransaction => transaction != null;

    public Session(string databaseFile)
    {
        db = new SqliteConnection("Data Source=" + databaseFile + ";Default Timeout=30;Pooling=False");
        db.Open();
        Run("PRAGMA busy_timeout = 30000");
        RegisterFunctions();
        Catalog.Ensure(this);
    }

    /// <summary>
    /// After the login: master.dbo.sysprocesses shows this session with the client's host name.
    /// </summary>
    public void Login(string hostName)
    {
        // The table is TEMP on this session's own SQLite connection, so a query sees only this
        // session's row, whereas SQL Server's sysprocesses lists every connected session;
        // program_name is always empty here rather than the name the client sent.
        Run("CREATE TEMP TABLE \"master.dbo.sysprocesses\" (spid int, hostname nvarchar(128), program_name nvarchar(128))");
        using (SqliteCommand command = Command("INSERT INTO \"master.dbo.sysprocesses\" VALUES (@s, @h, '')"))
        {
            command.Parameters.AddWithValue("@s", Spid);
            command.Parameters.AddWithValue("@h", hostName);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The session ends with its connection: an open transaction is rolled back.
    /// </summary>
    public void Dispose()
    {
        transaction?.Rollback();
        db.Dispose();
    }

    // ---- SQLite helpers ----------------------------------------------------------------------

    public SqliteCommand Command(string sql, IEnumerable<string> usedVariables = null)
    {
        SqliteCommand command = db.CreateCommand();
        command.CommandText = sql;
        command.Transaction = transaction;
        if (usedVariables != null)
            foreach (string name in usedVariables.Distinct(StringComparer.OrdinalIgnoreCase))
                command.Parameters.AddWithValue("@v_" + name.ToLowerInvariant(), Values.ToSqlite(variables[name].Value));
        return command;
    }

    public int Run(string sql, IEnumerable<string> usedVariables = null)
    {
        using (SqliteCommand command = Command(sql, usedVariables)) return command.ExecuteNonQuery();
    }

    public object Scalar(string sql, IEnumerable<string> usedVariables = null)
    {
        using (SqliteCommand command = Command(sql, usedVariables))
        {
            object value = command.ExecuteScalar();
            return value is DBNull ? null : value;
        }
    }

    void RegisterFunctions()
    {
        db.CreateFunction("tsql_cmp", (object a, object b) => Values.Compare(a, b), isDeterministic: true);
        db.CreateFunction("tsql_add", (object a, object b) => Values.Add(a, b), isDeterministic: true);
        db.CreateFunction("tsql_like", (object a, object b) => Values.Like(a, b), isDeterministic: true);
        db.CreateFunction("tsql_cast", (object a, string type) => Values.Coerce(type, a is DBNull ? null : a), isDeterministic: true);
        db.CreateFunction("tsql_getdate", () => DateTime.Now.ToString(Values.DateFormat, CultureInfo.InvariantCulture));
        // Strings count two bytes per character and every other non-binary value counts eight,
        // whereas SQL Server gives one byte per character for varchar and four for an int.
        db.CreateFunction("tsql_datalength", (object a) => a == null || a is DBNull ? null : (object)(a is byte[] b ? (long)b.Length : a is string s ? s.Length * 2L : 8L));
        db.CreateFunction("tsql_right", (object a, long n) => a == null || a is DBNull ? null : Values.ToText(a).Substring(Math.Max(0, Values.ToText(a).Length - (int)n)));
        // The result is always a float, whereas SQL Server's FLOOR keeps the argument's type, so
        // FLOOR of an int comes back as a float here.
        db.CreateFunction("tsql_floor", (double a) => Math.Floor(a));
        db.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        db.CreateFunction("tsql_newsequentialid", () => SequentialId());
        db.CreateFunction("tsql_object_id", (string name) => ObjectId(name));
        db.CreateFunction("tsql_datepart", (string part, object value) => DatePart(part, value));
        db.CreateFunction("tsql_dateadd", (string part, long n, object value) => DateAdd(part, n, value));
    }

    static object DatePart(string part, object value)
    {
        if (value == null || value is DBNull) return null;
        DateTime d = Values.ToDate(value);
        // Only these six parts are read, and SQL Server also takes quarter, dayofyear, week,
        // weekday and millisecond, among others, which fail here with the error below.
        switch (part.ToLowerInvariant())
        {
            case "year": case "yy": case "yyyy": return (long)d.Year;
            case "month": case "mm": case "m": return (long)d.Month;
            case "day": case "dd": case "d": return (long)d.Day;
            case "hour": case "hh": return (long)d.Hour;
            case "minute": case "mi": case "n": return (long)d.Minute;
            case "second": case "ss": case "s": return (long)d.Second;
            default: throw new SqlError("DATEPART " + part + " is not translated by the stand-in.");
        }
    }

    static object DateAdd(string part, long n, object value)
    {
        if (value == null || value is DBNull) return null;
        DateTime d = Values.ToDate(value);
        // Takes the same six parts as DatePart, and the result is text in Values.DateFormat,
        // whereas SQL Server returns a value of the date argument's type.
        switch (part.ToLowerInvariant())
        {
            case "year": case "yy": case "yyyy": d = d.AddYears((int)n); break;
            case "month": case "mm": case "m": d = d.AddMonths((int)n); break;
            case "day": case "dd": case "d": d = d.AddDays(n); break;
            case "hour": case "hh": d = d.AddHours(n); break;
            case "minute": case "mi": case "n": d = d.AddMinutes(n); break;
            case "second": case "ss": case "s": d = d.AddSeconds(n); break;
            default: throw new SqlError("DATEADD " + part + " is not translated by the stand-in.");
        }
        return d.ToString(Values.DateFormat, CultureInfo.InvariantCulture);
    }

    static long sequence = DateTime.UtcNow.Ticks;

    /// <summary>
    /// As NEWSEQUENTIALID on SQL Server: increasing, with this machine's network card address in
    /// the last 12 hex digits.
    /// </summary>
    static string SequentialId()
    {
        NetworkInterface card = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
            .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up).FirstOrDefault();
        string mac = card == null ? "000000000000" : card.GetPhysicalAddress().ToString();
        string counter = System.Threading.Interlocked.Increment(ref sequence).ToString("X16").Substring(0, 16);
        return (counter.Substring(0, 8) + "-" + counter.Substring(8, 4) + "-" + counter.Substring(12, 4) + "-0000-" + mac).ToUpperInvariant();
    }

    object ObjectId(string name)
    {
        if (name == null) return null;
        var translator = new Translator(Lexer.Tokenize(name), 0, this);
        string table = ResolveTable(Translator.TableName(translator.ReadName()));
        return Scalar("SELECT object_id FROM \"sys.objects\" WHERE name_full = " + "'" + table.Replace("'", "''") + "' COLLATE NOCASE");
    }

    // ---- names, variables, functions ---------------------------------------------------------

    public string ResolveTable(string table)
    {
        if (table.StartsWith("@"))
            return "@" + table.Substring(1).ToLowerInvariant();
        return table;
    }

    public bool HasVariable(string name) => variables.ContainsKey(name);

    public bool IsUserFunction(List<string> name)
    {
        return Scalar("SELECT 1 FROM __functions WHERE name = '" + Translator.TableName(name).Replace("'", "''") + "' COLLATE NOCASE") != null;
    }

    /// <summary>
    /// A scalar function of the form "RETURNS type AS BEGIN RETURN expression END", inlined with its
    /// arguments in place of its parameters.
    /// </summary>
    public string InlineFunction(List<string> name, List<string> args, HashSet<string> usedVariables)
    {
        string full = Translator.TableName(name);
        string parameters = null, body = null;
        using (SqliteCommand command = Command("SELECT params, body FROM __functions WHERE name = @n COLLATE NOCASE"))
        {
            command.Parameters.AddWithValue("@n", full);
            using (SqliteDataReader reader = command.ExecuteReader())
                if (reader.Read()) { parameters = reader.GetString(0); body = reader.GetString(1); }
        }
        if (body == null) throw new SqlError("Cannot find either column \"" + name[0] + "\" or the user-defined function or aggregate \"" + string.Join(".", name) + "\", or the name is ambiguous.", 4121);
        string[] names = parameters.Length == 0 ? new string[0] : parameters.Split(',');
        var substitutions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < names.Length; i++)
            substitutions[names[i]] = i < args.Count ? args[i] : "NULL";
        var translator = new Translator(Lexer.Tokenize(body), 0, this, substitutions);
        string sql = translator.Expression();
        foreach (string used in translator.UsedVariables) usedVariables.Add(used);
        return "(" + sql + ")";
    }

    public static string[] SplitParameterDeclarations(string declarations)
    {
        var result = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i <= declarations.Length; i++)
        {
            if (i == declarations.Length || (declarations[i] == ',' && depth == 0))
            {
                string part = declarations.Substring(start, i - start).Trim();
                if (part.Length > 0) result.Add(part);
                start = i + 1;
            }
            else if (declarations[i] == '(') depth++;
            else if (declarations[i] == ')') depth--;
        }
        return result.ToArray();
    }

    // ---- transactions ------------------------------------------------------------------------

    public void BeginTransaction()
    {
        if (transaction == null) transaction = db.BeginTransaction();
        TransactionId++;
    }

    public void Commit()
    {
        transaction?.Commit();
        transaction = null;
    }

    public void Rollback()
    {
        transaction?.Rollback();
        transaction = null;
    }

    // ---- batches -----------------------------------------------------------------------------

    public void ExecuteBatch(string sql, Dictionary<string, TypedValue> parameters, List<Outcome> outcomes)
    {
        Dictionary<string, Variable> saved = variables;
        List<Outcome> savedSink = sink;
        List<string> savedTables = tableVariables;
        variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        tableVariables = new List<string>();
        foreach (var parameter in parameters)
            variables[parameter.Key] = new Variable { Type = parameter.Value.Type, Value = Values.Coerce(parameter.Value.Type, parameter.Value.Value) };
        sink = outcomes;
        try
        {
            List<Token> tokens = Lexer.Tokenize(sql);
            var parser = new Translator(tokens, 0, this);
            var statements = new List<Statement>();
            while (!parser.AtEnd)
            {
                if (parser.Accept(";")) continue;
                statements.Add(Statement.Parse(parser));
            }
            // The first statement that throws stops the rest of the batch, and the error leaves
            // ExecuteBatch, whereas SQL Server goes on with the next statement after many run-time
            // errors, such as a constraint violation, unless XACT_ABORT is on.
            foreach (Statement statement in statements)
                if (!Execute(statement, tokens)) break;
        }
        finally
        {
            foreach (string table in tableVariables) Run("DROP TABLE IF EXISTS " + Translator.Quote(table));
            variables = saved;
            sink = savedSink;
            tableVariables = savedTables;
        }
    }

    /// <summary>
    /// Runs one statement; false when it was RETURN.
    /// </summary>
    bool Execute(Statement statement, List<Token> tokens)
    {
        switch (statement.Kind)
        {
            case "BLOCK":
                foreach (Statement inner in statement.Body)
                    if (!Execute(inner, tokens)) return false;
                return true;
            case "IF":
            {
                bool condition = Condition(tokens, statement.Start);
                if (condition) return Execute(statement.Body[0], tokens);
                return statement.Body.Count < 2 || Execute(statement.Body[1], tokens);
            }
            case "WHILE":
                while (Condition(tokens, statement.Start))
                    if (!Execute(statement.Body[0], tokens)) return false;
                return true;
            case "RETURN":
                return false;
            default:
                Simple(statement, tokens);
                return true;
        }
    }

    bool Condition(List<Token> tokens, int start)
    {
        var translator = new Translator(tokens, start, this);
        string sql = translator.Expression();
        return Values.ToLong(Scalar("SELECT CASE WHEN " + sql + " THEN 1 ELSE 0 END", translator.UsedVariables) ?? 0L) == 1;
    }

    object Evaluate(Translator translator)
    {
        return Scalar("SELECT " + translator.Expression(), translator.UsedVariables);
    }

    void Assign(string name, object value)
    {
        if (!variables.TryGetValue(name, out Variable variable)) throw new SqlError("Must declare the scalar variable \"@" + name + "\".", 137);
        variable.Value = Values.Coerce(variable.Type, value is DBNull ? null : value);
    }

    void Count(long rows)
    {
        RowCount = rows;
        sink.Add(new Outcome { RowCount = noCount ? -1 : rows });
    }

    void Simple(Statement statement, List<Token> tokens)
    {
        var t = new Translator(tokens, statement.Start, this);
        string keyword = t.Peek().Upper;
        switch (keyword)
        {
            case "SELECT": SelectStatement(t); break;
            case "INSERT": Insert(t); break;
            case "UPDATE": Update(t); break;
            case "DELETE": Delete(t); break;
            case "DECLARE": Declare(t); break;
            case "SET": Set(t); break;
            case "PRINT":
            {
                t.Next();
                object value = Evaluate(t);
                sink.Add(new Outcome { Print = Values.ToText(value) ?? "" });
                break;
            }
            case "CREATE": Ddl.Create(this, t); break;
            case "DROP": Ddl.Drop(this, t); break;
            case "ALTER": Ddl.Alter(this, t); break;
            case "TRUNCATE":
                t.Next(); t.Expect("TABLE");
                Run("DELETE FROM " + t.ReadTable());
                break;
            // These are read and skipped: permissions are never checked, and USE leaves Database
            // as it was, whereas SQL Server switches the session's database.
            case "GRANT": case "DENY": case "REVOKE": case "USE":
                break;
            case "EXEC": case "EXECUTE": Exec(t); break;
            case "BEGIN": BeginTransaction(); break;
            case "COMMIT": Commit(); break;
            case "ROLLBACK": Rollback(); break;
            default:
                throw new SqlError("The stand-in does not translate the statement starting with '" + t.Peek().Text + "'.", 156);
        }
    }

    void SelectStatement(Translator t)
    {
        string sql = t.Select(out Translator.QueryParts parts);
        if (parts.Items.Any(i => i.AssignTo != null))
        {
            using (SqliteCommand command = Command(sql, t.UsedVariables))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                long rows = 0;
                while (reader.Read())
                {
                    rows++;
                    for (int i = 0; i < parts.Items.Count; i++)
                        Assign(parts.Items[i].AssignTo, reader.IsDBNull(i) ? null : reader.GetValue(i));
                }
                RowCount = rows;
            }
            return;
        }
        if (parts.Into != null)
        {
            SelectInto(parts, t);
            return;
        }
        Outcome outcome = Query(sql, t.UsedVariables, parts.Items);
        RowCount = outcome.Rows.Count;
        outcome.RowCount = noCount ? -1 : outcome.Rows.Count;
        sink.Add(outcome);
    }

    void SelectInto(Translator.QueryParts parts, Translator t)
    {
        string table = ResolveTable(parts.Into);
        parts.Into = null;
        string select = Translator.Render(parts, true);
        var columns = new List<Column>();
        // The new table's column types come from the first row read here, because ColumnType looks
        // at values, whereas SQL Server takes them from the select list's expression types.
        using (SqliteCommand command = Command(select + (parts.Top == null ? " LIMIT 1" : ""), t.UsedVariables))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            bool row = reader.Read();
            for (int i = 0; i < reader.FieldCount; i++)
                columns.Add(new Column { Name = reader.GetName(i), Type = ColumnType(reader, i, parts.Items.ElementAtOrDefault(i)?.Type, row) });
        }
        bool temp = table.StartsWith("#");
        Run("CREATE " + (temp ? "TEMP " : "") + "TABLE " + Translator.Quote(table) + " (" + string.Join(", ", columns.Select(c => Translator.Quote(c.Name) + " " + Ddl.StoredType(c.Type) + (Ddl.IsText(c.Type) ? " COLLATE NOCASE" : ""))) + ")");
        Count(Run("INSERT INTO " + Translator.Quote(table) + " " + select, t.UsedVariables));
    }

    /// <summary>
    /// The T-SQL type of a result column: given by CAST or CONVERT, else the column's declared type,
    /// else taken from its value.
    /// </summary>
    static string ColumnType(SqliteDataReader reader, int i, string explicitType, bool hasRow)
    {
        if (explicitType != null) return explicitType;
        string declared = null;
        try { declared = reader.GetDataTypeName(i); } catch (Exception) { }
        if (!string.IsNullOrEmpty(declared) && !new[] { "INTEGER", "REAL", "TEXT", "BLOB" }.Contains(declared)) return declared.ToLowerInvariant().Replace("_max", "(max)");
        // With no row or a NULL first value, a column is bigint, float or nvarchar(max) by its
        // SQLite storage class, and otherwise an integer column is int or bigint by the size of
        // its first value, whereas SQL Server's column types never depend on the data.
        if (!hasRow || reader.IsDBNull(i)) return declared == "INTEGER" ? "bigint" : declared == "REAL" ? "float" : "nvarchar(max)";
        object value = reader.GetValue(i);
        if (value is long l) return l >= int.MinValue && l <= int.MaxValue ? "int" : "bigint";
        if (value is double) return "float";
        if (value is byte[]) return "varbinary(max)";
        return "nvarchar(max)";
    }

    public Outcome Query(string sql, IEnumerable<string> usedVariables, List<Translator.SelectItem> items = null)
    {
        var outcome = new Outcome { Columns = new List<Column>(), Rows = new List<object[]>() };
        using (SqliteCommand command = Command(sql, usedVariables))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            bool row = reader.Read();
            for (int i = 0; i < reader.FieldCount; i++)
                outcome.Columns.Add(new Column { Name = reader.GetName(i), Type = ColumnType(reader, i, items?.ElementAtOrDefault(i)?.Type, row) });
            while (row)
            {
                var values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++)
                    values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                outcome.Rows.Add(values);
                row = reader.Read();
            }
        }
        return outcome;
    }

    void Insert(Translator t)
    {
        t.Next();
        t.Accept("INTO");
        string rawTable = ResolveTable(Translator.TableName(t.ReadName()));
        string table = Translator.Quote(rawTable);
        var sql = new StringBuilder("INSERT INTO " + table);
        if (t.Peek().IsSymbol("(") && !t.Peek(1).Is("SELECT"))
        {
            t.Next();
            var columns = new List<string>();
            do columns.Add(Translator.Quote(t.Next().Text)); while (t.Accept(","));
            t.Expect(")");
            sql.Append(" (").Append(string.Join(", ", columns)).Append(")");
        }
        if (t.Accept("DEFAULT")) { t.Expect("VALUES"); sql.Append(" DEFAULT VALUES"); }
        else if (t.Accept("VALUES"))
        {
            var rows = new List<string>();
            do
            {
                t.Expect("(");
                var values = new List<string>();
                do values.Add(t.Expression()); while (t.Accept(","));
                t.Expect(")");
                rows.Add("(" + string.Join(", ", values) + ")");
            } while (t.Accept(","));
            sql.Append(" VALUES ").Append(string.Join(", ", rows));
        }
        else
        {
            bool paren = t.Accept("(");
            sql.Append(" ").Append(t.Select(out _));
            if (paren) t.Expect(")");
        }
        int rowsAffected = Run(sql.ToString(), t.UsedVariables);
        string identity = Catalog.IdentityColumn(this, rawTable);
        if (identity != null && rowsAffected > 0)
            LastIdentity = Values.ToLong(Scalar("SELECT " + Translator.Quote(identity) + " FROM " + table + " WHERE rowid = last_insert_rowid()"));
        Count(rowsAffected);
    }

    void Update(Translator t)
    {
        t.Next();
        List<string> targetName = t.ReadName();
        t.Expect("SET");
        var sets = new List<string>();
        var assignments = new List<KeyValuePair<string, string>>();
        do
        {
            if (t.Peek().Kind == TokenKind.Variable)
            {
                string name = t.Next().Text.Substring(1);
                t.Expect("=");
                assignments.Add(new KeyValuePair<string, string>(name, t.Expression()));
                continue;
            }
            List<string> column = t.ReadName();
            t.Expect("=");
            sets.Add(Translator.Quote(column[column.Count - 1]) + " = " + t.Expression());
        } while (t.Accept(","));
        if (assignments.Count > 0) throw new SqlError("The stand-in does not translate UPDATE ... SET @variable.");
        string where = null;
        List<Translator.Source> sources = null;
        if (t.Accept("FROM")) t.FromList(out sources);
        if (t.Accept("WHERE")) where = t.Expression();
        string sql;
        string targetTable = ResolveTable(Translator.TableName(targetName));
        if (sources == null)
            sql = "UPDATE " + Translator.Quote(targetTable) + " SET " + string.Join(", ", sets) + (where == null ? "" : " WHERE " + where);
        else
        {
            Translator.Source target = FindTarget(sources, targetName, targetTable);
            var others = sources.Where(s => s != target).ToList();
            var conditions = sources.Where(s => s.On != null).Select(s => s.On).ToList();
            if (where != null) conditions.Add(where);
            sql = "UPDATE " + target.Table + " AS " + Translator.Quote(target.Alias ?? Unquote(target.Table)) + " SET " + string.Join(", ", sets)
                + (others.Count > 0 ? " FROM " + string.Join(", ", others.Select(s => s.Sql)) : "")
                + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "");
        }
        Count(Run(sql, t.UsedVariables));
    }

    static string Unquote(string quoted) => quoted.Trim('"');

    static Translator.Source FindTarget(List<Translator.Source> sources, List<string> targetName, string targetTable)
    {
        Translator.Source target = targetName.Count == 1
            ? sources.FirstOrDefault(s => s.Alias != null && s.Alias.Equals(targetName[0], StringComparison.OrdinalIgnoreCase))
            : null;
        target = target ?? sources.FirstOrDefault(s => Unquote(s.Table).Equals(targetTable, StringComparison.OrdinalIgnoreCase));
        if (target == null) throw new SqlError("The stand-in can't find the target of the UPDATE or DELETE in its FROM list.");
        if (sources.Any(s => s.Join != null && s.Join != "," && s.Join != "INNER JOIN"))
            throw new SqlError("The stand-in translates UPDATE and DELETE with inner joins only.");
        return target;
    }

    void Delete(Translator t)
    {
        t.Next();
        t.Accept("FROM");
        List<string> targetName = t.ReadName();
        string targetTable = ResolveTable(Translator.TableName(targetName));
        List<Translator.Source> sources = null;
        string from = null;
        if (t.Accept("FROM")) from = t.FromList(out sources);
        string where = t.Accept("WHERE") ? t.Expression() : null;
        string sql;
        if (sources == null)
            sql = "DELETE FROM " + Translator.Quote(targetTable) + (where == null ? "" : " WHERE " + where);
        else
        {
            Translator.Source target = FindTarget(sources, targetName, targetTable);
            string alias = Translator.Quote(target.Alias ?? Unquote(target.Table));
            sql = "DELETE FROM " + target.Table + " WHERE rowid IN (SELECT " + alias + ".rowid FROM " + from + (where == null ? "" : " WHERE " + where) + ")";
        }
        Count(Run(sql, t.UsedVariables));
    }

    void Declare(Translator t)
    {
        t.Next();
        do
        {
            string name = t.Next().Text.Substring(1);
            t.Accept("AS");
            if (t.Peek().Is("TABLE"))
            {
                t.Next();
                Ddl.CreateTable(this, "@" + name.ToLowerInvariant(), t, true);
                tableVariables.Add("@" + name.ToLowerInvariant());
                continue;
            }
            string type = t.ReadType();
            // Declaring a name twice in one batch replaces the first variable, whereas SQL Server
            // fails with an error that the name has already been declared.
            variables[name] = new Variable { Type = type };
            if (t.Accept("="))
                Assign(name, Evaluate(t));
        } while (t.Accept(","));
    }

    void Set(Translator t)
    {
        t.Next();
        if (t.Peek().Kind == TokenKind.Variable)
        {
            string name = t.Next().Text.Substring(1);
            t.Expect("=");
            Assign(name, Evaluate(t));
            return;
        }
        // Only NOCOUNT changes anything, and every other SET option, such as XACT_ABORT or
        // ROWCOUNT, is read and ignored, whereas SQL Server applies it to the session.
        string option = t.Next().Text.ToUpperInvariant();
        if (option == "NOCOUNT") noCount = t.Next().Text.Equals("ON", StringComparison.OrdinalIgnoreCase);
        else if (option == "TRANSACTION" || option == "DATEFORMAT" || option == "LANGUAGE" || option == "DEADLOCK_PRIORITY" || option == "LOCK_TIMEOUT" || option == "TEXTSIZE") { t.Next(); if (t.Peek().IsName || t.Peek().Kind == TokenKind.Number) t.Next(); if (t.Peek().IsName) t.Next(); }
        else t.Next();
    }

    void Exec(Translator t)
    {
        t.Next();
        if (t.Accept("("))
        {
            object text = Evaluate(t);
            t.Expect(")");
            ExecuteBatch(Values.ToText(text), new Dictionary<string, TypedValue>(), sink);
            return;
        }
        List<string> name = t.ReadName();
        if (!name[name.Count - 1].Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            throw new SqlError("Could not find stored procedure '" + string.Join(".", name) + "'.", 2812);
        var args = new List<object>();
        var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        while (!t.AtEnd && !Statement.StartsStatement(t.Peek()) && !t.Peek().IsSymbol(";"))
        {
            string argName = null;
            if (t.Peek().Kind == TokenKind.Variable && t.Peek(1).IsSymbol("=")) { argName = t.Next().Text.Substring(1); t.Next(); }
            object value = Evaluate(t);
            if (argName == null) args.Add(value); else named[argName] = value;
            if (!t.Accept(",")) break;
        }
        string sql = Values.ToText(args[0]);
        var parameters = new Dictionary<string, TypedValue>(StringComparer.OrdinalIgnoreCase);
        if (args.Count > 1)
        {
            string[] declarations = SplitParameterDeclarations(Values.ToText(args[1]));
            for (int i = 0; i < declarations.Length; i++)
            {
                string[] parts = declarations[i].Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                string parameter = parts[0].TrimStart('@');
                object value = i + 2 < args.Count ? args[i + 2] : named.TryGetValue(parameter, out object v) ? v : null;
                parameters[parameter] = new TypedValue(parts[1].Trim(), value);
            }
        }
        ExecuteBatch(sql, parameters, sink);
    }
}

/// <summary>
/// A parsed statement: a token position and, for blocks, IF and WHILE, the statements inside.
/// </summary>
class Statement
{
    public string Kind;
    public int Start;
    public List<Statement> Body = new List<Statement>();

    static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "RETURN", "PRINT",
        "CREATE", "DROP", "ALTER", "GRANT", "DENY", "REVOKE", "EXEC", "EXECUTE", "WHILE", "TRUNCATE", "USE", "COMMIT", "ROLLBACK",
    };

    public static bool StartsStatement(Token token) => token.Kind == TokenKind.Word && Starters.Contains(token.Text);

    public static Statement Parse(Translator p)
    {
        Token first = p.Peek();
        var statement = new Statement { Start = p.Position };
        if (first.Is("BEGIN") && !(p.Peek(1).Is("TRAN") || p.Peek(1).Is("TRANSACTION")))
        {
            p.Next();
            statement.Kind = "BLOCK";
            while (!p.Peek().Is("END"))
            {
                if (p.AtEnd) throw new SqlError("Incorrect syntax: BEGIN without END.", 102);
                if (p.Accept(";")) continue;
                statement.Body.Add(Parse(p));
            }
            p.Next();
            return statement;
        }
        if (first.Is("IF") || first.Is("WHILE"))
        {
            p.Next();
            statement.Kind = first.Upper;
            statement.Start = p.Position;
            SkipExpression(p);
            statement.Body.Add(Parse(p));
            if (first.Is("IF"))
            {
                int save = p.Position;
                while (p.Accept(";")) { }
                if (p.Accept("ELSE")) statement.Body.Add(Parse(p));
                else p.Position = save;
            }
            return statement;
        }
        if (first.Is("RETURN"))
        {
            p.Next();
            statement.Kind = "RETURN";
            if (!p.AtEnd && !StartsStatement(p.Peek()) && !p.Peek().IsSymbol(";")) SkipExpression(p);
            return statement;
        }
        statement.Kind = "SIMPLE";
        if (first.Is("CREATE") && (p.Peek(1).Is("FUNCTION") || p.Peek(1).Is("PROCEDURE") || p.Peek(1).Is("PROC") || p.Peek(1).Is("VIEW") || p.Peek(1).Is("TRIGGER")))
        {
            while (!p.AtEnd) p.Next();
            return statement;
        }
        p.Next();
        bool ownsSelect = first.Is("INSERT"), ownsSet = first.Is("UPDATE"), ownsDrop = first.Is("ALTER");
        // GRANT, DENY and REVOKE name their permissions (SELECT, INSERT, ...) before ON.
        bool ownsPermissions = first.Is("GRANT") || first.Is("DENY") || first.Is("REVOKE");
        int depth = 0, cases = 0;
        while (!p.AtEnd)
        {
            Token t = p.Peek();
            if (t.IsSymbol("(")) depth++;
            else if (t.IsSymbol(")")) depth--;
            else if (depth == 0)
            {
                if (t.IsSymbol(";")) break;
                if (t.Is("VALUES") || t.Is("DEFAULT")) ownsSelect = false;
                if (t.Is("ON")) ownsPermissions = false;
                if (t.Is("CASE")) cases++;
                else if (t.Is("END") && cases > 0) { cases--; p.Next(); continue; }
                else if (t.Is("ELSE") && cases > 0) { p.Next(); continue; }
                else if (t.Is("IF") && (p.Peek(-1).Is("TABLE") || p.Peek(-1).Is("FUNCTION"))) { p.Next(); continue; }
                else if (StartsStatement(t))
                {
                    if (t.Is("SELECT") && (ownsSelect || IsAfterUnion(p))) { ownsSelect = false; }
                    else if (t.Is("SET") && ownsSet) ownsSet = false;
                    else if (t.Is("DROP") && ownsDrop) ownsDrop = false;
                    else if (!ownsPermissions) break;
                }
            }
            p.Next();
        }
        return statement;
    }

    static bool IsAfterUnion(Translator p) => p.Position > 0 && (p.Peek(-1).Is("UNION") || p.Peek(-1).Is("ALL"));

    static void SkipExpression(Translator p)
    {
        int depth = 0, cases = 0;
        while (!p.AtEnd)
        {
            Token t = p.Peek();
            if (t.IsSymbol("(")) depth++;
            else if (t.IsSymbol(")")) depth--;
            else if (depth == 0)
            {
                if (t.Is("CASE")) cases++;
                else if (t.Is("END") && cases > 0) cases--;
                else if (cases == 0 && (StartsStatement(t) || t.IsSymbol(";"))) return;
            }
            p.Next();
        }
    }
}
