using System;
using System.Collections.Generic;
using System.Xml;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using RENLEZA.Framework.Plugins.Devices;

namespace Configurator.Tests
{
    /// <summary>
    /// The program's device registry as 015 uses it: its PEC factory makes managers with the device reporting service
    /// on the stand-in's SOAP port.
    /// </summary>
    internal sealed class PecRegistry : IDeviceRegistry, IDeviceFactory
    {
        private readonly int _port;
        public PecRegistry(int port) { _port = port; }
        public event EventHandler<DeviceManagerEventArgs> DeviceRegistered { add { } remove { } }
        public event EventHandler<DeviceManagerEventArgs> DeviceRemoved { add { } remove { } }
        public RENLEZA.Framework.Plugins.Units.IUnitHandler ActiveUnit { get { return null; } }
        public void RegisterDevice(IDeviceManager manager) { }
        public void DeregisterDevice(IDeviceManager manager) { }
        public bool ContainsDevice(string deviceId) { return false; }
        public IDeviceManager GetDeviceManager(string deviceId) { return null; }
        public IList<IDeviceManager> GetRegisteredDevices() { return new List<IDeviceManager>(); }
        public IDeviceFactory GetDeviceFactory(string deviceManagerId) { return deviceManagerId == PecManager.ManagerId ? this : null; }
        public bool SupportsDevice(string deviceManagerId) { return deviceManagerId == PecManager.ManagerId; }
        public IDeviceManager CreateManager(IDeviceConfiguration configuration)
        {
            return new PecManager((PecConfiguration)configuration, new PecServiceProvider(new[] { new Lazy<IDeviceService>(() => new PecDeviceReportingService()) }), new IpAddressProvider());
        }
        public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice) { return GetDefaultConfiguration(targetDevice.DeviceManagerId); }
        public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId) { return new PecConfiguration("pec", "pec") { SoapPort = _port, OpcDAConnectionString = "" }; }
        public IDeviceConfiguration DeserializeConfiguration(XmlReader reader) { throw new NotSupportedException(); }
        public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId) { return GetDefaultConfiguration(deviceManagerId); }
        public IList<ISupportedDeviceInfo> GetSupportedDevices() { return new List<ISupportedDeviceInfo>(); }
        public void Dispose() { }
    }
}
