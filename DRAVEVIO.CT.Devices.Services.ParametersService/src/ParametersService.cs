/*
 * Device service that exposes one device manager's data provider and data point details.
 * InitService must run once before DeviceId, DataProvider or DataPointDetailsRepository are read,
 * since all of them go through the stored manager. It subscribes to connection status changes and
 * sets IsAvailable to connected and initialized, recomputing it on each change. The details
 * repository is built on first access from DataProvider.DataStore. Dispose detaches the event
 * handler.
 */
using System;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Devices.Services.ParametersService
{
    internal class ParametersService : ServiceBase, IParametersService
    {
        private IDeviceManager _deviceManager;
        /// <summary>
        /// Lazy defers building the repository until after InitService; it is then created once and
        /// reused, even if the data store changes later.
        /// </summary>
        private readonly Lazy<IDataPointDetailsRepository> _dataPointDetailsRepository;


        public string DeviceId
        {
            get
            {
                return _deviceManager.DeviceId;
            }
        }

        public bool IsAutoRestarted
        {
            get
            {
                return true;
            }
        }

        public IDeviceDataProvider DataProvider
        {
            get
            {
                return _deviceManager.DataProvider;
            }
        }

        public IDataPointDetailsRepository DataPointDetailsRepository
        {
            get
            {
                return _dataPointDetailsRepository.Value;
            }
        }

        public ParametersService()
        {
            // Reading DataPointDetailsRepository before InitService makes this lambda dereference
            // a null manager.
            _dataPointDetailsRepository = new Lazy<IDataPointDetailsRepository>(()=> new DataPointsDetailsRepository(DataProvider.DataStore));
        }

        public void InitService(IDeviceManager deviceManager)
        {
            if(deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            // A second call is refused so the handler is never subscribed twice and the manager
            // never replaced.
            if(_deviceManager != null)
            {
                throw new InvalidOperationException("Service cannot be reinitialized");
            }

            _deviceManager = deviceManager;
            _deviceManager.ConnectionStatusChange += DeviceManagerOnConnectionStatusChange;

            // Setting availability right away covers a manager that is already connected before
            // any status event fires.
            UpdateAvailability();
        }

        private void DeviceManagerOnConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            UpdateAvailability();
        }

        private void UpdateAvailability()
        {
            IsAvailable = _deviceManager.IsConnected && _deviceManager.IsInitialized;
        }


        protected override void Dispose(bool disposing)
        {
            try
            {
                if(!disposing)
                {
                    return;
                }

                if(_deviceManager == null)
                {
                    return;
                }

                // Unsubscribing stops the manager from holding and calling this disposed service.
                _deviceManager.ConnectionStatusChange -= DeviceManagerOnConnectionStatusChange;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
