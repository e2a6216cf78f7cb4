/*
 * Exposes DeviceReportingSerializer through ISerializer and swaps the argument order, since that
 * class takes the stream first.
 */
using System.Collections.Generic;
using System.IO;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers
{
    public class DeviceReportingEntriesSerializer : ISerializer<IEnumerable<DeviceReportingEntry>, Stream>
    {
        public void Serialize(IEnumerable<DeviceReportingEntry> subject, Stream destination)
        {
            new DeviceReportingSerializer().Serialize(destination, subject);
        }
    }
}
