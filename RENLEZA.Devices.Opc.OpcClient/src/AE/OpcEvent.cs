using System;
using System.Linq;
using RENLEZA.Devices.Opc.OpcClient.Opc;
using OpcRcw.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    /// <summary>
    /// Stores an OPC event.
    /// </summary>
    public class OpcEvent : ICloneable
    {

        #region public properties

        /// <summary>
        /// Gets a flag indicating whether acknowledgment is required for the event.
        /// </summary>
        public bool AckRequired { get; private set; }

        /// <summary>
        /// Gets the UTC time when the condition became active.
        /// </summary>
        public DateTime ActiveTime { get; private set; }

        /// <summary>
        /// Gets the actor who most recently enabled or disabled the condition represented by the event.
        /// </summary>
        public string ActorId { get; private set; }

        /// <summary>
        /// Gets the flags that specify what has most recently changed in the event condition.
        /// </summary>
        public short ChangeMask { get; private set; }

        /// <summary>
        /// Gets the name of the condition with which the event is associated.
        /// </summary>
        public string ConditionName { get; private set; }

        /// <summary>
        /// Gets the client's handle to the transaction if this OnEvent call is the result of a refresh (see OpcRcw.Ae.IOPCEventSubscriptionMgt2.Refresh).
        /// The Cookie is 0 if this is an unsolicited OPC event.
        /// </summary>
        public int Cookie { get; private set; }

        /// <summary>
        /// Gets the handle of the event category to which this event belongs.
        /// The client must already have selected this event category to be notified of this event.
        /// </summary>
        public int EventCategory { get; private set; }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        public int EventType { get; private set; }

        /// <summary>
        /// Gets the description of the event.
        /// This parameter may be empty if there is nothing beyond the event category to explain the event.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the new state for the condition associated with this event.
        /// This value tells what has changed in the condition. Flags for the state are defined by OPC_CHANGE_ACTIVE_STATE,OPC_CHANGE_ACK_STATE, and OPC_CHANGE_ENABLE_STATE with defines for the current values of the state given by OPC_CONDITION_ACTIVE,OPC_CONDITION_ACKED, and OPC_CONDITION_ENABLED.
        /// </summary>
        public short NewState { get; private set; }

        /// <summary>
        /// Gets the quality (OPC_QUALITY_GOOD, OPC_QUALITY_BAD, OPC_QUALITY_UNCERTAIN) of the data associated with the event.
        /// </summary>
        public short Quality { get; private set; }

        /// <summary>
        /// Gets the severity of the event.
        /// </summary>
        public int Severity { get; private set; }

        /// <summary>
        /// Gets the name of the event source. It is normally the point or object that generated the event.
        /// For example, the source might be the name of an OPC item containing the source's data.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Gets the name of the subcondition to which the event applies.
        /// </summary>
        public string SubconditionName { get; private set; }

        /// <summary>
        /// Gets the time the event occurred (FILETIME). For simple events, this will be the time that the server determined the event occurred.
        /// For tracking events, this will be the time that the device determined the event occurred.
        /// For condition events, this will be the last time that this condition changed state.
        /// </summary>
        public DateTime Time { get; private set; }

        #endregion

        #region public interface

        /// <summary>
        /// Creates a shallow copy of this instance
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="OpcEvent"/> class.
        /// </summary>
        internal OpcEvent(ONEVENTSTRUCT e)
        {
            AckRequired = e.bAckRequired == 1;
            ActiveTime = Interop.FileTimeToDateTime(e.ftActiveTime);
            ActorId = e.szActorID;
            ChangeMask = e.wChangeMask;
            ConditionName = e.szConditionName;
            Cookie = e.dwCookie;
            EventCategory = e.dwEventCategory;
            EventType = e.dwEventType;
            Message = e.szMessage;
            NewState = e.wNewState;
            Quality = e.wQuality;
            Severity = e.dwSeverity;
            Source = e.szSource;
            SubconditionName = e.szSubconditionName;
            Time = Interop.FileTimeToDateTime(e.ftTime);
        }

        #endregion

        #region parsing

        /// <summary>
        /// Converts an array of the opc rcw event structures (ONEVENTSTRUCT) to an array
        /// of OpcEvent.
        /// </summary>
        /// <param name="pEvents">raw event structs</param>
        /// <returns>converted events</returns>
        internal static OpcEvent[] ToArray( ONEVENTSTRUCT[] pEvents )
        {
            return pEvents.Select( o => new OpcEvent(o) ).ToArray();
        }



        #endregion
    }
}
