/*
 * Base for log buffer providers. Subclasses fetch from the device and assign the result to
 * LogBufferResponse, whose setter stores it and raises LogBufferAvailable with it. The latest
 * response is kept, so Serialize can write it as a binary file and WriteCsvData as a text file of
 * its log. InitService must run first to set DeviceManager and therefore DeviceId. Before any
 * read, the stored response is the empty one created in the constructor.
 */
using System;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Devices.Services.ReadLog.Properties;

namespace RENLEZA.Devices.Services.ReadLog
{
    public abstract class ReadLogProviderBase : AlwaysAvailableService, IReadLogProvider
    {
        #region Event
        public event  EventHandler<LogBufferEventArgs> LogBufferAvailable;
        #endregion

        public string DeviceId { get { return DeviceManager.DeviceId; } }

        protected LogBufferResponse LogBufferResponse
        {
            // The private getter lets subclasses push responses but not read them back.
            private get
            {
                return _logBufferResponse;
            }
            set
            {
                _logBufferResponse = value;
                // The event fires on every assignment, even when the same response is set again.
                RaiseLogBufferAvailableEvent();
            }
        }

        protected string OfflineServiceTitle
        {
            get
            {
                return Resources.Title;
            }
        }

        protected IDeviceManager DeviceManager { get; private set; }

    	public abstract bool IsAutoRestarted { get; }

    	private LogBufferResponse _logBufferResponse;

        public virtual void InitService(IDeviceManager deviceManager)
        {
            DeviceManager = deviceManager;
        }

        public abstract void ReadLogBufferAsync();

        protected void RaiseLogBufferAvailableEvent()
        {
            // Copying the delegate first stops a handler that unsubscribes on another thread from
            // nulling it between the check and the call.
            var handler = LogBufferAvailable;
            if (handler != null)
            {
                handler(this, new LogBufferEventArgs(LogBufferResponse));
            }
        }

        public virtual void Deserialize(string fileName)
        {
        }

        public virtual void Serialize(string fileName)
        {

            // FileMode.Create replaces any existing file with that name.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                var serializer = new ReadLogBinarySerializer();
                serializer.Serialize(_logBufferResponse, stream);
            }
        }

        protected ReadLogProviderBase()
        {
            _logBufferResponse = new LogBufferResponse();
        }

        public void WriteCsvData(string fileName)
        {
            using (System.IO.FileStream stream = System.IO.File.Create(fileName))
            {
                var serializer = new ReadLogCsvSerializer();
                serializer.Serialize(_logBufferResponse, stream);
            }
        }
    }
}
