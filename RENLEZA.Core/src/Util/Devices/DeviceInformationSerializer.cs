using System.Xml;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Util.Devices
{
    /// <summary>
    /// Reads and writes the content of a "device-information" element.
    /// </summary>
    public static class DeviceInformationSerializer
    {
        public const string DeviceIdAttribute = "device-id";
        public const string DeviceNameAttribute = "device-name";
        public const string ManagerIdAttribute = "manager-id";
        public const string ModelNameAttribute = "model-name";
        public const string DeviceVersionAttribute = "device-version";
        public const string ApplicationNameAttribute = "application-name";
        public const string ApplicationVersionAttribute = "application-version";
        public const string DescriptionElement = "description";
        public const string PropertiesElement = "additional-properties";
        public const string ExtensionSectionElement = "extensions";

        public static void ReadXml(DeviceInformationBase information, XmlReader reader, ExtensionReader extReader)
        {
            var element = (XmlElement)new XmlDocument().ReadNode(reader);
            information.DeviceId = element.GetAttribute(DeviceIdAttribute);
            information.DeviceName = element.GetAttribute(DeviceNameAttribute);
            information.DeviceManagerId = element.GetAttribute(ManagerIdAttribute);
            information.ModelName = element.GetAttribute(ModelNameAttribute);
            information.ApplicationName = element.GetAttribute(ApplicationNameAttribute);
            if (element.HasAttribute(DeviceVersionAttribute))
            {
                information.DeviceVersion = new LeadingZeroesLeavingVersion(element.GetAttribute(DeviceVersionAttribute));
            }
            if (element.HasAttribute(ApplicationVersionAttribute))
            {
                information.ApplicationVersion = new LeadingZeroesLeavingVersion(element.GetAttribute(ApplicationVersionAttribute));
            }
            var description = element.SelectSingleNode(DescriptionElement);
            information.DeviceDescription = description == null ? string.Empty : description.InnerText;
            var properties = element.SelectSingleNode(PropertiesElement);
            if (properties != null)
            {
                CTPropertySerializer.ReadProperties(information.AdditionalProperties, properties, true);
            }
            if (extReader != null)
            {
                extReader(element.SelectSingleNode(ExtensionSectionElement));
            }
        }

        public static void WriteXml(DeviceInformationBase information, XmlWriter writer, ExtensionWriter extWriter)
        {
            writer.WriteAttributeString(DeviceIdAttribute, information.DeviceId ?? string.Empty);
            writer.WriteAttributeString(DeviceNameAttribute, information.DeviceName ?? string.Empty);
            writer.WriteAttributeString(ManagerIdAttribute, information.DeviceManagerId ?? string.Empty);
            writer.WriteAttributeString(ModelNameAttribute, information.ModelName ?? string.Empty);
            writer.WriteAttributeString(ApplicationNameAttribute, information.ApplicationName ?? string.Empty);
            if (information.DeviceVersion != null)
            {
                writer.WriteAttributeString(DeviceVersionAttribute, information.DeviceVersion.ToString());
            }
            if (information.ApplicationVersion != null)
            {
                writer.WriteAttributeString(ApplicationVersionAttribute, information.ApplicationVersion.ToString());
            }
            if (!string.IsNullOrEmpty(information.DeviceDescription))
            {
                writer.WriteElementString(DescriptionElement, information.DeviceDescription);
            }
            CTPropertySerializer.WritePropertyCollection(information.AdditionalProperties, writer, PropertiesElement);
            writer.WriteStartElement(ExtensionSectionElement);
            if (extWriter != null)
            {
                extWriter(writer);
            }
            writer.WriteEndElement();
        }
    }
}
