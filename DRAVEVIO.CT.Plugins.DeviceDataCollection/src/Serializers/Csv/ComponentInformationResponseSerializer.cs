/*
 * Writes a list of component information responses to a stream as CSV. Each call uses a new
 * ComponentInformationCsvSerializer, so this type can be used wherever an ISerializer is expected.
 */
using System.Collections.Generic;
using System.IO;
using RENLEZA.Devices.Services.ComponentInformation;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers.Csv
{
    public class ComponentInformationResponseSerializer :
        ISerializer<List<ComponentInformationResponse>, Stream>
    {
        public void Serialize(List<ComponentInformationResponse> subject, Stream destination)
        {
            new ComponentInformationCsvSerializer().Serialize(subject, destination);
        }
    }
}
