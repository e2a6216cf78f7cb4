/*
 * Gathers alarms and events for a PEC device from two sources and serves them as logged and
 * pending events. A background thread polls the device's SOAP event buffer through a chain of
 * callbacks: a new-events check, then a buffer read, then a pending-list read. The `_newReceived`
 * flag keeps only one such chain running at a time. The OPC AE client pushes events into
 * ProcessOpcEvents and keeps a per-condition cache. LoggedEvents, `_pendingSoapEvents` and
 * `_opcConditions` are shared between the poll thread, the callbacks, OPC notifications and
 * callers, and each is locked on its own sync object. InitService must run before the polling,
 * OPC, clear and acknowledge members, because they rely on fields it assigns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Opc.OpcClient.AE;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Event service for one PEC device manager. It keeps logged events in the base LoggedEvents
    /// buffer and writes each new batch to the base LogWriters on the thread pool.
    /// </summary>
    public class PecEventService : DeviceEventServiceBase, ILoggingModule
    {
        /// <summary>
        /// Cache of OPC conditions keyed by source plus condition name. It is locked by Monitor on
        /// the dictionary itself, cleared on every OPC (re)connect, and read by GetPendingEvents.
        /// </summary>
        private readonly Dictionary<string, OpcDeviceEvent> _opcConditions = new Dictionary<string, OpcDeviceEvent>();
        private readonly OpcEventCategorySettingsProvider _opcEventMappingsProvider;
        /// <summary>
        /// Replaced with a fresh client by ReconnectOpc when initialising the current one throws.
        /// </summary>
        private OpcEventClient _opcClient = new OpcEventClient();
        /// <summary>
        /// Pending events reported by the device over SOAP. PendingEventsRead replaces the whole
        /// set each time, and access is locked on its SyncRoot.
        /// </summary>
        private readonly DeviceEventCollection _pendingSoapEvents = new DeviceEventCollection();
        private readonly EventServiceSoapSettingsProvider _eventServiceSoapSettingsProvider;
        private PecManager _pecManager;
        private PecSoapEventBuffer _simulinkEventReader;
        /// <summary>
        /// Last event counter reported by the device buffer. It is passed to the availability check
        /// and the buffer read so only later entries are requested, and InitService resets it to 0.
        /// </summary>
        private uint _lastEventIndex;

        /// <summary>
        /// Handshake for the poll thread: true lets it send a new availability request. It is
        /// cleared when a request goes out and set again when the callback chain ends or the poll
        /// thread's timeout counter runs out.
        /// </summary>
        private bool _newReceived = true;

        /// <summary>
        /// Passed to the pending and buffer reads. InitService forces it to true when no database
        /// snapshot is used; otherwise it depends on the configured SOAP event type source.
        /// </summary>
        private bool _doDetailedRead = true;

        /// <summary>
        /// Set while an OPC event whose message contains "Conn error to AE" is On. It turns the
        /// later Inactive report of that event into a simulated OPC reconnect.
        /// </summary>
        private bool _opcAeLost;

        private EventServiceSoapSettings ServiceSoapSettings
        {
            get { return _eventServiceSoapSettingsProvider.Model; }
        }
        /// <summary>
        /// True once InitService has assigned the device manager; DisposeManagedResources uses it
        /// to decide whether to unsubscribe.
        /// </summary>
        private bool HasBeenInitialized
        {
            get { return _pecManager != null; }
        }

        private const string DefaultDataLogFolder = "Alarms and Events";

        /// <summary>
        /// Sleep between poll iterations. At 5000 ms, a request that never answers is given up
        /// after seven iterations, about 35 s (see the poll loop).
        /// </summary>
        private const int ThreadInterval = 5000; // milliseconds

        private readonly IEventServiceLogger _logger;
        private readonly EventServiceSettingsProvider _eventServiceSettingsProvider;
        private EventServiceSettings ServiceSettings
        {
            get { return _eventServiceSettingsProvider.Model; }
        }
        /// <summary>
        /// Set by ResolvePendingEvents after writing 1 to the resolve command point; the poll
        /// thread writes 0 back and clears it.
        /// </summary>
        private bool _resetResolvePendingEvents;
        /// <summary>
        /// Either the database snapshot handler or the transient provider, chosen in InitService.
        /// PendingEventsRead checks which one it is to decide whether names come from the device.
        /// </summary>
        private IEventMetaDataProvider _dataProvider;
        private SoapEventEbMapper _ebEventsConverter;

        /// <summary>
        /// The writer factory and environment settings go to the base constructor without a null
        /// check here. The other providers and the logger are required.
        /// </summary>
        public PecEventService(OpcEventCategorySettingsProvider opcEventCategorySettingsProvider, EventServiceSoapSettingsProvider eventServiceSoapSettingsProvider, EventServiceSettingsProvider eventServiceSettingsProvider, Func<IEnumerable<IDeviceEventLogFileWriter>> deviceEventLogFileWriterFactory, Lazy<AppEnvironmentSettingsProvider> appEnvironmentSettings, IEventServiceLogger logger)
            : base(deviceEventLogFileWriterFactory, appEnvironmentSettings)
        {
            if (opcEventCategorySettingsProvider == null)
            {
                throw new ArgumentNullException("opcEventCategorySettingsProvider");
            }
            if (eventServiceSoapSettingsProvider == null)
            {
                throw new ArgumentNullException("eventServiceSoapSettingsProvider");
            }
            if (eventServiceSettingsProvider == null)
            {
                throw new ArgumentNullException("eventServiceSettingsProvider");
            }
            if(logger == null)
                throw new ArgumentNullException("logger");
            _logger = logger;
            _eventServiceSettingsProvider = eventServiceSettingsProvider;
            _opcEventMappingsProvider = opcEventCategorySettingsProvider;
            _eventServiceSoapSettingsProvider = eventServiceSoapSettingsProvider;
        }

        #region IDeviceEventService Member

        /// <summary>
        /// True when a resolve command data point is configured; it does not depend on InitService.
        /// </summary>
        public override bool AllowResolvePendingEvents
        {
            get { return ServiceSettings.ResolveEventsCommand.HasValue; }
        }

        /// <summary>
        /// Needs InitService first, because _pecManager is dereferenced. It is false only when the
        /// M/S connection is reported as Unused.
        /// </summary>
        public override bool AllowClearEvents
        {
            get { return _pecManager.GetConnectionStatus("M/S") != ConnectionStatus.Unused; }
        }

        public override bool IsAutoRestarted
        {
            get { return true; }
        }
        /// <summary>
        /// Subscribes to connection changes before base initialisation, then chooses the event
        /// metadata source. The database snapshot is used only when UseDatabase is set and the
        /// database file exists; otherwise the transient provider, which is given the manager, is
        /// used and detailed reads are forced on. The mapper is built after the provider because it
        /// takes it. Buffers are emptied and listeners told before the reader is created. The index
        /// and handshake flag are reset before the thread starts, so its first connected iteration
        /// sends a request. Exceptions from InitOpc are not caught here.
        /// </summary>
        public override void InitService(IDeviceManager deviceManager)
        {
            _pecManager = (PecManager)deviceManager;
            _pecManager.ConnectionStatusChange += OnConnectionStatusChange;
            base.InitService(deviceManager);
            PecConfiguration configuration = _pecManager.GetConfiguration();
            if (configuration.UseDatabase && File.Exists(configuration.DatabaseFile))
            {
                string snapshotFileName = _pecManager.GetDataBaseSnapshotFileName(_pecManager.TargetCulture);
                _dataProvider = new EventModelSnapshotHanlder(FileUtil.GetConfigurationFilePath(snapshotFileName));
                _doDetailedRead = configuration.SoapEventTypeSource == SOAPEventTypeSource.Device;
            }
            else
            {
                _dataProvider = new TransientEventDataProvider(_pecManager);
                _doDetailedRead = true;
            }
            _ebEventsConverter = new SoapEventEbMapper(_dataProvider, ServiceSoapSettings, DeviceInformation);
            _pendingSoapEvents.Clear();
            RaisePendingEventsChangedEvent();
            LoggedEvents.Clear();
            _simulinkEventReader = new PecSoapEventBuffer(_pecManager);
            _lastEventIndex = 0;
            _newReceived = true;
            // The poll thread inherits the caller's cultures for formatting and is a background
            // thread so it does not keep the process alive. It exits by itself once IsDisposed
            // becomes true.
            Thread autoReadThread = new Thread(AutoReadSimulinkEventsThread)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = "AutoReadSimulinkEvents " + _pecManager.GetConfiguration().DeviceAddress,
                Priority = ThreadPriority.Normal,
                IsBackground = true,
            };
            autoReadThread.Start(); 
            InitOpc();
        }
        


        /// <summary>
        /// Does nothing unless a client exists and reports being connected. It unsubscribes before
        /// disconnecting, so no notification reaches ProcessOpcEvents during teardown.
        /// </summary>
        private void DisconnectOpc()
        {
            if (_opcClient != null && _opcClient.IsConnected)
            {
                _opcClient.EventsLogged -= ProcessOpcEvents;
                _opcClient.Disconnect();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ReconnectOpc()
        {
            try
            {
                InitOpc();
            }
            catch
            {
                string message = "Recreate OPC AE client for '{0}'.";
                message = string.Format(CultureInfo.CurrentCulture, message, DeviceInformation.DeviceName);
                CTLog.Instance.Log(message);
                _opcClient = new OpcEventClient();
                InitOpc();
            }
        }

        /// <summary>
        /// Does nothing when no OPC AE connection string is configured. Otherwise it connects,
        /// subscribes ProcessOpcEvents and asks for a condition refresh, so current conditions
        /// arrive as events.
        /// </summary>
        private void InitOpc()
        {
            PecConfiguration configuration = _pecManager.GetConfiguration();
            if (string.IsNullOrEmpty(configuration.OpcAEConnectionString))
                return;
            _opcClient.Connect(configuration.OpcHostAddress, configuration.OpcAEConnectionString);
            // NOTE: Always subscribe the event. So we may check the connection status 
            //  and perform the OPC connection reset automatically.
            _opcClient.EventsLogged += ProcessOpcEvents;
            _opcClient.RefreshConditions();
        }

        /// <summary>
        /// Late notifications after disposal are ignored, and only the "OPC" source is handled. M/S
        /// connection changes are picked up by the poll thread's status check instead.
        /// </summary>
        private void OnConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (e.SourceId == "OPC")
            {
                HandleOpcConnectionChange(e);
            }
        }

        [SuppressMessage("Microsoft.Concurrency", "CA9999:WarnOnPossibleSyncRootIssuesWithLockStatement", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        [SuppressMessage("Microsoft.Concurrency", "CA9999:WarnWhenObjectUsedInSynchronizedLockStatementChanges", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        [SuppressMessage("Microsoft.Concurrency", "CA5607:DoNotDereferenceSynchronizationCollectionOutsideSynchronizationMethod", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        private void HandleOpcConnectionChange(DeviceEventArgs e)
        {
            if (e.ConnectionState == ConnectionStatus.Connected)
            {
                lock (SyncRoot)
                {
                    ReloadWriters();
                    _opcConditions.Clear();
                    try
                    {
                        _opcClient.RefreshConditions();
                    }
                    catch (Exception ex)
                    {
                        // Only an exception whose message names RPC_E_WRONG_THREAD leads to a
                        // disconnect and full reconnect. Any other exception is rethrown to the
                        // caller, which is OnConnectionStatusChange or ProcessOpcEvents.
                        if (ex.Message.Contains("(Exception from HRESULT: 0x8001010E (RPC_E_WRONG_THREAD))")) 
                        {
                            DisconnectOpc();
                            ReconnectOpc();
                        }
                        else
                            throw;
                    }
                }
            }
        }

        /// <summary>
        /// Poll loop that runs until disposal. It works only while the M/S connection is Connected,
        /// so nothing is polled or reset while it is down. Trace of the timeout: a request sets
        /// counter to 0, the next six iterations see 0 to 5 and wait, and the seventh sees 6, which
        /// re-arms the flag about 35 s after the request. The following iteration sends a new
        /// request. Exceptions are logged and the loop continues.
        /// </summary>
        private void AutoReadSimulinkEventsThread()
        {
            int counter = 0;
            int clearCounter = 0;
            while (!IsDisposed)
            {
                try
                {
                    if (_pecManager.GetConnectionStatus("M/S") == ConnectionStatus.Connected)
                    {
                        if (_newReceived)
                        {
                            counter = 0;
                            _newReceived = false;
                            NewEventsAvailableAnswerCallbackHandler callbackMethod = NewFaultsAvailableCheckResult;
                            _simulinkEventReader.NewEventsAvailable(_lastEventIndex, callbackMethod, _pecManager.GetConfiguration().IsProductionEnvironment);
                        }
                        else
                        {
                            // sanity check, if there is no other update
                            if (counter++ > 5)
                                _newReceived = true;
                        }
                        // Keeps the resolve command at 1 for at least one full interval. The first
                        // connected iteration after ResolvePendingEvents raises clearCounter to 1
                        // and waits; the second raises it to 2 and writes 0. The counter returns
                        // to 0 whenever no reset is pending.
                        if (_resetResolvePendingEvents)
                        {
                            if (++clearCounter > 1)
                            {
                                _resetResolvePendingEvents = false;
                                IDataPoint clearResolvePendingEvent = _pecManager.DataProvider.GetDataPoint(ServiceSettings.ResolveEventsCommand.Value);
                                _pecManager.DataProvider.WriteDataPoint(clearResolvePendingEvent, 0);
                            }
                        }
                        else
                            clearCounter = 0;
                    }
                    Thread.Sleep(ThreadInterval);
                }
                catch (Exception ex)
                {
                    CTLog.Instance.Log(ex);
                }
            }
        }

        #region Simulink Events

        /// <summary>
        /// Callback for the availability check. When new entries exist it reads the buffer from the
        /// last counter; when none exist it only re-arms the flag, because no further callback will
        /// follow.
        /// </summary>
        private void NewFaultsAvailableCheckResult(bool newAvailable)
        {
            if (newAvailable)
            {
                ReadEventBufferAnswerCallbackHandler callbackMethod = EventBufferRead;
                _simulinkEventReader.ReadEventBuffer(_lastEventIndex, _doDetailedRead, callbackMethod);
            }
            else
            {
                _newReceived = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event buffer will not produce any null references.")]
        private void EventBufferRead(EventVectorEB eventBufferEntries)
        {
            StartReadingPendingEvents();
            _lastEventIndex = eventBufferEntries.uiLastEventCounter;
            if (eventBufferEntries.pEventVectorEB == null)
            {
                return;
            }
            var events = new List<IDeviceEvent>(eventBufferEntries.pEventVectorEB.Length);
            if (ServiceSoapSettings != null)
            {
                foreach (EventEB eventBufferEntry in eventBufferEntries.pEventVectorEB)
                {
                    // get event exists also checks event filters
                    DeviceEvent e = _ebEventsConverter.GetDeviceEvent(eventBufferEntry);                  
                    // Null means the mapper dropped the entry, for example through the event
                    // filters. An InstanceId already in LoggedEvents is skipped, so entries seen
                    // before are not logged twice.
                    if ( e != null && !LoggedEvents.Contains(e.InstanceId))
                    {
                        MergeEventOverride(e);
                        // A second entry equal to one already in this batch is logged as an error
                        // and dropped.
                        if (events.Contains(e))
                        {
                            string message = Strings.DoubleEventDetected;
                            
                            message = string.Format(CultureInfo.CurrentCulture, message, e.InstanceId);
                            CTLog.Instance.Log(message, TraceEventType.Error);
                            continue;
                        }
                       
                        events.Add(e);
                    }
                }
            }
            // InstanceIds are checked again under the lock, since OPC notifications and other
            // callbacks can add to LoggedEvents between the first check and here.
            lock (LoggedEvents.SyncRoot)
            {
                foreach (IDeviceEvent loggingEvent in events)
                {
                    if (!LoggedEvents.Contains(loggingEvent.InstanceId))
                    {
                        LoggedEvents.Add(loggingEvent);
                    }
                }
            }
            // File writing runs on the thread pool, so a slow writer does not hold up the
            // callback. The buffer is trimmed and listeners are told even when the batch is empty,
            // including when ServiceSoapSettings is null.
            ThreadPool.QueueUserWorkItem(WriteItems, events);
            EvaluateBufferSize();
            LastUpdateTime = DateTime.Now;
            RaiseEventsLoggedEvent(new EventLoggerEventArgs(events, LastUpdateTime));
        }

        private void StartReadingPendingEvents()
        {
            GetEventListAnswerCallbackHandler callbackMethod = PendingEventsRead;
            _simulinkEventReader.GetPendingEvents(_doDetailedRead, callbackMethod);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "List will not produce any null references.")]
        private void PendingEventsRead(EventPSE[] eventList)
        {
            _newReceived = true;
            // evaluate pending events.
            var events = new DeviceEventCollection();
            foreach (EventPSE deviceEvent in eventList)
            {
                if (deviceEvent is EventPSEDetailed)
                {
                    // 2.1 like event classes
                    EventPSEDetailed detail = (EventPSEDetailed)deviceEvent;
                    // Entries of class SoapEventClassEvent are not treated as pending for this
                    // shape.
                    if (detail.evclass != EventClass.SoapEventClassEvent)
                    {
                        IDeviceEventDescriptor descriptor = _dataProvider.GetEvent("M/S", detail.id.ToString());
                        if (descriptor == null)
                            continue;
                        descriptor.DeviceInformation = DeviceInformation;
                        // Only the transient provider takes the name and type from the device
                        // entry; the snapshot provider keeps its stored name and type.
                        if(_dataProvider.GetType() == typeof(TransientEventDataProvider))
                        {
                            descriptor.Name = detail.name;
                            descriptor.EventType = _ebEventsConverter.GetEventType(detail.evclass, detail.name, detail.id);
                        }
                        DeviceEvent newDeviceEvent = new DeviceEvent(descriptor, Guid.NewGuid().ToString());
                        DeviceEventCollection oldEvents;
                        lock (LoggedEvents.SyncRoot)
                        {
                            oldEvents = LoggedEvents.Filter("M/S");
                        }
                        if (oldEvents != null)
                        {
                            // Scans logged M/S events from newest to oldest for one still On whose
                            // QualifiedName parses to this id. Its timestamp is kept so a
                            // still-pending event shows its original onset. Names that are not
                            // numeric stay -1 in the scan.
                            for (int i = oldEvents.Count - 1; i >= 0; i--)
                            {
                                int eventId = -1;
                                try
                                {
                                    eventId = Convert.ToInt32(oldEvents[i].EventDescriptor.QualifiedName, CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                }
                                if (eventId == (long)detail.id && oldEvents[i].Status == DeviceEventStatus.On)
                                {
                                    newDeviceEvent.Timestamp = oldEvents[i].Timestamp;
                                    break;
                                }
                            }
                        }
                        // With trigger Either, state 1 gives Active and any other state gives On.
                        // With any other trigger, state 0 gives Active and any other state gives
                        // On. For example, state 1 with a non-Either trigger gives On.
                        if (detail.trigger == EventTrigger.SoapEventTriggerEither)
                            newDeviceEvent.Status = detail.state == 1 ? DeviceEventStatus.Active : DeviceEventStatus.On;
                        else
                            newDeviceEvent.Status = detail.state == 0 ? DeviceEventStatus.Active : DeviceEventStatus.On;
                        MergeEventOverride(newDeviceEvent);

                        if (!events.Contains(newDeviceEvent))
                        {
                            events.Add(newDeviceEvent);
                        }
                    }
                }
                else if(deviceEvent is EventPSEDetailedV11)
                {
                    EventPSEDetailedV11 detail = (EventPSEDetailedV11)deviceEvent;
                    // A V11 entry is used only when its class is non-negative. Its type and type
                    // text always come from the mapper, whatever the provider.
                    if (detail.evclass >= 0)
                    {
                        IDeviceEventDescriptor descriptor = _dataProvider.GetEvent("M/S", detail.id.ToString());
                        if (descriptor != null)
                        {
                            descriptor.DeviceInformation = DeviceInformation;
                            if (_dataProvider.GetType() == typeof(TransientEventDataProvider))
                            {
                                descriptor.Name = detail.name;
                            }
                            descriptor.EventType = _ebEventsConverter.GetEventType(detail.evclass);
                            descriptor.EventTypeText = _ebEventsConverter.GetEventText(detail.evclass);
                            DeviceEvent newDeviceEvent = new DeviceEvent(descriptor, Guid.NewGuid().ToString());
                            DeviceEventCollection oldEvents;
                            lock (LoggedEvents.SyncRoot)
                            {
                                oldEvents = LoggedEvents.Filter("M/S");
                            }
                            if (oldEvents != null)
                            {
                                for (int i = oldEvents.Count - 1; i >= 0; i--)
                                {
                                    int eventId = -1;
                                    try
                                    {
                                        eventId = Convert.ToInt32(oldEvents[i].EventDescriptor.QualifiedName, CultureInfo.InvariantCulture);
                                    }
                                    catch
                                    {
                                    }
                                    if (eventId == (long)detail.id && oldEvents[i].Status == DeviceEventStatus.On)
                                    {
                                        newDeviceEvent.Timestamp = oldEvents[i].Timestamp;
                                        break;
                                    }
                                }
                            }
                            if (detail.trigger == EventTrigger.SoapEventTriggerEither)
                                newDeviceEvent.Status = detail.state == 1 ? DeviceEventStatus.Active : DeviceEventStatus.On;
                            else
                                newDeviceEvent.Status = detail.state == 0 ? DeviceEventStatus.Active : DeviceEventStatus.On;
                            MergeEventOverride(newDeviceEvent);

                            if (!events.Contains(newDeviceEvent))
                            {
                                events.Add(newDeviceEvent);
                            }
                        }
                    }
                }
                else
                {
                    // 2.2 event classes default
                    EventPSE detail = deviceEvent;
                    IDeviceEventDescriptor descriptor = _dataProvider.GetEvent("M/S", detail.id.ToString());
                    if (descriptor == null)
                        continue;
                    descriptor.DeviceInformation = DeviceInformation;
                    DeviceEvent newDeviceEvent = new DeviceEvent(descriptor, Guid.NewGuid().ToString());
                    DeviceEventCollection oldEvents;
                    lock (LoggedEvents.SyncRoot)
                    {
                        oldEvents = LoggedEvents.Filter("M/S");
                    }
                    if (oldEvents != null)
                    {
                        for (int i = oldEvents.Count - 1; i >= 0; i--)
                        {
                            int eventId = -1;
                            try
                            {
                                eventId = Convert.ToInt32(oldEvents[i].EventDescriptor.QualifiedName, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
                            if (eventId == (long)detail.id && oldEvents[i].Status == DeviceEventStatus.On)
                            {
                                newDeviceEvent.Timestamp = oldEvents[i].Timestamp;
                                break;
                            }
                        }
                    }
                    // Plain entries have no trigger, so state 0 gives Active and anything else
                    // gives On.
                    newDeviceEvent.Status = detail.state == 0 ? DeviceEventStatus.Active : DeviceEventStatus.On;
                    MergeEventOverride(newDeviceEvent);

                    if (!events.Contains(newDeviceEvent))
                    {
                        events.Add(newDeviceEvent);
                    }
                }
            }
            // The new set replaces the old one wholesale under its lock, with duplicate
            // InstanceIds dropped. Listeners are notified after the lock is released.
            lock (_pendingSoapEvents.SyncRoot)
            {
                _pendingSoapEvents.Clear();
                foreach (IDeviceEvent newDeviceEvent in events)
                {
                    if (!_pendingSoapEvents.Contains(newDeviceEvent.InstanceId))
                    {
                        _pendingSoapEvents.Add(newDeviceEvent);
                    }
                }
            }
            RaisePendingEventsChangedEvent();

        }





        #endregion

        #region Opc Events

        [SuppressMessage("Microsoft.Concurrency", "CA9999:WarnOnPossibleSyncRootIssuesWithLockStatement", Justification = "Reviewed, not an issue.")]
        public override DeviceEventCollection GetPendingEvents()
        {
            var events = new DeviceEventCollection();
            lock (_pendingSoapEvents.SyncRoot)
            {
                events.AddRange(_pendingSoapEvents);
            }
            bool mustBeLocked = false;
            try
            {
                Monitor.Enter(_opcConditions, ref mustBeLocked);
                foreach (OpcDeviceEvent opcEvent in _opcConditions.Values)
                {
                    if (opcEvent.Status == DeviceEventStatus.On || opcEvent.Status == DeviceEventStatus.Undefined || (opcEvent.Status == DeviceEventStatus.Inactive && opcEvent.Acknowledgement == Acknowledgement.Required))
                    {
                        events.Add(opcEvent);
                    }
                }
            }
            finally
            {
                if (mustBeLocked)
                {
                    Monitor.Exit(_opcConditions);
                }
            }
            return events;
        }

        public override DeviceEventCollection GetPendingEvents(string sourceId)
        {
            DeviceEventCollection events = GetPendingEvents();
            return events.Filter(sourceId);
        }

        /// <summary>
        /// M/S events are returned without severity filtering. For any other source, each event is
        /// taken as an OpcDeviceEvent and kept when OpcSeverity is at least severity; for example,
        /// severity 500 keeps 500 and 700 but drops 499.
        /// </summary>
        public override DeviceEventCollection GetPendingEvents(string sourceId, int severity)
        {
            DeviceEventCollection events = GetPendingEvents(sourceId);
            if(sourceId == "M/S")
                return events;
            var devevents = new DeviceEventCollection();
            foreach (OpcDeviceEvent e in events)
            {
                if(e.OpcSeverity >= severity)
                    devevents.Add(e);
            }
            return devevents;
        }

        /// <summary>
        /// With filtering, every configured filter flag is ORed into one mask; for example, two
        /// filters give the union of both types, and an empty list gives mask 0. Without filtering,
        /// a copy of the buffer is made under its lock.
        /// </summary>
        public override DeviceEventCollection GetLoggedEvents(bool filtered)
        {
            if (filtered)
            {
                DeviceEventType filterList = 0;
                foreach (DeviceEventType eventFilter in ServiceSoapSettings.EventFilters)
                {
                    filterList |= eventFilter;
                }
                lock (LoggedEvents.SyncRoot)
                {
                    return LoggedEvents.Filter(filterList);
                }
            }
            lock (LoggedEvents.SyncRoot)
            {
                var events = new DeviceEventCollection(LoggedEvents);
                return events;
            }
        }

        [SuppressMessage("Microsoft.Exceptions", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public override bool AcknowledgeEvent(IDeviceEvent deviceEvent)
        {
            if (deviceEvent.Acknowledgement == Acknowledgement.Unsupported || deviceEvent.Acknowledgement == Acknowledgement.Undefined)
                return false;
            var opcDeviceEvent = deviceEvent as OpcDeviceEvent;
            if (opcDeviceEvent != null)
            {
                return _opcClient.AcknowledgeEvent(opcDeviceEvent.OpcEvent);
            }
            string message = Strings.Error_NonOpcEventAcknoledgementNotImplemented;
            throw new InvalidOperationException(message);
        }

        /// <summary>
        /// Handler for the OPC client's EventsLogged. Each event is mapped on its own, and a
        /// failure is logged and skipped so the rest of the batch survives. Listeners get the batch
        /// before the writers do, and the pending-events change is raised only when the batch holds
        /// a condition.
        /// </summary>
        private void ProcessOpcEvents(object sender, OpcAeEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            var events = new List<IDeviceEvent>(e.OpcEvents.Count);
            bool updateConditions = false;
            foreach (OpcEvent opcEvent in e.OpcEvents)
            {
                try
                {
                    OpcDeviceEvent deviceEvent = ProcessOpcEvent(opcEvent);
                    // The connection error event is tracked through its status. On marks OPC AE as
                    // lost. Inactive while lost clears the mark, runs the same path as a real
                    // reconnect, and leaves the event out of this batch, although ProcessOpcEvent
                    // has already logged it. Any exception from that path is caught by the handler
                    // below.
                    if (deviceEvent.OpcEvent.Message.Contains("Conn error to AE"))
                    {
                        if (deviceEvent.Status == DeviceEventStatus.Inactive)
                        {
                            if (_opcAeLost)
                            {
                                _opcAeLost = false;
                                HandleOpcConnectionChange(new DeviceEventArgs(_pecManager.GetDeviceInformation(), "OPC", ConnectionStatus.Connected));
                                continue;
                            }
                        }
                        else if (deviceEvent.Status == DeviceEventStatus.On)
                        {
                            _opcAeLost = true;
                        }
                    }
                    events.Add(deviceEvent);
                    updateConditions = updateConditions || deviceEvent.OpcEventType == OpcEventType.Condition;
                }
                catch (Exception ex)
                {
                    // do not let the software die on an exception!!
                    string message = Strings.OpcMappingError;
                    message = string.Format(CultureInfo.CurrentCulture, message, _dataProvider.GetType().FullName, DeviceInformation.DeviceName, opcEvent.Source);
                    CTLog.Instance.Log(message, ex);
                }
            }
            EvaluateBufferSize();
            LastUpdateTime = DateTime.Now;
            var eventLoggerEventArgs = new EventLoggerEventArgs(events, LastUpdateTime);
            RaiseEventsLoggedEvent(eventLoggerEventArgs);
            if (updateConditions)
            {
                RaisePendingEventsChangedEvent();
            }
            ThreadPool.QueueUserWorkItem(WriteItems, events);
        }

        /// <summary>
        /// Maps one OPC event. A null descriptor from the provider throws here, and
        /// ProcessOpcEvents logs it per event. Overrides are applied before the condition is
        /// cached, so the cached copy carries the overridden name and type.
        /// </summary>
        private OpcDeviceEvent ProcessOpcEvent(OpcEvent opcEvent)
        {
            IDeviceEventDescriptor descriptor = _dataProvider.GetEvent("OPC", opcEvent.Source);
            descriptor.DeviceInformation = DeviceInformation;
            OpcDeviceEvent deviceEvent = _opcClient.CreateDeviceEvent(descriptor, _opcEventMappingsProvider.Model, opcEvent);
            MergeEventOverride(deviceEvent);
            if (deviceEvent.OpcEventType == OpcEventType.Condition)
            {
                // NOTE: Exceptions must be handled by event manager to ensure functionality.
                string conditionKey = opcEvent.Source + opcEvent.ConditionName;
                bool mustBeLocked = false;
                bool opcConditionExists;
                OpcDeviceEvent existingOpcEvent;
                try
                {
                    Monitor.Enter(_opcConditions, ref mustBeLocked);
                    opcConditionExists = _opcConditions.TryGetValue(conditionKey, out existingOpcEvent);
                    if (opcConditionExists)
                    {
                        // A known condition is updated in place from the new event. A new one is
                        // stored as a shallow copy, so the cached condition and the logged event
                        // are separate objects.
                        _opcClient.UpdateDeviceEvent(_opcEventMappingsProvider.Model, opcEvent, existingOpcEvent);
                    }
                    else
                    {
                        _opcConditions.Add(conditionKey, deviceEvent.CreateShallowCopy(false));
                    }
                }
                finally
                {
                    if (mustBeLocked)
                    {
                        Monitor.Exit(_opcConditions);
                    }
                }
            }

            bool mustBeLocked2 = false;
            try
            {
                Monitor.Enter(LoggedEvents.SyncRoot, ref mustBeLocked2);
                // NOTE: The event has to be added anyway.
                // NOTE: Duplicate events may be reported from provider.
                LoggedEvents.Add(deviceEvent);
            }
            finally
            {
                if (mustBeLocked2)
                {
                    Monitor.Exit(LoggedEvents.SyncRoot);
                }
            }
            return deviceEvent;
        }

        #endregion

        /// <summary>
        /// Trims in batches. The buffer is left alone until it exceeds MaxBufferSize plus 100, then
        /// the oldest entries at index 0 are removed down to MaxBufferSize. With a maximum of 1000,
        /// 1100 entries stay and 1101 drop to 1000.
        /// </summary>
        private void EvaluateBufferSize()
        {
            if (LoggedEvents.Count <= ServiceSettings.MaxBufferSize + 100)
            {
                return;
            }
            lock (LoggedEvents.SyncRoot)
            {
                while (LoggedEvents.Count > ServiceSettings.MaxBufferSize)
                {
                    LoggedEvents.RemoveAt(0);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteItems(object state)
        {
            WriteEvents(((IList<IDeviceEvent>)state));
        }

        /// <summary>
        /// Does nothing when clearing is not allowed. Otherwise it asks the device to clear its
        /// buffer, and the result arrives in OnDeviceEventBufferCleared.
        /// </summary>
        private void ClearDeviceEventBuffer()
        {
            if (!AllowClearEvents)
            {
                return;
            }
            ClearEventBufferAnswerCallbackHandler callbackMethod = OnDeviceEventBufferCleared;
            _simulinkEventReader.ClearEventBuffer(callbackMethod);
        }


        /// <summary>
        /// A false result leaves everything unchanged. On true, LoggedEvents is rebuilt from what
        /// LoggedEvents.Filter("M/S", true) returns, under its lock. An empty batch with a fresh
        /// timestamp is then raised so listeners refresh.
        /// </summary>
        private void OnDeviceEventBufferCleared(bool clearDeviceLogger)
        {
            if (!clearDeviceLogger)
            {
                return;
            }
            DeviceEventCollection sourceEvents;
            lock (LoggedEvents.SyncRoot)
            {
                sourceEvents = LoggedEvents.Filter("M/S", true);
                LoggedEvents.Clear();
                LoggedEvents.AddRange(sourceEvents);
            }
            var events = new List<IDeviceEvent>();
            LastUpdateTime = DateTime.Now;
            RaiseEventsLoggedEvent(new EventLoggerEventArgs(events, LastUpdateTime));
        }


        /// <summary>
        /// Looks up an override by the event's QualifiedId. The name is replaced only when the
        /// override has a non-empty name, and the type only when it is not None. The descriptor
        /// object is changed in place.
        /// </summary>
        private void MergeEventOverride(IDeviceEvent processedEvent)
        {
            QualifiedItemCollection<IDeviceEventDescriptorEx> eventOverride = ServiceSoapSettings.EventOverrides;
            string overrideId = processedEvent.EventDescriptor.QualifiedId;
            if (!eventOverride.Contains(overrideId))
            {
                return;
            }
            IDeviceEventDescriptorEx eventOverrideInfo = eventOverride[overrideId];
            IDeviceEventDescriptor targetDescriptor = processedEvent.EventDescriptor;
            if (!string.IsNullOrEmpty(eventOverrideInfo.Name))
            {
                targetDescriptor.Name = eventOverrideInfo.Name;
            }
            if (eventOverrideInfo.EventType != DeviceEventType.None)
            {
                targetDescriptor.EventType = eventOverrideInfo.EventType;
            }
        }


        /// <summary>
        /// Throws when no command point is configured. Writes 1 to the point and sets the flag that
        /// makes the poll thread write 0 after two connected intervals. A failing write is logged
        /// rather than thrown, and the flag stays unset.
        /// </summary>
        public override void ResolvePendingEvents()
        {
            if (!AllowResolvePendingEvents)
            {
                string message = Strings.PendingEventsResolveNotSupported;
                throw new InvalidOperationException(message);
            }
            try
            {
                IDataPoint clearResolvePendingEvent = _pecManager.DataProvider.GetDataPoint(ServiceSettings.ResolveEventsCommand.Value);
                _pecManager.DataProvider.WriteDataPoint(clearResolvePendingEvent, 1);
                _resetResolvePendingEvents = true;
                _logger.ResolveEvents(_pecManager.GetDeviceInformation());
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Throws when clearing is not allowed. The clear is logged right after the request is
        /// sent, before the device has answered.
        /// </summary>
        public override void ClearEvents()
        {
            if (!AllowClearEvents)
            {
                string message = Strings.EventBufferClearNotSupported;
                throw new InvalidOperationException(message);
            }
            ClearDeviceEventBuffer();
            _logger.ClearEvents(_pecManager.GetDeviceInformation());
        }

        /// <summary>
        /// Work after the base call happens only while disposing. It unsubscribes from the manager
        /// only if InitService ran, then disconnects OPC. The poll thread ends on its next loop
        /// check of IsDisposed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            if (!IsDisposing)
            {
                return;
            }
            if (HasBeenInitialized)
            {
                _pecManager.ConnectionStatusChange -= OnConnectionStatusChange;
            }
            if (_opcClient != null && _opcClient.IsConnected)
            {
                _opcClient.EventsLogged -= ProcessOpcEvents;
                _opcClient.Disconnect();
            }
        }

        /// <summary>
        /// Writes two BinaryFormatter graphs one after the other into a file that is created or
        /// overwritten: first the logged events under their lock, then the pending events. A reader
        /// must deserialize them in that order.
        /// </summary>
        public override void Serialize(string fileName)
        {
            var fileStream = new FileStream(fileName, FileMode.Create);
            using (fileStream)
            {
                var serializer = new BinaryFormatter();
                DeviceEventCollection collection;
                try
                {
                    lock (LoggedEvents.SyncRoot)
                    {
                        collection = LoggedEvents;

                        serializer.Serialize(fileStream, collection);
                    }
                    collection = GetPendingEvents();
                    serializer.Serialize(fileStream, collection);
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A configured override decides the description, even when its Description is empty.
        /// Otherwise the data provider resolves it by source id and qualified name.
        /// </summary>
        public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor)
        {
            if (eventDescriptor == null)
            {
                throw new ArgumentNullException("eventDescriptor");
            }
            QualifiedItemCollection<IDeviceEventDescriptorEx> eventOverride = ServiceSoapSettings.EventOverrides;
            string overrideId = eventDescriptor.QualifiedId;
            if (eventOverride.Contains(overrideId))
            {
                IDeviceEventDescriptorEx eventOverrideInfo = eventOverride[overrideId];
                return eventOverrideInfo.Description;
            }
            return _dataProvider.GetEventDescription(eventDescriptor.SourceId, eventDescriptor.QualifiedName);
        }

        [SuppressMessage("Microsoft.Concurrency", "CA9999:WarnOnPossibleSyncRootIssuesWithLockStatement", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        [SuppressMessage("Microsoft.Concurrency", "CA9999:WarnWhenObjectUsedInSynchronizedLockStatementChanges", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        [SuppressMessage("Microsoft.Concurrency", "CA5607:DoNotDereferenceSynchronizationCollectionOutsideSynchronizationMethod", Justification = "We want to use a lock on the item, as we will change writer settings.")]
        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
        private void ReloadWriters()
        {
            lock (SyncRoot)
            {
                foreach (IDeviceEventLogFileWriter writer in LogWriters)
                {
                    writer.Dispose();
                }
                LogWriters.Clear();
                IEnumerable<IDeviceEventLogFileWriter> loadedWriters = DeviceEventLogFileWriterFactory();
                LogWriters.AddRange(loadedWriters);
                foreach (IDeviceEventLogFileWriter writer in LogWriters)
                {
                    writer.InitWriter(this, new DirectoryInfo(DataFolder));
                }
            }
        }
        #endregion

        #region Implementation of ILoggingModule

        /// <summary>
        /// Returns the fixed relative folder name "Alarms and Events", whatever the device.
        /// </summary>
        public string GetLogDirectory()
        {
            return DefaultDataLogFolder;
        }

        #endregion
    }
}
