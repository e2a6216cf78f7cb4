/*
 * Builds the device's transient recorders from the static snapshot configuration, using a
 * DefaultTransRecCreator to produce each recorder's configuration. On each reload the creator's
 * ids are reset, then configurable recorders are created first and non-configurable ones second,
 * so the configurable recorders take the lowest ids.
 */
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Components
{
    [System.Serializable]
    class SnapshotTransientRecorderModelProvider : SnapshotTransientRecorderModelProviderBase<Common.Configuration.IStaticSnapshotDeviceConfiguration, DefaultTransRecCreator>
    {

        /// <summary>
        /// The creator is built here from the same data type resolver, device name and signal
        /// sources that go to the base, so recorder configs and the provider share one signal
        /// model.
        /// </summary>
        public SnapshotTransientRecorderModelProvider(Common.Configuration.IStaticSnapshotDeviceConfiguration deviceConfiguration, IModelProvider<SortedDictionary<uint, ISignal>> signalSources, ITimeConverter timeConverter, IDataTypeResolver dataTypeResolver, string applicationName, string applicationVersion, string release, string deviceName) 
            : base(deviceConfiguration, signalSources, timeConverter, dataTypeResolver, applicationName, applicationVersion, release, deviceName, new DefaultTransRecCreator(dataTypeResolver, deviceName, signalSources))
        {
                   
        }


        /// <summary>
        /// Each recorder is initialized before it is added, and its own Id is the key, so keys
        /// follow the creator's id counter.
        /// </summary>
        void CreateRecorders(int size, bool isConfigurable)
        {
            for (var i = 0; i < size; i++)
            {
                var recorder = CreateTransientRecorder(TransRecCreator.CreateRecorderConfig(isConfigurable));
                recorder.Initialize();
                Recorders.Add(recorder.Id, recorder);
            }
        }
        
        protected override void ReloadInternal()
        {
            // Resetting first makes ids restart at 0 on every reload instead of continuing from
            // the previous one.
            TransRecCreator.ResetIds();
            var numberConfigurableSize = DeviceConfiguration.TransientRecordersCount;
            // Integer division puts the odd one on the configurable side: a count of 5 gives 2
            // non-configurable and 3 configurable, a count of 1 gives 1 configurable, and 0
            // creates none.
            var numberNonConfigurableSize = numberConfigurableSize / 2;
            CreateRecorders(numberConfigurableSize - numberNonConfigurableSize, true);
            CreateRecorders(numberNonConfigurableSize, false);
        }


      
    }
}
