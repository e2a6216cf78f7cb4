/*
 * Builds an event model from an XML stream. Each "event-descriptor" element is deserialized on its
 * own into a device event descriptor, which is then mapped to an event definition with a name, a
 * numeric id and an event class. The definitions go into a keyed collection, and
 * GetEventDefinition looks them up there.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components;
using RENLEZA.Core.Platform.DeviceEvents;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class XmlEventModelRetriever : IDataRetriever<Stream, IEventModel>
    {
        private const string DescriptorRootElement = "event-descriptor";

        /// <summary>
        /// Represents <see cref="IEventModel"/> that stores event information in a simple data structure.
        /// </summary>
        private class EventModel : EventModelBase
        {
            /// <summary>
            /// Keyed by id, so adding a definition whose id is already present throws
            /// ArgumentException.
            /// </summary>
            private readonly KeyedCollection<uint, EventPSEDetailedV11> _eventModel = new EventModelCollection();

            public void AddEventDefinition(EventPSEDetailedV11 eventDefinition)
            {
                if (eventDefinition == null)
                {
                    throw new ArgumentNullException("eventDefinition");
                }
                _eventModel.Add(eventDefinition);
            }

            public override EventPSEDetailedV11 GetEventDefinition(uint eventId)
            {
                // Throws KeyNotFoundException for an id that was never added.
                return _eventModel[eventId];
            }
        }

        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(DeviceEventDescriptor));

        public IEventModel Retrieve(Stream dataStream)
        {
            if (dataStream == null)
            {
                throw new ArgumentNullException("dataStream");
            }

            var result = new EventModel();
            using (XmlReader reader = XmlReader.Create(dataStream))
            {
                // XNode.ReadFrom leaves the reader just after the element it consumed, often on
                // the next sibling's start tag. Checking IsStartElement first keeps that sibling
                // from being skipped, which would happen if ReadToFollowing alone were called.
                while (reader.IsStartElement(DescriptorRootElement) || reader.ReadToFollowing(DescriptorRootElement))
                {
                    var element = XNode.ReadFrom(reader) as XElement;
                    if (element != null)
                    {
                        // Each element gets its own reader, so the serializer only ever sees one
                        // descriptor.
                        var descriptor = (IDeviceEventDescriptor) _serializer.Deserialize(element.CreateReader());
                        // The qualified name must be numeric text that fits in a uint; otherwise
                        // Convert.ToUInt32 throws, and the whole retrieval fails.
                        result.AddEventDefinition(new EventPSEDetailedV11
                        {
                            name = descriptor.Name,
                            id = Convert.ToUInt32(descriptor.QualifiedName),
                            evclass = (int)descriptor.EventType
                        });
                    }
                }
            }

            return result;
        }
    }
}
