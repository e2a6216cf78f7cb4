using System;

using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.DeviceEvents
{

	/// <summary>
	/// Event class which represents a notification from a device.
	/// </summary>
	[Serializable]
	public class DeviceEvent : IDeviceEvent, IComparable<IDeviceEvent>
	{

		/// <summary>
		/// Constructs this structure according to IDeviceEvent.
		/// </summary>
		/// <param name="descriptor">The descriptor.</param>
		/// <param name="instanceId">Id of the instance.</param>
		public DeviceEvent(IDeviceEventDescriptor descriptor, string instanceId)
		{
			eventDescriptor = descriptor;
			this.instanceId = instanceId;
		}

		/// <summary>
		/// Compares events by timestamp, newest first, then by qualified id of the descriptor.
		/// </summary>
		/// <param name="other">The event to compare with.</param>
		/// <returns>The relative order of the events.</returns>
        [Obsolete("Probably obsolete - validate whether really needed or not", false)]
		public int CompareTo(IDeviceEvent other)
		{
			int compare = timestamp.CompareTo(other.Timestamp) * -1;
			if (compare == 0)
			{
				compare = eventDescriptor.QualifiedId.CompareTo(other.EventDescriptor.QualifiedId);
			}
			return compare;
		}

		/// <summary>
		/// Gets the Event descriptor of the device event.
		/// </summary>
		public IDeviceEventDescriptor EventDescriptor
		{
		    get { return eventDescriptor; }
		}

		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public string InstanceId
		{
		    get { return instanceId; }
		}

		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public Acknowledgement Acknowledgement
		{
			get { return acknowledgement; }
			set { acknowledgement = value; }
		}

		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public Nullable<DateTime> LastAckTimestamp
		{
			get { return lastAckTimestamp; }
			set { lastAckTimestamp = value; }
		}


		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public DeviceEventStatus Status
		{  
			get { return status; }
			set { status = value; }
		}

		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public DateTime Timestamp
		{
			get { return timestamp; }
			set { timestamp = value; }
		}

		/// <summary>
		/// See IDeviceEvent.
		/// </summary>
		public string Remarks
		{
			get { return remarks; }
			set { remarks = value; }
		}

		/// <summary>
		/// Set or gets the collection of properties of the event.
		/// Setter is protected.
		/// </summary>
		public virtual CTPropertyCollection EventProperties
		{
			get { return eventProperties; }
			protected set { eventProperties = value; }
		}

		private readonly IDeviceEventDescriptor eventDescriptor;
		private readonly string instanceId;

		private Acknowledgement acknowledgement;
		private DeviceEventStatus status;
	    private DateTime? lastAckTimestamp = null;
	    private DateTime timestamp = DateTime.MinValue;
		private string remarks = string.Empty;
		private CTPropertyCollection eventProperties = new CTPropertyCollection();

	}
}
