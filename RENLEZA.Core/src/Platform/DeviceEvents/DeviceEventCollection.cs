using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// Collection of events
	/// </summary>
	[Serializable]
	public class DeviceEventCollection : KeyedCollection<string, IDeviceEvent>
	{

		/// <summary>
		/// Gets the sync root.
		/// </summary>
		/// <value>The sync root.</value>
		public object SyncRoot
		{
		    get { return this; }
		}

	    /// <summary>
		/// Initializes a new instance of the <see cref="DeviceEventCollection"/> class.
		/// </summary>
		public DeviceEventCollection(): base()
		{
		}

	    /// <summary>
		/// Initializes a new instance of the <see cref="DeviceEventCollection"/> class.
		/// </summary>
		/// <param name="events">The events.</param>
		public DeviceEventCollection( IEnumerable<IDeviceEvent> events ) : base()
		{
			foreach(IDeviceEvent deviceEvent in events)
			{
				Add( deviceEvent );
			}
		}

		protected override string GetKeyForItem(IDeviceEvent item)
		{
			return item.InstanceId;
		}

		/// <summary>
		/// Adds the range of device events.
		/// </summary>
		/// <param name="events">The events.</param>
		public void AddRange( IEnumerable<IDeviceEvent> events )
		{
			if ( events == null )
			{
				throw new ArgumentNullException("events");
			}
	
			foreach(IDeviceEvent deviceEvent in events)
			{
				Add(deviceEvent);
			}
		}

		/// <summary>
		/// Filters the specified event type.
		/// </summary>
		/// <param name="eventType">Type of the event.</param>
		/// <returns>The events whose type is contained in the specified event type.</returns>
		public DeviceEventCollection Filter(DeviceEventType eventType)
		{
			DeviceEventCollection eventCollection = new DeviceEventCollection();

			for ( int i = 0; i < this.Count; i++ )
			{
				IDeviceEvent deviceEvent = this[i];
				IDeviceEventDescriptor eventDescriptor = deviceEvent.EventDescriptor;
				if ( ( eventDescriptor.EventType & eventType ) == eventDescriptor.EventType )
				{
					eventCollection.Add( deviceEvent );
				}
			}
			return eventCollection;
		}

		/// <summary>
		/// Filters the specified source id for the events that are considered inclusive.
		/// </summary>
		/// <param name="sourceId">The source id.</param>
		/// <returns>The events raised by the specified source.</returns>
		public DeviceEventCollection Filter(string sourceId)
		{
			return Filter(sourceId, false);
		}


		/// <summary>
		/// Filters the specified source id for the events that are exclusive when inclusive = false.
		/// </summary>
		/// <param name="sourceId">The source id.</param>
		/// <param name="exclusive">if set to <c>true</c> [exclusive].</param>
		/// <returns>The filtered events.</returns>
		public DeviceEventCollection Filter(string sourceId, bool exclusive)
		{
			DeviceEventCollection eventCollection = new DeviceEventCollection();

			for ( int i = 0; i < this.Count; i++ )
			{
				IDeviceEvent deviceEvent = this[i];
				IDeviceEventDescriptor eventDescriptor = deviceEvent.EventDescriptor;
				if ( eventDescriptor.SourceId.Equals( sourceId ) )
				{
					if (!exclusive)
						eventCollection.Add( deviceEvent );
				}
				else
				{
					if (exclusive)
						eventCollection.Add( deviceEvent );
				}
			}
			return eventCollection;
		}
	}

}
