using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Util.Events;

namespace RENLEZA.Core.Platform.DeviceEvents
{
    /// <summary>
    /// An event descriptor written together with the description its provider gives for it.
    /// </summary>
    [XmlRoot(DeviceEventSerializer.DescriptorRootElement)]
    public class DescribedDeviceEventDescriptor : IXmlSerializable
    {
        private readonly IEventDescriptionProvider _descriptionProvider;

        public DescribedDeviceEventDescriptor()
            : this(new DeviceEventDescriptor(), null)
        {
        }

        public DescribedDeviceEventDescriptor(DeviceEventDescriptor descriptor, IEventDescriptionProvider descriptionProvider)
        {
            Descriptor = descriptor;
            _descriptionProvider = descriptionProvider;
        }

        public DeviceEventDescriptor Descriptor { get; private set; }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            DeviceEventSerializer.ReadDescriptorXml(Descriptor, reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            DeviceEventSerializer.WriteDescriptorXml(Descriptor, writer, false, _descriptionProvider);
        }
    }
}
