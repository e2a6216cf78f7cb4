using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// Used to describe CONTACT events
	/// </summary>
	[XmlRoot("event-descriptor")]
	public class DeviceEventDescriptorEx : IDeviceEventDescriptorEx
	{
		/// <summary>
		/// Gets the source-qualified desctiptor name. It's unique only within the device.
		/// </summary>
		[XmlAttribute("qualified-name")]
		public string QualifiedName { get; set; }

		/// <summary>
		/// Gets the event source identifier.
		/// </summary>
		[XmlIgnore]
		public string SourceId
		{
			get { return "M/S"; }
            set { }
		}

		/// <summary>
		/// Gets the qualified ID for this descriptor
		/// </summary>
		[XmlIgnore]
		public string QualifiedId
		{
			get { return string.Format("{0}.{1}", SourceId, QualifiedName); ; }
		}

		/// <summary>
		/// Gets the plain event name.
		/// </summary>
		/// <returns>Plain event name.</returns>
		[XmlElement("name")]
		public string Name { get; set; }

		/// <summary>
		/// Event type.
		/// </summary>
		[XmlElement("type")]
		public DeviceEventType EventType { get; set; }

        /// <summary>
        /// Gets or sets event description.
        /// </summary>
        [XmlElement("description")]
        public string Description { get; set; }
	}
}
