/*
 * Reads "event" elements from an XML stream lazily and yields each one as an event description
 * made from its id attribute and its text.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class XmlSimulatedEventRetriever : IDataRetriever<Stream, IEnumerable<EventDescription>>
    {
        private const string EventRootElement = "event";

        public IEnumerable<EventDescription> Retrieve(Stream inputStream)
        {
            using (XmlReader reader = XmlReader.Create(inputStream))
            {
                // Checks IsStartElement before ReadToFollowing because XNode.ReadFrom can leave
                // the reader on the next event's start tag.
                while (reader.IsStartElement(EventRootElement) || reader.ReadToFollowing(EventRootElement))
                {
                    var eventDescriptor = XNode.ReadFrom(reader) as XElement;
                    if (eventDescriptor != null)
                    {
                        XAttribute id = eventDescriptor.Attribute("id");
                        // Events without an id attribute are skipped silently; a non-numeric id
                        // makes uint.Parse throw.
                        if (id != null)
                        {
                            var eventId = uint.Parse(id.Value);
                            // XElement.Value joins the text of all descendant nodes.
                            string description = eventDescriptor.Value;
                            yield return new EventDescription(eventId, description);
                        }
                    }
                }
            }
        }
    }
}
