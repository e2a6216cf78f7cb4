using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder
{
    /// <summary>
    /// A transient recorder of a PEC, described by the static configuration the controller reports; a hidden recorder
    /// cannot be used by clients.
    /// </summary>
    internal class PecRecorder : TransientRecorderBase
    {
        private readonly bool _isHidden;

        public PecRecorder(IDeviceManager manager, int recorderId, PecTrecStaticConfiguration staticConfiguration, bool isHidden)
            : this(manager, recorderId, staticConfiguration, null, isHidden)
        {
        }

        public PecRecorder(IDeviceManager manager, int recorderId, PecTrecStaticConfiguration staticConfiguration, ITrecConfiguration configuration, bool isHidden)
            : base(manager.DeviceId, recorderId, configuration)
        {
            _isHidden = isHidden;
            Name = staticConfiguration.Name;
            ConfigurationMode = staticConfiguration.ConfigurationMode;
            StorageMode = staticConfiguration.StorageMode;
            MaxMonitoredDataPoints = staticConfiguration.MaxMonitoredDataPoints;
            MaxSamplingInterval = staticConfiguration.MaxSamplingInterval;
            MinSamplingInterval = staticConfiguration.MinSamplingInterval;
        }

        public override bool IsForDravevioEyesOnly
        {
            get { return _isHidden; }
        }

        /// <summary>
        /// Set when a configuration was written to the controller, until the controller reports it back.
        /// </summary>
        public bool NewActualConfigurationSet { get; set; }

        /// <summary>
        /// Gets or sets the configuration the recorder has on the controller.
        /// </summary>
        public ITrecConfiguration ActualConfiguration
        {
            get { return Configuration; }
            set { Configuration = value; }
        }

        public void RaiseConfigChangedEvent()
        {
            RaiseConfigurationChangeEvent(new TrecConfigurationEventArgs(this, Configuration));
        }
    }
}
