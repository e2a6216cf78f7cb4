using System.Globalization;
using System.Xml;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Reads and writes data point groups as "group" elements (id, names, description, tags, data points, child groups).
    /// </summary>
    public static class GroupSerializer
    {
        public const string IdAttribute = "id";
        public const string NameAttribute = "name";
        public const string QualifiedNameAttribute = "qualified-name";
        public const string SourceIdAttribute = "source-id";
        public const string DescriptionElement = "description";

        /// <summary>
        /// Fills <paramref name="group"/> from a "group" element; data points and child groups are read by the group itself.
        /// </summary>
        public static void ReadGroup(IDataPointGroup group, XmlNode groupNode)
        {
            var element = (XmlElement)groupNode;
            group.GroupId = int.Parse(element.GetAttribute(IdAttribute), CultureInfo.InvariantCulture);
            group.GroupName = element.GetAttribute(NameAttribute);
            group.QualifiedName = element.GetAttribute(QualifiedNameAttribute);
            group.SourceId = element.GetAttribute(SourceIdAttribute);
            var description = element.SelectSingleNode(DescriptionElement);
            group.Description = description == null ? null : description.InnerText;
            var tags = element.SelectSingleNode(XmlTagSerializer.TagsSectionElement);
            if (tags != null)
            {
                XmlTagSerializer.ReadTags(group, tags);
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.Name == DataPointGroup.DataPointElement)
                {
                    group.DataPointDescriptors.Add(group.ReadChildDataPointFromXml(new XmlNodeReader(child)));
                }
                else if (child.Name == DataPointGroup.GroupElement)
                {
                    group.AddChildGroup(group.ReadChildGroupFromXml(child));
                }
            }
        }

        /// <summary>
        /// Writes the attributes and content of the "group" element the writer is in.
        /// </summary>
        public static void WriteGroupContent(IDataPointGroup group, XmlWriter writer, ISerializableDataPointMetaDataProvider metaDataProvider)
        {
            writer.WriteAttributeString(IdAttribute, group.GroupId.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(NameAttribute, group.GroupName ?? string.Empty);
            writer.WriteAttributeString(QualifiedNameAttribute, group.QualifiedName ?? string.Empty);
            writer.WriteAttributeString(SourceIdAttribute, group.SourceId ?? string.Empty);
            if (!string.IsNullOrEmpty(group.Description))
            {
                writer.WriteElementString(DescriptionElement, group.Description);
            }
            XmlTagSerializer.WriteTags(group, XmlTagSerializer.TagsSectionElement, writer);
            foreach (var descriptor in group.DataPointDescriptors)
            {
                writer.WriteStartElement(DataPointGroup.DataPointElement);
                DataPointSerializer.WriteDescriptorXml(descriptor, writer, null, metaDataProvider);
                writer.WriteEndElement();
            }
            foreach (var child in group.ChildGroups)
            {
                child.SerializeToXml(writer, metaDataProvider);
            }
        }
    }
}
