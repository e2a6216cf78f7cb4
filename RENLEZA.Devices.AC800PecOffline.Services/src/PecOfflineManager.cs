using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;

namespace RENLEZA.Devices.AC800PecOffline.Services
{
    /// <summary>
    /// Device manager of a PEC whose runtime data was saved to a folder: it has no connection; the offline device
    /// registry handler (042) has its offline services load the data from the folder.
    /// </summary>
    public class PecOfflineManager : IDeviceManager
    {
        public const string ManagerId = "AC800-PEC-OFFLINE";

        private readonly DeviceInformationBase _deviceInformation;
        private readonly PecServiceProvider _serviceProvider;

        public PecOfflineManager(string deviceId, string deviceName, IEnumerable<IDeviceService> services)
        {
            _deviceInformation = new DeviceInformationBase { DeviceId = deviceId, DeviceName = deviceName, DeviceManagerId = ManagerId };
            _serviceProvider = new PecServiceProvider(services.Select(s => new Lazy<IDeviceService>(() => s)).ToList());
            _serviceProvider.Init(this);
        }

        public string DeviceManagerId { get { return ManagerId; } }
        public string DeviceId { get { return _deviceInformation.DeviceId; } }
        public string DeviceName { get { return _deviceInformation.DeviceName; } }
        public CultureInfo TargetCulture { get { return CultureInfo.InvariantCulture; } }
        public bool IsConnected { get { return false; } }
        public bool IsInitialized { get { return true; } }
        public bool IsOfflineController { get { return true; } }
        public IDeviceDataProvider DataProvider { get { return null; } }
        public IDeviceServiceProvider ServiceProvider { get { return _serviceProvider; } }
        public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
        public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }

        public IDeviceInformation GetDeviceInformation() { return _deviceInformation; }
        public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Disconnected; }
        public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Disconnected; }
        public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
        public void Connect() { }
        public void Disconnect() { }
        public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
        public void GetAndCopyOpcServerFiles() { }
        public void Dispose() { _serviceProvider.Dispose(); }
    }
}
