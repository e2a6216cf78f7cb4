/*
 * Base class for schema migration of Firebird project databases. It reads the stored schema
 * version, opens connections by file name, and runs an embedded SQL script with optional code
 * steps before and after the script on one connection.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using RENLEZA.Core.DataAccess.Properties;
using RENLEZA.Core.Log;

namespace RENLEZA.Core.DataAccess.Util
{
    public class DatabaseUpgradeHelper
    {
        /// <summary>
        /// The schema version the downgrader reports as its starting point.
        /// </summary>
        public static readonly string LatestVersion = "2.0.1";

        protected static string GetDatabaseVersion(FbConnection fbConnection)
        {
            const string sqlDbVersion = @"Select DB_VERSION FROM APP_MAIN;";
            var command = new FbCommand(sqlDbVersion, fbConnection);

            try
            {
                // Opens the caller's connection and leaves it open, so the caller owns closing it.
                fbConnection.Open();
                var result = command.ExecuteScalar();
                // Returns null when APP_MAIN has no row.
                return result == null ? null : result.ToString();
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log("Exception while checking DB version:\n" + ex);
                // Any failure, whether in opening or in the query, is logged in full and rethrown
                // as a FirebirdException carrying only the original message.
                throw new FirebirdException(string.Format(Resources.Error_FirebirdOrWrongInputFile, ex.Message));
            }
        }

        protected FbConnection CreateConnection(string fileName)
        {
            var conStr = DatabaseConnectionStringUtil.GetConnectionString(fileName);
            return new FbConnection(conStr);
        }

        /// <summary>
        /// The script is parsed before any connection is opened. The steps then run in this order:
        /// the pre-SQL action, the batch with auto-commit, then the post-SQL action.
        /// </summary>
        protected void RunUpgradeScript(
            string fileName,
            string sql,
            Action<FbConnection> customConversionsPostSql = null,
            Action<FbConnection> customConversionsPreSql = null)
        {
            var fbScript = new FbScript(sql);
            fbScript.Parse();
            using (var conn = CreateConnection(fileName))
            {
                conn.Open();
                if (customConversionsPreSql != null)
                {
                    customConversionsPreSql(conn);
                }

                var batch = new FbBatchExecution(conn);
                batch.AppendSqlStatements(fbScript);

                batch.Execute(true);
                if (customConversionsPostSql != null)
                {
                    customConversionsPostSql(conn);
                }

                conn.Close();
                // Pooling is on in the connection string, so clearing the pool releases the
                // physical connection to this file after the upgrade.
                FbConnection.ClearPool(conn);
            }
        }
    }
}
