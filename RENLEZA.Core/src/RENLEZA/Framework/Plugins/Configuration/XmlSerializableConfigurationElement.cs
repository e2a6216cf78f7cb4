using System.Configuration;
using System.IO;
using System.Xml;

namespace RENLEZA.Framework.Plugins.Configuration
{
    /// <summary>
    /// Settings model whose [ConfigurationProperty] properties are read from and written to an XML element
    /// (defaults and validators as declared on the properties). Written through SerializeSection, which
    /// prepares the element for saving as Mono requires.
    /// </summary>
    public abstract class XmlSerializableConfigurationElement : ConfigurationSection
    {
        public void ReadXml(XmlReader reader)
        {
            var document = new XmlDocument();
            document.Load(reader);
            DeserializeSection(new XmlNodeReader(document.DocumentElement));
        }

        public void WriteXml(XmlWriter writer, string elementName)
        {
            string xml = SerializeSection(null, elementName, ConfigurationSaveMode.Full);
            if (string.IsNullOrEmpty(xml))
            {
                writer.WriteElementString(elementName, string.Empty);
            }
            else
            {
                writer.WriteNode(XmlReader.Create(new StringReader(xml)), true);
            }
        }
    }
}
