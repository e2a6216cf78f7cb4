using System.Xml;

namespace RENLEZA.Framework.Plugins.Configuration
{
    /// <summary>
    /// Default serializer of a <see cref="XmlSerializableConfigurationElement"/> settings model.
    /// </summary>
    public class ConfigurationSerializer<T> : IXmlConfigurationSerializer<T> where T : XmlSerializableConfigurationElement, new()
    {
        public const string RootElement = "configuration";

        public T ReadXml(XmlReader reader)
        {
            var instance = new T();
            instance.ReadXml(reader);
            return instance;
        }

        public void WriteXml(XmlWriter writer, T instance)
        {
            instance.WriteXml(writer, RootElement);
        }
    }
}
