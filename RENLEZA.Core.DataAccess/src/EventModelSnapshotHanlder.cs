/*
 * Loads event descriptors from an XML snapshot file once, at construction, and answers later
 * lookups from that in-memory set. The constructor checks the path, builds the reader, parses the
 * descriptors from the reader's event model element and collects their distinct tags. GetEvent
 * searches the parsed collection by a combined key, while GetEventDescription asks the reader
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Core.DataAccess
{
    public class EventModelSnapshotHanlder : IEventMetaDataProvider
    {
        private readonly QualifiedItemCollection<IDeviceEventDescriptor> _descriptors;
        private readonly XmlSnapshotReader _snapshotReader;

        public EventModelSnapshotHanlder(string eventModelSnapshotFilePath)
        {
            if (eventModelSnapshotFilePath == null)
            {
                throw new ArgumentNullException("eventModelSnapshotFilePath");
            }

            // A missing file is reported as an ArgumentException naming the parameter before any
            // reading starts.
            if(File.Exists(eventModelSnapshotFilePath) == false)
            {
                throw new ArgumentException("File does not exist.", "eventModelSnapshotFilePath");
            }

            _snapshotReader = new XmlSnapshotReader(eventModelSnapshotFilePath);
            _descriptors = DeviceEventSerializer.ReadDescriptors(_snapshotReader.EventModelElement);

            // Distinct uses default string equality, so tags that differ only in case are kept as
            // separate entries.
            Tags = _descriptors.SelectMany(d => d.Tags).Distinct().ToList();
        }

        public List<string> Tags { get; private set; }

        public IDeviceEventDescriptor GetEvent(string sourceId, string qualifiedName)
        {
            // The key joins source id and qualified name with a dot; for example, source "D1" and
            // name "Temp.High" give "D1.Temp.High". A key with no entry yields null.
            var fullName = string.Format("{0}.{1}", sourceId, qualifiedName);
            if (_descriptors.Contains(fullName))
            {
                return _descriptors[fullName];
            }
            return null;
        }

        public string GetEventDescription(string sourceId, string qualifiedName)
        {
            // The reader takes the qualified name first and the source id second, the reverse of
            // this method's parameter order.
            return _snapshotReader.GetDeviceEventDescription(qualifiedName, sourceId);
        }
    }
}
