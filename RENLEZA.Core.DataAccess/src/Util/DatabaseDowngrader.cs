/*
 * Produces an older-schema copy of a project database. The source file is copied to the target
 * path, and then downgrade scripts are applied to the copy only. Steps are chained so that each
 * older target runs every newer downgrade first. Going down to 1.2 also converts RTF descriptions
 * to plain text, using the converter passed in by the caller, before the last script runs.
 */
using System;
using System.IO;
using RENLEZA.Core.DataAccess.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace RENLEZA.Core.DataAccess.Util
{
    public class DatabaseDowngrader : DatabaseUpgradeHelper
    {
        private Func<string, string> _rtfToPlainTextConverter;

        /// <summary>
        /// Create copy from 'fromPath', save applying scripts from schema param.
        /// </summary>
        /// <param name="sourceDataBasePath"></param>
        /// <param name="targetDataBaseFilePath"></param>
        /// <param name="schema"></param>
        /// <param name="rtfToPlainTextConverter"></param>
        public void Downgrade(
            string sourceDataBasePath,
            string targetDataBaseFilePath,
            string schema,
            Func<string, string> rtfToPlainTextConverter)
        {
            if (sourceDataBasePath == null)
            {
                throw new ArgumentNullException("sourceDataBasePath");
            }
            if (targetDataBaseFilePath == null)
            {
                throw new ArgumentNullException("targetDataBaseFilePath");
            }
            if (schema == null)
            {
                throw new ArgumentNullException("schema");
            }
            if (rtfToPlainTextConverter == null)
            {
                throw new ArgumentNullException("rtfToPlainTextConverter");
            }

            // Stored in a field because ConvertDpDescriptionToRtf runs later as a callback and
            // cannot receive the converter as an argument.
            _rtfToPlainTextConverter = rtfToPlainTextConverter;
            
            var dbFilePath = System.Environment.ExpandEnvironmentVariables(targetDataBaseFilePath);
            // A relative target is resolved against the source database's folder. For example,
            // source C:\proj\a.fdb and target old.fdb give C:\proj\old.fdb.
            if (!Path.IsPathRooted(dbFilePath))
			{
                var sourceDirectory = Path.GetDirectoryName(sourceDataBasePath);
                dbFilePath = Path.Combine(sourceDirectory, dbFilePath);
			}

            // Overwrites any existing target, and the source file itself is never changed.
            File.Copy(sourceDataBasePath, dbFilePath, true);

            Downgrade(dbFilePath, schema);
        }

        /// <summary>
        /// Each case runs the scripts from newest to oldest. An unlisted version throws after the
        /// file has already been copied.
        /// </summary>
        private void Downgrade(string dataBasePath, string toVersion)
        {
            switch (toVersion)
            {
                case "1.6.1":
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_2_1_0);
                    return;

                case "1.5.1":
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_2_1_0);
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_1_6_1);
                    return;

                case "1.2":
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_2_1_0);
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_1_6_1);
                    // Passed in the pre-SQL slot, so descriptions are converted before the 1.5.1
                    // downgrade script runs.
                    Action<FbConnection> convertRtfToPlainText = ConvertRtfToPlainText;
                    RunUpgradeScript(dataBasePath, Resources.Downgrade_from_1_5_1, null, convertRtfToPlainText);
                    return;
            }

            // The message names LatestVersion as the starting version, whatever the copied file
            // actually holds.
            throw new InvalidOperationException(
                string.Format("Data base downgrade from '{0}' to '{1}' is not supported.",
                              LatestVersion,
                              toVersion));
        }

        private void ConvertRtfToPlainText(FbConnection connection)
        {
            ConvertDpDescriptionToRtf(connection, "DP_DATAPOINT_LOCALIZED", "DATAPOINT_ID", "DATAPOINT_DESCRIPTION");
            ConvertDpDescriptionToRtf(connection, "EVENTS_EVENT_LOCALIZED", "EVENT_ID", "EVENT_DESCRIPTION");
            ConvertDpDescriptionToRtf(connection, "DP_GROUP_LOCALIZED", "GROUP_ID", "GROUP_DESCRIPTION");
        }

        /// <summary>
        /// Rewrites the description column of one localized table through _rtfToPlainTextConverter,
        /// row by row. Rows are keyed by id and LOCALE.
        /// </summary>
        private void ConvertDpDescriptionToRtf(FbConnection connection, string tableName, string idName, string descriptionName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentException("Is null or empty", "tableName");
            }
            if (string.IsNullOrEmpty(idName))
            {
                throw new ArgumentException("Is null or empty", "idName");
            }
            if (string.IsNullOrEmpty(descriptionName))
            {
                throw new ArgumentException("Is null or empty", "descriptionName");
            }

            // Under RunUpgradeScript the connection is already open. This check lets the method
            // also work on a closed connection.
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            // Table and column names are formatted into the SQL text, while values go in as
            // parameters. Rows whose description is NULL do not satisfy <> '', so the string cast
            // below never meets a database null.
            var sqlSelect = string.Format(@"SELECT r.{1}, r.LOCALE, r.{2}
FROM {0} r
WHERE r.{2} <> ''", tableName, idName, descriptionName);

            var sqlUpdate = string.Format(@"UPDATE {0}
SET {2} = @description
WHERE {1} = @id  AND LOCALE = @locale", tableName, idName, descriptionName);

            var command = new FbCommand(sqlSelect, connection);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var sourceText = (string)reader[descriptionName];
                    var convertedText = _rtfToPlainTextConverter(sourceText);

                    var id = Convert.ToInt32(reader[idName]);
                    var locale = (string)reader["LOCALE"];
                    // Each row is updated through a separate command on the same connection while
                    // the reader is still open.
                    using (var updateCommand = new FbCommand(sqlUpdate, connection))
                    {
                        updateCommand.Parameters.Add("@id", id);
                        updateCommand.Parameters.Add("@locale", locale);
                        updateCommand.Parameters.Add("@description", convertedText);
                        updateCommand.ExecuteNonQuery();
                    }
                }
            }
        }

    }
}
