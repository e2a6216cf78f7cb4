using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.DeviceFactories
{
    /// <summary>
    /// Configuration class for the static snapshot device.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
    [XmlRoot("device-configuration")]
    public class SoapSnapshotDeviceConfiguration : SoapSnapshotDeviceConfigurationBase<SnapshotDeviceConfiguration>, IStaticSnapshotDeviceConfiguration
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SoapSnapshotDeviceConfiguration"/> class.
        /// </summary>
        public SoapSnapshotDeviceConfiguration() : this(new SnapshotDeviceConfiguration(), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoapSnapshotDeviceConfiguration"/> class.
        /// </summary>
        /// <param name="configuration">Configuration</param>
        /// <param name="deviceManagerId">Device manager id.</param>
        public SoapSnapshotDeviceConfiguration(SnapshotDeviceConfiguration configuration, string deviceManagerId)
            : base(configuration, deviceManagerId)
        {
        }

        public int TransientRecordersCount
        {
            get => Configuration.TransientRecordersCount;
            set => Configuration.TransientRecordersCount = value;
        }

        #endregion


       

    }
}
