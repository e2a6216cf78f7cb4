/*
 * Converts EventServiceSettings to and from XML under an "ac800-event-service" element. Writing
 * leaves out the buffer size when it equals the default and leaves out the resolve command when it
 * is unset. Reading keeps those same defaults when the value read is null or empty, so a written
 * object reads back with equal values.
 */
using System.Globalization;
using System.Xml;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>Serializes settings for type <see cref="EventServiceSettings"/>.</summary>
    public class EventServiceSettingsSerializer : IXmlConfigurationSerializer<EventServiceSettings>
    {
        #region Constants

        public const string EventServiceRootElement = "ac800-event-service"; 
        public const string BufferSizeElement = "buffer-size";
        public const string ResolveEventsCommandElement = "resolve-command";
        #endregion Constants

        #region Method: ReadXml(XmlReader reader)

        /// <summary>Reads settings from given XML reader.</summary>
        public EventServiceSettings ReadXml(XmlReader reader)
        {
            var result = new EventServiceSettings();

            // Load XmlDocument from xmlReader
            var readDocument = new XmlDocument();
            readDocument.Load(reader);

            XmlElement settingsElement = readDocument.DocumentElement;
            // The document root may be the settings element itself or a parent holding it as a
            // direct child; if neither is found, the untouched default object is returned.
            if (settingsElement.Name != EventServiceRootElement)
            {
                settingsElement = (XmlElement)settingsElement.SelectSingleNode(EventServiceRootElement);
                if (settingsElement == null)
                {
                    return result;
                }
            }

            string tempValue = XmlUtil.GetNodeValue(settingsElement, BufferSizeElement);
            if (!string.IsNullOrEmpty(tempValue))
            {
                // Assignment goes through the MaxBufferSize setter, so a stored value outside
                // 1000–10000 throws ArgumentOutOfRangeException, and non-numeric text makes
                // int.Parse throw.
                result.MaxBufferSize = int.Parse(tempValue);
            }

            tempValue = XmlUtil.GetNodeValue(settingsElement, ResolveEventsCommandElement);
            if (!string.IsNullOrEmpty(tempValue))
            {
                result.ResolveEventsCommand = int.Parse(tempValue);
            }
            else
            {
                // Set to null explicitly, so an empty or absent resolve-command element always
                // reads as unset.
                result.ResolveEventsCommand = null;
            }
            return result;
        }
        #endregion Method: ReadXml(XmlReader reader)

        #region Method: WriteXml(XmlWriter writer, ... instance)

        public void WriteXml(XmlWriter writer, EventServiceSettings instance)
        {
            writer.WriteStartElement(EventServiceRootElement);
            // Nothing is written for the default of 2000, and ReadXml then leaves the default in
            // place, so the round trip still yields 2000.
            if (instance.MaxBufferSize != EventServiceSettings.MaxBufferSizeDefault)
            {
                writer.WriteElementString(BufferSizeElement,
                    instance.MaxBufferSize.ToString(CultureInfo.InvariantCulture));
                
            }

            if(instance.ResolveEventsCommand.HasValue)
            {
                // Invariant culture keeps the written number independent of the machine's regional
                // settings.
                string resolveCommandString = instance.ResolveEventsCommand.Value.ToString(CultureInfo.InvariantCulture);
                writer.WriteElementString(ResolveEventsCommandElement, resolveCommandString);
            }

            writer.WriteEndElement();
        }

        #endregion Method: WriteXml(XmlWriter writer, ... instance)
    }
    
}
