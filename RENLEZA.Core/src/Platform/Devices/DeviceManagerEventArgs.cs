/*
 * Carries the device manager an event concerns; it is fixed at construction and not checked for
 * null.
 */
using System;


namespace RENLEZA.Core.Platform.Devices
{
    public class DeviceManagerEventArgs : EventArgs
    {
        public IDeviceManager Manager
        {
            get { return this.manager; }
        }

        public DeviceManagerEventArgs(IDeviceManager manager)
        {
            this.manager = manager;
        }

        private readonly IDeviceManager manager;


    }
}
