using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Services.TransientRecorder;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class BatchTransRecConfig
    {
        /// <summary>
        /// How many samples should be taken into pre trigger log
        /// </summary>
        [XmlAttribute]
        public long PreTriggerItemCount { get; set; }
        /// <summary>
        /// Which transient recorder shoud be used
        /// </summary>
        [XmlAttribute]
        public int RecorderId { get; set; }
        /// <summary>
        /// When should recording start
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? TriggerSignal { get; set; }
        /// <summary>
        /// When should recording end
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? CancelSignal { get; set; }
        /// <summary>
        /// The signals's configuration
        /// </summary>
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(typeof(SimpleSignalConfig), IsNullable = false)]
        public SimpleSignalConfig[] SignalConfigs { get; set; }
        /// <summary>
        /// How often should the Trec sample data
        /// </summary>
        public int SamplingInterval { get; set; }
        /// <summary>
        /// Name of the Trec
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// How many samples should be taken
        /// </summary>
        public long LogSize { get; set; }


        /// <param name="recorder">the recorder whose current configuration is copied</param>
        public BatchTransRecConfig(ITransientRecorder recorder)
        {
            ITrecConfiguration configuration = recorder.GetCurrentConfigurationClone();

            PreTriggerItemCount = configuration.PreTriggerItemCount;
            RecorderId = recorder.RecorderId;
            LogSize = configuration.LogSize;
            SamplingInterval = configuration.SamplingInterval;
            Name = recorder.Name;

            if (configuration.TriggerSignal != null)
                TriggerSignal = configuration.TriggerSignal.DataPointId;

            if (configuration.CancelSignal != null)
                CancelSignal = configuration.CancelSignal.DataPointId;

            SignalConfigs = new SimpleSignalConfig[configuration.RecordedDataPoints.Count];

            for (int index = 0; index < configuration.RecordedDataPoints.Count; index++)
            {
                IListedDataPoint dataPoint = configuration.RecordedDataPoints[index];
                SignalConfigs[index] = new SimpleSignalConfig((uint)dataPoint.Index, (uint)dataPoint.MonitoredDataPoint.DataPointId);
            }
        }

        public BatchTransRecConfig()
        {
        }
    }
}
