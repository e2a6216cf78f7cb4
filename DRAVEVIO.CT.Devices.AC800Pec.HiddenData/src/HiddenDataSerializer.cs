/*
 * Converts HiddenData to and from XML using one XmlSerializer built per instance. Serialized
 * output has no XML declaration.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{	public class HiddenDataSerializer
	{
		private readonly XmlSerializer _serializer;

		public HiddenDataSerializer()
		{
			_serializer = new XmlSerializer(typeof(HiddenData));
		}

		public HiddenData Deserialize(Stream inputStream)
		{
			return (HiddenData)_serializer.Deserialize(inputStream);
		}

		public void Serialize(Stream outputStream, HiddenData values)
		{
			var settings = new XmlWriterSettings
			{
				OmitXmlDeclaration = true
			};

			var xmlWriter = XmlWriter.Create(outputStream, settings);
			var emptyNamepsaces = new XmlSerializerNamespaces();
			// Mapping the empty prefix to the empty namespace keeps the xmlns:xsi and xmlns:xsd
			// attributes off the root element.
			emptyNamepsaces.Add(string.Empty, string.Empty);

			_serializer.Serialize(xmlWriter, values, emptyNamepsaces);
		}
	}
}
