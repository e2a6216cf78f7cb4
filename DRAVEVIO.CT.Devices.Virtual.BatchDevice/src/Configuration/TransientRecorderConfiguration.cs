/*
 * Holds the XML form of one transient recorder: scalar settings as attributes, the mode as an
 * integer element, the optional trigger and cancel signals, and the per-channel signal array.
 * TransientRecorderConfigurationConverter maps it to and from the device-side TransRec.
 */
using System.Xml.Serialization;
using RENLEZA.Devices.Services.TransientRecorder.Enums;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Configuration of transient recorder
    /// </summary>
    /// <remarks>
    /// This entity is a DTO which can be used by other schemas, such as emulator data provider or transient recorder provider
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification =  "Used for xml serialization")]
    public class TransientRecorderConfiguration
    {
        [XmlAttribute]
        public uint RecorderId { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public uint MaxMonitoredDataPoints { get; set; }

        [XmlAttribute]
        public uint MaxNumberOfSamples { get; set; }

        [XmlAttribute]
        public uint MinSamplingInterval { get; set; }

        [XmlAttribute]
        public uint PreTriggerItemCount { get; set; }

        [XmlAttribute]
        public uint LogSize { get; set; }

        [XmlAttribute]
        public uint NumDec { get; set; }

        [XmlAttribute]
        public bool WriteToFile { get; set; }

        /// <summary>
        /// The enum itself is not serialized. ConfigurationModeInt32 carries it as a
        /// "ConfigurationMode" element with the enum's integer value.
        /// </summary>
        [XmlIgnore]
        public ConfigurationMode ConfigurationMode { get; set; }

        [XmlElement("ConfigurationMode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public int ConfigurationModeInt32
        {
            get { return (int)ConfigurationMode; }
            set { ConfigurationMode = (ConfigurationMode)value; }
        }

        /// <summary>
        /// A null value is written as an xsi:nil element. On conversion to TransRec, null keeps the
        /// default placeholder in that trigger slot.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public SignalConfig TriggerSignal { get; set; }
        
        [XmlElement(IsNullable = true)]
        public SignalConfig CancelSignal { get; set; }

        /// <summary>
        /// Slots may be null in memory, but null items are not allowed in the XML. The conversion
        /// to TransRec skips null slots.
        /// </summary>
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(typeof(SignalConfig), IsNullable = false)]
        public SignalConfig[] SignalConfigs { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public TransientRecorderConfiguration()
        {
            
        }

        /// <summary>
        /// Sizes the signal array to channelsCount and also records that value as
        /// MaxMonitoredDataPoints. For example, 8 gives eight empty slots that ConvertSignals fills
        /// by index.
        /// </summary>
        public TransientRecorderConfiguration(uint channelsCount)
        {
            MaxMonitoredDataPoints = channelsCount;
            SignalConfigs = new SignalConfig[channelsCount];
        }
    }
}
