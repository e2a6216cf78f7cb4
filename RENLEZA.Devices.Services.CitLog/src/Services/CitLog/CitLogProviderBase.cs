using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Devices.Services.CitLog.Properties;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// The CitLog device service.
    /// </summary>
    public abstract class CitLogProviderBase : AlwaysAvailableService, ICitLogProvider
    {
        /// <summary>
        /// The device manager.
        /// </summary>
        private IDeviceManager _deviceManager;

        /// <summary>
        /// The citLog.
        /// </summary>
        private CitLogResponse _citLogResponse;


        /// <summary>
        /// Indicates whether the citLog service is automatically restarted by the device manager after a certain time.
        /// </summary>
        public abstract bool IsAutoRestarted { get; }
        #region Network methods

        /// <summary>
        /// Method to read the citLog asynchronously.
        /// </summary>
        public abstract void ReadCitLogAsync();

        #endregion

        /// <summary>
        /// Gets the device id.
        /// </summary>
        public string DeviceId
        {
            get
            {
                return DeviceManager.DeviceId;
            }
        }

        #region Holding properties allowing sub classes to hook up a trigger to the property changed event of the PropertyWatcher implementation

        /// <summary>
        /// Sets the citLog object
        /// </summary>
        protected CitLogResponse CitLogResponse
        {
            private get { return _citLogResponse; }
            set
            {
                _citLogResponse = value;
                RaiseCitLogAvailableEvent();
            }
        }

        /// <summary>
        /// Returns the Title of the Service shown in the GUI.
        /// </summary>
        protected string OfflineServiceTitle
        {
            get { return Properties.Resources.Title; }
        }

        #endregion

        /// <summary>
        /// Gets the device manager.
        /// </summary>
        protected IDeviceManager DeviceManager
        {
            get { return _deviceManager; }
        }

        /// <summary>
        /// Inits the service.
        /// </summary>
        /// <param name="deviceManager">The device manager.</param>
        public void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
        }


        /// <summary>
        ///  Event that is launched whenever the CitLogEvent is raised.
        /// </summary>
        public event EventHandler<CitLogEventArgs> CitLogAvailable;

        /// <summary>
        /// Method that invokes the CitLogEvent.
        /// </summary>
        protected void RaiseCitLogAvailableEvent()
        {
            EventHandler<CitLogEventArgs> handler = CitLogAvailable;
            if (handler != null)
            {
                handler(this, new CitLogEventArgs(CitLogResponse));
            }
        }

        #region IToSingleFileSerializable members

        /// <summary>
        /// Deserializes the object from a single file
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void Deserialize(string fileName)
        {
        }

        /// <summary>
        /// Serializes the object to a single file
        /// </summary>
        /// <param name="fileName"></param>
        public void Serialize(string fileName)
        {
            using (var fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                var serializer = new CitLogBinarySerializer();
                serializer.Serialize(CitLogResponse, fileStream);
            }
        }

        #endregion
 
        /// <summary>
        /// CitLogProviderBase constructor.
        /// </summary>
        protected CitLogProviderBase()
        {
            CitLogResponse = new CitLogResponse();
        }


        public void WriteCsvData(string fileName)
        {
            using (var fileStream = System.IO.File.Create(fileName))
            {
                var serializer = new CitLogCsvSerializer();
                serializer.Serialize(CitLogResponse, fileStream);
            }
        }
    }
}
