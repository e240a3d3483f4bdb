/*
 * Asks the SQL Server instance to generate a sequential GUID and returns its last twelve hex
 * characters as six hyphen-separated pairs. An empty string comes back when the query yields
 * nothing. Each call opens its own connection and closes it in the finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    public static class ServerMethods
    {
        public static string GetServerMacAddress(string connectionString)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(@"", conn))
                    {
                        // GUID text is 36 characters laid out 8-4-4-4-12 with hyphens, so
                        // positions 25 to 36 are the final 12-character group. Pairs taken from
                        // 25, 27 and so on up to 35 give text like "AA-BB-CC-DD-EE-FF".
                        cmd.CommandText = @"declare @t table
						(
							i uniqueidentifier default newsequentialid(),
							m as cast(i as char(36))
						)

						insert into @t default values;

						select
							substring(m,25,2) + '-' + 
							substring(m,27,2) + '-' + 
							substring(m,29,2) + '-' +
							substring(m,31,2) + '-' +
							substring(m,33,2) + '-' +
							substring(m,35,2) AS MacAddress
						FROM @t";

                        object result = cmd.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            return result.ToString();

                        return string.Empty;
                    }
                }
                finally
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
