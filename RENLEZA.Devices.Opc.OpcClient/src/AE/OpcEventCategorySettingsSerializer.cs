using System;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Framework.Plugins.Configuration;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
  /// <summary>
  /// XML settings serializer for the OPC event mappings.
  /// </summary>
  internal class OpcEventCategorySettingsSerializer : IXmlConfigurationSerializer<OpcEventCategoryMappings>
  {
    /// <summary>
    /// Root XML element.
    /// </summary>
    public const string SettingsRootElement = @"opc-event-mappings";

    /// <summary>
    /// Default category attribute.
    /// </summary>
    public const string DefaultCategoryAttribute = @"default-category";

    /// <summary>
    /// Mapping element.
    /// </summary>
    public const string MappingElement = @"event";

    /// <summary>
    /// Reads an XML content and constructs a <see cref="OpcEventCategoryMappings"/> instance.
    /// </summary>
    /// <param name="reader">Xml reader which provides the content to be deserialized</param>
    /// <returns>Event category mapping object instance </returns>
    public OpcEventCategoryMappings ReadXml( XmlReader reader )
    {
      var doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load( reader );
      
      var documentElement = doc.DocumentElement;
      var instance = new OpcEventCategoryMappings { DefaultBaseCategory = default( DeviceEventType ) };

      var root = (XmlElement) documentElement.SelectSingleNode( "descendant-or-self::" + SettingsRootElement );
      if ( root == null ) {
        return instance;
      }

      var defaultCategory = root.GetAttribute( DefaultCategoryAttribute );
      if ( !string.IsNullOrEmpty( defaultCategory ) ) {
        instance.DefaultBaseCategory = (DeviceEventType)Enum.Parse( typeof( DeviceEventType ), defaultCategory );
      }
      
      var nodes = root.SelectNodes( MappingElement );
      var elementSerializer = new XmlSerializer( typeof( EventCategoryMapping ) );
      foreach ( XmlElement mappingNode in nodes ) {
        var nodeReader = new XmlNodeReader( mappingNode );
        instance.Mappings.Add( (EventCategoryMapping) elementSerializer.Deserialize( nodeReader ) );
      }

      return instance;
    }

    /// <summary>
    /// Writes <see cref="OpcEventCategoryMappings"/> object onto the provided XmlWriter.
    /// </summary>
    /// <param name="writer">XmlWriter to use</param>
    /// <param name="instance">object instance to serialize</param>
    public void WriteXml( XmlWriter writer, OpcEventCategoryMappings instance )
    {
      writer.WriteStartElement( SettingsRootElement );
      writer.WriteAttributeString(DefaultCategoryAttribute, instance.DefaultBaseCategory.ToString() );
      var elementSerializer = new XmlSerializer( typeof( EventCategoryMapping ) );
      var ns = new XmlSerializerNamespaces();
      ns.Add("", "");
      foreach ( var category in instance.Mappings ) {
        elementSerializer.Serialize( writer, category, ns );
      }
      writer.WriteEndElement();
    }

  }
}
