/*
 * Backs up a database file, then upgrades its schema through DatabaseUpgrader. The constructor
 * resolves the database and backup locations once; the check and the upgrade each build their own
 * DatabaseUpgrader on that file and share nothing else.
 */
using System;
using System.IO;

using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec
{
    internal class DbSchemaUpgrader
    {
        private readonly string _databaseFilePath;
        private readonly string _backupDirectoryPath;
        private readonly ICTLog _log;

        public DbSchemaUpgrader(string databaseFilePath, string backupDirectoryPath, ICTLog log)
        {
            if (databaseFilePath == null)
            {
                throw new ArgumentNullException("databaseFilePath");
            }
            if (backupDirectoryPath == null)
            {
                throw new ArgumentNullException("backupDirectoryPath");
            }
            if (log == null)
            {
                throw new ArgumentNullException("log");
            }

            if (!File.Exists(databaseFilePath))
            {
                throw new Exception(string.Format("File '{0}' does not exist.", databaseFilePath));
            }

            _databaseFilePath = databaseFilePath;
            _log = log;
            
            // A null backup path is rejected above, but an empty or whitespace one means the
            // database's own directory.
            if (string.IsNullOrWhiteSpace(backupDirectoryPath))
            {
                _backupDirectoryPath = Path.GetDirectoryName(_databaseFilePath);
                return;
            }

            // Variables are expanded first; a rooted result is kept as is, and a relative one like
            // 'backups' goes under the database directory.
            var expandedBackupDirectoryPath = Environment.ExpandEnvironmentVariables(backupDirectoryPath);
            if (Path.IsPathRooted(expandedBackupDirectoryPath))
            {
                _backupDirectoryPath = expandedBackupDirectoryPath;
                return;
            }

            var databaseDirectoryPath = Path.GetDirectoryName(_databaseFilePath);
            _backupDirectoryPath = Path.Combine(databaseDirectoryPath, expandedBackupDirectoryPath);
        }

        public bool CheckIfUpgradeIsRequired()
        {
            return new DatabaseUpgrader(_databaseFilePath).UpgradeRequired;
        }

        public void UpgradeToCurrentVersion()
        {
            try
            {
                string filenameFromDatabaseFilePath = Path.GetFileName(_databaseFilePath);
                // The backup keeps the file name plus '.bak', e.g. plant.db becomes plant.db.bak,
                // overwriting any earlier copy of that name.
                string fullPathForBackupCopyForFile = Path.Combine(_backupDirectoryPath, filenameFromDatabaseFilePath) + ".bak";
                Directory.CreateDirectory(_backupDirectoryPath);

                File.Copy(_databaseFilePath, fullPathForBackupCopyForFile, true);

                var upgrader = new DatabaseUpgrader(_databaseFilePath);
                // Copying first leaves the pre-upgrade file in the backup directory should the
                // upgrade fail.
                upgrader.UpgradeDatabase(false);
            }
            catch (Exception ex)
            {
                // Failures at any step are logged and swallowed, so callers get no exception from
                // this method.
                _log.Log("Data base upgrade failed.", ex);
            }
        }

    }
}
