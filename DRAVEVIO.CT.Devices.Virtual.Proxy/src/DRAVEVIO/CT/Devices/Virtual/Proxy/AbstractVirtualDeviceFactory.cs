/*
 * Base factory that turns device configurations into virtual devices. CreateManager wraps a
 * subclass-built device manager in a VirtualDeviceManager. PrepareDevice creates or reuses one
 * contract object per DeviceId and starts the subclass's endpoints on it. Two dictionaries keyed
 * by DeviceId hold the shared state, the device contracts and the started endpoint lists, and they
 * decide whether a device counts as new. The configuration-related public members check arguments
 * for null and then delegate to abstract hooks, while disposal reads the assigned registry and
 * then notifies devices, stops endpoints and disposes contracts in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    public abstract class AbstractVirtualDeviceFactory<TDeviceContract, TDeviceManager, TDeviceConfiguration> : DisposableBase,
        IDeviceFactory, IVirtualDeviceInitializer<TDeviceConfiguration>
        where TDeviceContract : class, IDisposable
        where TDeviceManager : IDeviceManager
        where TDeviceConfiguration : class, IDeviceConfiguration {
        private readonly CTLog _logger = CTLog.Instance;
        /// <summary>
        /// Started endpoints per DeviceId; an entry is added only after every endpoint of that
        /// device started, so its presence means PrepareDevice needs no new instance.
        /// </summary>
        protected Dictionary<string, IList<IEndpoint<TDeviceContract>>> _endpoints = new Dictionary<string, IList<IEndpoint<TDeviceContract>>>();
        private bool _disposed;
        private IDeviceRegistry _deviceRegistry;
        /// <summary>
        /// Device contracts per DeviceId, added the first time PrepareDevice meets a new device and
        /// kept even if starting its endpoints later fails.
        /// </summary>
        private Dictionary<string, TDeviceContract> _managedDevices = new Dictionary<string, TDeviceContract>();

        public IDeviceRegistry DeviceRegistry {
            get { return _deviceRegistry; }
            set {
                // Unhooks the previous registry first so a replaced registry no longer reports
                // removals to this factory.
                if(_deviceRegistry != null) {
                    _deviceRegistry.DeviceRemoved -= DeviceRegistryOnDeviceRemoved;
                }
                _deviceRegistry = value;
                _deviceRegistry.DeviceRemoved += DeviceRegistryOnDeviceRemoved;
            }
        }

        protected abstract string DeviceManagerId { get; }
        protected abstract string DeviceName { get; }
        protected abstract string DeviceDescription { get; }

        protected abstract string SupportedDeviceManagerId { get; }

        #region IDeviceFactory Members

        public IDeviceManager CreateManager(IDeviceConfiguration configuration) {
            if(configuration == null) {
                throw new ArgumentNullException("configuration");
            }

            // A direct cast, so a configuration of another type throws InvalidCastException rather
            // than yielding null.
            var castedConfiguration = (TDeviceConfiguration)configuration;
            TDeviceManager deviceManager = CreateDeviceManager(castedConfiguration);
            // The wrapper receives DeviceManagerId rather than any requested id, plus this factory
            // as its IVirtualDeviceInitializer.
            return new VirtualDeviceManager<TDeviceConfiguration>(deviceManager, DeviceManagerId, castedConfiguration, this);
        }

        public bool SupportsDevice(string deviceManagerId) {
            if(deviceManagerId == null) {
                throw new ArgumentNullException("deviceManagerId");
            }

            return SupportsDeviceInternal(deviceManagerId);
        }

        public abstract IList<ISupportedDeviceInfo> GetSupportedDevices();

        public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice) {
            if(targetDevice == null) {
                throw new ArgumentNullException("targetDevice");
            }

            return GetDefaultConfiguration(targetDevice.DeviceManagerId);
        }

        public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId) {
            if(deviceManagerId == null) {
                throw new ArgumentNullException("deviceManagerId");
            }

            // Unsupported ids are rejected here, so GetDefaultConfigurationInternal is reached
            // through this method only with ids SupportsDeviceInternal accepted.
            if(!SupportsDevice(deviceManagerId)) {
                throw new InvalidOperationException("unsupported device manager");
            }

            return GetDefaultConfigurationInternal(deviceManagerId);
        }

        public IDeviceConfiguration DeserializeConfiguration(XmlReader reader) {
            if(reader == null) {
                throw new ArgumentNullException("reader");
            }

            return DeserializeConfigurationInternal(reader);
        }

        public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId) {
            if(deviceManagerId == null) {
                throw new ArgumentNullException("deviceManagerId");
            }

            // Unlike GetDefaultConfiguration, this skips the SupportsDevice check and passes any
            // non-null id straight to the subclass.
            return GetDefaultConfigurationWithoutOpcInternal(deviceManagerId);
        }

        protected abstract bool SupportsDeviceInternal(string deviceManagerId);

        protected abstract IDeviceConfiguration DeserializeConfigurationInternal(XmlReader reader);

        protected abstract IDeviceConfiguration GetDefaultConfigurationWithoutOpcInternal(string deviceManagerId);

        #endregion

        protected abstract IList<IEndpoint<TDeviceContract>> CreateEndpoints(TDeviceConfiguration configuration);

        protected abstract TDeviceManager CreateDeviceManager(TDeviceConfiguration configuration);

        protected abstract TDeviceConfiguration GetDefaultConfigurationInternal(string deviceManagerId);

        public void PrepareDevice(TDeviceConfiguration configuration) {
            if(configuration == null) {
                throw new ArgumentNullException("configuration");
            }

            // A device that already has started endpoints is left untouched, so repeated calls for
            // the same DeviceId do nothing after the first success.
            if(RequiresNewDeviceInstance(configuration)) {
                // Reuses a stored contract when one exists, for example after an earlier endpoint
                // start failed, so a retry does not create a second contract for the same
                // DeviceId.
                TDeviceContract deviceContract = GetDeviceContract(configuration);
                if(deviceContract == null) {
                    throw new InvalidOperationException("Device's Contract can't be set to null");
                }

                // On failure the endpoints that did start have been stopped and nothing is
                // recorded in _endpoints, so the next call for this DeviceId tries again.
                if(!StartEndpoints(configuration, deviceContract)) {
                    throw new InvalidOperationException("Can't start device's endpoints");
                }
            }
        }

        protected abstract TDeviceContract CreateDeviceContract(TDeviceConfiguration deviceConfiguration);

        protected virtual bool RequiresNewDeviceInstance(TDeviceConfiguration configuration) {
            return !_endpoints.ContainsKey(configuration.DeviceId);
        }

        protected virtual bool RequiresReconfiguration(TDeviceConfiguration configuration) {
            return _managedDevices.ContainsKey(configuration.DeviceId);
        }

        private void DeviceRegistryOnDeviceRemoved(object sender, DeviceManagerEventArgs deviceManagerEventArgs) {
            TDeviceContract device;
            // Only removals of devices this factory created are forwarded; the contract stays in
            // _managedDevices after the callback.
            if(_managedDevices.TryGetValue(deviceManagerEventArgs.Manager.DeviceId, out device)) {
                OnDeviceUnregistered(device);
            }
        }

        protected abstract void OnDeviceUnregistered(TDeviceContract device);

        #region Disposal

        protected override void DisposeManagedResources() {
            // The _disposed flag makes a second disposal skip the cleanup while still reaching the
            // base call.
            if(IsDisposing && !_disposed) {
                // Order matters: devices are told they stop while their endpoints still run, then
                // endpoints close, then contracts are disposed, and only then is the registry
                // handler removed.
                NotifyRegisteredDevices();
                StopEndpoints();
                DisposeManagedDevices();
                _deviceRegistry.DeviceRemoved -= DeviceRegistryOnDeviceRemoved;

                _endpoints = null;
                _managedDevices = null;

                _disposed = true;
            }
            base.DisposeManagedResources();
        }

        private void NotifyRegisteredDevices() {
            // Only devices present both in the registry and in _managedDevices get
            // OnDeviceStopped; a throwing callback is logged so the remaining devices are still
            // notified.
            IList<IDeviceManager> registeredDevices = _deviceRegistry.GetRegisteredDevices();
            TDeviceContract device;

            foreach(IDeviceManager deviceManager in registeredDevices) {
                if(_managedDevices.TryGetValue(deviceManager.DeviceId, out device)) {
                    try {
                        OnDeviceStopped(device);
                    }
                    catch(Exception ex) {
                        _logger.Log("Error occured while stopping a device", ex);
                        // Just Continue
                    }
                }
            }
        }

        protected abstract void OnDeviceStopped(TDeviceContract device);

        private void StopEndpoints() {
            foreach(IList<IEndpoint<TDeviceContract>> endpoints in _endpoints.Values) {
                StopEndpoints(endpoints);
            }

            // The per-list StopEndpoints logs each endpoint failure and goes on, so one failing
            // endpoint does not keep the others running before the clear.
            _endpoints.Clear();
        }

        private bool StartEndpoints(TDeviceConfiguration configuration, TDeviceContract deviceContract) {
            // Endpoints are created fresh for each call, and each one is initialized with the
            // contract immediately before it starts, in list order.
            IList<IEndpoint<TDeviceContract>> endpoints = CreateEndpoints(configuration);
            var startedEndpoints = new List<IEndpoint<TDeviceContract>>(endpoints.Count);

            try {
                foreach(IEndpoint<TDeviceContract> endpoint in endpoints) {
                    endpoint.Initialize(deviceContract);
                    endpoint.StartEndpoint();
                    startedEndpoints.Add(endpoint);
                }
            }
            catch(Exception ex) {
                _logger.Log("Error ocured while starting device's endpoint", ex);

                // Close the already started endpoints.
                foreach(IEndpoint<TDeviceContract> endpoint in startedEndpoints) {
                    // Only endpoints that completed StartEndpoint are rolled back; with three
                    // endpoints where the second throws, the first is stopped and the third is
                    // never initialized.
                    endpoint.StopEndpoint();
                }

                return false;
            }

            // Stored only on full success; Add throws if the DeviceId already has an entry, which
            // PrepareDevice avoids by checking RequiresNewDeviceInstance first.
            _endpoints.Add(configuration.DeviceId, startedEndpoints);

            return true;
        }

        private void StopEndpoints(IEnumerable<IEndpoint<TDeviceContract>> endpoints) {
            foreach(IEndpoint<TDeviceContract> endpoint in endpoints) {
                try {
                    // Endpoints that report not started are skipped, so StopEndpoint is not called
                    // on them a second time.
                    if(endpoint.IsStarted) {
                        endpoint.StopEndpoint();
                    }
                }
                catch(Exception ex) {
                    _logger.Log("Error occured while stopping device's endpoint", ex);
                    // Just Continue..
                }
            }
        }

        private TDeviceContract GetDeviceContract(TDeviceConfiguration configuration) {
            TDeviceContract deviceContract;
            if(!_managedDevices.TryGetValue(configuration.DeviceId, out deviceContract)) {
                deviceContract = CreateDeviceContract(configuration);
                _managedDevices.Add(configuration.DeviceId, deviceContract);
            }

            return deviceContract;
        }

        private void DisposeManagedDevices() {
            foreach(TDeviceContract device in _managedDevices.Values) {
                // Disposes every contract this factory created, including those whose endpoints
                // never started.
                device.Dispose();
            }
        }

        #endregion
    }
}
