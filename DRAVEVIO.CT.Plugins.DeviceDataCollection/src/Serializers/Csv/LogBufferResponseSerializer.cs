/*
 * Writes a log buffer response to a stream as CSV, using a new ReadLogCsvSerializer on every call.
 */
using System.IO;
using RENLEZA.Devices.Services.ReadLog;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Csv
{
    public class LogBufferResponseSerializer : ISerializer<LogBufferResponse, Stream>
    {
        public void Serialize(LogBufferResponse subject, Stream destination)
        {
            new ReadLogCsvSerializer().Serialize(subject, destination);
        }
    }
}
