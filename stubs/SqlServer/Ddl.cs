// Stand-in for Microsoft SQL Server: CREATE/DROP/ALTER TABLE, CREATE SCHEMA and CREATE FUNCTION, and
// the catalog the translated statements read: identity columns (an AFTER INSERT trigger a column),
// scalar functions (__functions), schemas (__schemas) and the sys and INFORMATION_SCHEMA views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>
/// Translates CREATE, DROP and ALTER statements read through a Translator into SQLite statements
/// run on a Session, while Catalog builds the helper tables and the sys and INFORMATION_SCHEMA
/// views that those statements write to and queries read. An IDENTITY column becomes an AFTER
/// INSERT trigger named table__identity__column, and Catalog.IdentityColumn finds the column again
/// by that name, so the two must keep the same naming. Catalog.Ensure must have run before CREATE
/// SCHEMA, CREATE FUNCTION, DROP or ALTER TABLE write to the helper tables.
/// </summary>
static class Ddl
{
    public static bool IsText(string type)
    {
        string baseType = TdsTypes.BaseType(type);
        return baseType.Contains("char") || baseType == "text" || baseType == "ntext" || baseType == "sysname" || baseType == "xml" || baseType == "uniqueidentifier";
    }

    /// <summary>
    /// The declared SQLite type of a T-SQL type; "(max)" becomes "_max" since SQLite wants numbers there.
    /// </summary>
    public static string StoredType(string type) => type.Replace("(max)", "_max").Replace(" ", "");

    public static void Create(Session session, Translator t)
    {
        t.Next();
        if (t.Accept("TABLE"))
        {
            string table = session.ResolveTable(Translator.TableName(t.ReadName()));
            CreateTable(session, table, t, table.StartsWith("#"));
            return;
        }
        if (t.Accept("SCHEMA"))
        {
            string name = t.Next().Text;
            session.Run("INSERT INTO __schemas (name) VALUES ('" + name.Replace("'", "''") + "')");
            return;
        }
        if (t.Accept("FUNCTION"))
        {
            CreateFunction(session, t);
            return;
        }
        throw new SqlError("The stand-in does not translate CREATE " + t.Peek().Text + ".", 156);
    }

    static void CreateFunction(Session session, Translator t)
    {
        string name = Translator.TableName(t.ReadName());
        t.Expect("(");
        var parameters = new List<string>();
        for (int depth = 1; depth > 0; )
        {
            Token token = t.Next();
            if (token.IsSymbol("(")) depth++;
            else if (token.IsSymbol(")")) depth--;
            else if (token.Kind == TokenKind.Variable) parameters.Add(token.Text);
            else if (token.Kind == TokenKind.End) throw new SqlError("Incorrect syntax in CREATE FUNCTION.", 102);
        }
        t.Expect("RETURNS");
        t.ReadType();
        while (!t.Peek().Is("RETURN"))
        {
            if (t.AtEnd) throw new SqlError("The stand-in translates scalar functions of the form BEGIN RETURN expression END only.");
            t.Next();
        }
        t.Next();
        var body = new List<string>();
        while (!t.AtEnd) body.Add(t.Next().ToString());
        while (body.Count > 0 && (body[body.Count - 1] == ";" || body[body.Count - 1].Equals("END", StringComparison.OrdinalIgnoreCase) && body.Count(b => b.Equals("END", StringComparison.OrdinalIgnoreCase)) > body.Count(b => b.Equals("CASE", StringComparison.OrdinalIgnoreCase))))
        {
            body.RemoveAt(body.Count - 1);
            if (body.Count > 0 && body[body.Count - 1] == ";") body.RemoveAt(body.Count - 1);
            break;
        }
        using (SqliteCommand command = session.Command("INSERT OR REPLACE INTO __functions (name, params, body) VALUES (@n, @p, @b)"))
        {
            command.Parameters.AddWithValue("@n", name);
            command.Parameters.AddWithValue("@p", string.Join(",", parameters));
            command.Parameters.AddWithValue("@b", string.Join(" ", body));
            command.ExecuteNonQuery();
        }
    }

    public static void CreateTable(Session session, string table, Translator t, bool temp)
    {
        t.Expect("(");
        var columns = new List<string>();
        var constraints = new List<string>();
        string identity = null;
        long seed = 1;
        do
        {
            if (t.Peek().IsSymbol(")")) break;
            if (t.Accept("CONSTRAINT")) t.Next();
            if (t.Peek().Is("PRIMARY") || t.Peek().Is("UNIQUE"))
            {
                bool primary = t.Next().Is("PRIMARY");
                if (primary) t.Expect("KEY");
                if (!t.Accept("CLUSTERED")) t.Accept("NONCLUSTERED");
                constraints.Add((primary ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", ColumnList(t)) + ")");
                SkipOptions(t);
                continue;
            }
            if (t.Peek().Is("FOREIGN") || t.Peek().Is("CHECK"))
            {
                // FOREIGN KEY and CHECK table constraints are skipped here, so, unlike SQL Server,
                // they are neither enforced nor listed in sys.foreign_keys.
                int depth = 0;
                while (!(depth == 0 && (t.Peek().IsSymbol(",") || t.Peek().IsSymbol(")"))))
                {
                    if (t.Peek().IsSymbol("(")) depth++;
                    if (t.Peek().IsSymbol(")")) depth--;
                    t.Next();
                }
                continue;
            }
            string name = t.Next().Text;
            if (t.Accept("AS"))
            {
                columns.Add(Translator.Quote(name) + " GENERATED ALWAYS AS (" + t.Expression() + ") VIRTUAL");
                continue;
            }
            string type = t.ReadType();
            var column = new StringBuilder(Translator.Quote(name) + " " + StoredType(type));
            if (IsText(type)) column.Append(" COLLATE NOCASE");
            while (!t.Peek().IsSymbol(",") && !t.Peek().IsSymbol(")"))
            {
                if (t.Accept("IDENTITY"))
                {
                    identity = name;
                    // The increment is read and ignored, so values always step by 1, whereas SQL
                    // Server steps by the declared increment, as in IDENTITY(10,5).
                    if (t.Accept("(")) { seed = long.Parse(t.Next().Text); t.Expect(","); t.Next(); t.Expect(")"); }
                }
                else if (t.Accept("NOT")) { t.Expect("NULL"); if (identity != name) column.Append(" NOT NULL"); }
                else if (t.Accept("NULL")) { }
                else if (t.Accept("DEFAULT")) column.Append(" DEFAULT (" + t.Expression() + ")");
                else if (t.Accept("PRIMARY")) { t.Expect("KEY"); if (!t.Accept("CLUSTERED")) t.Accept("NONCLUSTERED"); column.Append(" PRIMARY KEY"); }
                else if (t.Accept("UNIQUE")) column.Append(" UNIQUE");
                else if (t.Accept("CONSTRAINT") || t.Accept("COLLATE")) t.Next();
                else if (t.Accept("REFERENCES")) { t.ReadName(); if (t.Peek().IsSymbol("(")) ColumnList(t); }
                else if (t.Accept("ROWGUIDCOL") || t.Accept("SPARSE")) { }
                else throw new SqlError("The stand-in does not translate '" + t.Peek().Text + "' in the definition of column " + name + ".", 102);
            }
            columns.Add(column.ToString());
        } while (t.Accept(","));
        t.Expect(")");
        SkipOptions(t);
        string quoted = Translator.Quote(table);
        session.Run("CREATE " + (temp ? "TEMP " : "") + "TABLE " + quoted + " (" + string.Join(", ", columns.Concat(constraints)) + ")");
        // Unlike SQL Server, the next value is max + 1, so deleting the highest row lets its value
        // be used again. An explicit value is also kept without IDENTITY_INSERT, because the
        // trigger fires only when the column is NULL. For example, seed 100 on an empty table
        // gives ifnull(NULL, 99) + 1 = 100.
        if (identity != null)
            session.Run("CREATE " + (temp ? "TEMP " : "") + "TRIGGER " + Translator.Quote(table + "__identity__" + identity) + " AFTER INSERT ON " + quoted
                + " FOR EACH ROW WHEN NEW." + Translator.Quote(identity) + " IS NULL BEGIN UPDATE " + quoted + " SET " + Translator.Quote(identity)
                + " = (SELECT ifnull(max(" + Translator.Quote(identity) + "), " + (seed - 1) + ") + 1 FROM " + quoted + ") WHERE rowid = NEW.rowid; END");
    }

    static List<string> ColumnList(Translator t)
    {
        var names = new List<string>();
        t.Expect("(");
        do
        {
            names.Add(Translator.Quote(t.Next().Text));
            if (!t.Accept("ASC")) t.Accept("DESC");
        } while (t.Accept(","));
        t.Expect(")");
        return names;
    }

    static void SkipOptions(Translator t)
    {
        while (t.Accept("WITH") || t.Accept("ON") || t.Accept("TEXTIMAGE_ON"))
        {
            if (t.Accept("("))
            {
                int depth = 1;
                while (depth > 0) { if (t.Peek().IsSymbol("(")) depth++; if (t.Peek().IsSymbol(")")) depth--; t.Next(); }
            }
            else t.Next();
        }
    }

    public static void Drop(Session session, Translator t)
    {
        t.Next();
        if (t.Accept("FUNCTION"))
        {
            session.Run("DELETE FROM __functions WHERE name = '" + Translator.TableName(t.ReadName()).Replace("'", "''") + "' COLLATE NOCASE");
            return;
        }
        t.Expect("TABLE");
        bool ifExists = t.Accept("IF") && t.Accept("EXISTS");
        do
        {
            string table = t.ReadTable();
            session.Run("DROP TABLE " + (ifExists ? "IF EXISTS " : "") + table);
            session.Run("DELETE FROM __foreign_keys WHERE parent = '" + table.Trim('"').Replace("'", "''") + "'");
        } while (t.Accept(","));
    }

    public static void Alter(Session session, Translator t)
    {
        t.Next();
        t.Expect("TABLE");
        string table = t.ReadTable();
        if (t.Accept("ADD"))
        {
            if (t.Accept("CONSTRAINT"))
            {
                // SQLite adds no constraint to an existing table: a foreign key is recorded for
                // sys.foreign_keys and, as in CREATE TABLE, not enforced.
                string name = t.Next().Text;
                t.Expect("FOREIGN");
                t.Expect("KEY");
                ColumnList(t);
                t.Expect("REFERENCES");
                string referenced = t.ReadTable();
                while (!t.AtEnd && !t.Peek().IsSymbol(";") && !Statement.StartsStatement(t.Peek())) t.Next();
                using (SqliteCommand command = session.Command("INSERT INTO __foreign_keys (name, parent, referenced) VALUES (@n, @p, @r)"))
                {
                    command.Parameters.AddWithValue("@n", name);
                    command.Parameters.AddWithValue("@p", table.Trim('"'));
                    command.Parameters.AddWithValue("@r", referenced.Trim('"'));
                    command.ExecuteNonQuery();
                }
                return;
            }
            do
            {
                string name = t.Next().Text;
                string type = t.ReadType();
                var column = new StringBuilder(Translator.Quote(name) + " " + StoredType(type));
                if (IsText(type)) column.Append(" COLLATE NOCASE");
                while (!t.AtEnd && !t.Peek().IsSymbol(",") && !t.Peek().IsSymbol(";") && !Statement.StartsStatement(t.Peek()))
                {
                    if (t.Accept("NOT")) { t.Expect("NULL"); column.Append(" NOT NULL"); }
                    else if (t.Accept("NULL")) { }
                    else if (t.Accept("DEFAULT")) column.Append(" DEFAULT (" + t.Expression() + ")");
                    else if (t.Accept("CONSTRAINT") || t.Accept("COLLATE")) t.Next();
                    else throw new SqlError("The stand-in does not translate '" + t.Peek().Text + "' in ALTER TABLE ADD.", 102);
                }
                session.Run("ALTER TABLE " + table + " ADD COLUMN " + column);
            } while (t.Accept(","));
            return;
        }
        if (t.Accept("DROP"))
        {
            t.Expect("COLUMN");
            do session.Run("ALTER TABLE " + table + " DROP COLUMN " + Translator.Quote(t.Next().Text)); while (t.Accept(","));
            return;
        }
        throw new SqlError("The stand-in does not translate ALTER TABLE " + t.Peek().Text + ".", 156);
    }
}

static class Catalog
{
    public static void Ensure(Session session)
    {
        // sys.columns here has a type_name column that the SQL Server view lacks, and
        // INFORMATION_SCHEMA.COLUMNS always reports TABLE_CATALOG as 'master', where SQL Server
        // gives the current database name.
        session.Run(@"CREATE TABLE IF NOT EXISTS __functions (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, body TEXT);
CREATE TABLE IF NOT EXISTS __schemas (schema_id INTEGER PRIMARY KEY, name TEXT UNIQUE COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS __foreign_keys (name TEXT PRIMARY KEY COLLATE NOCASE, parent TEXT COLLATE NOCASE, referenced TEXT COLLATE NOCASE);
INSERT OR IGNORE INTO __schemas VALUES (1, 'dbo'), (3, 'INFORMATION_SCHEMA'), (4, 'sys');
CREATE VIEW IF NOT EXISTS ""sys.schemas"" AS SELECT schema_id, name FROM __schemas;
CREATE VIEW IF NOT EXISTS ""sys.objects"" AS
  SELECT m.rowid AS object_id, substr(m.name, instr(m.name, '.') + 1) AS name, m.name AS name_full,
         (SELECT s.schema_id FROM __schemas s WHERE s.name = substr(m.name, 1, instr(m.name, '.') - 1)) AS schema_id,
         CASE m.type WHEN 'view' THEN 'V' ELSE 'U' END AS type
  FROM sqlite_master m WHERE m.type IN ('table', 'view') AND m.name NOT LIKE '\_\_%' ESCAPE '\' AND m.name NOT LIKE 'sqlite%' AND m.name NOT LIKE 'sys.%'
  UNION ALL
  SELECT 1000000 + f.rowid, substr(f.name, instr(f.name, '.') + 1), f.name,
         (SELECT s.schema_id FROM __schemas s WHERE s.name = substr(f.name, 1, instr(f.name, '.') - 1)), 'FN'
  FROM __functions f;
CREATE VIEW IF NOT EXISTS ""sys.foreign_keys"" AS
  SELECT f.name, p.object_id AS parent_object_id, r.object_id AS referenced_object_id
  FROM __foreign_keys f JOIN ""sys.objects"" p ON p.name_full = f.parent JOIN ""sys.objects"" r ON r.name_full = f.referenced;
CREATE VIEW IF NOT EXISTS ""sys.tables"" AS SELECT object_id, name, schema_id, type FROM ""sys.objects"" WHERE type = 'U';
CREATE VIEW IF NOT EXISTS ""sys.columns"" AS
  SELECT o.object_id, p.name AS name, p.cid + 1 AS column_id, replace(p.type, '_max', '(max)') AS type_name, CASE p.""notnull"" WHEN 1 THEN 0 ELSE 1 END AS is_nullable
  FROM ""sys.objects"" o, pragma_table_info(o.name_full) p WHERE o.type = 'U';
CREATE VIEW IF NOT EXISTS ""INFORMATION_SCHEMA.COLUMNS"" AS
  SELECT 'master' AS TABLE_CATALOG, substr(o.name_full, 1, instr(o.name_full, '.') - 1) AS TABLE_SCHEMA, o.name AS TABLE_NAME, p.name AS COLUMN_NAME,
         p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE p.""notnull"" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
         CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) WHEN p.type LIKE '%\_max' ESCAPE '\' THEN substr(p.type, 1, length(p.type) - 4) ELSE p.type END AS DATA_TYPE
  FROM ""sys.objects"" o, pragma_table_info(o.name_full) p WHERE o.type = 'U';");
    }

    /// <summary>
    /// The identity column of a table, from the name of its identity trigger.
    /// </summary>
    public static string IdentityColumn(Session session, string table)
    {
        string marker = table + "__identity__";
        object name = session.Scalar("SELECT name FROM sqlite_master WHERE type = 'trigger' AND name LIKE '" + marker.Replace("'", "''").Replace("_", "\\_") + "%' ESCAPE '\\' "
            + "UNION ALL SELECT name FROM sqlite_temp_master WHERE type = 'trigger' AND name LIKE '" + marker.Replace("'", "''").Replace("_", "\\_") + "%' ESCAPE '\\'");
        return name == null ? null : ((string)name).Substring(marker.Length);
    }
}
