using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace RENLEZA.Core.DataAccess.Util
{
    public static class DatabaseConnectionStringUtil
    {
        /// <summary>
        /// Selects FB database settings for any project database.
        /// </summary>
        public static string GetConnectionString(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException();
            }

            var builder = new FbConnectionStringBuilder
                              {
                                  DataSource = "localhost",
                                  Database = filePath,
                                  ServerType = FbServerType.Default,
                                  Pooling = true,
                                  UserID = "SYSDBA",
                                  Password = "masterkey",
                                  Charset = "UTF8"
                              };
            return builder.ToString();
        }
    }
}
