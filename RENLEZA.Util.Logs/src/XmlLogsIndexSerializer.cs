namespace RENLEZA.Util.Logs
{
    using System;
    using System.Xml;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Core.Util;
    using RENLEZA.Core.Util.Properties;
    using RENLEZA.Util.Logs.Properties;
    using RENLEZA.Util.Logs.ScalingGroups;
    using RENLEZA.Util.Logs.LogEntries;

    /// <summary>
    /// Writes the log group index as xml.
    /// </summary>
    public class XmlLogsIndexSerializer : ILogGroupInfoSerializer
    {
        /// <summary>
        /// Defines the output target where data is to be written.
        /// </summary>
        private readonly XmlWriter _writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlLogsIndexSerializer"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public XmlLogsIndexSerializer(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            _writer = writer;
        }

        /// <summary>
        /// Serializes the specified log group info
        ///  to a specified storage resource.
        /// </summary>
        /// <param name="groupInfo">The group info.</param>
        public void Serialize(LogGroupInfo groupInfo)
        {   
            WriteLogGroupInfo(groupInfo);
        }

        /// <summary>
        /// Writes the log group index.
        /// </summary>
        /// <param name="groupInfo">
        /// The log group info.
        /// </param>
        public void WriteLogGroupInfo(LogGroupInfo groupInfo)
        {
            _writer.WriteStartElement("log-group");
            _writer.WriteAttributeString("id", groupInfo.GroupId.ToString());
            _writer.WriteAttributeString("name", groupInfo.Name);
            string date = DateTimeUtil.SerializeDateTime(groupInfo.DateStored);
            _writer.WriteAttributeString("created", date);

            IDeviceInformation info = groupInfo.DeviceInfo;
            var serializer = new System.Xml.Serialization.XmlSerializer(info.GetType());
            serializer.Serialize(_writer, info);

            CTPropertySerializer.WritePropertyCollection(groupInfo.GroupProperties, _writer, "group-properties");
            
            _writer.WriteStartElement("logs");
            
            foreach (LogEntry entry in groupInfo.LogEntries)
            {
                WriteLogData(entry);
            }

            _writer.WriteEndElement();

            VirtualLogGroupCollection virtGroups = groupInfo.VirtualGroups;
            
            if (virtGroups != null)
            {
                VirtualGroupSerializer.WriteVirtualGroupSettings(_writer, virtGroups);
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// The write log data method.
        /// </summary>
        /// <param name="entry">
        /// The entry.
        /// </param>
        private void WriteLogData(LogEntry entry)
        {
            _writer.WriteStartElement("log");
            _writer.WriteAttributeString("index", entry.Index.ToString());
            _writer.WriteAttributeString("items", entry.ItemCount.ToString());
            _writer.WriteAttributeString("enabled", Convert.ToString(entry.Enabled));
            string date = DateTimeUtil.SerializeDateTime(entry.FirstTimestamp);
            _writer.WriteAttributeString("first-timestamp", date);
            date = DateTimeUtil.SerializeDateTime(entry.LastTimestamp);
            _writer.WriteAttributeString("last-timestamp", date);
            _writer.WriteAttributeString("file-name", entry.FileName);

            var serializer = new System.Xml.Serialization.XmlSerializer(entry.DataPoint.GetType());
            serializer.Serialize(_writer, entry.DataPoint);

            CTPropertySerializer.WritePropertyCollection(entry.CustomProperties, _writer, "entry-properties");

            _writer.WriteEndElement();
        }
    }
}
