/*
 * Builds a Firebird connection string for a database file, taking server, user and password from
 * the application settings, with pooling on and UTF8 as the character set.
 */
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using RENLEZA.Core.DataAccess.Properties;

namespace RENLEZA.Core.DataAccess.Util
{
    public static class DatabaseConnectionStringUtil
    {
        /// <summary>
        /// Selects FB database settings for any project database.
        /// </summary>
        public static string GetConnectionString(string filePath, bool mustExist = true)
        {
            // Callers creating a new database pass mustExist false, because the file does not
            // exist yet.
            if (mustExist && !File.Exists(filePath))
            {
                throw new FileNotFoundException();
            }

            var builder = new FbConnectionStringBuilder
                              {
                                  DataSource = Settings.Default.DataSource,
                                  Database = filePath,
                                  ServerType = FbServerType.Default,
                                  Pooling = true,
                                  UserID = Settings.Default.UserID,
                                  Password = Settings.Default.Password,
                                  Charset = "UTF8"
                              };
            return builder.ToString();
        }
    }
}
