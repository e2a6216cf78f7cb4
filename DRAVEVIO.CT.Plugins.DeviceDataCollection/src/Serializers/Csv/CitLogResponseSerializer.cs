/*
 * Writes a CIT log response to a stream as CSV, using a new CitLogCsvSerializer on every call.
 */
using System.IO;
using RENLEZA.Devices.Services.CitLog;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Csv
{
    public class CitLogResponseSerializer : ISerializer<CitLogResponse, Stream>
    {
        public void Serialize(CitLogResponse subject, Stream destination)
        {
            new CitLogCsvSerializer().Serialize(subject, destination);
        }
    }
}
