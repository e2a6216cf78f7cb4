using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Units;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// The device managers the application works with, and the factories that create them.
    /// </summary>
    public interface IDeviceRegistry
    {
        event EventHandler<DeviceManagerEventArgs> DeviceRegistered;

        event EventHandler<DeviceManagerEventArgs> DeviceRemoved;

        IUnitHandler ActiveUnit { get; }

        void RegisterDevice(IDeviceManager manager);

        void DeregisterDevice(IDeviceManager manager);

        bool ContainsDevice(string deviceId);

        /// <exception cref="ArgumentException">no device with this id is registered</exception>
        IDeviceManager GetDeviceManager(string deviceId);

        IList<IDeviceManager> GetRegisteredDevices();

        /// <exception cref="ArgumentException">no registered factory supports the device manager id</exception>
        IDeviceFactory GetDeviceFactory(string deviceManagerId);
    }
}
