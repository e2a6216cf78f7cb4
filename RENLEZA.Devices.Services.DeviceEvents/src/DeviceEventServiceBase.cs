/*
 * Abstract base for device event services that fans events out to a fixed set of log file writers
 * and leaves the pending-event, acknowledgement and filtering logic to subclasses. The constructor
 * calls the writer factory once. InitService must run before the writers, DataFolder or DeviceId
 * are used, because it loads the device information, creates the "Device Events" folder under the
 * app data folder and hands that folder to each writer. WriteEvents, GetLoggedEvents and disposal
 * all lock on LoggedEvents.SyncRoot, so copying the logged events, writing events and disposing
 * writers never run at the same time.
 */
namespace RENLEZA.Devices.Services.DeviceEvents
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Framework.Plugins;
    using RENLEZA.Framework.Plugins.Devices;
    using RENLEZA.Framework.Plugins.Environment;

    /// <summary>
    /// The base class for device event services.
    /// </summary>
    public abstract class DeviceEventServiceBase : AlwaysAvailableService, IDeviceEventService, IToSingleFileSerializer, IDeserializableDeviceService
    {
        private const string EventLogsRootFolder = "Device Events";

        /// <summary>
        /// Called only once, in the constructor; the field is kept so subclasses can reach the
        /// factory.
        /// </summary>
        protected readonly Func<IEnumerable<IDeviceEventLogFileWriter>> DeviceEventLogFileWriterFactory;
        private readonly Lazy<AppEnvironmentSettingsProvider> _appEnvironmentSettings;
        private string _dataFolder;
        #region log writer
        /// <summary>
        /// Filled once in the constructor and not changed afterwards by this class, so InitService,
        /// WriteEvents and disposal all see the same writers in the same order.
        /// </summary>
        protected readonly List<IDeviceEventLogFileWriter> LogWriters = new List<IDeviceEventLogFileWriter>();
        #endregion

        #region logged events 

        public event EventHandler<EventLoggerEventArgs> LoggedEventsChanged;

        /// <summary>
        /// Invokes the handlers with this service as sender; with no subscribers nothing happens.
        /// </summary>
        protected void RaiseEventsLoggedEvent(EventLoggerEventArgs args)
        {
            if (LoggedEventsChanged != null)
            {
                LoggedEventsChanged(this, args);
            }
        }
        #endregion

        #region pending events
        public event EventHandler<EventArgs> PendingEventsChanged;

        protected void RaisePendingEventsChangedEvent()
        {
            if (PendingEventsChanged != null)
            {
                PendingEventsChanged(this, EventArgs.Empty);
            }
        }

        public abstract bool IsAutoRestarted { get; }

        #endregion

        #region notifications
        protected readonly DeviceEventCollection LoggedEvents = new DeviceEventCollection();

        /// <inheritdoc />
        public abstract DeviceEventCollection GetLoggedEvents(bool filtered);

        #endregion

        #region features
        public abstract bool AllowResolvePendingEvents { get; }

        public abstract bool AllowClearEvents { get; }

        #endregion

        /// <inheritdoc />
        public abstract bool AcknowledgeEvent(IDeviceEvent deviceEvent);

        /// <inheritdoc />
        public abstract DeviceEventCollection GetPendingEvents();

        /// <inheritdoc />
        public abstract DeviceEventCollection GetPendingEvents(string sourceId);

        /// <inheritdoc />
        public abstract DeviceEventCollection GetPendingEvents(string sourceId, int severity);
        
        /// <inheritdoc />
        public abstract void ResolvePendingEvents();

        /// <inheritdoc />
        public abstract void ClearEvents();

        /// <inheritdoc />
        public abstract string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor);

        /// <summary>
        /// Creates a new instance of <see cref="DeviceEventServiceBase"/>.
        /// </summary>
        /// <param name="deviceEventLogFileWriterFactory">The log file writer factory.</param>
        /// <param name="appEnvironmentSettings">The application environment settings.</param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="deviceEventLogFileWriterFactory"/> or <paramref name="appEnvironmentSettings"/> is <see langword="null" />.
        /// </exception>
        protected DeviceEventServiceBase(Func<IEnumerable<IDeviceEventLogFileWriter>> deviceEventLogFileWriterFactory, Lazy<AppEnvironmentSettingsProvider> appEnvironmentSettings)
        {
            if (deviceEventLogFileWriterFactory == null)
            {
                throw new ArgumentNullException("deviceEventLogFileWriterFactory");
            }

            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }

            DeviceEventLogFileWriterFactory = deviceEventLogFileWriterFactory;

            _appEnvironmentSettings = appEnvironmentSettings;

            #region init log file writers
            // The factory result is added as it is, so a null sequence makes AddRange throw
            // ArgumentNullException from the constructor.
            IEnumerable<IDeviceEventLogFileWriter> fileWriters = DeviceEventLogFileWriterFactory();
            LogWriters.AddRange(fileWriters);
            #endregion
        }
        
        /// <inheritdoc />
        public virtual void InitService(IDeviceManager deviceManager)
        {
            // A null deviceManager throws NullReferenceException here, before any folder is
            // touched.
            DeviceInformation = deviceManager.GetDeviceInformation();

            _dataFolder = _appEnvironmentSettings.Value.GetAppDataFolder();
            // Appends the fixed folder name: an app data folder of "C:\Data" gives "C:\Data\Device
            // Events".
            _dataFolder = Path.Combine(DataFolder, EventLogsRootFolder);

            var data = new DirectoryInfo(DataFolder);
            if (!data.Exists)
            {
                data.Create();
                // DirectoryInfo caches its state, so Refresh makes Exists true on the instance
                // that is then passed to every writer.
                data.Refresh();
            }

            foreach (IDeviceEventLogFileWriter logWriter in LogWriters)
            {
                logWriter.InitWriter(this, data);
            }
        }
        
        /// <inheritdoc />
        public DeviceEventCollection GetLoggedEvents()
        {
            DeviceEventCollection temp;
            // The new collection is built while the shared lock is held, so it cannot see a
            // half-finished WriteEvents or disposal.
            lock (LoggedEvents.SyncRoot)
            {
                temp = new DeviceEventCollection(LoggedEvents);
            }

            return temp;
        }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // The base cleanup runs first; writers are then disposed only while IsDisposing is
            // true and IsDisposed is still false, and otherwise the method returns without
            // touching them.
            base.DisposeManagedResources();

            lock (SyncRoot)
            {
                if (!IsDisposing || IsDisposed)
                {
                    return;
                }

                foreach (IDeviceEventLogFileWriter logWriter in LogWriters)
                {
                    logWriter.Dispose();
                }
            }
        }

        protected void WriteEvents(IEnumerable<IDeviceEvent> events)
        {
            lock (SyncRoot)
            {
                // After disposal, events are dropped silently instead of reaching writers that are
                // already disposed.
                if (IsDisposed)
                {
                    return;
                }

                // The writer loop is on the outside, so each writer gets every event in order
                // before the next writer starts. For example, 2 writers and 3 events give 6
                // WriteEvent calls, and events is enumerated once per writer, all under one lock.
                foreach (var logWriter in LogWriters)
                {
                    foreach (IDeviceEvent evt in events)
                    {
                        logWriter.WriteEvent(evt);
                    }
                }
            }
        }
        /// <summary>
        /// Reuses the lock of LoggedEvents, so collection access and log writing share a single
        /// lock.
        /// </summary>
        protected object SyncRoot
        {
            get
            {
                return LoggedEvents.SyncRoot;
            }
        }

        /// <inheritdoc />
        public IDeviceInformation DeviceInformation { get; protected set; }

        /// <inheritdoc />
        public string DeviceId
        {
            get
            {
                // Before InitService has set DeviceInformation, this throws
                // NullReferenceException.
                return DeviceInformation.DeviceId;
            }
        }

        /// <inheritdoc />
        public DateTime LastUpdateTime { get; protected set; }

        /// <summary>
        /// Null until InitService runs, and after that it holds the full path ending in "Device
        /// Events".
        /// </summary>
        protected string DataFolder
        {
            get
            {
                return _dataFolder;
            }
        }

        protected string OfflineServiceTitle
        {
            get
            {
                return Properties.Resources.Title;
            }
        }

        /// <inheritdoc />
        public virtual void Deserialize(string fileName)
        {
        }

        /// <inheritdoc />
        public void WriteCsvData(string fileName)
        {
            // Always throws, whatever fileName is, including null.
            throw new NotSupportedException("CSV export not supported");
        }

        /// <inheritdoc />
        public virtual void Serialize(string fileName)
        {
        }
    }
}
