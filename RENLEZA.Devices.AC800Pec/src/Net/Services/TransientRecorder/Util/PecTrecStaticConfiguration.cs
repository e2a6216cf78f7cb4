using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Implements the static part of a Transient recorder.
    /// </summary>
    public class PecTrecStaticConfiguration
    {
        private string name = string.Empty;
        private ConfigurationMode configurationMode;
        private StorageMode storageMode;
        private int maxMonitoredDataPoints;
        private long maxSamplingInterval;
        private int minSamplingInterval;

        /// <summary>
        /// The name of the transient recorder.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The transient recorders configuration mode.
        /// </summary>
        public ConfigurationMode ConfigurationMode
        {
            get { return configurationMode; }
        }

        /// <summary>
        /// Returns the storage mode used by the transient recorder.
        /// </summary>
        public StorageMode StorageMode
        {
            get { return storageMode; }
        }

        /// <summary>
        /// Returns the maximum number of data points this transient recorder can monitor per log.
        /// </summary>
        public int MaxMonitoredDataPoints
        {
            get { return maxMonitoredDataPoints; }
        }

        /// <summary>
        /// Returns the maximum sampling interval supported by the transient recorder.
        /// </summary>
        public long MaxSamplingInterval
        {
            get { return maxSamplingInterval; }
        }

        /// <summary>
        /// Returns the minimum sampling interval supported by the transient recorder.
        /// </summary>
        public int MinSamplingInterval
        {
            get { return minSamplingInterval; }
        }

        /// <summary>
        /// Instantiates a new PecTrecStaticConfiguration object.
        /// </summary>
        /// <param name="name">the name of the transient recorder.</param>
        /// <param name="minSamplingInterval">The minimum sampling interval the transient recorder supports.</param>
        /// <param name="maxSamplingInterval">The maximum sampling interval the transient recorder supports.</param>
        /// <param name="maxMonitoredDataPoints">The max monitored data points the transient recorder supports.</param>
        /// <param name="storageMode">The storage mode that is used for recording.</param>
        /// <param name="configurationMode">The configuration mode that is used for recording.</param>
        public PecTrecStaticConfiguration(string name, int minSamplingInterval,
                                    long maxSamplingInterval, int maxMonitoredDataPoints,
                                    StorageMode storageMode, ConfigurationMode configurationMode)
        {
            this.name = name;
            this.minSamplingInterval = minSamplingInterval;
            this.maxSamplingInterval = maxSamplingInterval;
            this.maxMonitoredDataPoints = maxMonitoredDataPoints;
            this.storageMode = storageMode;
            this.configurationMode = configurationMode;
        }
    }
}
