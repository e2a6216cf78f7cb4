using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Environment
{
    /// <summary>
    /// Data of a change of the active device.
    /// </summary>
    public class DeviceChangeEventArgs : EventArgs
    {
        public DeviceChangeEventArgs(IDeviceManager oldDevice, IDeviceManager newDevice)
        {
            OldDevice = oldDevice;
            NewDevice = newDevice;
        }

        public IDeviceManager OldDevice { get; private set; }

        public IDeviceManager NewDevice { get; private set; }
    }
}
