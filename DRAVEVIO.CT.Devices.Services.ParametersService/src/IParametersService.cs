/*
 * Device service contract exposing the device's data provider and a repository for data point
 * details.
 */
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Devices.Services.ParametersService
{
    public interface IParametersService : IDeviceService
    {
        IDeviceDataProvider DataProvider {get; }
        IDataPointDetailsRepository DataPointDetailsRepository { get; }
    }
}
