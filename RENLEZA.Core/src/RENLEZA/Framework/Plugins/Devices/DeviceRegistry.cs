using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Units;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// Holds the registered device managers by device id; finds the factory of a device manager id among the
    /// registered <see cref="IDeviceFactory"/> plugins; the active unit is the registered unit handler.
    /// </summary>
    public class DeviceRegistry : IDeviceRegistry
    {
        private readonly DeviceManagerCollection _devices = new DeviceManagerCollection();
        private readonly Lazy<IEnumerable<IDeviceFactory>> _factories;
        private readonly IEnumerable<Lazy<IUnitHandler>> _unitHandlers;

        public DeviceRegistry(Lazy<IEnumerable<IDeviceFactory>> factories, IEnumerable<Lazy<IUnitHandler>> unitHandlers)
        {
            _factories = factories;
            _unitHandlers = unitHandlers;
        }

        public event EventHandler<DeviceManagerEventArgs> DeviceRegistered;

        public event EventHandler<DeviceManagerEventArgs> DeviceRemoved;

        public IUnitHandler ActiveUnit
        {
            get
            {
                Lazy<IUnitHandler> unitHandler = _unitHandlers.FirstOrDefault();
                return unitHandler == null ? null : unitHandler.Value;
            }
        }

        public void RegisterDevice(IDeviceManager manager)
        {
            lock (_devices)
            {
                _devices.Add(manager);
            }
            EventHandler<DeviceManagerEventArgs> handler = DeviceRegistered;
            if (handler != null)
            {
                handler(this, new DeviceManagerEventArgs(manager));
            }
        }

        public void DeregisterDevice(IDeviceManager manager)
        {
            lock (_devices)
            {
                if (!_devices.Remove(manager.DeviceId))
                {
                    return;
                }
            }
            EventHandler<DeviceManagerEventArgs> handler = DeviceRemoved;
            if (handler != null)
            {
                handler(this, new DeviceManagerEventArgs(manager));
            }
        }

        public bool ContainsDevice(string deviceId)
        {
            lock (_devices)
            {
                return deviceId != null && _devices.Contains(deviceId);
            }
        }

        public IDeviceManager GetDeviceManager(string deviceId)
        {
            lock (_devices)
            {
                if (!ContainsDevice(deviceId))
                {
                    throw new ArgumentException(string.Format("No device '{0}' is registered.", deviceId), "deviceId");
                }
                return _devices[deviceId];
            }
        }

        public IList<IDeviceManager> GetRegisteredDevices()
        {
            lock (_devices)
            {
                return _devices.ToList();
            }
        }

        public IDeviceFactory GetDeviceFactory(string deviceManagerId)
        {
            IDeviceFactory factory = _factories.Value.FirstOrDefault(f => f.SupportsDevice(deviceManagerId));
            if (factory == null)
            {
                throw new ArgumentException(string.Format("No device factory supports '{0}'.", deviceManagerId), "deviceManagerId");
            }
            return factory;
        }
    }
}
