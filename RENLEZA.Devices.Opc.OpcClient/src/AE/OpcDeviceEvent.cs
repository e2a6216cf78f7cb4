/*
 * Presents one received OPC alarm-and-event notification as a platform device event, wrapping the
 * OpcEvent together with optional condition data and an optional category mapping. Simple getters
 * pass OpcEvent fields through, while Acknowledgement and Status are derived from the event type
 * and the condition flags. EventProperties builds a property collection on first read and caches
 * it under a lock on the instance until ResetEventProperties clears it. CreateShallowCopy
 * duplicates the wrapper with either shared or cloned event data, and CompareTo orders events by
 * time.
 */
using System;
using System.Collections.Concurrent;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Devices.Opc.OpcClient.Properties;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    public class OpcDeviceEvent : IDeviceEvent, IComparable<IDeviceEvent>
    {
        /// <summary>
        /// Most getters below dereference this field without a null check; the internal OpcEvent
        /// setter refuses null.
        /// </summary>
        private OpcEvent opcEvent;
        /// <summary>
        /// May be null; Status, LastAckTimestamp, GetEventProperties and CreateShallowCopy test for
        /// that.
        /// </summary>
        private OpcConditionData conditionData;
        private readonly IDeviceEventDescriptor eventDescriptor;
        private readonly string instanceId;
        /// <summary>
        /// Lazily built cache behind EventProperties, guarded by lock(this).
        /// </summary>
        private CTPropertyCollection eventProperties;
        /// <summary>
        /// May be null; GetEventProperties then reports an empty class name.
        /// </summary>
        private EventCategoryMapping opcCategoryMapping;

        public IDeviceEventDescriptor EventDescriptor
        {
            get { return eventDescriptor; }
        }

        public OpcEvent OpcEvent
        {
            get { return opcEvent; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                opcEvent = value;
            }
        }

        public OpcConditionData ConditionData
        {
            get
            {
                return conditionData;
            }

            internal set
            {
                conditionData = value;
            }
        }

        
        public string ConditionName
        {
            get { return opcEvent.ConditionName; }
        }

        public string OpcSourceName
        {
            get { return opcEvent.Source; }
        }


        public int OpcSeverity
        {
            get { return opcEvent.Severity; }
        }


        /// <summary>
        /// Gets the event type of the OPC event.
        /// </summary>
        public OpcEventType OpcEventType
        {
            get
            {
                // ConvertEventType throws ArgumentOutOfRangeException for raw values other than 1,
                // 2 and 4, so this getter, and Acknowledgement through it, can throw.
                return OpcEventUtil.ConvertEventType(opcEvent.EventType);
            }
        }

        /// <summary>
        /// Available only if event source communication plugin is connected to a device when device event is fired.
        /// </summary>
        public string InstanceId
        {
            get { return instanceId; }
        }

        public Acknowledgement Acknowledgement
        {
            get
            {
                // Only condition events carry acknowledgement state, so a tracking event (raw type
                // 2) returns Undefined without touching conditionData.
                if (OpcEventType != OpcEventType.Condition)
                {
                    return Acknowledgement.Undefined;
                }
                // For condition events conditionData is read without a null check, so it must be
                // set before this getter is used on such an event.
                if (conditionData.IsAcknowledged)
                {
                    return Acknowledgement.Acknowledged;
                }
                // An unacknowledged condition is reported as Required only when the server flagged
                // the event as needing acknowledgement.
                return opcEvent.AckRequired
                           ? Acknowledgement.Required
                           : Acknowledgement.Unsupported;
            }
        }


        /// <summary>
        /// Gets the timestamp for the last acknowledgment of the condition or the time that the condition was reset to an unacknowledged state.
        /// </summary>
        public DateTime? LastAckTimestamp
        {
            get
            {
                return conditionData == null || conditionData.ConditionState == null
                   ? null as DateTime?
                   : conditionData.ConditionState.LastAckTime;
            }

        }

        public DeviceEventStatus Status
        {
            get
            {
                if (conditionData == null)
                {
                    return DeviceEventStatus.Undefined;
                }
                // A disabled condition reports Disabled whatever its active and acknowledged flags
                // are.
                if (! conditionData.IsConditionEnabled)
                {
                    return DeviceEventStatus.Disabled;
                }
                bool isConditionActive = conditionData.IsConditionActive;
                bool isAcknowledged = conditionData.IsAcknowledged;
                // Enabled conditions map as follows: unacknowledged gives Active or Inactive;
                // acknowledged gives Resolving while still active, Resolved once inactive. For
                // example, active and acknowledged yields Resolving.
                if (! isAcknowledged)
                {
                    return isConditionActive ? DeviceEventStatus.Active : DeviceEventStatus.Inactive;
                }
                return isConditionActive
                    ? DeviceEventStatus.Resolving
                    : DeviceEventStatus.Resolved;
            }
        }


        public DateTime Timestamp { get { return OpcEvent.Time; } }

        public string Remarks { get { return OpcEvent.Message; } }


        public CTPropertyCollection EventProperties
        {
            get
            {
                // Locking the instance keeps the lazy build and ResetEventProperties mutually
                // exclusive, so concurrent first reads build the collection once.
                lock (this)
                {
                    if (eventProperties == null)
                    {
                        eventProperties = GetEventProperties(this);
                    }
                }
                return eventProperties;
            }
        }

        private static CTPropertyCollection GetEventProperties(OpcDeviceEvent deviceEvent)
        {
            CTPropertyCollection propertyCollection = new CTPropertyCollection();
            OpcEvent opcEvent = deviceEvent.OpcEvent;

            OpcEventType eventType = OpcEventUtil.ConvertEventType(opcEvent.EventType);

            // Every property is placed in the "OPC" group; the event type goes first.
            propertyCollection.Add(new CTProperty("OpcEventType", Resources.OpcEventType, "OPC", eventType.ToString()));

            // Condition flags are added only when condition data is present, so simple and
            // tracking events get a shorter collection.
            if (deviceEvent.ConditionData != null)
            {
                OpcConditionData conditionData = deviceEvent.ConditionData;

                propertyCollection.Add(new CTProperty("ConditionActive", Resources.ConditionActive, "OPC", conditionData.IsConditionActive));
                propertyCollection.Add(new CTProperty("ConditionEnabled", Resources.ConditionEnabled, "OPC", conditionData.IsConditionEnabled));
                propertyCollection.Add(new CTProperty("ConditionAcknowledged", Resources.ConditionAcknowledged, "OPC", conditionData.IsAcknowledged));
            }

            propertyCollection.Add(new CTProperty("OpcSource", Resources.OpcSource, "OPC", opcEvent.Source));
            propertyCollection.Add(new CTProperty("Condition", Resources.Condition, "OPC", opcEvent.ConditionName));
            propertyCollection.Add(new CTProperty("SubCondition", Resources.SubCondition, "OPC", opcEvent.SubconditionName));
            propertyCollection.Add(new CTProperty("ActorId", Resources.ActorId, "OPC", opcEvent.ActorId));
            propertyCollection.Add(new CTProperty("Severity", Resources.Severity, "OPC", opcEvent.Severity));
            propertyCollection.Add(new CTProperty("Quality", Resources.Quality, "OPC", opcEvent.Quality));
            propertyCollection.Add(new CTProperty("OpcEventCategory", Resources.OpcEventCategory, "OPC", opcEvent.EventCategory));
            propertyCollection.Add(new CTProperty("Cookie", Resources.Cookie, "OPC", opcEvent.Cookie));
            propertyCollection.Add(new CTProperty("ChangeMask", Resources.ChangeMask, "OPC", opcEvent.ChangeMask));
            propertyCollection.Add(new CTProperty("NewState", Resources.NewState, "OPC", opcEvent.NewState));

            EventCategoryMapping mapping = deviceEvent.OpcCategoryMapping;

            // A missing mapping yields an empty string rather than null for the class name.
            string className = mapping == null ? string.Empty : mapping.ClassName;
            propertyCollection.Add(new CTProperty("ClassName", Resources.OpcClassName, "OPC", className));

            return propertyCollection;
        }


        public EventCategoryMapping OpcCategoryMapping
        {
            get { return opcCategoryMapping; }
            set { opcCategoryMapping = value; }
        }

        public OpcDeviceEvent(IDeviceEventDescriptor descriptor, OpcEvent opcEvent, string instanceId)
        {
            eventDescriptor = descriptor;
            this.opcEvent = opcEvent;
            this.instanceId = instanceId;
        }

        /// <summary>
        /// The OpcEvent, ConditionData and OpcCategoryMapping setters leave the cache alone, so
        /// call this after changing them; the next EventProperties read then rebuilds from the
        /// current state.
        /// </summary>
        protected internal void ResetEventProperties()
        {
            lock (this)
            {
                eventProperties = null;
            }
        }

        /// <summary>
        /// With cloneOpcEvent false the copy shares the event and condition data objects. With true
        /// it gets a memberwise clone of the event and, if condition data exists, a new
        /// OpcConditionData over that clone that still shares the ConditionState. The property
        /// cache is never copied.
        /// </summary>
        public OpcDeviceEvent CreateShallowCopy(bool cloneOpcEvent)
        {
            OpcDeviceEvent shallowCopy = new OpcDeviceEvent(eventDescriptor, opcEvent, instanceId);

            if (cloneOpcEvent)
            {
                OpcEvent clone = (OpcEvent)opcEvent.Clone();
                shallowCopy.OpcEvent = clone;
                shallowCopy.OpcCategoryMapping = opcCategoryMapping;
                if (ConditionData != null)
                {
                    shallowCopy.ConditionData = new OpcConditionData(clone, conditionData.ConditionState);
                }
            }
            else
            {
                shallowCopy.ConditionData = conditionData;
                shallowCopy.OpcCategoryMapping = opcCategoryMapping;
            }
            return shallowCopy;
        }

        public int CompareTo(IDeviceEvent other)
        {
            // Earlier timestamps sort first; equal timestamps fall back to the descriptor's
            // qualified name, so two events at the same time named "A.x" and "B.y" order as "A.x"
            // then "B.y".
            int val = Timestamp.CompareTo(other.Timestamp);
            // Requires other and its EventDescriptor to be non-null; string.CompareTo here is
            // culture-sensitive.
            return val != 0 ? val : eventDescriptor.QualifiedName.CompareTo(other.EventDescriptor.QualifiedName);
        }

    }
}
