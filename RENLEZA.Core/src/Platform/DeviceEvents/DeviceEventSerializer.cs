using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Events;


namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// Provides serialization and deserialization services for device event descriptors.
	/// </summary>
	/// <remarks>
	/// Descriptors can be serialized with the .NET XML serializer; <see cref="DeviceEventDescriptor"/> implements <see cref="IXmlSerializable"/>
	/// and uses this class for its custom serialization.
	/// </remarks>
	/// <example>
	/// Deserialize list of descriptors
	/// <code>
	/// var list = DeviceEventSerializer.ReadDescriptors(parentNode);
	/// </code>
	/// Serialize list of descriptors
	/// <code>
	/// DeviceEventSerializer.WriteDescriptors(descriptors, writer, "event-descriptors", new MyDescriptionProvider());
	/// </code>
	/// </example>
	public static class DeviceEventSerializer
	{
		/// <summary>
		/// Descriptor element.
		/// </summary>
		public const string DescriptorRootElement = "event-descriptor";

		/// <summary>
		/// Event element.
		/// </summary>
		public const string EventRootElement = "event";

		/// <summary>
		/// Event id attribute.
		/// </summary>
		public const string EventIdAttribute = "id";

		/// <summary>
		/// Source id attribute.
		/// </summary>
		public const string SourceIdAttribute = "source";

		/// <summary>
		/// Source-qualified name attribute.
		/// </summary>
		public const string QualifiedNameAttribute = "qualified-name";

		/// <summary>
		/// Event name element.
		/// </summary>
		public const string EventNameElement = "name";

		/// <summary>
		/// Event type element.
		/// </summary>
		public const string EventTypeElement = "type";

		/// <summary>
		/// Event description element.
		/// </summary>
		public const string EventDescriptionElement = "description";

        /// <summary>
        /// XML serializer for <see cref="DeviceEventDescriptor"/> class. 
        /// </summary>
        public static readonly XmlSerializer DescriptorSerializer = new XmlSerializer(typeof(DeviceEventDescriptor));

	    private static void WriteDescriptors<T>(IEnumerable<T> descriptors, XmlWriter writer, string rootElement)
	    {
	        var serializer = new XmlSerializer(typeof(T));
	        writer.WriteStartElement(rootElement);
	        foreach (var descriptor in descriptors)
	        {
	            serializer.Serialize(writer, descriptor);
	        }

	        writer.WriteEndElement();
	    }

		/// <summary>
		/// Writes descriptors to XML.
		/// </summary>
		/// <param name="descriptors">Descriptors to write.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to write to.</param>
		/// <param name="rootElement">Name of the root list element to write.</param>
		public static void WriteDescriptors(IEnumerable<IDeviceEventDescriptorEx> descriptors, XmlWriter writer, string rootElement)
		{
		    var exDescriptors = descriptors.Cast<DeviceEventDescriptorEx>();
            WriteDescriptors(exDescriptors, writer, rootElement);
		}

		/// <summary>
		/// Writes descriptors to XML.
		/// </summary>
		/// <param name="descriptors">Descriptors to write.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to write to.</param>
		/// <param name="descriptionProvider">Description provider.</param>
		/// <param name="rootElement">Name of the root list element to write.</param>
		public static void WriteDescriptors(IEnumerable<IDeviceEventDescriptor> descriptors, XmlWriter writer, string rootElement, IEventDescriptionProvider descriptionProvider)
		{
			var castDescriptors = descriptors.Cast<DeviceEventDescriptor>();
			var describedDescriptors = castDescriptors.Select(d => new DescribedDeviceEventDescriptor(d, descriptionProvider));
            WriteDescriptors(describedDescriptors, writer, rootElement);
		}

		/// <summary>
		/// Serializes descriptor properties to XML.
		/// </summary>
		/// <param name="descriptor">Event descriptor.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to write to.</param>
		/// <param name="descriptionProvider">Description provider.</param>
		/// <param name="includeDeviceInformation">Flag indicating if the device information will be serialized with the descriptor.</param>
		public static void WriteDescriptorXml(IDeviceEventDescriptor descriptor, XmlWriter writer, bool includeDeviceInformation, IEventDescriptionProvider descriptionProvider)
		{
			var writeRoot = false;
			if (writer.WriteState == WriteState.Start)
			{
				writeRoot = true;
				writer.WriteStartElement(DescriptorRootElement);
			}

			writer.WriteAttributeString(QualifiedNameAttribute, descriptor.QualifiedName);
			writer.WriteAttributeString(SourceIdAttribute, descriptor.SourceId);

			writer.WriteElementString(EventNameElement, descriptor.Name);
			writer.WriteElementString(EventTypeElement, descriptor.EventType.ToString());
			writer.WriteElementString(EventDescriptionElement, descriptionProvider.GetEventDescription(descriptor));

		    XmlTagSerializer.WriteTags(descriptor, "tags", writer);
            
			// device information
			var info = descriptor.DeviceInformation;
			if (includeDeviceInformation && info != null)
				{ // serializing new-style device information
					var informationSerializer = new XmlSerializer(info.GetType());
					informationSerializer.Serialize(writer, info);
				}

			if (writeRoot) writer.WriteEndElement();
		}

		/// <summary>
		/// Deserializes a list of descriptors
		/// </summary>
		/// <param name="parentNode">Parent node.</param>
		/// <returns></returns>
		public static QualifiedItemCollection<IDeviceEventDescriptorEx> ReadDescriptorsEx(XmlNode parentNode)
		{
		    var exDescriptors = ReadDescriptors<DeviceEventDescriptorEx>(parentNode);
            var interacativeDescriptors = new QualifiedItemCollection<IDeviceEventDescriptorEx>();
		    foreach (var exDescriptor in exDescriptors)
		    {
				interacativeDescriptors.Add(exDescriptor);
		    }

		    return interacativeDescriptors;
		}

		/// <summary>
		/// Deserializes a list of descriptors
		/// </summary>
		/// <param name="parentNode">Parent node.</param>
		/// <returns></returns>
		public static QualifiedItemCollection<IDeviceEventDescriptor> ReadDescriptors(XmlNode parentNode)
		{
			var castDescriptors = ReadDescriptors<DeviceEventDescriptor>(parentNode);
			var interacativeDescriptors = new QualifiedItemCollection<IDeviceEventDescriptor>();
			foreach (var castDescriptor in castDescriptors)
			{
				interacativeDescriptors.Add(castDescriptor);
			}

			return interacativeDescriptors;
		}

		private static QualifiedItemCollection<T> ReadDescriptors<T>(XmlNode parentNode) where T : IQualifiedItem
		{
			if (parentNode == null)
			{
				throw new System.ArgumentNullException("parentNode");
			}

			var serializer = new XmlSerializer(typeof(T));
			var descriptors = new QualifiedItemCollection<T>();

            var descriptorNodes = parentNode.SelectNodes(DescriptorRootElement);
		    foreach (XmlNode descriptorNode in descriptorNodes)
		    {
		        var reader = new XmlNodeReader(descriptorNode);
		        descriptors.Add((T) serializer.Deserialize(reader));
		    }

		    return descriptors;
		}

		/// <summary>
		/// Populates event descriptor data from XML.
		/// </summary>
		/// <param name="descriptor">Event descriptor.</param>
		/// <param name="reader">XML reader.</param>
		public static void ReadDescriptorXml(IDeviceEventDescriptor descriptor, XmlReader reader)
		{
			var document = new XmlDocument();
			document.Load(reader);
			var root = document.DocumentElement;

			descriptor.QualifiedName = root.GetAttribute(QualifiedNameAttribute);
			descriptor.SourceId = root.GetAttribute(SourceIdAttribute);
			descriptor.Name = XmlUtil.GetNodeValue(root, EventNameElement);
			var eventTypeValue = XmlUtil.GetNodeValue(root, EventTypeElement);
			descriptor.EventType = (DeviceEventType)System.Enum.Parse(typeof(DeviceEventType), eventTypeValue);

			var tagsNode = root.SelectSingleNode("tags");
			if (tagsNode != null)
			{
				XmlTagSerializer.ReadTags(descriptor, tagsNode);
			}

			const string deviceInformationElementName = "device-information";
			var infoNode = root.SelectSingleNode(deviceInformationElementName);
			if (infoNode != null)
			{ // new style serialization
				var informationReader = new XmlNodeReader(infoNode);
				var informationSerializer = new XmlSerializer(typeof(DeviceInformationBase));
				descriptor.DeviceInformation = (IDeviceInformation)informationSerializer.Deserialize(informationReader);
			}
		}
	}
}
