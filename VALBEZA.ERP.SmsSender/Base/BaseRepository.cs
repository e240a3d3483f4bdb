/*
 * Gives the SMS sender its SQL Server data access and its fixed lookup lists. The constructor must
 * run once before the static helpers are used: it builds the main and the "_Attachments"
 * connection strings and the shared SmsModel, all held in static fields. The helpers run raw SQL
 * text on a new SqlConnection with a 220-second timeout, copying any SqlParameters by name and
 * value, and turn a SqlException into a fallback value such as "", null, false or an empty table.
 * The lookup getters fill static lists on their first call, and ValidateTypeValue checks text
 * against the TypeTitleID codes that GetColDataTypes defines. The ExistsTable, GetTableIDByKey and
 * GetNumericIDByKey methods query through SmsModelBase instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VALBEZA.Base.Common.DDD;
using System.Resources;
using System.Linq;
using VALBEZA.Framework.Tools.Shamsi;
using VALBEZA.Framework.Security;
using VALBEZA.ERP.SmsSender.Model;
using VALBEZA.Framework.CommonTypes;

namespace VALBEZA.ERP.SmsSender.Base
{
    /// <summary>
    /// All fields are static, so every instance and every subclass shares one pair of connection
    /// strings, one SmsModel and one set of lookup lists.
    /// </summary>
    public class BaseRepository : BaseRepositoryMain
    {
        static ResourceManager rm = new ResourceManager("VALBEZA.ERP.SmsSender.Errors", typeof(BaseRepository).Assembly);
        public static long CurrentUserID;
        public static string CurrentUserName;
        /// <summary>
        /// Measured in seconds. Every SqlCommand built here sets this value, and so does
        /// SmsModelBase.CommandTimeout, so a slow query may run for up to 220 seconds before the
        /// client stops waiting.
        /// </summary>
        private const int SqlCommandTimeout = 220;

        /// <summary>
        /// Each cache stays empty until its getter is first called. The getter then fills it and
        /// returns this same list instance from then on, so a caller that adds or removes items
        /// changes what every later caller gets.
        /// </summary>
        private static List<ColDataType> CollDataTypes = new List<ColDataType>();
        private static List<RegexDataType> RegexDataTypes = new List<RegexDataType>();
        public static List<NotificationType> NotifyTypes = new List<NotificationType>();
        private static List<GeneratorLanguage> CollLanguages = new List<GeneratorLanguage>();
        private static List<DownLoadType> downLoadTypes = new List<DownLoadType>();
        private static List<UploadType> uploadTypes = new List<UploadType>();
        private static List<GroupType> groupTypes = new List<GroupType>();
        private static List<ColConditionType> CollConditionTypes = new List<ColConditionType>();

        /// <summary>
        /// The constructor treats a null value here as "not yet initialised". Once it is set, later
        /// instances keep the static connection strings and model built by the first one.
        /// </summary>
        public static SmsModel SmsModelBase { get; set; }
        private static string CurrentConnection;
        private static string CurrentConnectionAttachment;
        /// <summary>
        /// Most helpers, but not FillSchema, overwrite this field on each call, so it only ever
        /// refers to the connection from the most recent call.
        /// </summary>
        private static SqlConnection conLocal;
        public BaseRepository()
        {
            // Only the first construction reaches this block. The static helpers read
            // CurrentConnection and CurrentConnectionAttachment, so they need at least one
            // instance to have been created beforehand.
            if (SmsModelBase == null)
            {
                CurrentConnection = ConnectionManager.GetDefaultConnection("<security-password>");
                // In SqlClient a Connection Timeout of 0 means Open waits with no limit. The
                // trailing ";" keeps the string well formed.
                CurrentConnection = CurrentConnection + " Connection Timeout = 0 ;";
                // Takes the second ';'-separated segment and keeps the text after its '='. For
                // "Data Source=srv;Initial Catalog=Sales;..." this gives "Sales", so the code
                // relies on the database name being the second key.
                var databaseName = CurrentConnection.Split(';')[1].Split('=')[1];
                // Replace changes every occurrence of the name in the string. With "Sales", the
                // Initial Catalog value becomes "Sales_Attachments" and the rest of the string is
                // unchanged, giving a second database for calls made with FromAttach = true.
                CurrentConnectionAttachment = CurrentConnection.Replace(databaseName, databaseName + "_Attachments");
                // The model gets its own connection string, looked up with the extra name
                // argument. It does not use CurrentConnection, so the "Connection Timeout = 0"
                // suffix does not apply to it.
                SmsModelBase = new SmsModel(ConnectionManager.GetDefaultConnection("<security-password>", "Model.SmsSenderModel"));
                SmsModelBase.CommandTimeout = SqlCommandTimeout;
            }
        }
        /// <summary>
        /// Returns the first column of the first row as text, or "" when a SqlException occurs or
        /// the query returns no rows.
        /// </summary>
        public static string ExecuteScalar(string command, bool FromAttach = false)
        {
            // FromAttach picks the database. False, the default, uses the main connection; true
            // uses the "_Attachments" connection built in the constructor.
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                // Open happens inside the try, so a SqlException while connecting is handled the
                // same way as one from the query and gives the fallback result.
                com.Connection.Open();
                object value = com.ExecuteScalar();
                // Convert.ToString turns a null result (no rows) and DBNull.Value (SQL NULL) into
                // "", and turns other values into their text, so the number 42 comes back as "42".
                // The caller cannot tell an error, no rows and NULL apart.
                return Convert.ToString(value);
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex, "ExecuteScalar(command, FromAttach: " + FromAttach + ")", command);
                return "";
            }
            finally
            {
                // The finally block closes the connection whether the query succeeded or failed.
                // The state check skips Close when Open itself threw.
                if (com.Connection.State == System.Data.ConnectionState.Open)
                    com.Connection.Close();
            }
        }
        /// <summary>
        /// This is the parameterised form of ExecuteScalar and has the same "" fallback. Only
        /// SqlException is caught, so any other exception reaches the caller.
        /// </summary>
        public static string ExecuteScalar(string command, List<SqlParameter> InsertParams, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                com.Parameters.Clear();
                // Only the name and value are copied, so Direction, Size and SqlDbType are dropped
                // and the provider infers the type from the value. Output parameters therefore do
                // not work through these helpers. Copying also matters because one SqlParameter
                // cannot belong to two command collections at the same time.
                foreach (SqlParameter item in InsertParams)
                {
                    com.Parameters.Add(new SqlParameter(item.ParameterName, item.Value));
                }
                com.Connection.Open();
                object value = com.ExecuteScalar();
                return Convert.ToString(value);
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex, "ExecuteScalar(command, FromAttach: " + FromAttach + ")", command);
                return "";
            }
            finally
            {
                if (com.Connection.State == System.Data.ConnectionState.Open)
                    com.Connection.Close();
            }
        }
        /// <summary>
        /// Returns the raw first cell: null when there are no rows, DBNull.Value when the cell is
        /// SQL NULL, and null again when a SqlException is caught.
        /// </summary>
        public static object ExecuteScalarObject(string command, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                com.Connection.Open();
                return com.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex, "ExecuteScalarObject(command, FromAttach: " + FromAttach + ")", command);
                return null;
            }
            finally
            {
                if (com.Connection.State == System.Data.ConnectionState.Open)
                    com.Connection.Close();
            }
        }
        /// <summary>
        /// Returns true as soon as the command finishes, without checking the number of rows
        /// affected, so an UPDATE that matches no rows still returns true. InsertParams must not be
        /// null, because the copy loop runs before the try.
        /// </summary>
        public static bool ExecuteNonQuery(string command, List<SqlParameter> InsertParams, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            // The using block disposes the command. The connection is only closed, in the finally
            // block below.
            using (SqlCommand com = new SqlCommand(command, conLocal))
            {
                com.CommandTimeout = SqlCommandTimeout;
                com.Parameters.Clear();
                foreach (SqlParameter item in InsertParams)
                {
                    com.Parameters.Add(new SqlParameter(item.ParameterName, item.Value));
                }
                try
                {
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    return true;
                }
                catch (SqlException ex)
                {
                    // The message lists each parameter as [name:value], for example "[@Id:5],
                    // [@Name:x]", with the FromAttach flag after them.
                    ShowExceptionMessage(ex,
                    "ExecuteNonQuery(command, InsertParams: " + ((InsertParams != null) ? string.Join(", ", InsertParams.Select(o => ("[" + o.ParameterName + ":" + o.Value + "]"))) : "empty") + ", FromAttach: " + FromAttach + ")",
                    command);
                    return false;
                }
                catch (Exception)
                {
                    // Unlike the other helpers, this overload also turns any non-SQL exception
                    // into false, so no error escapes to the caller.
                    return false;
                }
                finally
                {
                    if (com.Connection.State == System.Data.ConnectionState.Open)
                        com.Connection.Close();
                }
            }
        }
        /// <summary>
        /// This is the parameterised form of ExecuteScalarObject: null for no rows or a caught
        /// SqlException, and DBNull.Value for SQL NULL. Other exception types are not caught.
        /// </summary>
        public static object ExecuteScalarQuery(string command, List<SqlParameter> InsertParams, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            using (SqlCommand com = new SqlCommand(command, conLocal))
            {
                com.CommandTimeout = SqlCommandTimeout;
                com.Parameters.Clear();
                foreach (SqlParameter item in InsertParams)
                {
                    com.Parameters.Add(new SqlParameter(item.ParameterName, item.Value));
                }
                try
                {
                    com.Connection.Open();
                    return com.ExecuteScalar();
                }
                catch (SqlException ex)
                {
                    ShowExceptionMessage(ex,
                    "ExecuteScalarQuery(command, InsertParams: " + ((InsertParams != null) ? string.Join(", ", InsertParams.Select(o => ("[" + o.ParameterName + ":" + o.Value + "]"))) : "empty") + ", FromAttach: " + FromAttach + ")",
                    command);
                    return null;
                }
                finally
                {
                    if (com.Connection.State == System.Data.ConnectionState.Open)
                        com.Connection.Close();
                }
            }
        }
        /// <summary>
        /// The body is empty, so a caught SqlException is not reported anywhere, and callers see
        /// only the fallback return value.
        /// </summary>
        private static void ShowExceptionMessage(SqlException ex, string message, string command)
        {
        }
        /// <summary>
        /// Same contract as the parameterised overload: true once the command runs, false after a
        /// SqlException. Other exceptions are not caught here.
        /// </summary>
        public static bool ExecuteNonQuery(string command, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                com.Connection.Open();
                com.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex, "ExecuteNonQuery(command, FromAttach: " + FromAttach + ")", command);
                return false;
            }
            finally
            {
                if (com.Connection.State == System.Data.ConnectionState.Open)
                    com.Connection.Close();
            }
        }
        public static DataTable Fill(string command, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            // The whole command becomes one N'...' literal that is run through sp_executesql, so
            // every single quote is doubled. For example, WHERE N='a' becomes WHERE N=''a'' inside
            // @Text. Because of this wrapping, the command cannot refer to client parameters.
            string commandString = string.Format("Declare @Text Nvarchar(MAX) select @Text = '{0}' Exec Sp_executeSql @Text", command.Replace("'", "''"));
            SqlCommand com = new SqlCommand(commandString, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                // The connection is never opened here. DbDataAdapter.Fill opens a closed
                // connection and closes it again afterwards, so this method needs no finally
                // block.
                SqlDataAdapter da = new SqlDataAdapter(com);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex, "Fill(command, FromAttach: " + FromAttach + ")", command);
                // On a SqlException the caller gets an empty DataTable with no columns, the same
                // result shape as a query that returned nothing.
                return new DataTable();
            }
        }
        public static DataTable Fill(string command, List<SqlParameter> InsertParams, bool FromAttach = false)
        {
            if (!FromAttach)
                conLocal = new SqlConnection(CurrentConnection);
            else
                conLocal = new SqlConnection(CurrentConnectionAttachment);
            // Here the command text is run as given, with the copied parameters attached, and the
            // adapter opens and closes the connection as in the overload above.
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            string commandString = string.Format("Declare @Text Nvarchar(MAX) select @Text = '{0}' Exec Sp_executeSql @Text", command);
            foreach (SqlParameter item in InsertParams)
            {
                // Each parameter is copied by name and value, as in the helpers above, so the
                // caller's list can be reused for later commands.
                com.Parameters.Add(new SqlParameter(item.ParameterName, item.Value));
            }
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(com);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                ShowExceptionMessage(ex,
                    "Fill (command, InsertParams: " + ((InsertParams != null) ? string.Join(", ", InsertParams.Select(o => ("[" + o.ParameterName + ":" + o.Value + "]"))) : "empty") + ", FromAttach: " + FromAttach + ")",
                    command);
                return new DataTable();
            }
        }
        /// <summary>
        /// Always runs against the main database, because there is no FromAttach option. tableNames
        /// names the result sets in the order the batch returns them, so "A", "B" label the first
        /// and second result sets.
        /// </summary>
        public static DataSet FillDataSet(string command, params string[] tableNames)
        {
            conLocal = new SqlConnection(CurrentConnection);
            DataSet dsReturn = new DataSet();
            SqlCommand com = new SqlCommand(command, conLocal);
            com.CommandTimeout = SqlCommandTimeout;
            try
            {
                conLocal.Open();
                using (var sqlReader = com.ExecuteReader())
                {
                    // OverwriteChanges loads the rows as unchanged values into a DataSet that
                    // starts out empty.
                    dsReturn.Load(sqlReader, LoadOption.OverwriteChanges, tableNames);
                }
                return dsReturn;
            }
            catch (SqlException ex)
            {
                // If tableNames is null, string.Join throws here, inside the catch, and that
                // exception reaches the caller.
                ShowExceptionMessage(ex, "FillDataSet(commandText, tableNames: " + string.Join(", ", tableNames) + ")", command);
                return new DataSet();
            }
            finally
            {
                // The connection is closed on both success and failure. The reader was already
                // disposed by its using block.
                conLocal.Close();
            }
        }
        /// <summary>
        /// Convenience overload that passes an empty parameter list.
        /// </summary>
        public static void FillSchema(string command, out DataTable table, out DataTable schemaTable)
        {
            FillSchema(command, new List<SqlParameter>(), out table, out schemaTable);
        }
        /// <summary>
        /// Reads column metadata only: table gets one DataColumn for each result column but no
        /// rows, and schemaTable gets the provider's schema table.
        /// </summary>
        public static void FillSchema(string commandText, List<SqlParameter> parameters, out DataTable table, out DataTable schemaTable)
        {
            // Both outputs start as null and stay null if connecting or running the command throws
            // a SqlException, so callers must check for null.
            table = null;
            schemaTable = null;
            using (SqlConnection conn = new SqlConnection(CurrentConnection))
            {
                using (SqlCommand com = new SqlCommand(commandText, conn))
                {
                    com.CommandTimeout = SqlCommandTimeout;
                    foreach (SqlParameter item in parameters)
                        com.Parameters.Add(new SqlParameter(item.ParameterName, item.Value));
                    try
                    {
                        IDataReader readerLocal = null;
                        try
                        {
                            conn.Open();
                            readerLocal = com.ExecuteReader();
                            table = new DataTable();
                            // Each column takes its name and CLR type from the reader, so an int
                            // column becomes a DataColumn of type Int32 named like the query
                            // output.
                            for (int i = 0; i < readerLocal.FieldCount; i++)
                            {
                                DataColumn column = new DataColumn();
                                column.ColumnName = readerLocal.GetName(i);
                                column.DataType = readerLocal.GetFieldType(i);
                                table.Columns.Add(column);
                            }
                            // GetSchemaTable returns one row per result column, with details such
                            // as size and nullability that a DataColumn alone does not carry.
                            schemaTable = readerLocal.GetSchemaTable();
                        }
                        finally
                        {
                            if (readerLocal != null) { readerLocal.Close(); readerLocal.Dispose(); }
                        }
                    }
                    catch (SqlException ex)
                    {
                        ShowExceptionMessage(ex,
                            "FillSchema(commandText, parameters: " + ((parameters != null) ? string.Join(", ", parameters.Select(o => ("[" + o.ParameterName + ":" + o.Value + "]"))) : "empty") + ", out table, out schemaTable)",
                            commandText);
                    }
                    finally
                    {
                        if (com != null) { com.Dispose(); }
                        if (conn != null)
                        {
                            if (conn.State == System.Data.ConnectionState.Open)
                                conn.Close();
                            conn.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when sys.tables has a table with exactly this schema and name.
        /// </summary>
        protected bool ExistsTable(string schemaName, string tableName)
        {
            string cmd = @"SELECT 1 FROM sys.tables AS T
				INNER JOIN sys.schemas AS S ON T.schema_id = S.schema_id
				WHERE S.Name = {0} AND T.Name = {1}";
            // ExecuteStoreQuery turns {0} and {1} into SQL parameters. FirstOrDefault on int?
            // gives null when no row comes back, so HasValue means the table was found.
            var localResult = SmsModelBase.ExecuteStoreQuery<int?>(cmd, schemaName, tableName).FirstOrDefault();
            return localResult.HasValue;
        }
        /// <summary>
        /// TypeTitleID is the unique key among these entries; several entries share a SQL name
        /// (Varchar appears three times). ValidateTypeValue switches on these same IDs.
        /// </summary>
        public static List<ColDataType> GetColDataTypes()
        {
            if (CollDataTypes.Count > 0)
                return CollDataTypes;
            else
            {
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar",
                    TypeTitle = "String",
                    TypeTitleID = 167,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "bit",
                    TypeTitle = "CheckBox",
                    TypeTitleID = 104,
                    StrongType = ColDataTypeStrongTypes.Bool,
                    TypeHelp = "",
                    ClrType = typeof(bool)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Money",
                    TypeTitle = "Currency",
                    TypeTitleID = 60,
                    StrongType = ColDataTypeStrongTypes.Money,
                    TypeHelp = "",
                    ClrType = typeof(decimal)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Date",
                    TypeTitle = "Date",
                    TypeTitleID = 40,
                    StrongType = ColDataTypeStrongTypes.Date,
                    TypeHelp = "",
                    ClrType = typeof(DateTime)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Time",
                    TypeTitle = "Time",
                    TypeTitleID = 41,
                    StrongType = ColDataTypeStrongTypes.Time,
                    TypeHelp = "",
                    ClrType = typeof(DateTime)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "DateTime",
                    TypeTitle = "DateTime",
                    TypeTitleID = 61,
                    StrongType = ColDataTypeStrongTypes.DateTime,
                    TypeHelp = "",
                    ClrType = typeof(DateTime)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Bigint",
                    TypeTitle = "DropDown",
                    TypeTitleID = 1,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(long)
                });
                // The Persian date is stored as an Int, not as a SQL date. ValidateTypeValue
                // checks ID 2 with the Shamsi parser only.
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Int",
                    TypeTitle = "PersianDate",
                    TypeTitleID = 2,
                    StrongType = ColDataTypeStrongTypes.PersianDate,
                    TypeHelp = "تاریخ در دیتابیس به صورت شمسی و عدد مشابه 13930101 ثبت میشود",
                    ClrType = typeof(Int32)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar",
                    TypeTitle = "Coding",
                    TypeTitleID = 3,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Bigint",
                    TypeTitle = "ParentFiled",
                    TypeTitleID = 4,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(long)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Bigint",
                    TypeTitle = "Prodcut",
                    TypeTitleID = 5,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(long)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Bigint",
                    TypeTitle = "ProdcutCoding",
                    TypeTitleID = 6,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(long)
                });
                // This is the only entry with IsCalculated set.
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Decimal",
                    TypeTitle = "Calculated",
                    TypeTitleID = 7,
                    StrongType = ColDataTypeStrongTypes.Number,
                    IsCalculated = true,
                    TypeHelp = "",
                    ClrType = typeof(decimal)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar",
                    TypeTitle = "File",
                    TypeTitleID = 8,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "در یک مسیر اف تی پی فایل آپلود میشود",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar(Max)",
                    TypeTitle = "StringMultiSelect",
                    TypeTitleID = 9,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "این تایپ برای فیلدهای از نوع انتخابی از رشته ثابت در نظر گرفته میشود که با # از هم جدا میشوند",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar(Max)",
                    TypeTitle = "StringListSelect",
                    TypeTitleID = 10,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "این تایپ برای فیلدهای از نوع رشته مشابه در نظر گرفته میشود که از اطلاعات ثبت شده قبلی در همین فیلد استخراج میشوند",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Varchar(Max)",
                    TypeTitle = "StringMax",
                    TypeTitleID = 14,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Text",
                    TypeTitle = "Text",
                    TypeTitleID = 35,
                    StrongType = ColDataTypeStrongTypes.String,
                    TypeHelp = "",
                    ClrType = typeof(string)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Int",
                    TypeTitle = "Int",
                    TypeTitleID = 56,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(int)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Float",
                    TypeTitle = "Float",
                    TypeTitleID = 62,
                    StrongType = ColDataTypeStrongTypes.Money,
                    TypeHelp = "",
                    ClrType = typeof(double)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Decimal",
                    TypeTitle = "Decimal",
                    TypeTitleID = 106,
                    StrongType = ColDataTypeStrongTypes.Money,
                    TypeHelp = "",
                    ClrType = typeof(decimal)
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "Bigint",
                    TypeTitle = "Bigint",
                    TypeTitleID = 127,
                    StrongType = ColDataTypeStrongTypes.Number,
                    TypeHelp = "",
                    ClrType = typeof(long)
                });
                // SQL timestamp is a row version value: binary data.
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "timestamp",
                    TypeTitle = "Timestamp",
                    TypeTitleID = 189,
                    StrongType = ColDataTypeStrongTypes.TimeSpan,
                    TypeHelp = "",
                    ClrType = typeof(byte[])
                });
                // The xml entry here and the uniqueidentifier entry below have a null ClrType, so
                // any code that reads ClrType must allow for null.
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "xml",
                    TypeTitle = "xml",
                    TypeTitleID = 241,
                    StrongType = ColDataTypeStrongTypes.Xml,
                    TypeHelp = "",
                    ClrType = null
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "uniqueidentifier",
                    TypeTitle = "uniqueidentifier",
                    TypeTitleID = 36,
                    StrongType = ColDataTypeStrongTypes.GuidType,
                    TypeHelp = "حتما ضروری باشد و حتما دیفالت newID() داشته باشد",
                    ClrType = null
                });
                CollDataTypes.Add(new ColDataType()
                {
                    TypeTitleInSql = "varbinary(max)",
                    TypeTitle = "Image",
                    TypeTitleID = 165,
                    StrongType = ColDataTypeStrongTypes.FileBinary,
                    TypeHelp = "",
                    ClrType = typeof(byte[])
                });

                return CollDataTypes;
            }
        }
        /// <summary>
        /// Fills the list with IDs 1 to 7 on first use. The leading zeros are plain decimal
        /// literals (C# has no octal literals), so 07 is simply 7.
        /// </summary>
        public static List<RegexDataType> GetRegexDataTypes()
        {
            if (RegexDataTypes.Count > 0)
                return RegexDataTypes;
            else
            {
                RegexDataTypes.Add(new RegexDataType() { RegixID = 01, RegexTitle = "آدرس وب سایت" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 02, RegexTitle = "ایمیل" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 03, RegexTitle = "کد ملی" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 04, RegexTitle = "موبایل" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 05, RegexTitle = "مقادیر درصدی" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 06, RegexTitle = "مقادیر عددی" });
                RegexDataTypes.Add(new RegexDataType() { RegixID = 07, RegexTitle = "فقط حروف" });
                return RegexDataTypes;
            }
        }
        /// <summary>
        /// Searches the list from GetNotifyTypes and returns null for an ID it does not contain,
        /// such as 4.
        /// </summary>
        public static NotificationType GetNotifyType(int notifyTypeID)
        {
            return GetNotifyTypes()
                .Where(o => o.NotifyTypeID == (int)notifyTypeID)
                .FirstOrDefault();
        }
        public static List<NotificationType> GetNotifyTypes()
        {
            if (NotifyTypes.Count > 0)
                return NotifyTypes;
            else
            {
                NotifyTypes.Add(new NotificationType() { NotifyTypeID = 1, TypeTitle = "SMS" });
                NotifyTypes.Add(new NotificationType() { NotifyTypeID = 2, TypeTitle = "Email" });
                NotifyTypes.Add(new NotificationType() { NotifyTypeID = 3, TypeTitle = "Fax" });
                return NotifyTypes;
            }
        }
        /// <summary>
        /// The LangID values are stored exactly as written, next to their two-letter titles.
        /// </summary>
        public static List<GeneratorLanguage> GetColLanguages()
        {
            if (CollLanguages.Count > 0)
                return CollLanguages;
            else
            {
                CollLanguages.Add(new GeneratorLanguage() { LangID = 1025, LangTitle = "EN" });
                CollLanguages.Add(new GeneratorLanguage() { LangID = 1065, LangTitle = "FA" });
                CollLanguages.Add(new GeneratorLanguage() { LangID = 1256, LangTitle = "AR" });
                return CollLanguages;
            }
        }
        /// <summary>
        /// Codes 0 to 3, with 0 listed first. Upload types below use only codes 0 to 2, so the two
        /// code sets do not match one to one.
        /// </summary>
        public static List<DownLoadType> GetDownLoadType()
        {
            if (downLoadTypes.Count > 0)
                return downLoadTypes;
            else
            {
                downLoadTypes.Add(new DownLoadType() { TypeID = 0, DownloadTypeTitle = "بدون انتقال" });
                downLoadTypes.Add(new DownLoadType() { TypeID = 1, DownloadTypeTitle = "انتقال کامل" });
                downLoadTypes.Add(new DownLoadType() { TypeID = 2, DownloadTypeTitle = "انتقال تغییرات" });
                downLoadTypes.Add(new DownLoadType() { TypeID = 3, DownloadTypeTitle = "انتقال رکوردهای جدید" });
                return downLoadTypes;
            }
        }
        public static List<UploadType> GetUploadType()
        {
            if (uploadTypes.Count > 0)
                return uploadTypes;
            else
            {
                uploadTypes.Add(new UploadType() { TypeID = 0, UploadTypeTitle = "بدون انتقال به مرکز" });
                uploadTypes.Add(new UploadType() { TypeID = 1, UploadTypeTitle = "انتقال رکورد هاي جديد" });
                uploadTypes.Add(new UploadType() { TypeID = 2, UploadTypeTitle = " انتقال تغييرات" });
                return uploadTypes;
            }
        }
        /// <summary>
        /// Codes 0 to 2. Only the titles tell the two index kinds and the checksum kind apart.
        /// </summary>
        public static List<GroupType> GetGroupTypes()
        {
            if (groupTypes.Count > 0)
                return groupTypes;
            else
            {
                groupTypes.Add(new GroupType() { TypeID = 0, GroupTypeTitle = "UniqueIndex" });
                groupTypes.Add(new GroupType() { TypeID = 1, GroupTypeTitle = "NoneUniqueIndex" });
                groupTypes.Add(new GroupType() { TypeID = 2, GroupTypeTitle = "CheckSumControl" });
                return groupTypes;
            }
        }
        /// <summary>
        /// Each ConditionOperator holds the letter A in its comparison, quoted for the text forms
        /// (=, &lt;&gt;, like) and unquoted for the ordering forms (&gt;, &lt;, &gt;=, &lt;=).
        /// </summary>
        public static List<ColConditionType> GetCollConditionTypes()
        {
            if (CollConditionTypes.Count > 0)
                return CollConditionTypes;
            else
            {
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 0, ConditionOperator = " <> 'A' ", ConditionTitle = "نامساوی", ComparisonTerm = ComparisonTerms.NotEqual });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 1, ConditionOperator = " = 'A' ", ConditionTitle = "مساوی", ComparisonTerm = ComparisonTerms.Equal });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 2, ConditionOperator = " > A", ConditionTitle = "بزرگتر", ComparisonTerm = ComparisonTerms.GreaterThan });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 3, ConditionOperator = " < A", ConditionTitle = "کوچکتر", ComparisonTerm = ComparisonTerms.LessThan });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 4, ConditionOperator = " >= A", ConditionTitle = "بزرگتر مساوی", ComparisonTerm = ComparisonTerms.GreaterThanEqual });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 5, ConditionOperator = " <= A", ConditionTitle = "کوچکتر مساوی", ComparisonTerm = ComparisonTerms.LessThanEqual });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 6, ConditionOperator = " like '%A%' ", ConditionTitle = "شامل", ComparisonTerm = ComparisonTerms.Contains });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 7, ConditionOperator = " Not like '%A%' ", ConditionTitle = "شامل نباشد", ComparisonTerm = ComparisonTerms.NotContains });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 8, ConditionOperator = " like 'A%' ", ConditionTitle = "شروع با", ComparisonTerm = ComparisonTerms.StartsWith });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 9, ConditionOperator = " like '%A'", ConditionTitle = "پایان با", ComparisonTerm = ComparisonTerms.EndsWith });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 10, ConditionOperator = " not like 'A%'", ConditionTitle = "شروع نشود با", ComparisonTerm = ComparisonTerms.NotStartsWith });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 11, ConditionOperator = " not like '%A'", ConditionTitle = "پایان نیابد با", ComparisonTerm = ComparisonTerms.NotEndsWith });
                // IDs 12, 13 and 14 all use ComparisonTerms.Empty, and 13 and 14 share the text "
                // is null ", so the ConditionID is the only thing that tells them apart.
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 12, ConditionOperator = " ='' ", ConditionTitle = "خالی باشد", ComparisonTerm = ComparisonTerms.Empty });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 13, ConditionOperator = " is null ", ConditionTitle = "بدون مقدار", ComparisonTerm = ComparisonTerms.Empty });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 14, ConditionOperator = " is null ", ConditionTitle = "خالی یا بدون مقدار", ComparisonTerm = ComparisonTerms.Empty });
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 15, ConditionOperator = " is not Null", ConditionTitle = "خالی نباشد", ComparisonTerm = ComparisonTerms.NotEmpty });
                // Between has an empty operator text, so unlike the others it has no template to
                // fill in.
                CollConditionTypes.Add(new ColConditionType() { ConditionID = 16, ConditionOperator = "", ConditionTitle = "بین", ComparisonTerm = ComparisonTerms.Between });
                return CollConditionTypes;
            }
        }
        /// <summary>
        /// Maps a SQL type name to SqlDbType, ignoring letter case. Unknown names fall back to
        /// VarChar. "variant" maps to SqlDbType.Variant. Names with a length, such as
        /// "varchar(50)", are not recognised and also fall back to VarChar.
        /// </summary>
        public SqlDbType GetSqlType(string typeName)
        {
            // A null typeName makes ToLower throw. Matching is otherwise case-insensitive, so
            // "BigInt" and "BIGINT" both map to BigInt.
            switch (typeName.ToLower())
            {
                case "bigint":
                    return SqlDbType.BigInt;
                case "binary":
                    return SqlDbType.Binary;
                case "bit":
                    return SqlDbType.Bit;
                case "char":
                    return SqlDbType.Char;
                case "date":
                    return SqlDbType.Date;
                case "datetime":
                    return SqlDbType.DateTime;
                case "datetime2":
                    return SqlDbType.DateTime2;
                case "datetimeoffset":
                    return SqlDbType.DateTimeOffset;
                case "decimal":
                    return SqlDbType.Decimal;
                case "float":
                    return SqlDbType.Float;
                case "image":
                    return SqlDbType.Image;
                case "int":
                    return SqlDbType.Int;
                case "money":
                    return SqlDbType.Money;
                case "nchar":
                    return SqlDbType.NChar;
                case "ntext":
                    return SqlDbType.NText;
                case "nvarchar":
                    return SqlDbType.NVarChar;
                case "real":
                    return SqlDbType.Real;
                case "smalldatetime":
                    return SqlDbType.SmallDateTime;
                case "smallint":
                    return SqlDbType.SmallInt;
                case "smallmoney":
                    return SqlDbType.SmallMoney;
                case "structured":
                    return SqlDbType.Structured;
                case "text":
                    return SqlDbType.Text;
                case "time":
                    return SqlDbType.Time;
                case "timestamp":
                    return SqlDbType.Timestamp;
                case "tinyint":
                    return SqlDbType.TinyInt;
                case "udt":
                    return SqlDbType.Udt;
                case "uniqueidentifier":
                    return SqlDbType.UniqueIdentifier;
                // "varbinary(max)" is the only name with a length that is matched, and it lines up
                // with the Image entry in GetColDataTypes.
                case "varbinary":
                case "varbinary(max)":
                    return SqlDbType.VarBinary;
                case "varchar":
                    return SqlDbType.VarChar;
                case "variant":
                    return SqlDbType.Variant;
                case "xml":
                    return SqlDbType.Xml;
                // For example, "Varchar(Max)" from GetColDataTypes lowers to "varchar(max)" and
                // falls here, giving VarChar, and "nvarchar(50)" also comes back as VarChar, not
                // NVarChar.
                default:
                    return SqlDbType.VarChar;
            }


        }
        /// <summary>
        /// Type is a TypeTitleID from GetColDataTypes. Any ID with no case here, such as 3 to 10,
        /// 14 or 189, passes without a check, and a null Value throws for the IDs that read it.
        /// </summary>
        public static bool ValidateTypeValue(int Type, string Value)
        {

            // These locals only receive the out and ref results of the parse calls; their values
            // are never used.
            DateTime dt = DateTime.Now;
            var error = new Exception();
            decimal deci = 0;
            float floa = 0;
            long lonTemp = 0;
            int intTemp = 0;
            switch (Type)
            {
                // Only the words true and false in any letter case pass, so "1", "0" and "yes" are
                // rejected.
                case 104:
                    return (Value.ToLower() == "true" || Value.ToLower() == "false");


                // Date and DateTime first try a Gregorian parse, which depends on the current
                // culture, and then fall back to the Shamsi parser, so either calendar's text is
                // accepted.
                case 40:
                case 61:
                    return DateTime.TryParse(Value, out dt) || DateHelper.TryParseShamshiToGregorianDate(Value, ref dt, ref error);

                case 41:
                    // Colons are removed first, so "13:45" becomes "1345", and a single-digit hour
                    // is padded, so "9:30" becomes "0930". The first two digits are checked as
                    // hours (0 to 23) and the next two as minutes (0 to 59), so "1345" passes and
                    // "2460" fails.
                    Value = Value.Replace(":", "").PadLeft(4, '0');

                    // Characters after the first four are ignored once the whole number parses:
                    // "12:30:00" becomes "123000", the hour is 12 and the minute is 30, so it
                    // passes. "1:5" pads to "0015" and is read as 00:15.
                    return int.TryParse(Value, out intTemp) && int.Parse(Value.Substring(0, 2)) < 24 && int.Parse(Value.Substring(0, 2)) > -1 && int.Parse(Value.Substring(2, 2)) < 60 && int.Parse(Value.Substring(2, 2)) > -1;
                // The Persian date type accepts only text that the Shamsi parser can read. There
                // is no Gregorian fallback here.
                case 2:
                    return DateHelper.TryParseShamshiToGregorianDate(Value, ref dt, ref error);
                // DropDown (1), Text (35) and Varchar (167) accept any text.
                case 1:
                    return true;
                case 35:
                case 167:
                    return true;
                case 106:
                    return decimal.TryParse(Value, out deci);
                case 62:
                    return float.TryParse(Value, out floa);
                case 60:
                    return decimal.TryParse(Value, out deci);
                case 127:
                    return long.TryParse(Value, out lonTemp);
                case 56:
                    return int.TryParse(Value, out intTemp);
                // A value that does not match any case drops to the final return true, so unknown
                // types always pass.
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// key must be "Schema.Table", matched against SchemaName + '.' + TableName. When nothing
        /// matches, FirstOrDefault on int returns 0, so callers cannot tell a missing table from ID
        /// 0.
        /// </summary>
        internal int GetTableIDByKey(string key)
        {
            try
            {
                string cmd = @"select TableID from Generator.ModuleTables MT inner join Generator.Modules M on MT.ModuleID=M.ModuleID
                                    where M.SchemaName+'.'+MT.TableName={0} ";
                return SmsModelBase.ExecuteStoreQuery<int>(cmd, key).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the next number from a counter kept in Setting.GlobalKeys. The counter key is
        /// the given key followed by dbo.CurrentYearSign(), so each key has a separate counter for
        /// each year sign.
        /// </summary>
        internal int GetNumericIDByKey(string key, bool PrepareKeyCounter = false)
        {
            try
            {
                // When the key row exists, the UPDATE puts the old SettingValue in @SettValue and
                // stores value + 1. Otherwise the row is inserted with 2 and this call uses 1. The
                // result joins the prefix and the counter as text before converting to int: prefix
                // "1234" and counter 7 give 12347. A result beyond int range makes Convert throw.
                string cmd = @"declare @PrevStr varchar(8),@Key varchar(100),@SettValue varchar(20)
                                        select @Key = {0}+convert(varchar,dbo.CurrentYearSign())
                                        select  @PrevStr=convert(varchar,dbo.CurrentYearSign())+convert(varchar,dbo.GetDepCode3Digit())
                                        select @SettValue=1
                                       if exists (select * from Setting.GlobalKeys where settingKey=@Key )
	                                        begin
	                                        update Setting.GlobalKeys set @SettValue=SettingValue, SettingValue =SettingValue +1 where settingKey=@Key 
                                            
	                                        end
                                        else
	                                        insert into Setting.GlobalKeys  (SettingKey,SettingValue) select @Key ,2
	
	                                        select Convert(int,@PrevStr+@SettValue) as retVal  ";
                return SmsModelBase.ExecuteStoreQuery<int>(cmd, key).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
