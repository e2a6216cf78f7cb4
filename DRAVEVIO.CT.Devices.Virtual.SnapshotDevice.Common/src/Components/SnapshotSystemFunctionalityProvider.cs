/*
 * Serves controller load, application info and a few no-op operations for a simulated device,
 * using load snapshots read from files that a directory scanner finds. Reload reads all snapshots
 * into a list and resets a cursor. Each GetControllerLoad call returns the snapshot under the
 * cursor and advances it, wrapping to the start, so repeated polls cycle through the recordings.
 * Each snapshot's items are split into task and interrupt statistics, with loads scaled by 100.
 * TriggerLoadMeasurement rereads the files, and the configured measurement duration only changes
 * the reported log time.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices;
using RENLEZA.Devices.Services.DeviceLoad;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    [Serializable]
    internal class SnapshotSystemFunctionalityProvider : ISystemFunctionalityProvider
    {
        #region '.-Members-. '

        private readonly string _deviceDescription;
        private readonly DirectoryScannerProvider _snapshotDirScanner;
        private readonly IDataRetriever<IEnumerable<FileInfo>, IEnumerable<DeviceLoadSnapshot>> _snapshotReader;
        private readonly ITimeConverter _timeConverter;
        /// <summary>
        /// Filled by Reload, so GetControllerLoad requires Initialize or Reload to have run first
        /// and at least one snapshot to have been read; an empty list makes the indexing throw.
        /// </summary>
        private List<DeviceLoadSnapshot> _loadSnapshots;
        /// <summary>
        /// Position of the snapshot the next GetControllerLoad call returns; reset to 0 by every
        /// Reload.
        /// </summary>
        private int _snapshotIndex;

        /// <summary>
        /// Reported as fLogTime; it stays 100 until ConfigLoadMeasurementDuration overwrites it.
        /// </summary>
        private float _logTime = 100;

        #endregion '.-Members-. '

        #region '.-Constructors->

        public SnapshotSystemFunctionalityProvider(string deviceType, string deviceRelease, DirectoryScannerProvider snapshotDirScanner,
                                                   IDataRetriever<IEnumerable<FileInfo>, IEnumerable<DeviceLoadSnapshot>> snapshotReader, string deviceDescription, ITimeConverter timeConverter)
        {
            if (deviceType == null)
                throw new ArgumentNullException("deviceType");

            if (deviceRelease == null)
                throw new ArgumentNullException("deviceRelease");

            if (snapshotDirScanner == null)
                throw new ArgumentNullException("snapshotDirScanner");

            if (snapshotReader == null)
                throw new ArgumentNullException("snapshotReader");

            if (deviceDescription == null)
                throw new ArgumentNullException("deviceDescription");

            if (timeConverter == null)
                throw new ArgumentNullException("timeConverter");

            DeviceType = deviceType;
            DeviceRelease = deviceRelease;
            _snapshotDirScanner = snapshotDirScanner;
            _snapshotReader = snapshotReader;
            _deviceDescription = deviceDescription;
            _timeConverter = timeConverter;
        }

        #endregion '.-Constructors->

        #region '.-Methods-.'

        public void Initialize()
        {
            Reload();
        }

        public void Reload()
        {
            var snapshots = _snapshotDirScanner.GetFiles();
            // Builds a new list rather than updating the old one, so the cursor reset below always
            // matches the fresh contents.
            _loadSnapshots = new List<DeviceLoadSnapshot>(_snapshotReader.Retrieve(snapshots));
            _snapshotIndex = 0;
        }

        #endregion '.-Methods-.'

        #region '.-Properties-.'

        public string DeviceType { get; private set; }
        public string DeviceRelease { get; private set; }

        #endregion '.-Properties-.'

        public void MakeDir(string dir)
        {
            //cannot be implemented more
        }

        public Modules GetModuleInfo()
        {
            return new Modules();
        }

        public ControllerLoad GetControllerLoad()
        {
            var snapshot = _loadSnapshots[_snapshotIndex];
            // Advances and wraps the cursor: with three snapshots, successive calls return
            // snapshots 0, 1, 2, 0, 1 and so on.
            _snapshotIndex = (_snapshotIndex = _snapshotIndex + 1) % _loadSnapshots.Count;

            // The timestamp is one second before the current local time, converted by the time
            // converter; it isn't taken from the snapshot.
            var actTime = _timeConverter.ToPecSpecificSeconds(DateTime.Now.AddSeconds(-1));

            ContextStatistics[] tasks;
            ContextStatistics[] intr;

            ParseLoadSnapshot(out tasks, out intr, snapshot.LoadItems);

            return new ControllerLoad
                       {
                           dTimeStamp = actTime,
                           fLogTime = _logTime,
                           fTotalLoad = (float) (snapshot.TotalLoad*100),
                           taskStatistics = tasks,
                           intStatistics = intr
                       };
        }

        public ApplicationInfo GetApplicationInfo()
        {
            var result = new ApplicationInfo();

            // Both info blocks report the device description, with the device release as version;
            // the remote FPGA list is empty.
            result.CAInfo = new CAInfo {Description = _deviceDescription, Version = DeviceRelease};
            result.PecFpgaInfo = new FpgaInfo {Description = _deviceDescription, Version = DeviceRelease};
            result.RemoteFpgaInfo = new FpgaInfo[0];

            return result;
        }

        public void ConfigLoadMeasurementDuration(int measurementDuration)
        {
            // Its only effect is the fLogTime value of later GetControllerLoad results; it doesn't
            // change which snapshot is returned.
            _logTime = measurementDuration;
        }

        public void ConfigLoadMeasurementInterval(int measurementInterval)
        {
            //Cannot implement this method
        }

        public bool TriggerLoadMeasurement()
        {
            // Rereads the snapshot files and restarts the cycle at the first snapshot; it returns
            // true whenever the reload doesn't throw.
            Reload();
            return true;
        }

        private void ParseLoadSnapshot(out ContextStatistics[] taskStatistics, out ContextStatistics[] interruptStatistics, LoadItemCollection loadItems)
        {
            // Both lists start with capacity half the item count, e.g. 10 items give 5 each; items
            // that are neither tasks nor interrupts are dropped.
            var taskStatisticsList = new List<ContextStatistics>(loadItems.Count/2);
            var interruptStatisticsList = new List<ContextStatistics>(taskStatisticsList.Capacity);

            foreach (LoadItem loadItem in loadItems)
            {
                if (loadItem.ItemType == LoadItemType.Task)
                {
                    taskStatisticsList.Add(ConvertLoadItem(loadItem));
                }
                else if (loadItem.ItemType == LoadItemType.Interrupt)
                {
                    interruptStatisticsList.Add(ConvertLoadItem(loadItem));
                }
            }
            taskStatistics = taskStatisticsList.ToArray();
            interruptStatistics = interruptStatisticsList.ToArray();
        }

        private ContextStatistics ConvertLoadItem(LoadItem loadItem)
        {
            // Execution and running times are cast to float; the other fields are copied as they
            // are.
            return new ContextStatistics
                       {
                           averageExeTime = (float) loadItem.AverageExecutionTime,
                           id = loadItem.ItemId,
                           load = GetItemLoad(loadItem),
                           maxExeTime = (float) loadItem.MaxExecutionTime,
                           minExeTime = (float) loadItem.MinExecutionTime,
                           name = loadItem.Name,
                           numberOfActivations = loadItem.ActivationCount,
                           priority = loadItem.Priority,
                           runningTime = (float) loadItem.RunningTime
                       };
        }


        private float GetItemLoad(LoadItem loadItem)
        {
            // Scaled by 100 like the total load, so 0.25 becomes 25.
            return (float) (loadItem.ItemLoad*100);
        }
    }
}
