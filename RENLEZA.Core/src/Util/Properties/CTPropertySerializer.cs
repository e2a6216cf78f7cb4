using System.Xml;
using System.Xml.Serialization;

namespace RENLEZA.Core.Util.Properties
{
    /// <summary>
    /// Reads and writes <see cref="CTProperty"/> elements ("property") and their collections.
    /// </summary>
    public static class CTPropertySerializer
    {
        public const string PropertyElement = "property";

        public static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CTProperty));

        public static CTProperty ReadProperty(XmlNode node)
        {
            return (CTProperty)Serializer.Deserialize(new XmlNodeReader(node));
        }

        /// <summary>
        /// Reads the property elements below <paramref name="node"/> into <paramref name="properties"/>.
        /// </summary>
        public static void ReadProperties(CTPropertyCollection properties, XmlNode node, bool replace)
        {
            foreach (XmlNode propertyNode in node.SelectNodes(PropertyElement))
            {
                properties.Add(ReadProperty(propertyNode), replace);
            }
        }

        public static void WritePropertyCollection(CTPropertyCollection properties, XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            foreach (var property in properties)
            {
                Serializer.Serialize(writer, property, namespaces);
            }
            writer.WriteEndElement();
        }
    }
}
