/*
 * Builds the event model for a simulated snapshot device and turns it into timed event buffers.
 * EventModelProvider loads event definitions from an XML or snapshot file, from embedded XML when
 * the configured path has no extension, or otherwise from a CT database, then appends the
 * simulated events to that model. SnapshotEventProvider walks the simulated events in round-robin
 * order each time the configured interval has passed. Events of the VALID or INFORMATION class go
 * to a pending queue, and other events are returned at once. Pending events are released in
 * arrival order, in batches sized by the time since the last release. Initialize must run on the
 * event provider before it reads, reloads or clears buffers.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    using System;
    using Proxy.Devices.Common;
    using Configuration;
    using global::RENLEZA.Core.DataAccess;
    using global::RENLEZA.Core.Platform.DeviceEvents;
    using System.IO;
    using System.Linq;
    using Proxy.Utils;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// One entry of the simulated event list: the id looked up in the model, plus the flag that
    /// ReadEventBuffer reports as bInvalidEvents.
    /// </summary>
    [Serializable]
    internal class EventDescription
    {
        /// <summary>
        /// Public construction always yields IsInvalid false; only the private constructor can set
        /// it.
        /// </summary>
        public EventDescription(uint id, string description)
            : this(id, description, false)
        {
        }

        private EventDescription(uint id, string description, bool isInvalid)
        {
            Id = id;
            Description = description;
            IsInvalid = isInvalid;
        }

        public uint Id { get; private set; }

        public string Description { get; private set; }

        public bool IsInvalid { get; private set; }
    }

    /// <summary>
    /// Holds the simulated event list shared by every model type; subclasses supply only the lookup
    /// of an event definition by id.
    /// </summary>
    [Serializable]
    internal abstract class EventModelBase : IEventModel
    {
        /// <inheritdoc/>
        public abstract EventPSEDetailedV11 GetEventDefinition(uint eventId);

        public void AddSimulatedEvent(EventDescription eventDefinition)
        {
            _simulatedEvents.Add(eventDefinition);
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so GenerateEvent indexes the same entries
        /// that AddSimulatedEvent appended, in insertion order.
        /// </summary>
        public IList<EventDescription> SimulatedEvents
        {
            get { return _simulatedEvents; }
        }

        private readonly List<EventDescription> _simulatedEvents = new List<EventDescription>();
    }

    [Serializable]
    internal class CtEventModel : EventModelBase
    {
        private readonly CultureInfo _cultureInfo;
        private readonly IEventMetaDataProvider _eventModel;

        public CtEventModel(IEventMetaDataProvider eventModel, CultureInfo cultureInfo)
        {
            if (eventModel == null)
            {
                throw new ArgumentNullException("eventModel");
            }

            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }

            _eventModel = eventModel;
            _cultureInfo = cultureInfo;
        }

        /// <inheritdoc />
        public override EventPSEDetailedV11 GetEventDefinition(uint eventId)
        {
            // The id is formatted with the culture passed to the constructor and used as both
            // arguments of GetEvent; EventModelProvider passes the configured culture here even
            // when the data handler uses a fallback culture.
            string stringEventId = eventId.ToString(_cultureInfo);
            IDeviceEventDescriptor eventDescriptor = _eventModel.GetEvent(stringEventId, stringEventId);
            // Only class, id and name are filled; the numeric EventType value becomes evclass,
            // which ValidateEvent compares with EventFilterClass values.
            var eventDefinition = new EventPSEDetailedV11()
            {
                evclass = (int)eventDescriptor.EventType,
                id = eventId,
                name = eventDescriptor.Name
            };

            return eventDefinition;
        }
    }

    /// <summary>
    /// Loads one event model and keeps it as ModelInstance until the next Reload.
    /// </summary>
    [Serializable]
    internal class EventModelProvider : IModelProvider<IEventModel>
    {
        private readonly CultureInfo _cultureInfo;
        private readonly ISnapshotDeviceConfiguration _deviceConfiguration;
        #region Cached model values
        private IEventModel _eventModel;

        #endregion

        public EventModelProvider(CultureInfo cultureInfo, ISnapshotDeviceConfiguration deviceConfiguration)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }

            if (deviceConfiguration == null)
            {
                throw new ArgumentNullException("deviceConfiguration");
            }
            _cultureInfo = cultureInfo;
            _deviceConfiguration = deviceConfiguration;
        }

        #region IModelProvider<IEventModel> Members

        /// <inheritdoc />
        public void Initialize()
        {
            Reload();
        }

        /// <inheritdoc />
        public void Reload()
        {
            // Metadata must be read first. ReadEventMetaData replaces _eventModel with a new
            // instance, and ReadSimulatedEvents then appends to that instance, so each reload
            // starts from an empty simulated list instead of adding duplicates.
            ReadEventMetaData(_deviceConfiguration);
            ReadSimulatedEvents(_deviceConfiguration);
        }

        /// <inheritdoc />
        public void Update()
        {
        }

        /// <inheritdoc />
        public IEventModel ModelInstance
        {
            get { return _eventModel; }
        }

        #endregion

        private void ReadEventMetaData(ISnapshotDeviceConfiguration deviceConfiguration)
        {
            // The source is chosen by extension, compared case-insensitively: 'events.XML' or
            // 'a.snapshot' is parsed as XML from disk, 'events' with no extension uses the
            // embedded Strings.EventModel, and any other extension, such as 'a.db', is opened as a
            // CT database.
            var metaDataUri = deviceConfiguration.EventModelFile;
            var extension = Path.GetExtension(metaDataUri);
            if (!string.IsNullOrEmpty(extension) && (extension.Equals(".xml", StringComparison.InvariantCultureIgnoreCase) || extension.Equals(".snapshot", StringComparison.InvariantCultureIgnoreCase)))
            {
                // Local XML file found
                IDataRetriever<Stream, IEventModel> modelRetriever = new XmlEventModelRetriever();
                using (Stream metaDataStream = File.OpenRead(metaDataUri))
                {
                    _eventModel = modelRetriever.Retrieve(metaDataStream);
                }

                // Without this return, the non-empty extension would fall into the CT database
                // branch and replace the XML model just read.
                return;
            }

            if (string.IsNullOrEmpty(extension))
            {
                //Default embedded XML data
                IDataRetriever<Stream, IEventModel> modelRetriever = new XmlEventModelRetriever();
                using (Stream metaDataStream = StringToStream(Strings.EventModel))
                {
                    _eventModel = modelRetriever.Retrieve(metaDataStream);
                }
            }
            else
            {
                // Assume CT database format
                var handler = new EventEntityHandler(metaDataUri);
                // The handler reads with a culture the database supports, while CtEventModel still
                // formats ids with the configured culture.
                CultureInfo effectiveCultureInfo = handler.GetCompatibleCulture(_cultureInfo);
                _eventModel = new CtEventModel(new CTEventDataHandler(handler, effectiveCultureInfo),
                                                                     _cultureInfo);
            }
        }

        /// <summary>
        /// Writes the text through a StreamWriter with its default encoding, then rewinds to
        /// position 0 so the retriever reads from the start. The writer is flushed but not
        /// disposed, since disposing it would also close the memory stream the caller still reads.
        /// </summary>
        private Stream StringToStream(String  inputString)
        {
            var memoryStream = new MemoryStream();
            var writer = new StreamWriter(memoryStream);
            writer.Write(inputString);
            writer.Flush();
            memoryStream.Position = 0;
            return memoryStream;
        }

        private void ReadSimulatedEvents(ISnapshotDeviceConfiguration deviceConfiguration)
        {
            var retriever = new XmlSimulatedEventRetriever();
            IEnumerable<EventDescription> events;
            // A null or empty SimulatedEventsFile selects the embedded Strings.SimulatedEvents;
            // otherwise the named file is opened.
            using (Stream modelFile = (String.IsNullOrEmpty(deviceConfiguration.SimulatedEventsFile)) ? StringToStream(Strings.SimulatedEvents) : File.OpenRead(deviceConfiguration.SimulatedEventsFile))
            {
                events = retriever.Retrieve(modelFile);
                // Enumeration happens inside the using block, so a retriever that reads lazily
                // still sees an open stream. Events are appended in file order, which sets the
                // round-robin order of GenerateEvent.
                foreach (var eventDescription in events)
                {
                    _eventModel.AddSimulatedEvent(eventDescription);    
                }
            }
            
        }
    }

    /// <summary>
    /// _lastEvent times new simulated events and _lastPendingEvent times releases from the pending
    /// queue, while _pendingEvents and _queuedPendingEvents hold queued definitions by id and in
    /// arrival order.
    /// </summary>
    [Serializable]
    internal class SnapshotEventProvider : IEventProvider
    {
        private readonly ISnapshotDeviceConfiguration _deviceConfiguration;
        private readonly IModelProvider<IEventModel> _modelProvider;
        private readonly ITimeConverter _pecTimeConverter;
        /// <summary>
        /// Index of the last simulated event returned; GenerateEvent advances it before reading.
        /// </summary>
        private int _eventCounter;
        private DateTime _lastEvent;
        private DateTime _lastPendingEvent;
        /// <summary>
        /// Both collections are null until Initialize creates them, and they always hold the same
        /// set of ids.
        /// </summary>
        private Dictionary<uint, EventPSEDetailedV11> _pendingEvents;
        private Queue<uint> _queuedPendingEvents;

        public SnapshotEventProvider(IModelProvider<IEventModel> modelProvider,
                                     ISnapshotDeviceConfiguration deviceConfiguration,
                                     ITimeConverter pecTimeConverter)
        {
            if (modelProvider == null)
            {
                throw new ArgumentNullException("modelProvider");
            }

            if (deviceConfiguration == null)
            {
                throw new ArgumentNullException("deviceConfiguration");
            }

            if (pecTimeConverter == null)
            {
                throw new ArgumentNullException("pecTimeConverter");
            }

            _modelProvider = modelProvider;
            _deviceConfiguration = deviceConfiguration;
            _pecTimeConverter = pecTimeConverter;
            // Both clocks start at construction, so the first simulated event waits for a full
            // SimulatedEventsInterval.
            _lastEvent = DateTime.UtcNow;
            _lastPendingEvent = _lastEvent;
        }

        #region IEventProvider Members

        /// <inheritdoc />
        public void Initialize()
        {
            _modelProvider.Initialize();
            _pendingEvents = new Dictionary<uint, EventPSEDetailedV11>();
            _queuedPendingEvents = new Queue<uint>();
        }

        /// <inheritdoc />
        public void Reload()
        {
            // Pending entries built from the previous model are dropped along with their queue
            // order.
            _modelProvider.Reload();
            _pendingEvents.Clear();
            _queuedPendingEvents.Clear();
        }

        /// <inheritdoc />
        public EventVectorEB ReadEventBuffer(uint lastEventCounter)
        {
            // One call yields at most one new simulated event plus any pending events released
            // this time.
            var detailedEvents = new List<EventPSEDetailedV11>();
            DateTime currentTime = DateTime.UtcNow;
            bool isInvalidEvent = false;
            // Pick a fresh instance of the model
            var model = _modelProvider.ModelInstance;
            var newEvent = GenerateEvent(currentTime);
            if (newEvent != null)
            {
                var newEventDetailed = model.GetEventDefinition(newEvent.Id);
                // ValidateEvent returns false for VALID and INFORMATION events after queuing them,
                // so these reach a buffer only later through ResolvePendingEventss; other classes
                // are added now.
                if (newEventDetailed != null && ValidateEvent(newEventDetailed))
                {
                    detailedEvents.Add(newEventDetailed);
                }

                // The invalid flag comes from the simulated entry even when its definition was
                // queued instead of returned.
                if (newEvent.IsInvalid)
                {
                    isInvalidEvent = true;
                }
            }

            List<EventPSEDetailedV11> resolvedPendingEvents = ResolvePendingEventss(currentTime);
            detailedEvents.AddRange(resolvedPendingEvents);

            // _lastEvent is reset on every call, even when no event was generated, so the interval
            // counts from the previous read; NewEventsAvailable uses the same comparison.
            _lastEvent = currentTime;
            if (detailedEvents.Count == 0)
            {
                // With nothing to report, a default vector is returned, with no events and no
                // invalid flag set.
                return new EventVectorEB();
            }

            var eventList = new EventEB[detailedEvents.Count];
            // All events in one buffer share this call's time, converted to device seconds, and
            // their state is always SecUnknown.
            var commonTimestamp = _pecTimeConverter.ToPecSpecificSeconds(currentTime);
            var count = 0;
            foreach (var detailedEvent in detailedEvents)
            {
                eventList[count++] = new EventEB
                {
                    timestamp = commonTimestamp,
                    state = (int)EventState.SecUnknown,
                    id = detailedEvent.id,
                };
            }

            // uiLastEventCounter is the number of events in this buffer, not a running total: one
            // new event plus two released gives 3.
            return new EventVectorEB
            {
                uiLastEventCounter = (uint)detailedEvents.Count,
                pEventVectorEB = eventList,
                bInvalidEvents = isInvalidEvent
            };
        }

        /// <inheritdoc />
        public bool NewEventsAvailable(uint lastEventCounter)
        {
            DateTime currentTime = DateTime.UtcNow;
            // Becomes true once SimulatedEventsInterval seconds have passed since the last
            // ReadEventBuffer call; waiting pending events alone never make it true.
            return (currentTime - _lastEvent).TotalSeconds >= _deviceConfiguration.SimulatedEventsInterval;
        }
        #endregion

        /// <inheritdoc />
        public IList<EventPSEDetailedV11> EventsList
        {
            get
            {
                // Builds a definition for every simulated event in list order, with one
                // GetEventDefinition call each.
                var model = _modelProvider.ModelInstance;
                return model.SimulatedEvents.Select(description => model.GetEventDefinition(description.Id)).ToList();
            }
        }

        /// <inheritdoc />
        public IList<EventPSEDetailedV11> PendingEventsList
        {
            // Dictionary value order is not guaranteed to match release order; only the queue
            // holds that order.
            get { return _pendingEvents.Values.ToList(); }
        }

        /// <summary>
        /// Discards pending events without emitting them; the timers and the round-robin position
        /// stay unchanged.
        /// </summary>
        public void ClearEventBuffer()
        {
            _pendingEvents.Clear();
            _queuedPendingEvents.Clear();
        }

        /// <summary>
        /// Round-robin with pre-increment: with three simulated events the counter goes 0 to 1,
        /// then 2, then 0, so the first event returned is index 1; with one event it stays 0. The
        /// modulo keeps the index in range when a reload shrinks the list.
        /// </summary>
        private EventDescription GenerateEvent(DateTime currentTime)
        {
            if ((currentTime - _lastEvent).TotalSeconds < _deviceConfiguration.SimulatedEventsInterval)
            {
                return null;
            }

            var simulatedEvents = _modelProvider.ModelInstance.SimulatedEvents;
            if (simulatedEvents.Count == 0)
            {
                return null;
            }

            _eventCounter = (_eventCounter + 1) % simulatedEvents.Count;
            return simulatedEvents[_eventCounter];
        }

        /// <summary>
        /// Looks the definition up again by id. VALID and INFORMATION events are queued as pending
        /// and reported as false, and other classes return true so they are emitted now.
        /// </summary>
        private bool ValidateEvent(EventPSEDetailedV11 eventDescription)
        {
            var newEvent = _modelProvider.ModelInstance.GetEventDefinition(eventDescription.id);
            if (newEvent == null)
            {
                return false;
            }

            if (newEvent.evclass == (int)EventFilterClass.VALID ||
                                    newEvent.evclass == (int)EventFilterClass.INFORMATION)
            {
                QueueEvent(newEvent);
                return false;
            }

            return true;
        }

        private List<EventPSEDetailedV11> ResolvePendingEventss(DateTime currentTime)
        {
            // The release budget is the number of whole pending intervals since the last release:
            // 7.5 s elapsed with a 3 s interval allows 2. A zero interval gives infinity or NaN,
            // which the checked cast rejects, so the count of simulated events is used instead.
            int maxEventSize = ComputeMaxEventSize((currentTime - _lastPendingEvent).TotalSeconds, _deviceConfiguration.PendingEventsInterval, _modelProvider.ModelInstance.SimulatedEvents.Count);
            var resolvedEvents = new List<EventPSEDetailedV11>();
            int i;
            for (i = 0; i < maxEventSize; i++)
            {
                EventPSEDetailedV11 pendingEventDescription = DequeueEvent();
                if (pendingEventDescription == null)
                {
                    break;
                }

                resolvedEvents.Add(pendingEventDescription);
            }

            if (resolvedEvents.Count > 0)
            {
                // _lastPendingEvent moves only when something is released, so time with an empty
                // queue still counts toward the next budget: after 30 s idle with a 3 s interval,
                // up to 10 queued events go out at once.
                _lastPendingEvent = currentTime;
            }

            return resolvedEvents;
        }

        private int ComputeMaxEventSize(double totalSeconds, double interval, int maxValue)
        {
            try
            {
                // The cast truncates fractions; a negative elapsed time gives a negative budget,
                // and the loop then releases nothing.
                return checked((int)(totalSeconds / interval));
            }
            catch (OverflowException)
            {
                return maxValue;
            }
        }

        /// <summary>
        /// Takes the oldest queued id and removes its dictionary entry too, so the same id can be
        /// queued again later; returns null when the queue is empty.
        /// </summary>
        private EventPSEDetailedV11 DequeueEvent()
        {
            if (_queuedPendingEvents.Count > 0)
            {
                var id = _queuedPendingEvents.Dequeue();
                EventPSEDetailedV11 eventDescription = _pendingEvents[id];
                _pendingEvents.Remove(id);
                return eventDescription;
            }

            return null;
        }

        /// <summary>
        /// An id that is already pending is ignored, so each id appears at most once in both
        /// collections and keeps its first queue position.
        /// </summary>
        private void QueueEvent(EventPSEDetailedV11 eventDescription)
        {
            if (!_pendingEvents.ContainsKey(eventDescription.id))
            {
                _queuedPendingEvents.Enqueue(eventDescription.id);
                _pendingEvents.Add(eventDescription.id, eventDescription);
            }
        }
    }
}
