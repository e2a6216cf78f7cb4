/*
 * Device service contract for reading and setting time asynchronously; results arrive through
 * events instead of return values.
 */
using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace RENLEZA.Devices.Services.Time
{
    public interface ITimeProvider : IDeviceService
    {
        event EventHandler<TimeEventArgs> TimeAvailable;

        event EventHandler<EventArgs> TimeSet;

        void GetTimeAsync();

        void SetTimeAsync(DateTime time);
    }
}
