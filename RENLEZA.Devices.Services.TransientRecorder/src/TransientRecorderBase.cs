/*
 * Abstract base for a transient recorder that holds its parent device id, its recorder id and an
 * optional configuration, and exposes limits such as the sampling interval bounds that subclasses
 * set. The constructor checks that a given configuration belongs to this device and recorder
 * before storing it. Subclasses announce changes through RaiseConfigurationChangeEvent, and
 * callers receive copies of the configuration through GetCurrentConfigurationClone rather than the
 * stored instance.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Core;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    public abstract class TransientRecorderBase : ITransientRecorder
    {
        #region Private Members
        private readonly string _deviceId;
        private readonly int _recorderId;
        #endregion

        #region Public Members
        public abstract bool IsForDravevioEyesOnly { get; }

        public string ParentDeviceId { get { return _deviceId; } }
        public int RecorderId { get { return _recorderId; } }
        public string Name { get; set; }
        protected ITrecConfiguration Configuration { get; set; }
        public bool AutoRead { get; set; }
        public ConfigurationMode ConfigurationMode { get; protected set; }
        public StorageMode StorageMode { get; protected set; }
        public int MaxMonitoredDataPoints { get; protected set; }
        public int MaxNumberOfSamples { get; set; }
        public long MaxSamplingInterval { get; protected set; }
        public int MinSamplingInterval { get; protected set; }
        #endregion

        #region Events
        public event EventHandler<TrecConfigurationEventArgs> ConfigurationChanged;

        protected void RaiseConfigurationChangeEvent(TrecConfigurationEventArgs args)
        {
            // make a local copy to avoid memory conflicts from other threads.
            EventHandler<TrecConfigurationEventArgs> ev = ConfigurationChanged;
            if (ev != null)
            {
                ev(this, args);
            }
        }
        #endregion

        protected TransientRecorderBase(string deviceId, int recorderId)
            : this(deviceId, recorderId, null)
        {}

        /// <summary>
        /// A non-null configuration must carry the same device id and recorder id as the arguments,
        /// or ArgumentException is thrown before any field is set. A null configuration is accepted
        /// without checks.
        /// </summary>
        protected TransientRecorderBase(string deviceId, int recorderId, ITrecConfiguration configuration)
        {
            if (configuration != null)
            {
                if (configuration.DeviceId != deviceId || configuration.RecorderId != recorderId)
                {
                    throw new ArgumentException("configuration");
                }
            }
            _deviceId = deviceId;
            _recorderId = recorderId;
            Configuration = configuration;
        }

        /// <summary>
        /// The result of Clone is cast to ITrecConfiguration. When Configuration is null, as the
        /// two-argument constructor leaves it, this call throws NullReferenceException.
        /// </summary>
        public virtual ITrecConfiguration GetCurrentConfigurationClone()
        {
            return (ITrecConfiguration) Configuration.Clone();
        }
    }
}
