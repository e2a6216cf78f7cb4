/*
 * Adds one integer setting, the transient recorder count, to the shared device settings. It
 * registers the setting under a string key and exposes it through a typed property that reads and
 * writes the inherited property store by that key.
 */
using System;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration {
    [Serializable]
    public class SnapshotDeviceConfiguration : SnapshotDeviceConfigurationBase, IStaticSnapshotDeviceConfiguration {
        public SnapshotDeviceConfiguration() {
        }
        
        public SnapshotDeviceConfiguration(string deviceId, string deviceName) : base(deviceId, deviceName) {
        }

        /// <summary>
        /// Stored values are looked up by this key, not by the C# property name, so creation, get
        /// and set must all use it.
        /// </summary>
        private const string PropertyTransientRecordersCount = "TransientRecordersNumber";
        private const Int32 DefaultTransientRecordersCount = 6;

        private static readonly String PropertyTransientRecordersCountName = DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Properties.Strings.SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName;

        private static readonly String PropertyTransientRecordersCountDescription = DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Properties.Strings.SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDescription;

        public Int32 TransientRecordersCount
        {
            // The cast relies on the stored value being an Int32, as the default registered below
            // is.
            get { return (Int32)GetPropertyValue(PropertyTransientRecordersCount); }
            set { SetPropertyValue(PropertyTransientRecordersCount, value); }
        }

        /// <summary>
        /// Registers the key, localized name, description and default of 6 in the inherited
        /// property store.
        /// </summary>
        protected override void InitializeExtraProperties() {
            CreateProperty(PropertyTransientRecordersCount, PropertyTransientRecordersCountName,
                           PropertyTransientRecordersCountDescription, DefaultTransientRecordersCount);
        }
    }
}
