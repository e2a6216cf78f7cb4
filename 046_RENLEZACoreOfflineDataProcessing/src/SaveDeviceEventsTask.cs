namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.IO;
    using System.Xml;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.DeviceEvents;

    /// <summary>
    /// Reads the logged and pending events of a device and writes them to an XML file.
    /// </summary>
    internal class SaveDeviceEventsTask : SynchronousTask<Tuple<DeviceEventCollection, DeviceEventCollection>>
    {
        public SaveDeviceEventsTask(GetEventsOperation operation, string fileName)
            : base("Device events", operation, new XmlConsumer(fileName))
        {
        }

        private class XmlConsumer : IConsumer<Tuple<DeviceEventCollection, DeviceEventCollection>>
        {
            private readonly string _fileName;

            public XmlConsumer(string fileName)
            {
                _fileName = fileName;
            }

            public void Consume(Tuple<DeviceEventCollection, DeviceEventCollection> result)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
                using (XmlWriter writer = XmlWriter.Create(_fileName, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("DeviceEvents");
                    Write(writer, "Logged", result.Item1);
                    Write(writer, "Pending", result.Item2);
                    writer.WriteEndElement();
                }
            }

            private static void Write(XmlWriter writer, string name, DeviceEventCollection events)
            {
                writer.WriteStartElement(name);
                foreach (IDeviceEvent deviceEvent in events ?? new DeviceEventCollection())
                {
                    writer.WriteStartElement("Event");
                    writer.WriteAttributeString("InstanceId", deviceEvent.InstanceId);
                    writer.WriteAttributeString("Name", deviceEvent.EventDescriptor == null ? string.Empty : deviceEvent.EventDescriptor.Name);
                    writer.WriteAttributeString("Timestamp", XmlConvert.ToString(deviceEvent.Timestamp, XmlDateTimeSerializationMode.RoundtripKind));
                    writer.WriteAttributeString("Status", deviceEvent.Status.ToString());
                    writer.WriteAttributeString("Acknowledgement", deviceEvent.Acknowledgement.ToString());
                    writer.WriteString(deviceEvent.Remarks);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
