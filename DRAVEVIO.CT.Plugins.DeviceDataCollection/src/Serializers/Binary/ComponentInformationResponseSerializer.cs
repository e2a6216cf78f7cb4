/*
 * Adapts ComponentInformationBinarySerializer to ISerializer so a whole list of component
 * information responses is written to a stream in one call, with a fresh serializer created each
 * time.
 */
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Binary
{
    public class ComponentInformationResponseSerializer : ISerializer<List<global::RENLEZA.Devices.Services.ComponentInformation.ComponentInformationResponse>, Stream>
    {
        public void Serialize(List<global::RENLEZA.Devices.Services.ComponentInformation.ComponentInformationResponse> subject, Stream destination)
        {
            new global::RENLEZA.Devices.Services.ComponentInformation.ComponentInformationBinarySerializer().Serialize(subject, destination);
        }
    }
}
