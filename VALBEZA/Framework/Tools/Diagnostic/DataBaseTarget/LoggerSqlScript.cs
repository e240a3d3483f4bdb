/*
 * Supplies T-SQL text for a SQL Server logging store: two tables, a view that joins them, and a
 * CREATE DATABASE statement. Each method only builds and returns a string, so the caller must
 * execute it. The view script needs both tables to exist first, because it joins tblLogging to
 * tblExceptionDetail on ExceptionDetailId. That column is a nullable int with no foreign-key
 * constraint, so a log row can exist without any detail row.
 */
using System;

namespace VALBEZA.Framework.Tools.Diagnostic.DataBaseTarget
{
    static class LoggerSqlScript
    {
        /// <summary>
        /// Main log table. ID is an identity column and the clustered primary key, so inserts must
        /// not supply it.
        /// </summary>
        public static string TblLoggingCreateScript()
        {
            string sql = @"CREATE TABLE [dbo].[tblLogging](
	                            [ID] [int] IDENTITY(1,1) NOT NULL,
	                            [AssemblyName] [nvarchar](max) NULL,
	                            [Level] [nvarchar](max) NULL,
	                            [ApplicationName] [nvarchar](max) NULL,
	                            [UserId] [int] NULL,
	                            [Message] [nvarchar](max) NULL,
	                            [LoggerName] [nvarchar](max) NULL,
	                            [ExceptionMessage] [nvarchar](max) NULL,
	                            [ExceptionDetailId] [int] NULL,
                                [LogTime] [datetime] NULL,
                                CONSTRAINT [PK_tblLogging] PRIMARY KEY CLUSTERED 
                                (
	                            [ID] ASC
                                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                ) ON [PRIMARY]";

            return sql;
        }

        /// <summary>
        /// Detail table that tblLogging.ExceptionDetailId points to. Its key constraint is named
        /// PK_ExceptionDetail, not PK_tblExceptionDetail, which matters to any script that drops it
        /// by name.
        /// </summary>
        public static string TblExceptionDetailCreateScript()
        {
            string sql = @"CREATE TABLE [dbo].[tblExceptionDetail](
	                            [Id] [int] IDENTITY(1,1) NOT NULL,
	                            [Message] [nvarchar](max) NULL,
	                            [TargetSiteName] [nvarchar](max) NULL,
	                            [StackTrace] [nvarchar](max) NULL,
	                            [Source] [nvarchar](max) NULL,
	                            [InnerExceptionMessage] [nvarchar](max) NULL,
                             CONSTRAINT [PK_ExceptionDetail] PRIMARY KEY CLUSTERED 
                            (
	                            [Id] ASC
                            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                            ) ON [PRIMARY]                            ";

            return sql;
        }


        /// <summary>
        /// The LEFT OUTER JOIN keeps log rows whose ExceptionDetailId is null or has no match, and
        /// returns null detail columns for them. Both tables have an Id/ID column and a Message
        /// column, and these names clash under a case-insensitive collation, so the detail side's
        /// copies are aliased Expr1 and Expr2.
        /// </summary>
        public static string LogFullInfoCreateScript()
        {
            string sql = @"CREATE VIEW [dbo].[vwLogFullInfo]
                        AS
                        SELECT     dbo.tblLogging.ID, dbo.tblLogging.AssemblyName, dbo.tblLogging.[Level], dbo.tblLogging.ApplicationName, dbo.tblLogging.UserId, dbo.tblLogging.Message, 
                                              dbo.tblLogging.LoggerName, dbo.tblLogging.ExceptionMessage, dbo.tblLogging.ExceptionDetailId, dbo.tblLogging.LogTime, dbo.tblExceptionDetail.Id AS Expr1, 
                                              dbo.tblExceptionDetail.Message AS Expr2, dbo.tblExceptionDetail.TargetSiteName, dbo.tblExceptionDetail.StackTrace, dbo.tblExceptionDetail.Source, 
                                              dbo.tblExceptionDetail.InnerExceptionMessage
                        FROM         dbo.tblLogging LEFT OUTER JOIN
                                              dbo.tblExceptionDetail ON dbo.tblLogging.ExceptionDetailId = dbo.tblExceptionDetail.Id";

            return sql;
        }

         /// <summary>
         /// Arabic_CI_AS is a SQL Server collation that is case-insensitive and accent-sensitive.
         /// It becomes the database default, so it also governs comparisons in the tables created
         /// above.
         /// </summary>
         public static string GetCreateDataBaseScript(string databaseName)
        {
            var dbname = databaseName ?? "";
            // Every ']' is doubled and the name is wrapped in brackets, so it stays a single
            // quoted identifier: "a]b" becomes "[a]]b]". A null name is first treated as empty.
            var quotedName = "[" + dbname.Replace("]", "]]") + "]";
            string sql = String.Format("create database {0} collate Arabic_CI_AS", quotedName);
            return sql;
        }
    }
}
