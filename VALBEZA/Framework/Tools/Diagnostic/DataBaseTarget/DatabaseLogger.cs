/*
 * Each Write call first settles the connection string, either through ConnectionManager by name or
 * as given, and refreshes the cached database name. When the entry carries an exception, it
 * inserts the detail row and gets back its new identity. Finally it inserts the log row that
 * points at that identity. Every insert opens and disposes its own SqlConnection. Any failure is
 * rethrown as LoggerException with a fixed prefix joined to the inner message, so the original
 * exception type and stack trace are not kept.
 */
using System;
using System.Data.SqlClient;
using VALBEZA.Framework.Security;

namespace VALBEZA.Framework.Tools.Diagnostic.DataBaseTarget
{
    /// <summary>
    /// Writes log rows to tblLogging and exception details to tblExceptionDetail. All state is
    /// static and shared by every caller; the database name follows the current connection string.
    /// </summary>
    internal static class DatabaseLogger
    {
        /// <summary>
        /// Cached only so its ConnectionString can be compared and its Database read; this object
        /// itself is never opened.
        /// </summary>
        private static SqlConnection _connection;
        private static bool _checkDataBaseExist;
        private static bool _checkTableExist;
        /// <summary>
        /// The string every insert connects with, set by whichever Write call ran last.
        /// </summary>
        private static string _connectionString;
        /// <summary>
        /// The name the current string was looked up by; InitByConnectionName compares against it
        /// to decide whether to look up again.
        /// </summary>
        private static string _connectionName;
        /// <summary>
        /// Database name parsed from _connectionString and spliced into the INSERT statements as
        /// [name].[dbo].[table].
        /// </summary>
        private static string _databaseName;

        /// <summary>
        /// The password is only passed to ConnectionManager when a lookup happens. After the first
        /// lookup, calls that keep the same name but give a different password reuse the cached
        /// string.
        /// </summary>
        public static void Write(LogEntry logInfo, string connectionName, string securityPassword)
        {
            try
            {
                // The connection string is resolved again whenever connectionName changes.
                InitByConnectionName(connectionName, securityPassword);

                // An empty id makes InsertLog send DBNull for ExceptionDetailId.
                string exceptionDetailId ="";
                if (logInfo.Exception != null)
                     exceptionDetailId  = InsertExceptionDetail(logInfo.Exception);

                InsertLog(logInfo, exceptionDetailId);
            }
            catch (Exception ex)
            {
                throw new LoggerException("خطا در ثبت لاگ در دیتا بیس" + ex.Message);
            }
        }

        /// <summary>
        /// When the given string has the same text as the cached _connection, the parsed database
        /// name is kept without building a new SqlConnection.
        /// </summary>
        public static void Write(LogEntry logInfo, string connectionString)
        {
            try
            {
                // The string is replaced on every call, and _databaseName follows it.
                _connectionString = connectionString;
                InitAndCheckTable();

                string exceptionDetailId = "";
                if (logInfo.Exception != null)
                    exceptionDetailId = InsertExceptionDetail(logInfo.Exception);

                InsertLog(logInfo, exceptionDetailId);
            }
            catch (Exception ex)
            {
                throw new LoggerException("خطا در ثبت لاگ در دیتا بیس" + ex.Message);
            }
        }

        /// <summary>
        /// Builds one parameterized INSERT into tblLogging on a fresh connection. Null or empty
        /// strings and a negative UserId become DBNull: UserId -1 is stored as NULL, while 0 is
        /// stored as 0. LogTime is the local clock of this process, not the database server's.
        /// </summary>
        private static void InsertLog(LogEntry logInfo, string exceptionDetailId)
        {
            using (var connection = new SqlConnection(_connectionString))
            {
            connection.Open();
            SqlCommand cmdSelect = connection.CreateCommand();
            // Table names are qualified with the database name of the current connection string.
            cmdSelect.CommandText =
                @"INSERT INTO [" + _databaseName + @"].[dbo].[tblLogging] 
                                ([AssemblyName],[Level],[ApplicationName],[UserId],[Message],[LoggerName],[ExceptionMessage],[ExceptionDetailId],[LogTime]) 
                                VALUES(@AssemblyName,@Level,@ApplicationName,@UserId,@Message,@LoggerName,@ExceptionMessage,@ExceptionDetailId,@LogTime)";

            cmdSelect.Parameters.Add(string.IsNullOrEmpty(logInfo.AssemblyName)
                                         ? new SqlParameter("@AssemblyName", DBNull.Value)
                                         : new SqlParameter("@AssemblyName", logInfo.AssemblyName));
            cmdSelect.Parameters.Add(string.IsNullOrEmpty(logInfo.Level.Name)
                                         ? new SqlParameter("@Level", DBNull.Value)
                                         : new SqlParameter("@Level", logInfo.Level.Name));
            cmdSelect.Parameters.Add(string.IsNullOrEmpty(logInfo.ApplicationName)
                                         ? new SqlParameter("@ApplicationName", DBNull.Value)
                                         : new SqlParameter("@ApplicationName", logInfo.ApplicationName));
            cmdSelect.Parameters.Add(logInfo.UserId < 0
                                         ? new SqlParameter("@UserId", DBNull.Value)
                                         : new SqlParameter("@UserId", logInfo.UserId));
            cmdSelect.Parameters.Add(string.IsNullOrEmpty(logInfo.Message)
                                         ? new SqlParameter("@Message", DBNull.Value)
                                         : new SqlParameter("@Message", logInfo.Message));
            cmdSelect.Parameters.Add(string.IsNullOrEmpty(logInfo.LoggerName)
                                         ? new SqlParameter("@LoggerName", DBNull.Value)
                                         : new SqlParameter("@LoggerName", logInfo.LoggerName));
            cmdSelect.Parameters.Add(logInfo.Exception == null
                                         ? new SqlParameter("@ExceptionMessage", DBNull.Value)
                                         : new SqlParameter("@ExceptionMessage", logInfo.Exception.Message));
            // The cast to object gives both branches of the conditional one type. The id travels
            // as text, for example "42", and SQL Server converts it to the column's type.
            cmdSelect.Parameters.Add(new SqlParameter("@ExceptionDetailId", string.IsNullOrEmpty(exceptionDetailId) ? (object)DBNull.Value : exceptionDetailId));
            cmdSelect.Parameters.Add(new SqlParameter("@LogTime", DateTime.Now));
            cmdSelect.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wraps the detail insert so a failure there carries its own LoggerException message,
        /// which Write then wraps again with its prefix.
        /// </summary>
        private static string InsertExceptionDetail(Exception exception)
        {
            string exceptionDetailId;
            
            try
            {
                exceptionDetailId = SqlStrExceptionDetail(exception);
            }
            catch (Exception ex)
            {
                throw new LoggerException(" ExceptionDetail خطا در ثبت جزیئات خطا در جدول " + ex.Message);
            }

    		if(string.IsNullOrEmpty(exceptionDetailId))
                exceptionDetailId  = "NULL";
            return exceptionDetailId;
        }

        /// <summary>
        /// Inserts one exception detail row and returns, as text, the identity that insert created.
        /// The identity is read by SELECT SCOPE_IDENTITY() in the same command batch. A missing
        /// target site, stack trace, source or inner exception is stored as the literal text NULL,
        /// not as a database null.
        /// </summary>
        private static string SqlStrExceptionDetail(Exception exception)
        {
           using (var connection = new SqlConnection(_connectionString))
           {
           connection.Open();

            SqlCommand cmdSelect = connection.CreateCommand();
            cmdSelect.CommandText = @"INSERT INTO ["+ _databaseName + @"].[dbo].[tblExceptionDetail]
                                ([Message],[TargetSiteName],[StackTrace],[Source],[InnerExceptionMessage])
                                VALUES (@Message,@TargetSiteName,@StackTrace,@Source,@InnerExceptionMessage) 
                                SELECT SCOPE_IDENTITY()";
            
            cmdSelect.Parameters.Add(new SqlParameter("@Message", exception.Message));

            string targetSiteName = "NULL";
            // The text is the calling convention followed by the method name, for example
            // "Standard, HasThis DoWork" for an instance method.
            if (exception.TargetSite != null)
                targetSiteName = exception.TargetSite.CallingConvention + " " + exception.TargetSite.Name;
            
            cmdSelect.Parameters.Add(new SqlParameter("@TargetSiteName", targetSiteName));
            cmdSelect.Parameters.Add(new SqlParameter("@StackTrace", exception.StackTrace ?? "NULL"));
            cmdSelect.Parameters.Add(new SqlParameter("@Source", exception.Source ?? "NULL"));

            string innerExceptionMessage = "NULL";
            if (exception.InnerException != null)
                innerExceptionMessage = exception.InnerException.Message;
            cmdSelect.Parameters.Add(new SqlParameter("@InnerExceptionMessage", innerExceptionMessage));
            // SCOPE_IDENTITY returns a decimal with no fraction digits, so ToString gives plain
            // digits such as "42".
            return cmdSelect.ExecuteScalar().ToString();
           }
        }

        /// <summary>
        /// Besides a name change, an empty cached string also forces a lookup, as on the very first
        /// call. The new name is stored inside the argument list, before the lookup itself runs.
        /// </summary>
        private static void InitByConnectionName(string connectionName, string securityPassword)
        {
            if (string.IsNullOrEmpty(_connectionString) || _connectionName != connectionName)
                _connectionString = ConnectionManager.GetConnectionByName(_connectionName = connectionName, securityPassword);
            InitAndCheckTable();
        }
        
        private static void InitAndCheckTable()
        {
            // This runs again whenever the connection string changes. The connection is never
            // opened; it only supplies the Database name parsed from the string.
            if (_connection == null || _connection.ConnectionString != _connectionString)
            {
                _connection = new SqlConnection(_connectionString);
                _connection.CreateCommand();
                _databaseName = _connection.Database;
            }
           
        }

        private static string ChangeDatabase(string connectionString, string databaseName)
        {
            int initCatalog = connectionString.ToLower().IndexOf("initial catalog=", StringComparison.Ordinal) + 16;
            int length = connectionString.ToLower().IndexOf(";", initCatalog, StringComparison.Ordinal) - initCatalog;
            connectionString = connectionString.Remove(initCatalog, length);
            connectionString = connectionString.Insert(initCatalog, databaseName);
            return connectionString;
        }

        private static void ExecuteNonQuery(string command, string connectionString = "")
        {
            SqlConnection connection = string.IsNullOrEmpty(connectionString)
                                           ? new SqlConnection(_connection.ConnectionString)
                                           : new SqlConnection(connectionString);
            try
            {
                using (var com = new SqlCommand(command, connection))
                {
                    connection.Open();
                    com.ExecuteNonQuery();
                }
            }
            finally
            {
                connection.Close();
            }
        }

        private static string ExecuteScalar(string command, string connectionString = "")
        {
            string value;
            SqlConnection connection = string.IsNullOrEmpty(connectionString) ? new SqlConnection(_connection.ConnectionString) : new SqlConnection(connectionString);
            try
            {
                using (var com = new SqlCommand(command, connection))
                {
                    connection.Open();
                    value = com.ExecuteScalar().ToString();
                }
            }
            finally
            {
                connection.Close();
            }
            return value;
        }
    }
}
