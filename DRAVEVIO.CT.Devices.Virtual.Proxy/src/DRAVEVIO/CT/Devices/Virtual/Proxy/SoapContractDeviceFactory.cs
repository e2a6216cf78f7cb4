/*
 * Specializes the abstract factory for devices exposed through a SOAP contract. Each configuration
 * yields a subclass-built device wrapped in a DeviceSoapContract, a SoapContractDeviceManager
 * backed by a new PecServiceProvider, and one SOAP endpoint. Subclasses supply the device, its
 * stop callback and the supported id, from which the factory derives the one manager id it
 * accepts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy {
    public abstract class SoapContractDeviceFactory<TConfiguration, TDeviceContract> : 
        AbstractVirtualDeviceFactory<DeviceSoapContract<TDeviceContract>, SoapContractDeviceManager, TConfiguration>
        where TDeviceContract : class, IDevice
        where TConfiguration : SoapConfiguration, ISoapConfiguration {

        private const string SoapContractManagerId = "SoapContractManager";
        private readonly PecServiceProviderFactory _pecServiceProviderFactory;

        protected override string DeviceManagerId {
            // Example: a SupportedDeviceManagerId of "X" gives "SoapContractManager_X", the only
            // id SupportsDeviceInternal accepts and the one GetSupportedDevices advertises.
            get { return string.Format("{0}_{1}", SoapContractManagerId, SupportedDeviceManagerId); }
        }

        protected override IList<IEndpoint<DeviceSoapContract<TDeviceContract>>> CreateEndpoints(TConfiguration configuration) {
            // Each call returns a new list holding one new endpoint, so every device gets its own
            // SOAP hosts.
            return new List<IEndpoint<DeviceSoapContract<TDeviceContract>>>() {new SoapEndpoint<ISoapContract>()};
        }

        protected SoapContractDeviceFactory(PecServiceProviderFactory pecServiceProviderFactory) {
            if(pecServiceProviderFactory == null) {
                throw new ArgumentNullException("pecServiceProviderFactory");
            }

            _pecServiceProviderFactory = pecServiceProviderFactory;
        }

        protected override SoapContractDeviceManager CreateDeviceManager(TConfiguration configuration) {
            // A separate service provider for each manager, taken from the factory passed to the
            // constructor.
            PecServiceProvider serviceProvider = _pecServiceProviderFactory.CreatePecServiceProvider();

            return new SoapContractDeviceManager(configuration, serviceProvider, CultureInfo.CurrentUICulture);
        }

        protected override bool SupportsDeviceInternal(string deviceManagerId) {
            // Ordinal, case-sensitive string equality.
            return DeviceManagerId == deviceManagerId;
        }

        public override IList<ISupportedDeviceInfo> GetSupportedDevices() {
            return new List<ISupportedDeviceInfo>()
                       {new SupportedDeviceInfo(DeviceManagerId, DeviceName, DeviceDescription)};
        }

        protected override DeviceSoapContract<TDeviceContract> CreateDeviceContract(TConfiguration deviceConfiguration) {
            var contract = new DeviceSoapContract<TDeviceContract>(
                deviceConfiguration.DeviceId,
                deviceConfiguration.SoapVersion,
                CreateDevice(deviceConfiguration),
                deviceConfiguration);
            // Initialize runs before the contract is returned, so endpoints started by
            // PrepareDevice receive an initialized contract.
            contract.Initialize();

            return contract;
        }

        protected abstract TDeviceContract CreateDevice(TConfiguration configuration);

        protected override void OnDeviceStopped(DeviceSoapContract<TDeviceContract> device) {
            // Unwraps the contract so subclasses handle the device itself.
            OnDeviceStopped(device.Device);
        }

        protected abstract void OnDeviceStopped(TDeviceContract device);
    }
}
