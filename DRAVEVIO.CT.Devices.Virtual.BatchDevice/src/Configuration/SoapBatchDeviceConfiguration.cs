using System;
using System.IO;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    /// <summary>
    /// Soap device configuration implementation.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("device-configuration")]
    public sealed class SoapBatchDeviceConfiguration : SoapSnapshotDeviceConfigurationBase<BatchDeviceConfiguration>, IBatchDeviceConfiguration
    {
        /// <summary>
        /// Constructor. Public so it can be serialized.
        /// </summary>
        public SoapBatchDeviceConfiguration()

            : base(new BatchDeviceConfiguration(), "")
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configuration">device configuration.</param>
        /// <param name="deviceManagerId">device manager id.</param>
        public SoapBatchDeviceConfiguration(BatchDeviceConfiguration configuration, string deviceManagerId)
            : base(configuration, deviceManagerId)
        {
        }

        /// <summary>File name of the Transient Recorder's model file</summary>
        public string TransientRecordersModelFile
        {
            get
            {
                return Configuration.TransientRecordersModelFile;
            }
        }
    }
}
