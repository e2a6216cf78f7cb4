/*
 * Adapts ReadLogBinarySerializer to ISerializer so a LogBufferResponse is written to a stream,
 * with a new serializer made per call so nothing carries over between calls.
 */
using System.IO;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Binary
{
    public class LogBufferResponseSerializer : ISerializer<global::RENLEZA.Devices.Services.ReadLog.LogBufferResponse, Stream>
    {
        public void Serialize(global::RENLEZA.Devices.Services.ReadLog.LogBufferResponse subject, Stream destination)
        {
            new global::RENLEZA.Devices.Services.ReadLog.ReadLogBinarySerializer().Serialize(subject, destination);
        }
    }
}
