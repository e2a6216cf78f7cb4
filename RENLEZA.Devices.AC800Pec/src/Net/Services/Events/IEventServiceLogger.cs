/*
 * Contract to clear or resolve the events held for one device.
 */
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    public interface IEventServiceLogger
    {
        void ClearEvents(IDeviceInformation device);

        void ResolveEvents(IDeviceInformation device);
    }
}
