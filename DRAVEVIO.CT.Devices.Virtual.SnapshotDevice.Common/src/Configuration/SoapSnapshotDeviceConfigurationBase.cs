/*
 * Wraps an ISnapshotDeviceConfiguration so it can be handled as a SoapConfiguration, serialized
 * under the XML root "device-configuration". The constructor passes the wrapped object's id, name
 * and settings to the SoapConfiguration base and keeps the object itself. Every snapshot property
 * then reads and writes straight through to that object. Checks such as the
 * SimulatedEventsInterval lower bound are therefore applied by the wrapped configuration, not
 * here.
 */
using System;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration
{
    [Serializable, XmlRoot("device-configuration")]
    public abstract class SoapSnapshotDeviceConfigurationBase<TDecviceConfiguration> : SoapConfiguration,
        ISnapshotDeviceConfiguration, IStaticDeviceConfiguration
        where TDecviceConfiguration : ISnapshotDeviceConfiguration, IDeviceConfiguration
    {
        /// <summary>
        /// This is the wrapped configuration that all snapshot accessors forward to. Every accessor
        /// dereferences it, so it has to be assigned, as the constructor does, before any property
        /// is used.
        /// </summary>
        protected TDecviceConfiguration Configuration;

        public string DataModelFile
        {
            get
            {
                return Configuration.DataModelFile;
            }
            set
            {
                Configuration.DataModelFile = value;
            }
        }

        public string LogSnapshotDir
        {
            get
            {
                return Configuration.LogSnapshotDir;
            }
            set
            {
                Configuration.LogSnapshotDir = value;
            }
        }

        public string LogSnapshotFile
        {
            get
            {
                return Configuration.LogSnapshotFile;
            }
            set
            {
                Configuration.LogSnapshotFile = value;
            }
        }

        public string EventModelFile
        {
            get
            {
                return Configuration.EventModelFile;
            }
            set
            {
                Configuration.EventModelFile = value;
            }
        }

        public string SimulatedEventsFile
        {
            get
            {
                return Configuration.SimulatedEventsFile;
            }
            set
            {
                Configuration.SimulatedEventsFile = value;
            }
        }

        public double SimulatedEventsInterval
        {
            get
            {
                return Configuration.SimulatedEventsInterval;
            }
            set
            {
                // Forwarding the value means an interval below 1 throws from the wrapped
                // configuration's setter when that setter enforces the bound, as
                // SnapshotDeviceConfigurationBase does.
                Configuration.SimulatedEventsInterval = value;
            }
        }

        public double PendingEventsInterval
        {
            get
            {
                return Configuration.PendingEventsInterval;
            }
            set
            {
                Configuration.PendingEventsInterval = value;
            }
        }

        public int TrendingRecordersCount
        {
            get
            {
                return Configuration.TrendingRecordersCount;
            }
            set
            {
                Configuration.TrendingRecordersCount = value;
            }
        }

        public string LoadSnapshotDir
        {
            get
            {
                return Configuration.LoadSnapshotDir;
            }
            set
            {
                Configuration.LoadSnapshotDir = value;
            }
        }

        /// <summary>
        /// The getter always returns false and the setter ignores its value, so SOAP debugging
        /// stays off whatever a caller or the XML assigns.
        /// </summary>
        public override bool IsSoapDebugEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// The configuration is dereferenced inside the base-constructor arguments. A null argument
        /// therefore throws NullReferenceException before this body runs.
        /// </summary>
        protected SoapSnapshotDeviceConfigurationBase(TDecviceConfiguration configuration, string deviceManagerId)
            : base(configuration.DeviceId, configuration.DeviceName, configuration.DeviceSettings, deviceManagerId, false)
        {
            Configuration = configuration;
        }
    }
}
