/*
 * Wraps one lazily opened database connection and at most one open reader. DoSQL runs a statement
 * and moves to its first row, dbSkip steps to the next row, the fetch methods read columns of the
 * current row, and Close releases everything. The connection is opened on the first DoSQL from the
 * named config entry's provider and connection string, then reused until Close.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace NorleRio
{
    /// <summary>
    /// Runs one statement at a time on the connection named in the program's config and walks its
    /// rows. Errors never throw: they land in LastError and in Mess.
    /// </summary>
    public class SqlStmt
    {
        public MessLog Mess;
        public string LastError = String.Empty;

        private string connectionName;
        private DbConnection conn;
        private DbCommand cmd;
        private DbDataReader reader;

        public SqlStmt(string connectionName)
        {
            this.connectionName = connectionName;
        }

        /// <summary>
        /// True when the statement stands on its first row; false when it has none, returns no
        /// rows or fails.
        /// </summary>
        public bool DoSQL(string sql)
        {
            // Disposes the previous reader and command first, because the new command runs on the
            // same connection.
            CloseReader();
            try
            {
                if (conn == null)
                {
                    // A connection name missing from the config gives null settings. The next line
                    // then throws, the catch handles it, and conn stays null.
                    ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionName];
                    DbConnection c = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
                    c.ConnectionString = settings.ConnectionString;
                    c.Open();
                    // conn is assigned only after Open succeeds, so a failed open is tried again
                    // on the next call.
                    conn = c;
                }
                cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                reader = cmd.ExecuteReader();
                LastError = String.Empty;
                // Read gives false for an empty result or a statement that returns no rows.
                // LastError stays empty in that case, unlike a failure.
                return reader.Read();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                if (Mess != null)
                    Mess.Log("SQL error: " + ex.Message + " in: " + sql);
                return false;
            }
        }

        public bool DoSQLFormat(string format, params object[] args)
        {
            // Literal braces in format must be doubled, as {{ and }}, for String.Format.
            return DoSQL(String.Format(format, args));
        }

        public bool dbSkip()
        {
            // Returns false once rows run out, and also when no statement has run, the last one
            // failed, or Close was called.
            return reader != null && reader.Read();
        }

        public string fetch(string column)
        {
            // A database null comes back as an empty string.
            return Convert.ToString(reader[column]);
        }

        public int ifetch(string column)
        {
            object value = reader[column];
            // A database null reads as 0; other values go through Convert.ToInt32, so a decimal
            // 12.6 becomes 13.
            return value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public DateTime dtfetch(string column)
        {
            object value = reader[column];
            // A database null reads as DateTime.MinValue.
            return value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public void Close()
        {
            CloseReader();
            if (conn != null)
                conn.Dispose();
            conn = null;
        }

        private void CloseReader()
        {
            if (reader != null)
                reader.Dispose();
            if (cmd != null)
                cmd.Dispose();
            reader = null;
            cmd = null;
        }
    }
}
