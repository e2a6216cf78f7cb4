/*
 * Builds the data point metadata provider for the PEC device from a snapshot file, and rebuilds
 * that file from the database only when it is missing or the configuration asks for it. Before a
 * rebuild, the database schema can be upgraded, optionally after a Yes/No prompt to the user. The
 * snapshot is then created either from the database alone or by syncing with the device through
 * the Simulink data handler. The finished provider reads the snapshot path and uses a factory that
 * returns a new PecGroup each time.
 */
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using System;
using System.IO;
using System.Windows.Forms;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// All four dependencies are checked for null in the constructor, so Build and UpgradeDataBase
    /// use them without further checks.
    /// </summary>
    internal class CachedDataPointMetaDataProviderBuilder : IDataPointMetaDataProviderBuilder
    {
        private readonly SimulinkDataHandler _simulinkDataHandler;
        private readonly PecManager _manager;
        private readonly PecConfiguration _configuration;

        /// <summary>
        /// Creators receive this path as given, while UpgradeDataBase first resolves it with
        /// FileUtil.GetAbsolutePath.
        /// </summary>
        private readonly string _databaseFile;

        public CachedDataPointMetaDataProviderBuilder(SimulinkDataHandler simulinkDataHandler, PecManager manager, PecConfiguration configuration, string databaseFile)
        {
            if (simulinkDataHandler == null)
            {
                throw new ArgumentNullException("simulinkDataHandler");
            }

            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (databaseFile == null)
            {
                throw new ArgumentNullException("databaseFile");
            }

            _simulinkDataHandler = simulinkDataHandler;
            _manager = manager;
            _configuration = configuration;
            _databaseFile = databaseFile;
        }

        public IDataPointMetaDataProvider Build()
        {
            // The file name depends on the manager's target culture, so each culture can have its
            // own snapshot file.
            string snapshotFile = _manager.GetDataBaseSnapshotFileName(_manager.TargetCulture);
            string fullSnapshotPath = FileUtil.GetConfigurationFilePath(snapshotFile);
            bool snapshotFileExists = File.Exists(fullSnapshotPath);
            // Example: the file exists and RecreateSnapshot is false, so the existing snapshot is
            // reused and the database is not touched; if the file is missing, it is rebuilt
            // whatever the flag says.
            bool snapshotRecreationNeeded = !snapshotFileExists || _configuration.RecreateSnapshot;

            if (snapshotRecreationNeeded)
            {
                // The upgrade runs before either creator reads the database file.
                var upgradeDatabase = _configuration.UpgradeDataBase;
                if (upgradeDatabase)
                {
                    var promptUser = _configuration.PromptUserForDataBaseUpgradeConfirmation;
                    var upgradeBackupPath = _configuration.UpgradeDataBaseBackupPath;
                    UpgradeDataBase(_databaseFile, promptUser, upgradeBackupPath);       
                }

                // One creator takes the Simulink data handler to build the snapshot from the
                // device and sync it with the database; the other builds it from the database file
                // alone.
                if (_configuration.SynchronizeSnapshotWithDatabase)
                {
                    var creator = new DeviceSnapshotAndSynchronizeWithDatabaseCreator(_simulinkDataHandler);
                    creator.Create(_manager, fullSnapshotPath, _databaseFile);
                }
                else
                {
                    var creator = new SnapshotFromDatabaseCreator();
                    creator.Create(_manager, fullSnapshotPath, _databaseFile);
                }
            }

            // The handler gets a factory that returns a new PecGroup on each call.
            IDataPointMetaDataProvider provider = new DataModelSnapshotHanlder(fullSnapshotPath, () => { return new PecGroup(); });
            return provider;
        }

        private void UpgradeDataBase(string databaseFile, bool promptUserForConfirmation, string backupPath)
        {
            var absolutePath = FileUtil.GetAbsolutePath(databaseFile);
            var upgrader = new DbSchemaUpgrader(absolutePath, backupPath, CTLog.Instance);
            // When no upgrade is required, nothing else happens: no prompt and no use of the
            // backup path.
            if (upgrader.CheckIfUpgradeIsRequired())
            {
                if (promptUserForConfirmation)
                {
                    var question = String.Format(PropertyStrings.Ask_Do_Db_Upgrade, absolutePath, backupPath);
                    var result = MessageBox.Show(question, PropertyStrings.Database_upgrade_is_required, MessageBoxButtons.YesNo);
                    // Answering No skips the upgrade without an error, and Build goes on to create
                    // the snapshot from the database as it is.
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                upgrader.UpgradeToCurrentVersion();
            }
        }
    }
}
