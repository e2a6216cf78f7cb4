/*
 * Adapts CitLogBinarySerializer to ISerializer so a CitLogResponse is written to a stream, with a
 * new binary serializer created on every call.
 */
using System.IO;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Binary
{
    public class CitLogResponseSerializer : ISerializer<global::RENLEZA.Devices.Services.CitLog.CitLogResponse, Stream>
    {
        public void Serialize(global::RENLEZA.Devices.Services.CitLog.CitLogResponse subject, Stream destination)
        {
            new global::RENLEZA.Devices.Services.CitLog.CitLogBinarySerializer().Serialize(subject, destination);
        }
    }
}
