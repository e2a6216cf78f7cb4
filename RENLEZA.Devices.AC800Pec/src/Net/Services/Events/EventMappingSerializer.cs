using System;
using System.Collections.Generic;
using System.Xml;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Defines (de)serialization for <see cref="IEventMapping"/> and filter collections.
    /// </summary>
    public static class EventMappingSerializer
    {
        public const string MappingElement = "mapping";

        public const string FilterElement = "filter";
        
        public const string EventTypeIdAttribute = "type-id";

        public const string EventTypeAttribute = "type";

        public const string EventNameAttribute = "name";

        #region Method: WriteMappings(...)

        /// <summary>
        /// Writes <paramref name="mappings"/> collection as XML string with given <paramref name="rootElement"/> as root.
        /// </summary>
        /// <param name="mappings">Collection of event mappings to serialize.</param>
        /// <param name="writer"> <see cref="XmlWriter"/> to which serialized <paramref name="mappings"/> are written. </param>
        /// <param name="rootElement"> Event mapping containing element. </param>
        public static void WriteMappings(IEnumerable<IEventMapping> mappings, XmlWriter writer, string rootElement)
        {
            writer.WriteStartElement(rootElement);
            foreach (IEventMapping eventMapping in mappings)
            {
                writer.WriteStartElement(MappingElement);

                writer.WriteAttributeString(EventTypeIdAttribute, eventMapping.Id.ToString());
                writer.WriteAttributeString(EventTypeAttribute, eventMapping.Type.ToString());
                writer.WriteAttributeString(EventNameAttribute, eventMapping.Name);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        #region Method: ReadMappings(...)

        /// <summary>
        /// Result an <see cref="IEnumerable{T}"/> from parent node assuming, that root node contains path to <see cref="IEventMapping"/>
        /// element (i.e <paramref name="parentNode"/>.SelectNodes(MappingElement)). 
        /// </summary>
        /// <param name="parentNode"> Parent/root <see cref="XmlNode"/>. </param>
        /// <returns> Deserializes <see cref="XmlNode"/> collection to <see cref="IList{T}"/> collection.</returns>
        public static IEnumerable<IEventMapping> ReadMappings(XmlNode parentNode)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("parentNode");
            }
            var result = new List<IEventMapping>();

            XmlNodeList mappingNodes = parentNode.SelectNodes(MappingElement);
            foreach (XmlNode mappingNode in mappingNodes)
            {

                string typeIdString = mappingNode.Attributes[EventTypeIdAttribute].Value;
                int typeId = Convert.ToInt32(typeIdString);

                string eventTypeString = mappingNode.Attributes[EventTypeAttribute].Value;
                var eventType = (DeviceEventType)Enum.Parse(typeof(DeviceEventType), eventTypeString);

                XmlAttribute eventNameAttribute = mappingNode.Attributes[EventNameAttribute];
                
                // Can't fine <name> attribute, using default type name.
                string eventName = eventNameAttribute == null ? eventType.ToString() : eventNameAttribute.Value;
                result.Add(new EventMapping(typeId, eventType, eventName));
            }

            return result;
        }
        #endregion
        
        #region Method: WriteFilters(...)

        /// <summary>
        /// Writes <paramref name="filters"/> collection as XML string with given <paramref name="rootElement"/> as root.
        /// </summary>
        /// <param name="filters"> Collection of filters to serialize. </param>
        /// <param name="writer"> <see cref="XmlWriter"/> to which serialized <paramref name="filters"/> are written. </param>
        /// <param name="rootElement"> Filter elements containing element. </param>
        public static void WriteFilters(List<DeviceEventType> filters, XmlWriter writer, string rootElement)
        {
            writer.WriteStartElement(rootElement);
            foreach (DeviceEventType eventType  in filters)
            {
                writer.WriteStartElement(FilterElement);
                writer.WriteAttributeString(EventTypeAttribute, eventType.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        #region Method: ReadFilters(...)

        /// <summary>
        /// Result an <see cref="IEnumerable{T}"/> from parent node assuming, that root node contains path to event element 
        /// (i.e <paramref name="parentNode"/>.SelectNodes(FilterElement)). 
        /// </summary>
        /// <param name="parentNode"> Parent/root <see cref="XmlNode"/>. </param>
        /// <returns> Deserializes <see cref="XmlNode"/> collection to <see cref="IList{T}"/> collection.</returns>
        public static List<DeviceEventType> ReadFilters(XmlNode parentNode)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("parentNode");
            }
            var filters = new List<DeviceEventType>();

            XmlNodeList filterNodes = parentNode.SelectNodes(FilterElement);
            foreach (XmlNode filterNode in filterNodes)
            {
                string eventTypeString = filterNode.Attributes[EventTypeAttribute].Value;
                var eventType = (DeviceEventType)Enum.Parse(typeof(DeviceEventType), eventTypeString);
                filters.Add(eventType);
            }

            return filters;
        }
        #endregion
    }
}
