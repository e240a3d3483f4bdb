/*
 * Brings an SQL Server database in line with an Entity Framework model. GenerateDatabase splits
 * the context's generated creation script into statements. It runs schema statements, and creates
 * and grants each table not yet present together with that table's later statements.
 * UpgradeColumns then walks every entity set and adds or recreates columns through
 * GetColumnScript. A hash of the script and a build date, kept per model in tblSysSetting, gate
 * the pass and are written only after it succeeds. All SQL goes through ExecuteNonQuery and
 * ExecuteScalar, which open a fresh connection with a lazily cached admin connection string and
 * share one static command field.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data.SqlClient;
using VALBEZA.Framework;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Metadata.Edm;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;

namespace VALBEZA.Framework.Security
{
    public static class DatabaseUpgradeByEdmxModel
    {
        /// <summary>
        /// Shared by every ExecuteNonQuery and ExecuteScalar call, each of which replaces it with a
        /// new command before use.
        /// </summary>
        static SqlCommand comm = new SqlCommand();
        /// <summary>
        /// Admin connection string, loaded on the first SQL call and reused afterwards; while
        /// GetConnectionString returns empty it stays empty and is fetched again on the next call.
        /// </summary>
        static string adminConn = "";
        /// <summary>
        /// Runs the upgrade only when both gates open: the script hash differs from the stored one
        /// and dllDatetime is later than the stored date. Failed statements are collected and
        /// thrown together after the column pass.
        /// </summary>
        public static void GenerateDatabase(ObjectContext context, DateTime? dllDatetime = null )
        {
            // Without a date the current time is used, so the date gate opens whenever the stored
            // date lies in the past.
            if (dllDatetime == null) dllDatetime = DateTime.Now;

            // Settings are keyed by the calling assembly's module file name plus the container
            // name; "App.exe" and "ShopEntities" give "App.exe.ShopEntities", and the date key
            // adds the prefix DLLDATE.
            string ProjectName = Assembly.GetCallingAssembly().ManifestModule.Name;
            string libNewVersion = "";
            try
            {
                // With no admin connection or no module name nothing runs and no version is saved.
                if (GetConnectionString().Length == 0 || ProjectName.Length == 0)
                {
                    return;
                }
                string script = context.CreateDatabaseScript();
                // Statements are cut at every semicolon, so each entry is one statement of the
                // generated script, possibly with leading line breaks.
                string[] sqlCommands = script.Split(';');
                // The script's hash code, as a decimal string, is stored and compared as the model
                // version.
                libNewVersion = script.GetHashCode().ToString();

                string libVersion = GetLatestModelVersion(ProjectName + "." + context.DefaultContainerName);
                DateTime libVersionDllTime = GetDllDateTime(ProjectName + "." + context.DefaultContainerName);

                if (libVersion == libNewVersion)
                    return;

                // A stored date equal to or later than dllDatetime stops the pass even when the
                // hash changed. Dates are stored to whole seconds, so a time of 10:00:00.5
                // compared with its own stored value 10:00:00 still passes this gate.
                if (!(dllDatetime.Value.Ticks > libVersionDllTime.Ticks))
                    return;

                var createdTables = new List<string>();
                var failedCommands = new List<string>();

                for (int i = 0; i < sqlCommands.Length; i++)
                {
                    // Any exception while parsing or running one statement, such as one with fewer
                    // than three space-separated words before its first parenthesis, skips that
                    // statement without adding it to failedCommands.
                    try
                    {
                        string sqlCommand = sqlCommands[i];
                        // Schema statements run as they are, with no table check; statements that
                        // start with -- once line breaks are removed are skipped entirely.
                        if (sqlCommand.Contains("schema_id"))
                        {
                            if (!ExecuteNonQuery(sqlCommand)) failedCommands.Add(sqlCommand);
                        }
                        else
                            if (!sqlCommand.Replace("\r\n", "").StartsWith("--"))
                        {
                            {

                                // The third space-separated word before the first parenthesis
                                // names the table: "create table [dbo].[Orders] ([Id] int" and
                                // "alter table [dbo].[Orders] add constraint [FK_X] foreign key
                                // ([CustomerId])" both give [dbo].[Orders], which ties a foreign
                                // key to the table it alters.
                                string qualifiedName = sqlCommand.Split('(')[0].Split(' ')[2];
                                // Returns "1" when a user table (type U) with that name exists,
                                // "0" when none does, and "" if the query fails, in which case
                                // neither branch below runs.
                                string tableExists = ExecuteScalar(@"IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(@name) AND type in (N'U'))
                            select 1
                            else
                            select 0", new SqlParameter("@name", qualifiedName));
                                // A table is created and granted only when it does not exist yet;
                                // existing tables are left to the column pass in
                                // UpgradeColumns. The later statements on a table created
                                // here, such as its foreign keys, run too.
                                if (tableExists == "0")
                                {
                                    if (!ExecuteNonQuery(sqlCommand)) failedCommands.Add(sqlCommand);
                                    // Each new table is granted select, insert, update and delete
                                    // to valbeza_sys; a failed grant is recorded as "grant on"
                                    // plus the table name.
                                    if (qualifiedName.Trim().Length > 0 && !ExecuteNonQuery("grant select,insert,update,delete on " + qualifiedName + " to valbeza_sys"))
                                        failedCommands.Add("grant on " + qualifiedName);
                                    // Added even when the create failed, so later statements for
                                    // the same name still run and are recorded if they fail.
                                    createdTables.Add(qualifiedName);
                                }
                                else if (createdTables.Contains(qualifiedName))
                                {
                                    if (!ExecuteNonQuery(sqlCommand)) failedCommands.Add(sqlCommand);
                                }
                            }

                        }

                    }
                    catch (Exception)
                    {
                    }



                }
                // Columns are upgraded even when some statements failed, before the collected
                // failures are thrown.
                UpgradeColumns(context);
                if (failedCommands.Count > 0)
                    throw new InvalidOperationException("Database upgrade failed on: " + string.Join(" ; ", failedCommands));
            }
            catch (Exception)
            {

                throw;
            }
            // Version and date are saved only after the whole pass returns; an exception rethrown
            // above, or a statement of the pass that failed, leaves them unchanged, so the next
            // start tries again.
            SetModelVersion(ProjectName + "." + context.DefaultContainerName, libNewVersion);
            SetDllDateTime(ProjectName + "." + context.DefaultContainerName, dllDatetime.Value);


        }
        /// <summary>
        /// Reads the stored build date; a missing setting, a failed query or an unparsable value
        /// all give a date ten years before now, so the date gate opens.
        /// </summary>
        static DateTime GetDllDateTime( string ModelFullName)
        {
            try
            {
                string dt = ExecuteScalar(@"select SettingValue from [tblSysSetting] where [SettingKey]=@key", new SqlParameter("@key", "DLLDATE" + ModelFullName));
                return Convert.ToDateTime(dt);
            }
            catch (Exception)
            {
                return DateTime.Now.AddYears(-10);
            }
        }
        /// <summary>
        /// Upserts the build date under DLLDATE plus the model key. The INSERT is the only
        /// statement under the if, so the UPDATE always runs and a new row gets the same value
        /// twice.
        /// </summary>
        static void SetDllDateTime(string ModelFullName,  DateTime dllDatetime)
        {
            ExecuteNonQuery(
                    @"if not exists (select SettingValue from [tblSysSetting] where [SettingKey]=@key)
	                                        INSERT INTO [tblSysSetting] ([DBName],[SettingKey],[SettingValue]) select db_name(),@key,@value
                                            update [tblSysSetting] set [SettingValue] =@value where [SettingKey]=@key"
                    , new SqlParameter("@key", "DLLDATE" + ModelFullName)
                    , new SqlParameter("@value", dllDatetime.ToString("yyyy-MM-dd HH:mm:ss"))
            );
        }
        /// <summary>
        /// Returns the stored hash, or "" when the key is missing or the query fails; a hash string
        /// is never empty, so a first run always passes the hash gate.
        /// </summary>
        static string GetLatestModelVersion(string ModelFullName)
        {
            return ExecuteScalar(@"select SettingValue from [tblSysSetting] where [SettingKey]=@key", new SqlParameter("@key", ModelFullName));
        }
        /// <summary>
        /// Same insert-then-update pattern as SetDllDateTime, keyed by the plain model key,
        /// recording the current database name in DBName on insert.
        /// </summary>
        static void SetModelVersion(string ModelFullName, string Version)
        {
            ExecuteNonQuery(
                    @"if not exists (select SettingValue from [tblSysSetting] where [SettingKey]=@key)
	                                        INSERT INTO [tblSysSetting] ([DBName],[SettingKey],[SettingValue]) select db_name(),@key,@value
                                            update [tblSysSetting] set [SettingValue] =@value where [SettingKey]=@key"
                    , new SqlParameter("@key", ModelFullName)
                    , new SqlParameter("@value", Version)
                    );
        }
        /// <summary>
        /// Regenerates the creation script only to look up schemas, and visits the conceptual
        /// container's entity sets, leaving out association sets.
        /// </summary>
        static void UpgradeColumns(ObjectContext context)
        {

            string script = context.CreateDatabaseScript();
            EntityContainer container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName,
                                                    System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);
            IEnumerable<EntitySetBase> entitySets = container.BaseEntitySets.Where(r => r.BuiltInTypeKind == BuiltInTypeKind.EntitySet);
            foreach (EntitySetBase item in entitySets)
            {
                UpgradeDB(item, GetSchemaName(script, item.Name));

            }

        }
        /// <summary>
        /// Finds the schema of the table whose name part matches tblName case-insensitively with
        /// brackets removed: for [sales].[Orders] and "orders" it returns "sales". The last
        /// matching statement wins; without a match, or if any statement fails to parse, the result
        /// is "dbo", even after an earlier match.
        /// </summary>
        static string GetSchemaName(string script, string tblName)
        {

            string schemaName = "dbo";
            try
            {
                string[] sqlCommands = script.Split(';');

                for (int i = 0; i < sqlCommands.Length; i++)
                {
                    string code = sqlCommands[i].Replace("\r\n", "");
                    // Schema, empty and comment-only statements are passed over; the rest parse
                    // with the same third-word rule as GenerateDatabase.
                    if (!code.Contains("schema_id") && code.Length > 0 && !code.Replace("\r\n", "").StartsWith("--"))
                    {
                        string qualifiedName = code.Split('(')[0].Split(' ')[2];

                        if (qualifiedName.Split('.')[1].ToLower().Replace("[", "").Replace("]", "") == tblName.ToLower())
                            schemaName = qualifiedName.Split('.')[0].Replace("[", "").Replace("]", "");
                    }
                }
            }
            catch
            {
                schemaName = "dbo";
            }
            return schemaName;
        }
        /// <summary>
        /// Builds and runs a column script for each scalar property of the entity type that
        /// declares the first key member, so navigation properties are left out.
        /// </summary>
        static void UpgradeDB(EntitySetBase item, string schemaName)
        {

            var members = item.ElementType.KeyMembers[0].DeclaringType.Members.ToList();
            string TblName = item.Name;
            foreach (var m in members.Where(t => t.BuiltInTypeKind == BuiltInTypeKind.EdmProperty))
            {

                string columnName;
                string typeLength = "";
                string typeName;
                string nullable = "";
                string defaultValue = "";
                string id = "";
                string concurrency = "";

                typeName = m.TypeUsage.EdmType.Name;
                columnName = m.Name;
                // Facets are read by position: 0, 1, 2 and 4 are taken as nullability, default
                // value, maximum length and concurrency mode, and missing positions stay empty. An
                // empty nullability makes Convert.ToBoolean below throw a FormatException that
                // propagates out of GenerateDatabase.
                nullable = m.TypeUsage.Facets[0].Value == null ? "" : m.TypeUsage.Facets[0].Value.ToString();
                if (m.TypeUsage.Facets.Count > 1)
                    defaultValue = m.TypeUsage.Facets[1].Value == null ? "" : m.TypeUsage.Facets[1].Value.ToString();
                if (m.TypeUsage.Facets.Count > 2)
                    typeLength = m.TypeUsage.Facets[2].Value == null ? "" : m.TypeUsage.Facets[2].Value.ToString();
                if (m.TypeUsage.Facets.Count > 3)
                    id = m.TypeUsage.Facets[3].Value == null ? "" : m.TypeUsage.Facets[3].Value.ToString();
                if (m.TypeUsage.Facets.Count > 4)
                    concurrency = m.TypeUsage.Facets[4].Value == null ? "" : m.TypeUsage.Facets[4].Value.ToString();
                string script = GetColumnScript(TblName, columnName, typeName, typeLength, schemaName, defaultValue, Convert.ToBoolean(nullable), concurrency);
                // The column script selects 1 only when it added or recreated the column; an empty
                // script or a failed query returns "".
                if (ExecuteScalar(script) == "1")
                    SaveInTransferCommands(script);
            }
        }
        static void SaveInTransferCommands(string strCommand)
        {
            string str = string.Format(@"INSERT INTO [Transfer].[TransferScripts]
           ([Command],[IsActive],[CreateDate],[UpdateDate],[IsDeleted])
select '{0}'[Command],1[IsActive],getdate()[CreateDate],getdate()[UpdateDate],0 [IsDeleted]", strCommand);
        }
        /// <summary>
        /// Appends one line to fileName plus SysVersion plus .txt in the application's startup
        /// folder, such as ErrorScript.txt when SysVersion is empty; only an IOException is
        /// swallowed.
        /// </summary>
        static void SaveInLogFile(string text, string SysVersion, string fileName = "WriteLog")
        {
            try
            {
                using (StreamWriter outputFile = new StreamWriter(Application.StartupPath + @"\" + fileName + SysVersion + ".txt", true))
                {
                    outputFile.WriteLine(text);
                }
            }
            catch (IOException)
            {
                //File Has been used By anothe Process
            }
        }

        /// <summary>
        /// Maps an EF primitive type name to a SQL column type and returns a batch that adds the
        /// column when missing, or recreates it on an empty table when its type or default differ.
        /// The batch selects 1 if it changed anything and 0 otherwise; unknown or unmapped types
        /// and any exception give "".
        /// </summary>
        static string GetColumnScript(string TblName, string ColName, string TypeNameEf, string TypeLen, string Schema, string defaultvalue, bool nullable, string concurrency)
        {
            try
            {

                string TypeLenStr = "";

                string TypeNameSql = "";
                switch (TypeNameEf)
                {

                    case "Boolean":
                        TypeNameSql = "bit";
                        // Non-nullable numeric and bit columns get a default of 0, so adding them
                        // as NOT NULL to a table that already has rows can fill those rows.
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Binary":
                        // Only a concurrency token (ConcurrencyMode Fixed) is a row version; other
                        // binary data is varbinary(max).
                        TypeNameSql = concurrency == "Fixed" ? "Timestamp" : "varbinary";
                        if (TypeNameSql == "varbinary")
                            TypeLenStr = " (max) ";
                        break;
                    case "Time":
                        TypeNameSql = "Time";
                        break;
                    case "Byte":
                        TypeNameSql = "tinyint";
                        break;
                    case "Char":
                        TypeNameSql = "Char";
                        if (defaultvalue.Length > 0)
                            defaultvalue = "'" + defaultvalue.Replace("'", "''") + "'";
                        break;
                    case "DBNull":
                        TypeNameSql = "";
                        break;
                    case "DateTime":
                        TypeNameSql = "DateTime";
                        break;
                    case "Decimal":
                        TypeNameSql = "money";
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Double":
                        TypeNameSql = "float";
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Empty":
                        TypeNameSql = "";
                        break;
                    case "Int16":
                        TypeNameSql = "smallint";
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Int32":

                        TypeNameSql = "int";
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Int64":
                        TypeNameSql = "bigint";
                        if (!nullable)
                            defaultvalue = "0";
                        break;
                    case "Object":
                        TypeNameSql = "bit";
                        break;
                    case "SByte":
                        TypeNameSql = "bit";
                        break;
                    case "Single":
                        TypeNameSql = "real";
                        break;
                    case "String":
                        TypeNameSql = "varchar";
                        // Lengths over 4000 are capped: a maximum length of 6000 gives " (4000)
                        // Collate Arabic_CI_AS ". A length that is not a number, such as an empty
                        // facet, makes int.Parse throw and the method return "".
                        TypeLenStr = " (" + (int.Parse(TypeLen) > 4000 ? "4000" : TypeLen) + ") Collate Arabic_CI_AS ";
                        // A text default is written as a quoted literal.
                        if (defaultvalue.Length > 0)
                            defaultvalue = "'" + defaultvalue.Replace("'", "''") + "'";
                        break;
                    case "UInt16":
                        TypeNameSql = "";
                        break;
                    case "UInt32":
                        TypeNameSql = "";
                        break;
                    case "UInt64":
                        TypeNameSql = "";
                        break;
                    case "Guid":
                        TypeNameSql = "uniqueidentifier";
                        break;
                    default:
                        // Any type name not listed is logged to TypeError.txt and skipped.
                        SaveInLogFile("Invalid TypeName Ef: " + TypeNameEf, "", "TypeError");
                        return "";
                }
                // Types mapped to no SQL type are logged and skipped with an empty script, which
                // ExecuteScalar turns into "".
                if (TypeNameSql == "")
                {
                    SaveInLogFile("Invalid TypeName Ef2: " + TypeNameEf, "", "TypeError");
                    return "";
                }



                // The batch first checks sys.columns by table name and, when the schema exists,
                // its schema id; a missing column is added with its nullability and default.
                // Otherwise INFORMATION_SCHEMA.COLUMNS compares the base type without length and
                // the stored default text, and the drop-and-add runs only while the table named
                // without schema has no rows.
                return string.Format(
                    @"
             declare @schema_id int 
            select @schema_id = schema_id(N'{4}') 
            if not exists  (SELECT * FROM [sys].[columns] C inner join(select [object_id] objectid,name TblName,schema_id schemaid from  [sys].[tables]) T on object_id=objectid
				                        where TblName = '{0}' and C.[name] ='{1}' and  ( @schema_id  is null OR schemaid=@schema_id))
                            begin
                                ALter table {3} add  [{1}] {2} {8} {5}
                                select 1
                                return
                            end
            else if exists (Select *
                                From INFORMATION_SCHEMA.COLUMNS
                                Where TABLE_NAME = '{0}' and COLUMN_NAME ='{1}' and (DATA_TYPE <> '{6}' or isnull(COLUMN_DEFAULT,'') <> '{7}' ) and (select COUNT(*) from {0}) = 0)
                        begin
                            ALter table {3} drop column  [{1}] 
                            ALter table {3} add  [{1}] {2} {8} {5}
                            select 1
                            return
                        end
select 0    
            ",
                    TblName, //0
                    ColName, //1
                    TypeNameSql + TypeLenStr, //2
                    Schema + @"." + TblName, //3
                    Schema,//4
                    defaultvalue.Length > 0 ? "  DEFAULT (" + GetDefValue(defaultvalue) + ")" : "",//5
                    TypeNameSql,//6
                    GetDefValue(defaultvalue).Replace("'", "''"),//7
                    nullable ? " NULL " : " NOT NULL "//8



                    );
            }
            catch (Exception)
            {


            }
            // Reached only when an exception was caught above.
            return "";

        }

        /// <summary>
        /// Turns the model's boolean defaults into SQL bit literals; every other value is passed
        /// through as written (text defaults arrive already quoted from GetColumnScript).
        /// </summary>
        static string GetDefValue(string defaultvalue)
        {

            switch (defaultvalue)
            {
                case "False":
                    return "0";
                case "True":
                    return "1";
                default:
                    return defaultvalue;
            }
        }
        /// <summary>
        /// An empty result makes GenerateDatabase return without touching the database.
        /// </summary>
        public static string GetConnectionString()
        {
            return ConnectionManager.GetConnectionByName("VALBEZAAdmin", ConnectionManager._MagicKeyPass);
        }
        /// <summary>
        /// Returns true only when the command ran without an exception; an empty command returns
        /// false, and a failed one has its text appended to ErrorScript.txt. Each call opens and
        /// closes its own connection.
        /// </summary>
        static internal bool ExecuteNonQuery(string command, params SqlParameter[] parameters)
        {

            SqlConnection connection;
            try
            {
                if (adminConn == "")
                    adminConn = GetConnectionString();


                connection = new SqlConnection(adminConn);
                if (command.Length == 0)
                {
                    return false;


                }
                comm = new SqlCommand(command, connection);
                // With params, parameters is an empty array when none are passed, so this check
                // only matters for an explicit null.
                if (parameters != null)
                    comm.Parameters.AddRange(parameters);
                try
                {
                    comm.Connection.Open();
                    comm.ExecuteNonQuery();

                    return true;
                }
                catch (Exception)
                {
                    SaveInLogFile(command, "", "ErrorScript");

                }
                finally
                {

                    if (comm.Connection.State == ConnectionState.Open)
                        comm.Connection.Close();
                }

            }
            catch (Exception)
            { }
            return false;

        }
        /// <summary>
        /// Returns the first column of the first row as text, or "" for an empty command, a failed
        /// query, or no row, where ToString on the null result throws and is caught. A connection
        /// string the SqlConnection constructor rejects is not caught here.
        /// </summary>
        static internal string ExecuteScalar(string command, params SqlParameter[] parameters)
        {
            if (adminConn == "")
                adminConn = GetConnectionString();

            SqlConnection connection = new SqlConnection(adminConn);
            if (command.Length == 0)
            { return ""; }
            comm = new SqlCommand(command, connection);
            if (parameters != null)
                comm.Parameters.AddRange(parameters);
            try
            {
                comm.Connection.Open();
                object result = comm.ExecuteScalar();
                return result.ToString();

            }
            catch (Exception)
            { return ""; }
            finally
            {
                if (comm.Connection.State == ConnectionState.Open)
                    comm.Connection.Close();
            }

        }
    }
}
