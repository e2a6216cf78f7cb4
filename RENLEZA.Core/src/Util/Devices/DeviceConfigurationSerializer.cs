/*
 * Reads and writes a device configuration as XML, with device id, name, manager id and startup
 * flag as root attributes, a settings section of property elements, and an extensions section
 * handled by caller callbacks. ReadXml loads the reader's content into an XmlDocument and merges
 * settings into the configuration's existing DeviceSettings collection rather than replacing it.
 * WriteXml writes attributes onto whatever element the writer has open, so the caller must already
 * have written that start element, and the attributes have to come before any child element.
 */
using System;
using System.Xml;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Generic;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Util.Devices
  {
  public static class DeviceConfigurationSerializer
    {
    #region "Constants"
    public const string ConfigurationElement    = "device-configuration";
    public const string DeviceIdAttribute       = "device-id";
    public const string DeviceNameAttribute     = "device-name";
    public const string ManagerIdAttribute      = "manager-id";
    public const string StartupConnectionAttribute  = "connect-at-startup";
    public const string SettingsSectionElement    = "device-settings";
    public const string ExtensionSectionElement   = "extensions";
    #endregion

    #region "Deserialization"

    public static void ReadXml(IDeviceConfiguration configuration, XmlReader reader, ExtensionReader extReader)
      {
      var doc = new XmlDocument();
      doc.Load(reader);
      var el = doc.DocumentElement;

      // Device
      configuration.DeviceId        = el.GetAttribute(DeviceIdAttribute);
      configuration.DeviceName      = el.GetAttribute(DeviceNameAttribute);
      configuration.DeviceManagerId = el.GetAttribute(ManagerIdAttribute);

      // Connectivity
      var at = el.GetAttribute(StartupConnectionAttribute);
      configuration.ConnectAtStartup = (bool) SerializationUtil.ConvertFromString(typeof(bool), at);

      // Device Settings
      el = (XmlElement) el.SelectSingleNode(SettingsSectionElement);
      var elements = el.SelectNodes("property");
      foreach(XmlNode node in elements)
        { 
        var nr = new XmlNodeReader(node);
        var prop = (CTProperty) CTPropertySerializer.Serializer.Deserialize(nr);
        
        // A setting with the same PropertyId keeps its existing object and takes the incoming
        // type, value and read-only flag; the read-only flag is restored last so that the
        // overwriting steps before it can run.
        if (configuration.DeviceSettings.Contains(prop.PropertyId))
          {
          var existing = configuration.DeviceSettings[prop.PropertyId];
          // must remove read-only before overwriting value
          existing.ReadOnly = false;
          existing.Value = null;
          existing.PropertyType = prop.PropertyType;
          existing.Value = prop.Value;
          existing.PropertyType = prop.PropertyType;
          existing.ReadOnly = prop.ReadOnly;
          }
        else 
          {
          configuration.DeviceSettings.Add(prop, true);
          }
        }

      // Extensions
      if (extReader != null)
        {
        // Reads from DocumentElement again because el now points at the settings section; if there
        // is no extensions element, the callback receives null.
        var extensions = doc.DocumentElement.SelectSingleNode(ExtensionSectionElement);
        extReader(extensions);
        }
      }

    #endregion

    #region "Serialization"

    /// <summary>
    /// The writer must be positioned inside an open element.
    /// </summary>
    public static void WriteXml(IDeviceConfiguration configuration, XmlWriter writer, ExtensionWriter extWriter)
      {
      string name;

      // attributes
      name = DeviceIdAttribute;
      writer.WriteAttributeString(name, configuration.DeviceId);
      name = DeviceNameAttribute;
      writer.WriteAttributeString(name, configuration.DeviceName);
      name = ManagerIdAttribute;
      writer.WriteAttributeString(name, configuration.DeviceManagerId);
      name = StartupConnectionAttribute;
      writer.WriteAttributeString(name, SerializationUtil.ConvertToString(configuration.ConnectAtStartup));

      // Device Settings
      var coll = configuration.DeviceSettings;
      // CTPropertySerializer writes the settings as a child element named by
      // SettingsSectionElement, the section that ReadXml looks for.
      CTPropertySerializer.WritePropertyCollection(coll, writer, SettingsSectionElement);

      // Extensions
      writer.WriteStartElement(ExtensionSectionElement);
        {
        if (extWriter != null)
          extWriter(writer);
        }
      writer.WriteEndElement();
      }

    #endregion
    
    }
  }
