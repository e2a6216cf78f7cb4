namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// Maps an event id to an event type and name.
	/// </summary>
	public class EventMapping : IEventMapping
	{
		private string _name;

		/// <summary>
		/// Instantiates a new instance of the <see cref="EventMapping"/> class.
		/// </summary>
		/// <param name="id">Event id.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="name">Event name.</param>
		public EventMapping(int id, DeviceEventType eventType, string name)
		{
			Id = id;
			Type = eventType;
			Name = name;
		}

		/// <summary>
		/// Gets or sets the event id.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the event type.
		/// </summary>
		public DeviceEventType Type { get; set; }

		/// <summary>
		/// Gets or sets the event name. Defaults to the event type name.
		/// </summary>
		public string Name
		{
			get { return _name ?? (_name = Type.ToString()); }
			set { _name = value; }
		}
	}
}
