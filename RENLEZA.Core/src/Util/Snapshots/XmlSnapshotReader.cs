using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Core.Util.Snapshots
{
    /// <summary>
    /// Reads a snapshot file as <see cref="XmlSnapshotWriter"/> writes it: the device information, the
    /// data-model and event-model sections and the data point values of the data section.
    /// </summary>
    public class XmlSnapshotReader
    {
        private readonly XmlDocument _document = new XmlDocument();
        private Dictionary<int, SnapshotItem> _items;

        public XmlSnapshotReader(string fileName)
        {
            FileName = fileName;
            _document.Load(fileName);
        }

        public string FileName { get; private set; }

        private XmlElement Root
        {
            get { return _document.DocumentElement; }
        }

        /// <summary>
        /// Gets the data-model element, or <c>null</c> when the snapshot has none.
        /// </summary>
        public XmlElement DataModelElement
        {
            get { return (XmlElement)Root.SelectSingleNode(XmlSnapshotWriter.DataModelRootElement); }
        }

        /// <summary>
        /// Gets the event-model element, or <c>null</c> when the snapshot has none.
        /// </summary>
        public XmlElement EventModelElement
        {
            get { return (XmlElement)Root.SelectSingleNode(XmlSnapshotWriter.EventModelRootElement); }
        }

        /// <summary>
        /// Reads the device information written first into the snapshot.
        /// </summary>
        public IDeviceInformation GetDeviceInformation()
        {
            var element = Root.ChildNodes.OfType<XmlElement>().First();
            var serializer = new XmlSerializer(typeof(DeviceInformationBase), new XmlRootAttribute(element.LocalName));
            return (IDeviceInformation)serializer.Deserialize(new XmlNodeReader(element));
        }

        /// <summary>
        /// Gets the root "group" elements of the data-model section, or <c>null</c> when the snapshot has none.
        /// </summary>
        public XmlNodeList GetRootGroupNodes()
        {
            var model = DataModelElement;
            return model == null ? null : model.SelectNodes(DataPointGroup.GroupElement);
        }

        public IEnumerable<SnapshotItem> GetItems()
        {
            return Items.Values;
        }

        /// <summary>
        /// Gets the value item of a data point, or <c>null</c> when the snapshot holds none for it.
        /// </summary>
        public SnapshotItem GetItem(int dataPointId)
        {
            SnapshotItem item;
            return Items.TryGetValue(dataPointId, out item) ? item : null;
        }

        public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
        {
            return GetDataPointText(dataPointDescriptor, DataPointSerializer.DescriptionElement);
        }

        public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor, IUserDefinedColumnsDeserializer deserializer)
        {
            var userColumns = GetDataPointText(dataPointDescriptor, DataPointSerializer.UserColumnsElement);
            return string.IsNullOrEmpty(userColumns) || deserializer == null
                       ? Enumerable.Empty<IRelatedItem>()
                       : deserializer.ReadRelatedItems(userColumns);
        }

        public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
        {
            return GetDataPointText(dataPointDescriptor, DataPointSerializer.UserColumnsElement);
        }

        public string GetDeviceEventDescription(string qualifiedName, string sourceId)
        {
            var model = EventModelElement;
            if (model == null)
            {
                return string.Empty;
            }
            var descriptor = model.SelectNodes(DeviceEventSerializer.DescriptorRootElement).OfType<XmlElement>()
                .FirstOrDefault(e => e.GetAttribute(DeviceEventSerializer.QualifiedNameAttribute) == qualifiedName
                                     && e.GetAttribute(DeviceEventSerializer.SourceIdAttribute) == sourceId);
            var description = descriptor == null ? null : descriptor.SelectSingleNode(DeviceEventSerializer.EventDescriptionElement);
            return description == null ? string.Empty : description.InnerText;
        }

        /// <summary>
        /// Saves the snapshot, with the values changed through <see cref="SnapshotItem.SerializedValue"/>.
        /// </summary>
        public void Save(string fileName)
        {
            _document.Save(fileName);
        }

        private Dictionary<int, SnapshotItem> Items
        {
            get
            {
                if (_items == null)
                {
                    var items = new Dictionary<int, SnapshotItem>();
                    var data = Root.SelectSingleNode(XmlSnapshotWriter.DataRootElement);
                    if (data != null)
                    {
                        foreach (XmlElement element in data.SelectNodes(XmlSnapshotWriter.DataPointElement))
                        {
                            var item = new SnapshotItem(element);
                            items[item.DataPointId] = item;
                        }
                    }
                    _items = items;
                }
                return _items;
            }
        }

        private string GetDataPointText(IDataPointDescriptor descriptor, string elementName)
        {
            var query = string.Format(CultureInfo.InvariantCulture, "{0}//{1}[@{2}='{3}']/{4}", XmlSnapshotWriter.DataModelRootElement,
                                      DataPointGroup.DataPointElement, DataPointSerializer.IdAttribute, descriptor.DataPointId, elementName);
            var node = Root.SelectSingleNode(query);
            return node == null ? string.Empty : node.InnerText;
        }
    }
}
