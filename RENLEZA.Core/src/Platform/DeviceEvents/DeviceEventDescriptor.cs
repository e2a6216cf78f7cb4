using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Model;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Events;

namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// Describes common properties of a device event.
	/// </summary>
	[Serializable]
	[XmlRoot(DeviceEventSerializer.DescriptorRootElement)]
	public class DeviceEventDescriptor : TaggedResource, IDeviceEventDescriptor, IXmlSerializable, System.Runtime.Serialization.ISerializable
	{
		private DeviceEventType _eventType;

		/// <summary>
		/// Instantiates a new instance of the <see cref="DeviceEventDescriptor"/> class.
		/// </summary>
		public DeviceEventDescriptor()
		{
			EventType = DeviceEventType.Information;
			Name = string.Empty;
			SourceId = string.Empty;
		}

		/// <summary>
		/// Custom version tolerant constructor.
		/// </summary>
		/// <param name="info">Serialized state.</param>
		/// <param name="context">Streaming context.</param>
		protected DeviceEventDescriptor(System.Runtime.Serialization.SerializationInfo info,
		                                System.Runtime.Serialization.StreamingContext context)
		{
			EventType = GetValue<DeviceEventType>(info, NameOf(x => x.EventType), "_eventType", "eventType");
			EventTypeText = GetValue<string>(info, NameOf(x => x.EventTypeText), NameOfAutomatic(x => x.EventTypeText));
			Name = GetValue<string>(info, NameOf(x => x.Name), NameOfAutomatic(x => x.Name), "name");
			QualifiedName = GetValue<string>(info, NameOf(x => x.QualifiedName), NameOfAutomatic(x => x.QualifiedName), "qualifiedName");
			SourceId = GetValue<string>(info, NameOf(x => x.SourceId), NameOfAutomatic(x => x.SourceId), "sourceId");
			var tags = GetValue<IList<string>>(info, NameOf(x => x.Tags), "_tags", "tags");
			if (tags != null)
			{
				((List<string>) Tags).AddRange(tags);
			}

			DeviceInformation = GetValue<IDeviceInformation>(info, NameOf(x => x.DeviceInformation), NameOfAutomatic(x => x.DeviceInformation), "deviceInformation");
		}

		private static T GetValue<T>(System.Runtime.Serialization.SerializationInfo info, params string[] candidateNames)
		{
			return BinarySerializationVersioningHelper.GetValue<T>(info, candidateNames);
		}

		private static string NameOf<T>(Expression<Func<DeviceEventDescriptor, T>> memberExpression)
		{
			return BinarySerializationVersioningHelper.NameOf(memberExpression);
		}

		private static string NameOfAutomatic<T>(Expression<Func<DeviceEventDescriptor, T>> memberExpression)
		{
			return BinarySerializationVersioningHelper.NameOfAutomatic(memberExpression);
		}

		/// <summary>
		/// Gets the source-qualified name for this descriptor. It's unique only within the device.
		/// </summary>
		public string QualifiedName { get; set; }

		/// <summary>
		/// Gets the event source identifier.
		/// </summary>
		public string SourceId { get; set; }

		/// <summary>
		/// Gets the name of the source.
		/// </summary>
		/// <returns>Plain source name.</returns>
		public string Name { get; set; }

		/// <summary>
		/// Provides information about device that has produced the event.
		/// </summary>
        public IDeviceInformation DeviceInformation { get; set; }

		/// <summary>
		/// Gets the event type.
		/// </summary>
		public DeviceEventType EventType
		{
			get { return _eventType; }
			set
			{
				_eventType = value;
				EventTypeText = null;
			}
		}

		/// <summary>
		/// Gets user-friendly event type.
		/// </summary>
		public string EventTypeText { get; set; }

		/// <summary>
		/// Gets the descriptor identifier - unique among all event sources.
		/// </summary>
		public string QualifiedId
		{
			get { return string.Format("{0}.{1}", SourceId, QualifiedName); }
		}

		#region IXmlSerializable Members

		/// <summary>
		/// This method is reserved and should not be used.
		/// </summary>
		/// <returns>Returns null.</returns>
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Populates the <see cref="DeviceEventDescriptor"/> instance from its XML representation.
		/// </summary>
		/// <param name="reader">An <see cref="XmlReader"/> stream from which the object is deserialized.</param>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			DeviceEventSerializer.ReadDescriptorXml(this, reader);
		}

		/// <summary>
		/// Converts a object into its XML representation.
		/// </summary>
		/// <param name="writer">An <see cref="XmlWriter"/> stream to which the object is serialized.</param>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			DeviceEventSerializer.WriteDescriptorXml(this, writer, false, EventDescriptionProvider.Empty);
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> instance with the data needed to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NameOf(x => x.EventType), _eventType);
			info.AddValue(NameOf(x => x.DeviceInformation), DeviceInformation);
			info.AddValue(NameOf(x => x.EventTypeText), EventTypeText);
			info.AddValue(NameOf(x => x.Name), Name);
			info.AddValue(NameOf(x => x.QualifiedName), QualifiedName);
			info.AddValue(NameOf(x => x.SourceId), SourceId);
			info.AddValue(NameOf(x => x.Tags), Tags);
		}

		#endregion
	}
}
