using RENLEZA.Framework.Plugins.Devices;
using Autofac.Features.Metadata;
using RENLEZA.Core.Platform.Devices;
using System;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using System.IO;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Services
{
    /// <summary>
    /// Batch device service
    /// </summary>
    public class BatchService : AlwaysAvailableService, IBatchService
    {
        private SoapContractDeviceManager _deviceManager;
        
        /// <summary>
        /// Unique devise id
        /// </summary>
        public string DeviceId
        {
            get
            {
                return _deviceManager.DeviceId;
            }
        }

        /// <summary>
        /// If device is restarted by service after execution failure
        /// </summary>
        public bool IsAutoRestarted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Open devices TransientRecordersModel file stream
        /// </summary>
        /// <returns>Stream object</returns>
        public Stream OpenTransientRecordersModelStream()
        {
            return new FileStream(((IBatchDeviceConfiguration)_deviceManager.GetConfiguration()).TransientRecordersModelFile, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Open devices DataModel file stream
        /// </summary>
        /// <returns>Stream object</returns>
        public Stream OpenDataModelStream()
        {
            return new FileStream(((IBatchDeviceConfiguration)_deviceManager.GetConfiguration()).DataModelFile, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Initalizes Batch device service
        /// </summary>
        /// <param name="deviceManager">SOAP device manager for service usage</param>
        public void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager as SoapContractDeviceManager;

            if (_deviceManager == null)
            {
                throw new ArgumentException("Device manager type have to be SoapContractDeviceManager");
            }

            if (!(_deviceManager.GetConfiguration() is IBatchDeviceConfiguration))
            {
                throw new ArgumentException("Device configuration type have to implement IBatchDeviceConfiguration");
            }
        }
    }
}
