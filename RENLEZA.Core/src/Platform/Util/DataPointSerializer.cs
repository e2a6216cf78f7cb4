using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Reads and writes data point descriptors as "data-point" elements.
    /// </summary>
    public static class DataPointSerializer
    {
        public const string IdAttribute = "id";
        public const string GroupIdAttribute = "group-id";
        public const string GroupNameAttribute = "group-name";
        public const string NameAttribute = "name";
        public const string QualifiedNameAttribute = "qualified-name";
        public const string SourceIdAttribute = "source-id";
        public const string UnitAttribute = "unit";
        public const string DataTypeAttribute = "type";
        public const string AccessAttribute = "access";
        public const string FormatAttribute = "format";
        public const string DefaultValueAttribute = "default";
        public const string MinValueAttribute = "min";
        public const string MaxValueAttribute = "max";
        public const string IsEnumAttribute = "is-enum";
        public const string IsBitFieldAttribute = "is-bitfield";
        public const string DescriptionElement = "description";
        public const string UserColumnsElement = "user-columns";
        public const string PropertiesElement = "properties";
        public const string ExtensionsElement = "extensions";
        public const string BitDescriptorsElement = "bit-descriptors";

        public static readonly XmlSerializer DescriptorSerializer = new XmlSerializer(typeof(DataPointDescriptor));

        private static readonly XmlSerializer BitDescriptorsSerializer = new XmlSerializer(typeof(BitDescriptor[]), new XmlRootAttribute(BitDescriptorsElement));

        public static void WriteDescriptorXml(IDataPointDescriptor descriptor, XmlWriter writer, ExtensionWriter extWriter,
                                              ISerializableDataPointMetaDataProvider metaDataProvider)
        {
            writer.WriteAttributeString(IdAttribute, descriptor.DataPointId.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(GroupIdAttribute, descriptor.GroupId.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(GroupNameAttribute, descriptor.GroupName ?? string.Empty);
            writer.WriteAttributeString(NameAttribute, descriptor.Name ?? string.Empty);
            writer.WriteAttributeString(QualifiedNameAttribute, descriptor.QualifiedName ?? string.Empty);
            writer.WriteAttributeString(SourceIdAttribute, descriptor.SourceId ?? string.Empty);
            writer.WriteAttributeString(UnitAttribute, descriptor.Unit ?? string.Empty);
            writer.WriteAttributeString(DataTypeAttribute, descriptor.DataType.ToString());
            writer.WriteAttributeString(AccessAttribute, descriptor.Access.ToString());
            writer.WriteAttributeString(FormatAttribute, descriptor.FormattingString ?? string.Empty);
            WriteDouble(writer, DefaultValueAttribute, descriptor.DefaultValue);
            WriteDouble(writer, MinValueAttribute, descriptor.MinValue);
            WriteDouble(writer, MaxValueAttribute, descriptor.MaxValue);
            writer.WriteAttributeString(IsEnumAttribute, SerializationUtil.ConvertToString(descriptor.IsEnum));
            writer.WriteAttributeString(IsBitFieldAttribute, SerializationUtil.ConvertToString(descriptor.IsBitField));
            if (metaDataProvider != null)
            {
                var description = metaDataProvider.GetDataPointDescription(descriptor);
                if (!string.IsNullOrEmpty(description))
                {
                    writer.WriteElementString(DescriptionElement, description);
                }
                var userColumns = metaDataProvider.GetUserColumns(descriptor);
                if (!string.IsNullOrEmpty(userColumns))
                {
                    writer.WriteElementString(UserColumnsElement, userColumns);
                }
            }
            XmlTagSerializer.WriteTags(descriptor, XmlTagSerializer.TagsSectionElement, writer);
            XmlRolesFieldSerializer.Write(descriptor.Roles, writer);
            if (descriptor.EnumerationValues != null)
            {
                XmlEnumFieldSerializer.Write(descriptor.EnumerationValues, writer);
            }
            if (descriptor.HasBitDescriptorsDefined)
            {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                BitDescriptorsSerializer.Serialize(writer, descriptor.BitDescriptors, namespaces);
            }
            if (descriptor.DataPointProperties != null && descriptor.DataPointProperties.Count > 0)
            {
                CTPropertySerializer.WritePropertyCollection(descriptor.DataPointProperties, writer, PropertiesElement);
            }
            if (extWriter != null)
            {
                writer.WriteStartElement(ExtensionsElement);
                extWriter(writer);
                writer.WriteEndElement();
            }
        }

        public static void ReadDescriptorXml(DataPointDescriptor descriptor, XmlReader reader, ExtensionReader extReader)
        {
            var element = (XmlElement)new XmlDocument().ReadNode(reader);
            descriptor.DataPointId = ReadInt(element, IdAttribute);
            descriptor.GroupId = ReadInt(element, GroupIdAttribute);
            descriptor.GroupName = element.GetAttribute(GroupNameAttribute);
            descriptor.Name = element.GetAttribute(NameAttribute);
            descriptor.QualifiedName = element.GetAttribute(QualifiedNameAttribute);
            descriptor.SourceId = element.GetAttribute(SourceIdAttribute);
            descriptor.Unit = element.GetAttribute(UnitAttribute);
            descriptor.FormattingString = element.GetAttribute(FormatAttribute);
            descriptor.DefaultValue = ReadDouble(element, DefaultValueAttribute);
            descriptor.MinValue = ReadDouble(element, MinValueAttribute);
            descriptor.MaxValue = ReadDouble(element, MaxValueAttribute);
            if (element.HasAttribute(DataTypeAttribute))
            {
                descriptor.DataType = (CTDataType)Enum.Parse(typeof(CTDataType), element.GetAttribute(DataTypeAttribute));
            }
            if (element.HasAttribute(AccessAttribute))
            {
                descriptor.Access = (DPAccess)Enum.Parse(typeof(DPAccess), element.GetAttribute(AccessAttribute));
            }
            descriptor.IsEnum = (bool)SerializationUtil.ConvertFromString(typeof(bool), element.GetAttribute(IsEnumAttribute));
            descriptor.IsBitField = (bool)SerializationUtil.ConvertFromString(typeof(bool), element.GetAttribute(IsBitFieldAttribute));
            var tags = element.SelectSingleNode(XmlTagSerializer.TagsSectionElement);
            if (tags != null)
            {
                XmlTagSerializer.ReadTags(descriptor, tags);
            }
            descriptor.Roles = XmlRolesFieldSerializer.Read(element);
            var enumerationValues = XmlEnumFieldSerializer.Read(element);
            if (enumerationValues != null)
            {
                descriptor.EnumerationValues = enumerationValues;
            }
            var bits = element.SelectSingleNode(BitDescriptorsElement);
            if (bits != null)
            {
                descriptor.BitDescriptors = (BitDescriptor[])BitDescriptorsSerializer.Deserialize(new XmlNodeReader(bits));
            }
            var properties = element.SelectSingleNode(PropertiesElement);
            if (properties != null)
            {
                CTPropertySerializer.ReadProperties(descriptor.DataPointProperties, properties, true);
            }
            if (extReader != null)
            {
                extReader(element.SelectSingleNode(ExtensionsElement));
            }
        }

        private static void WriteDouble(XmlWriter writer, string name, double value)
        {
            if (!double.IsNaN(value))
            {
                writer.WriteAttributeString(name, SerializationUtil.ConvertToString(value));
            }
        }

        private static double ReadDouble(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? double.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : double.NaN;
        }

        private static int ReadInt(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
        }
    }
}
