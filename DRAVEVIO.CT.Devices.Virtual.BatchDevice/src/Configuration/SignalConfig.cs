/*
 * Describes one recorder signal as it is stored in the model XML: channel, global id, name, unit
 * and data type.
 */
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

    using global::RENLEZA.Core.Platform;

    /// <summary>
    /// Description of transient recorder signal
    /// </summary>
    public class SignalConfig
    {
        public uint Channel { get; set; }

        public uint Id { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// DataType is kept out of the XML directly. It is persisted through DataTypeInt32 as an
        /// element named "DataType" that holds the enum's integer value.
        /// </summary>
        [XmlIgnore]
        public CTDataType DataType { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), XmlElement("DataType")]
        public int DataTypeInt32
        {
            get { return (int)DataType; }
            set { DataType = (CTDataType)value; }
        }

        /// <summary>
        /// The parameterless constructor is for XmlSerializer, which sets the properties
        /// afterwards.
        /// </summary>
        public SignalConfig()
        {
            
        }

        /// <summary>
        /// Accepts the platform's DataTypes and converts it to CTDataType before delegating. The
        /// converter uses this overload when it reads signals back from a TransRec.
        /// </summary>
        public SignalConfig(
            uint channel,
            uint id,
            string name,
            string unit,
            DataTypes dataType)
        : this(channel, id, name, unit, DataTypesConverter.DataType_To_CtDataType(dataType))   
        {
            
        }

        public SignalConfig(
            uint channel,
            uint id,
            string name,
            string unit,
            CTDataType dataType)
        {
            Channel = channel;
            Id = id;
            Name = name;
            Unit = unit;
            DataType = dataType;
        }
    }
}
