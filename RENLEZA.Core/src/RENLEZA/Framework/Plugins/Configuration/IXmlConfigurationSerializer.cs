using System.Xml;

namespace RENLEZA.Framework.Plugins.Configuration
{
    /// <summary>
    /// Reads and writes a settings model as XML.
    /// </summary>
    public interface IXmlConfigurationSerializer<T>
    {
        T ReadXml(XmlReader reader);

        void WriteXml(XmlWriter writer, T instance);
    }
}
