using System;
using System.Globalization;
using System.Xml;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.Util.Snapshots
{
    /// <summary>
    /// One data point value of a snapshot file (a "data-point" element of the data section); a new
    /// <see cref="SerializedValue"/> goes into the document and is kept by <see cref="XmlSnapshotReader.Save"/>.
    /// </summary>
    public class SnapshotItem
    {
        private readonly XmlElement _element;

        internal SnapshotItem(XmlElement element)
        {
            _element = element;
        }

        public int DataPointId
        {
            get { return int.Parse(_element.GetAttribute(XmlSnapshotWriter.IdAttribute), CultureInfo.InvariantCulture); }
        }

        public DateTime Timestamp
        {
            get { return DateTimeUtil.ReadDateTime(_element.GetAttribute(XmlSnapshotWriter.TimestampAttribute)); }
        }

        /// <summary>
        /// Gets or sets the value as written by <see cref="SerializationUtil.ConvertValueItem"/>.
        /// </summary>
        public string SerializedValue
        {
            get { return _element.GetAttribute(XmlSnapshotWriter.ValueAttribute); }
            set { _element.SetAttribute(XmlSnapshotWriter.ValueAttribute, value); }
        }

        /// <summary>
        /// Converts <see cref="SerializedValue"/> to a value of the descriptor's data type.
        /// </summary>
        public object DeserializeItemValue(IDataPointDescriptor descriptor)
        {
            return SerializationUtil.ConvertFromString(SerializedValue, descriptor.DataType);
        }
    }
}
