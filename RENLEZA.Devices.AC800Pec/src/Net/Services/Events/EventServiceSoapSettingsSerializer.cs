/*
 * Converts EventServiceSoapSettings to and from an "ac800-event-service-soap" element that holds
 * three optional sections: event overrides, event mappings and event filters.
 * DeviceEventSerializer handles overrides, and EventMappingSerializer handles mappings and
 * filters, each under its own wrapper element. On reading, a missing overrides or mappings section
 * leaves that collection empty, while a missing filters section yields a fixed list of five event
 * types.
 */
using System.Xml;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>Serializes settings for type <see cref="EventServiceSoapSettings"/>.</summary>
    public class EventServiceSoapSettingsSerializer : IXmlConfigurationSerializer<EventServiceSoapSettings>
    {
        #region Constants

        public const string EventServiceRootElement = "ac800-event-service-soap"; 
        public const string EventOverridesRoot = "event-overrides";
        public const string EventMappingsRoot = "event-mappings";
        public const string EventFiltersRoot = "event-filters";

        #endregion Constants

        #region Method: ReadXml(XmlReader reader)

        /// <summary>Reads settings from given XML reader.</summary>
        public EventServiceSoapSettings ReadXml(XmlReader reader)
        {
            var result = new EventServiceSoapSettings();

            // Load XmlDocument from xmlReader
            var readDocument = new XmlDocument();
            readDocument.Load(reader);
            
            XmlElement settingsElement = readDocument.DocumentElement;
            // The settings element is accepted as the document root or as a direct child of it;
            // otherwise the default object is returned, whose filter list is empty rather than the
            // five-type fallback further down.
            if (settingsElement.Name != EventServiceRootElement)
            {
                settingsElement = (XmlElement)settingsElement.SelectSingleNode(EventServiceRootElement);
                if (settingsElement == null)
                {
                    return result;
                }
            }

            result.EventOverrides.Clear();
            result.EventMappings.Clear();

            XmlNode overridesNode = settingsElement.SelectSingleNode(EventOverridesRoot);
            if (overridesNode != null)
            {
                QualifiedItemCollection<IDeviceEventDescriptorEx> eventOverrides = DeviceEventSerializer.ReadDescriptorsEx(overridesNode);
                result.EventOverrides.AddRange(eventOverrides);
            }

            overridesNode = settingsElement.SelectSingleNode(EventMappingsRoot);
            if (overridesNode != null)
            {
                var eventMappings = EventMappingSerializer.ReadMappings(overridesNode);
                // ReadMappings throws if a mapping lacks a type-id or type attribute, or if type
                // is not a DeviceEventType name, so one bad entry aborts the whole read.
                result.EventMappings.AddRange(eventMappings);
            }

            overridesNode = settingsElement.SelectSingleNode(EventFiltersRoot);
            if (overridesNode != null)
            {
                // An empty event-filters element gives an empty list, and that list is kept; the
                // default list applies only when the element is missing entirely.
                result.EventFilters = EventMappingSerializer.ReadFilters(overridesNode);
            }
            else
            {
                result.EventFilters = new System.Collections.Generic.List<DeviceEventType> 
                {
                    DeviceEventType.Information,
                    DeviceEventType.Warning,
                    DeviceEventType.Error,
                    DeviceEventType.Alarm,
                    DeviceEventType.Important
                };
            }
            return result;
        }
        #endregion Method: ReadXml(XmlReader reader)

        #region Method: WriteXml(XmlWriter writer, ... instance)

        public void WriteXml(XmlWriter writer, EventServiceSoapSettings instance)
        {
            writer.WriteStartElement(EventServiceRootElement);
            // A section is written only when its collection is non-null; an empty but non-null
            // mapping or filter list still writes its wrapper element, so ReadXml restores an
            // empty filter list rather than the five-type fallback.
            if (instance.EventOverrides != null)
            {
                DeviceEventSerializer.WriteDescriptors(instance.EventOverrides, writer, EventOverridesRoot);
            }
            if (instance.EventMappings != null)
            {
                EventMappingSerializer.WriteMappings(instance.EventMappings, writer, EventMappingsRoot);
            }
            if (instance.EventFilters != null)
            {
                EventMappingSerializer.WriteFilters(instance.EventFilters, writer, EventFiltersRoot);
            }

            writer.WriteEndElement();
        }

        #endregion Method: WriteXml(XmlWriter writer, ... instance)
    }   
}
