/*
 * Wraps another device manager and forwards almost every member to it, but reports its own
 * configured manager id instead of the inner one. On the first Connect it runs the virtual device
 * preparation with the stored configuration before passing the connect on. Later connects go
 * straight through. Event subscriptions are attached to the inner manager, so handlers receive its
 * events directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    internal class VirtualDeviceManager<TDeviceConfiguration> : IDeviceManager where TDeviceConfiguration : class
    {
        private readonly TDeviceConfiguration _deviceConfiguration;
        private readonly IVirtualDeviceInitializer<TDeviceConfiguration> _deviceInitializer;
        private readonly IDeviceManager _deviceManager;
        private readonly string _supportedDeviceManagerId;

        private bool _deviceStarted;

        public VirtualDeviceManager(IDeviceManager deviceManager, string supportedDeviceManagerId, TDeviceConfiguration deviceConfiguration, IVirtualDeviceInitializer<TDeviceConfiguration> deviceInitializer)
        {
            if (deviceManager == null) throw new ArgumentNullException("deviceManager");
            if (deviceConfiguration == null) throw new ArgumentNullException("deviceConfiguration");
            if (deviceInitializer == null) throw new ArgumentNullException("deviceInitializer");
            // A null, empty or whitespace id throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(supportedDeviceManagerId)) throw new ArgumentNullException("supportedDeviceManagerId");

            _deviceManager = deviceManager;
            _supportedDeviceManagerId = supportedDeviceManagerId;
            _deviceConfiguration = deviceConfiguration;
            _deviceInitializer = deviceInitializer;
        }

        /// <summary>
        /// Disposal is passed on to the inner manager.
        /// </summary>
        public void Dispose()
        {
            _deviceManager.Dispose();
        }

        /// <summary>
        /// Comes from the constructor argument, not from the inner manager.
        /// </summary>
        public string DeviceManagerId
        {
            get { return _supportedDeviceManagerId; }
        }

        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        public string DeviceName
        {
            get { return _deviceManager.DeviceName; }
        }

        public CultureInfo TargetCulture
        {
            get { return _deviceManager.TargetCulture; }
        }

        public bool IsConnected
        {
            get { return _deviceManager.IsConnected; }
        }

        public bool IsInitialized
        {
            get { return _deviceManager.IsInitialized; }
        }

        public IDeviceDataProvider DataProvider
        {
            get { return _deviceManager.DataProvider; }
        }

        public IDeviceServiceProvider ServiceProvider
        {
            get { return _deviceManager.ServiceProvider; }
        }

        /// <summary>
        /// Handlers are added to and removed from the inner manager's event, so the sender they see
        /// is whatever the inner manager passes.
        /// </summary>
        public event EventHandler<DeviceEventArgs> StatusChange
        {
            add { _deviceManager.StatusChange += value; }
            remove { _deviceManager.StatusChange -= value; }
        }

        public event EventHandler<DeviceEventArgs> ConnectionStatusChange
        {
            add { _deviceManager.ConnectionStatusChange += value; }
            remove { _deviceManager.ConnectionStatusChange -= value; }
        }

        public bool IsOfflineController
        {
            get { return _deviceManager.IsOfflineController; }
        }

        public void Disconnect()
        {
            _deviceManager.Disconnect();
        }

        public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback)
        {
            _deviceManager.GetDeviceSystemTime(callback);
        }

        public ConnectionStatus GetConnectionStatus()
        {
            return _deviceManager.GetConnectionStatus();
        }

        public IDeviceInformation GetDeviceInformation()
        {
            return _deviceManager.GetDeviceInformation();
        }

        public IEnumerable<string> GetSourceIds()
        {
            return _deviceManager.GetSourceIds();
        }

        public ConnectionStatus GetConnectionStatus(string sourceId)
        {
            return _deviceManager.GetConnectionStatus(sourceId);
        }

        public void GetAndCopyOpcServerFiles()
        {
            _deviceManager.GetAndCopyOpcServerFiles();
        }

        public void Connect()
        {
            // The flag is set only after PrepareDevice returns, so if preparation throws, the next
            // Connect tries again. Once preparation succeeds, it never repeats for this instance.
            if (!_deviceStarted)
            {
                _deviceInitializer.PrepareDevice(_deviceConfiguration);
                _deviceStarted = true;
            }
            _deviceManager.Connect();
        }
    }
}
