/*
 * Configures a batch-replay device by adding one string setting, the transient recorders model
 * file, to the settings inherited from SnapshotDeviceConfigurationBase. InitializeExtraProperties
 * registers that setting under a fixed key, and the read-only TransientRecordersModelFile property
 * reads it back by the same key.
 */
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System;
    using System.Xml.Serialization;

    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Properties;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;

    using global::RENLEZA.Core.Platform.Devices;

    [Serializable]
    public class BatchDeviceConfiguration: SnapshotDeviceConfigurationBase, IBatchDeviceConfiguration
    {
        /// <summary>
        /// Both registration and lookup use this key, so changing it in one place only would make
        /// the getter look up a key that was never created.
        /// </summary>
        private const string PropertyTransientRecordersModelFile = "TransientRecordersModelFile";
        private const string DefaultTransientRecordersModelFile = "";
        private static readonly string PropertyTransientRecordersModelFileName = Strings.SnapshotDeviceConfiguration_PropertyTransientRecordersModelFileName;
        private static readonly string PropertyTrendingRecordersModelFileDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyTransientRecordersModelFileName;

        public BatchDeviceConfiguration()
        {
        }

        public BatchDeviceConfiguration(string deviceId, string deviceName)
            : base(deviceId, deviceName)
        {
        }

        public string TransientRecordersModelFile
        {
            // The cast to string holds for the empty-string default registered below.
            get { return (string)GetPropertyValue(PropertyTransientRecordersModelFile); }
        }

        protected override void InitializeExtraProperties()
        {
            // Until a path is assigned, the setting holds the empty default.
            CreateProperty(PropertyTransientRecordersModelFile, PropertyTransientRecordersModelFileName, PropertyTrendingRecordersModelFileDescription, DefaultTransientRecordersModelFile);
        }
    }
}
