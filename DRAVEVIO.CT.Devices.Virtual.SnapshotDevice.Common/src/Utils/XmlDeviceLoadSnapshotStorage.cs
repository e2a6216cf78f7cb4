/*
 * Deserializes a sequence of XML files into device load snapshots, one snapshot per file, produced
 * lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using RENLEZA.Devices.Services.DeviceLoad;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class XmlDeviceLoadSnapshotStorage : IDataRetriever<IEnumerable<FileInfo>, IEnumerable<DeviceLoadSnapshot>>
    {
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(DeviceLoadSnapshot));

        /// <summary>
        /// Because this is an iterator, the null check and each file read happen only during
        /// enumeration.
        /// </summary>
        public IEnumerable<DeviceLoadSnapshot> Retrieve(IEnumerable<FileInfo> files)
        {
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            foreach (FileInfo file in files)
            {
                DeviceLoadSnapshot snapshot;
                using (XmlReader reader = XmlReader.Create(file.FullName))
                {
                    snapshot = (DeviceLoadSnapshot) _serializer.Deserialize(reader);

                    // Adds each item's load to whatever TotalLoad value was deserialized, rather
                    // than resetting it first.
                    foreach (LoadItem loadItem in snapshot.LoadItems)
                    {
                        snapshot.TotalLoad += loadItem.ItemLoad;
                    }

                    // Every snapshot is given a fixed time range of one second.
                    snapshot.ReflectedTimeRange = new TimeSpan(0, 0, 0, 1);
                }
                yield return snapshot;
            }
        }
    }
}
