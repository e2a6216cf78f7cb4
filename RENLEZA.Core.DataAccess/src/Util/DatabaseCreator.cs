/*
 * Creates a new Firebird database file and runs the embedded empty-database script on it to build
 * the schema.
 */
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using RENLEZA.Core.DataAccess.Properties;

namespace RENLEZA.Core.DataAccess.Util
{
    public static class DatabaseCreator
    {
        public static void CreateEmpty(string fileName)
        {
            var connectionString = DatabaseConnectionStringUtil.GetConnectionString(fileName, false);
            // Page size 16384 and forced writes on. The last argument is the overwrite flag, which
            // is off, so an existing file is not replaced.
            FbConnection.CreateDatabase(connectionString, 16384, true, false);
            var script = new FbScript(Encoding.UTF8.GetString(Resources.EmptyDatabase));
            script.Parse();
            using (var connection = new FbConnection(connectionString))
            {
                var batch = new FbBatchExecution(connection);
                batch.AppendSqlStatements(script);
                // Executes the parsed statements in order with auto-commit.
                batch.Execute(true);
            }
        }
    }
}
