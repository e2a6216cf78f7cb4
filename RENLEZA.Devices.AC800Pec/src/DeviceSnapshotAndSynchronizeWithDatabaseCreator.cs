/*
 * Writes a fresh XML snapshot of a device's OPC and Simulink data points and its Simulink events,
 * then diffs that snapshot against a database and synchronizes the database from it. Create first
 * calls CreateDeviceSnapshot, which overwrites the snapshot file, and only then reads that file
 * back, so the two steps must stay in that order. The event and data models are each matched and
 * compared by a MatcherComparer chain before their synchronizers run. All steps share one target
 * culture and the sync contexts built in Create.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Synchronization.Comparers;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Events;
using RENLEZA.Core.Util.Snapshots;

using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.Util;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec
{
    internal class DeviceSnapshotAndSynchronizeWithDatabaseCreator : ISnapshotCreator
    {
        private readonly SimulinkDataHandler _simulinkDataHandler;

        public DeviceSnapshotAndSynchronizeWithDatabaseCreator(SimulinkDataHandler simulinkDataHandler)
        {
            if (simulinkDataHandler == null)
            {
                throw new ArgumentNullException("simulinkDataHandler");
            }
            _simulinkDataHandler = simulinkDataHandler;
        }

        public void Create(PecManager manager, string dataBaseSnapshotFile, string databaseFile)
        {
            CreateDeviceSnapshot(manager, dataBaseSnapshotFile);
            XmlSnapshotReader snapshot = new XmlSnapshotReader(dataBaseSnapshotFile);
            CachedSyncDataEntityProvider databaseProvider = new CachedSyncDataEntityProvider(databaseFile);
            IEnumerable<CultureInfo> supportedCultures = databaseProvider.GetSupportedCultures();
            CultureResolver resolver = new CultureResolver(supportedCultures);
            // The manager's target culture is mapped onto one the database supports, and that
            // single culture drives the snapshot provider and both sync contexts.
            CultureInfo targetCulture = resolver.ResolveCompatibleLocale(manager.TargetCulture);
            SyncSnapshotDataProvider snapshotProvider = new SyncSnapshotDataProvider(snapshot, targetCulture);

            EventSyncContext eventSyncContext = new EventSyncContext(new[] { targetCulture }, false);

            //Compare and synchronize event model.
            IDiffer<IWriteableEventEntityProvider, IEventEntityProvider> snapshotEventMatcher = new EventModelMatcher();
            IDiffer<IWriteableEventEntityProvider, IEventEntityProvider> snapshotEventComparer = new EventModelComparer(eventSyncContext);
            MatcherComparer<IWriteableEventEntityProvider, IEventEntityProvider> eventComparerSnapshot = new MatcherComparer<IWriteableEventEntityProvider, IEventEntityProvider>(new[] { snapshotEventMatcher, snapshotEventComparer });
            // Differs take the snapshot first and the database second; the synchronizers below
            // take the two providers in the opposite order.
            eventComparerSnapshot.RunDiffer(snapshotProvider, databaseProvider);

            // One context configures both the diff and the synchronization of the data model;
            // import of new data and deletion of local-only data are switched off while the other
            // flags are on, for groups and for data points alike.
            GroupSyncContext datamodelSyncContext = new GroupSyncContext(true, new[] { targetCulture })
                                                   {
                                                       ImportNewData = false,
                                                       DeleteLocalOnly = false,
                                                       RecurseChildGroups = true,
                                                       AddNewColumns = true,
                                                       MoveRelocatedData = true,
                                                       SynchronizeChangedProperties = true,
                                                       DataPointSyncContext =
                                                           {
                                                               AddNewColumns = true,
                                                               MoveRelocatedData = true,
                                                               SynchronizeBitFields = true,
                                                               SynchronizeEnums = true,
                                                               SynchronizeRoles = true,
                                                               SynchronizeTags = true,
                                                               SynchronizeUnits = true,
                                                               ImportNewData = false,
                                                               DeleteLocalOnly = false,
                                                               SynchronizeChangedProperties = true
                                                           }
                                                   };

            //Compare and synchronize data model.
            IDiffer<IWriteableDataEntityProvider, IDataEntityProvider> snapshotDataModelMatcher = new DataModelMatcher();
            IDiffer<IWriteableDataEntityProvider, IDataEntityProvider> snapshotDataModelComparer = new DataModelComparer(datamodelSyncContext);
            IDiffer<IWriteableDataEntityProvider, IDataEntityProvider> snapshotColumnMatcher = new ColumnMatcher(datamodelSyncContext);
            // The chain runs in array order: DataModelMatcher, then ColumnMatcher, then
            // DataModelComparer, all sharing the same context.
            MatcherComparer<IWriteableDataEntityProvider, IDataEntityProvider> dataModelComparerSnapshot = new MatcherComparer<IWriteableDataEntityProvider, IDataEntityProvider>(new[] { snapshotDataModelMatcher, snapshotColumnMatcher, snapshotDataModelComparer });
            dataModelComparerSnapshot.RunDiffer(snapshotProvider, databaseProvider);

            DataModelSynchronizer dataSyncSnapshot = new DataModelSynchronizer(datamodelSyncContext);
            // The data model is synchronized before the event model, each on the providers the
            // differs above have just processed.
            dataSyncSnapshot.SynchronizeProviders(databaseProvider, snapshotProvider);

            EventModelSynchronizer eventModelSynchronizerSnapshot = new EventModelSynchronizer(eventSyncContext);
            eventModelSynchronizerSnapshot.SynchronizeProviders(databaseProvider, snapshotProvider);

            snapshotProvider.Update();
        }

        /// <summary>
        /// Gathers Simulink events over SOAP from the configured device address and port, plus the
        /// OPC and Simulink data point trees, and writes them all into one snapshot file.
        /// </summary>
        private void CreateDeviceSnapshot(PecManager manager, string dataBaseSnapshotFile)
        {
            //PEC configuration
            PecConfiguration configuration = manager.GetConfiguration();

            //Get Simulink Events
            List<IDeviceEventDescriptor> deviceEvents = SimulinkEventScanner.BrowseEvents(configuration.DeviceAddress,
                                                               configuration.SoapPort);

            //Get OPC and Simulink data points
            IDataPointGroup opcItems = new OpcDataBrowser(manager).Browse();
            // Either browse may return null; OpcDataBrowser does so when no OPC connection string
            // is configured.
            IDataPointGroup simulinkItems = _simulinkDataHandler.Browse();

            //Create CIT snapshot from OPC and Simulink data points
            using (var snapshotCreator = new XmlSnapshotWriter(manager.GetDeviceInformation(), new FileStream(dataBaseSnapshotFile, FileMode.Create), null))
            { 
                // FileMode.Create replaces any existing snapshot file, and null groups are
                // filtered out so a device without OPC still yields a snapshot of its Simulink
                // data.
                snapshotCreator.WriteDataModel((new[] { opcItems, simulinkItems }).Where(g => g != null), new EmptySerializableDataPointMetaDataProvider()); 
                snapshotCreator.WriteEventModel(deviceEvents, EventDescriptionProvider.Empty);
            }
        }
    }
}
