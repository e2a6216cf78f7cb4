using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins.Environment;

using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Core.Environment;

namespace RENLEZA.Devices.AC800PecOffline.Services.Events
{
    /// <summary>
    /// Offline service providing device events from the events offline file
    /// </summary>
    public class PecOfflineEventService : DeviceEventServiceBase, IOfflineDeviceService
    {
        #region Private Fields

        private const string DefaultExportFolder = "Alarms and Events";
        private const string DefaultOfflineFilename = "Events.bin";

        private readonly EventServiceSoapSettingsProvider _serviceSoapSettingsProvider;

        private PecOfflineManager _pecManager;

        private EventServiceSoapSettings ServiceSoapSettings
        {
            get { return _serviceSoapSettingsProvider.Model; }
        }

        /// <summary>
        /// Gets the title of the offline service.
        /// </summary>
        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Gets a value indicating whether pending events can be resolved; always false offline.
        /// </summary>
        public override bool AllowResolvePendingEvents
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether events can be cleared; always false offline.
        /// </summary>
        public override bool AllowClearEvents
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether device service is auto-restarted.
        /// </summary>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #endregion Private Fields

        private readonly DeviceEventCollection _pendingSoapEvents = new DeviceEventCollection();

        /// <summary>
        /// Initializes a new instance of the PecOfflineEventService object. 
        /// </summary>
        /// <param name="deviceEventLogFileWriterFactory">Factory creating the device event log file writers</param>
        /// <param name="appEnvironmentSettings">An object that can be used to obtain <see cref="AppEnvironmentSettings"/>-object</param>
        /// <param name="environment">Environment of the application</param>
        /// <param name="serviceSoapSettingsProvider">Provider of the event service settings</param>
        public PecOfflineEventService(Func<IEnumerable<IDeviceEventLogFileWriter>> deviceEventLogFileWriterFactory,
            Lazy<AppEnvironmentSettingsProvider> appEnvironmentSettings,
            ICTEnvironment environment, EventServiceSoapSettingsProvider serviceSoapSettingsProvider)
            : base(deviceEventLogFileWriterFactory, appEnvironmentSettings)
        {
            if (environment == null)
                throw new ArgumentNullException("environment");
            if (serviceSoapSettingsProvider == null)
                throw new ArgumentNullException("serviceSoapSettingsProvider");

            _serviceSoapSettingsProvider = serviceSoapSettingsProvider;
        }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="deviceManager">Manager of this service</param>
        public override void InitService(IDeviceManager deviceManager)
        {
            _pecManager = (PecOfflineManager)deviceManager;

            // To set Device Id, Device type and Make
            DeviceInformation = _pecManager.GetDeviceInformation();

            // To ensure that there are no events at this stage.
            base.InitService(deviceManager);

            // Clearing all logged events
            LoggedEvents.Clear();
        }

        /// <summary>
        /// Gets all pending events from all sources in IED.
        /// </summary>
        /// <returns>
        /// Returns a device event collection containing all pending events of this service.
        /// </returns>
        public override DeviceEventCollection GetPendingEvents()
        {
            DeviceEventCollection soapEvents = new DeviceEventCollection();

            lock (_pendingSoapEvents.SyncRoot)
                soapEvents.AddRange(_pendingSoapEvents);

            return soapEvents;
        }

        /// <summary>
        /// Gets all pending events from a specific node
        /// </summary>
        /// <param name="sourceId">The id of the source for which to load pending events</param>
        /// <returns>The device events loaded from the specified source</returns>
        public override DeviceEventCollection GetPendingEvents(string sourceId)
        {
            DeviceEventCollection pendingEvents = GetPendingEvents();
            return pendingEvents.Filter(sourceId);
        }

        /// <summary>
        /// Gets all pending events with the given severity reported by the specific node
        /// </summary>
        /// <param name="sourceId">The id of the source for which to load pending events</param>
        /// <param name="severity">The device event severity to retrieve</param>
        /// <returns>The device events loaded from the specified source</returns>
        public override DeviceEventCollection GetPendingEvents(string sourceId, int severity)
        {
            return GetPendingEvents(sourceId);
        }

        /// <summary>
        /// Gets all logged events.
        /// </summary>
        /// <param name="filtered">Indicates whether or not the events should be filtered according to the settings of this service.</param>
        /// <returns>Returns a device event collection containing all logged events of this service.</returns>
        public override DeviceEventCollection GetLoggedEvents(bool filtered)
        {
            if (filtered)
            {
                DeviceEventType filter = 0;
                foreach (DeviceEventType filterItem in ServiceSoapSettings.EventFilters)
                {
                    filter = filter | filterItem;
                }

                return LoggedEvents.Filter(filter);
            }
            else
            {
                lock (LoggedEvents.SyncRoot)
                    return new DeviceEventCollection(LoggedEvents);
            }
        }

        /// <summary>
        /// Resolves all unresolved events.
        /// </summary>
        public override void ResolvePendingEvents()
        {
        }

        /// <summary>
        /// Clears all pending events.    
        /// </summary>
        public override void ClearEvents()
        {
        }

        /// <summary>
        /// Acknowledges a device event.
        /// </summary>
        /// <param name="deviceEvent">The device event to acknowledge.</param>
        /// <returns>Always true.</returns>
        public override bool AcknowledgeEvent(IDeviceEvent deviceEvent)
        {
            return true;
        }

        #region IDeserializableDeviceService interface implementation
        /// <summary>
        /// Deserializes from a file and loads the offline data into the observable collectionss
        /// </summary>
        public override void Deserialize(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter { Binder = new OfflineDataBinder() };
                DeviceEventCollection events = (DeviceEventCollection)formatter.Deserialize(fs);
                lock (LoggedEvents.SyncRoot)
                {
                    LoggedEvents.Clear();
                    LoggedEvents.AddRange(events);
                }
                DeviceEventCollection soapEvents = (DeviceEventCollection)formatter.Deserialize(fs);
                lock (_pendingSoapEvents.SyncRoot)
                {
                    _pendingSoapEvents.Clear();
                    _pendingSoapEvents.AddRange(soapEvents);
                }
            }
            finally
            {
                LastUpdateTime = DateTime.Now;
                fs.Close();
            }
        }

        /// <summary>
        /// Resolves the method/channel description for the specified soapEventDescriptor.
        /// </summary>
        /// <param name="eventDescriptor">The soap event descriptor containing subsystem, device and method/channel information.</param>
        /// <returns>Always an empty string.</returns>
        public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor)
        {
            return string.Empty;
        }
        #endregion

        #region IOfflineDeviceService interface implementation
        /// <summary>
        /// Update the source of the offline data. Returns false if the data could not be loaded.
        /// </summary>
        /// <param name="rootPath">root path of the project</param>
        /// <returns>true if the data was loaded; otherwise, false.</returns>
        public bool LoadRuntimeData(string rootPath)
        {
            var exportFolder = Path.Combine(rootPath, DefaultExportFolder);
            var fileName = Path.Combine(exportFolder, DefaultOfflineFilename);

            try
            {
                Deserialize(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
