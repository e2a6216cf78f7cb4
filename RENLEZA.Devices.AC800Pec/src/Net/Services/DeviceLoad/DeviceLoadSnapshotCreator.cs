using System;
using System.Collections.Generic;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.DeviceLoad;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceLoad
{
    /// <summary>
    /// Holds an instance of  <see cref="DeviceLoadSnapshotCreator{TLoad,TStatistics}"/>
    /// 
    /// This class provides methods to create snapshots with based on the soap version, this class
    /// will be specific routines based on the soap version. for example, for version 1.0 or 1.1
    /// there is no multi-core processor so, the snapshot will be created as single core. For version
    /// 1.2, if the multi-core processors are available the core information will be copied to each
    /// core.
    /// </summary>
    /// <typeparam name="TLoad">See <see cref="ControllerLoad"/></typeparam>
    /// <typeparam name="TStatistics">See
    /// <see cref="ContextStatistics"/></typeparam>
    internal abstract class DeviceLoadSnapshotCreator<TLoad, TStatistics>
        where TLoad : ControllerLoad
        where TStatistics : ContextStatistics
    {

        protected abstract void FillItem(CoreLoadItem item, TStatistics statistic);

        public bool IsValid(TLoad load)
        {
            return load.dTimeStamp != 0
                && load.fLogTime != 0;
        }

        private static CoreLoadItem CreateLoadItem(ContextStatistics statistic, LoadItemType itemType)
        {
            var loadItem = new CoreLoadItem
            {
                ActivationCount = statistic.numberOfActivations,
                AverageExecutionTime = statistic.averageExeTime,
                ItemId = statistic.id,
                Name = statistic.name,
                ItemLoad = statistic.load / 100f,
                ItemType = itemType,
                MaxExecutionTime = statistic.maxExeTime,
                MinExecutionTime = statistic.minExeTime,
                Priority = statistic.priority,
                RunningTime = statistic.runningTime
            };

            return loadItem;
        }

        public DeviceLoadSnapshot CreateSnapshot(TLoad load)
        {
            var snapshot = CreateDeviceLoadSnapshot(load);

            GenerateLoadItemList(snapshot, load.intStatistics, LoadItemType.Interrupt);
            GenerateLoadItemList(snapshot, load.taskStatistics, LoadItemType.Task);

            return snapshot;
        }

        private DeviceLoadSnapshot CreateDeviceLoadSnapshot(TLoad controllerLoad)
        {
            var snapshot = new DeviceLoadSnapshot
            {
                ReflectedTimeRange = new TimeSpan((long)(controllerLoad.fLogTime * 10.0f))
            };

            var systemBase = new DateTime(1970, 1, 1);

            systemBase = systemBase.AddSeconds(controllerLoad.dTimeStamp);
            snapshot.Timestamp = systemBase.ToLocalTime();

            snapshot.TotalLoad = controllerLoad.fTotalLoad / 100.0f;

            return snapshot;
        }

        private void GenerateLoadItemList(DeviceLoadSnapshot snapshot, IEnumerable<ContextStatistics> statistics,
                                          LoadItemType itemType)
        {
            if (statistics == null)
            {
                return;
            }

            foreach (var stat in statistics)
            {
                if (itemType == LoadItemType.Task)
                {
                    /* Priority greater than 255 are not supported */
                    if (stat.priority > 255)
                    {
                        continue;
                    }
                }

                var item = CreateLoadItem(stat, itemType);
                FillItem(item, (TStatistics)stat);
                snapshot.LoadItems.Add(item);
            }
        }
    }
}
