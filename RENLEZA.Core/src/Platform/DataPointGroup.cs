using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Platform.Model;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// A node of the data point tree: child groups and data point descriptors, serialized as a "group" element.
    /// </summary>
    [Serializable]
    [XmlRoot("group")]
    public class DataPointGroup : IDataPointGroup
    {
        public const string GroupElement = "group";
        public const string DataPointElement = "data-point";

        private readonly TaggedResource _tags = new TaggedResource();
        private readonly DataPointGroupCollection _childGroups = new DataPointGroupCollection();
        protected readonly DataPointDescriptorCollection Descriptors = new DataPointDescriptorCollection();

        public DataPointGroup()
        {
            Descriptors.ItemAdded += OnDescriptorAdded;
            Descriptors.ItemRemoved += OnDescriptorRemoved;
            GroupName = string.Empty;
            QualifiedName = string.Empty;
            SourceId = string.Empty;
        }

        public DataPointGroup(int groupId) : this()
        {
            GroupId = groupId;
        }

        public DataPointGroup(int groupId, string groupName) : this(groupId)
        {
            GroupName = groupName;
        }

        public DataPointGroup(int groupId, string groupName, string qualifiedName) : this(groupId, groupName)
        {
            QualifiedName = qualifiedName;
        }

        public int GroupId { get; set; }

        public string GroupName { get; set; }

        public string Description { get; set; }

        public IDataPointGroup ParentGroup { get; set; }

        public string QualifiedName { get; set; }

        public string SourceId { get; set; }

        public string QualifiedId
        {
            get { return string.Format("{0}.{1}", SourceId, QualifiedName); }
        }

        public NumericallyKeyedCollection<IDataPointGroup> ChildGroups
        {
            get { return _childGroups; }
        }

        public virtual DataPointDescriptorCollection DataPointDescriptors
        {
            get { return Descriptors; }
        }

        public virtual bool IsEmpty
        {
            get { return _childGroups.Count == 0 && DataPointDescriptors.Count == 0; }
        }

        public IEnumerable<IDataPointGroup> RecursiveList
        {
            get
            {
                yield return this;
                foreach (var descendant in _childGroups.SelectMany(child => child.RecursiveList))
                {
                    yield return descendant;
                }
            }
        }

        [field: NonSerialized]
        public event DescriptorHandler DataPointDescriptorAdded;
        [field: NonSerialized]
        public event DescriptorHandler DataPointDescriptorRemoved;
        [field: NonSerialized]
        public event EventHandler<GroupEventArgs> ChildGroupRemoved;
        [field: NonSerialized]
        public event EventHandler<GroupEventArgs> ChildGroupAdded;

        #region Descriptors

        public void AddDataPointDescriptor(IDataPointDescriptor descriptor)
        {
            DataPointDescriptors.Add(descriptor);
        }

        public void RemoveDataPointDescriptor(int dataPointId)
        {
            DataPointDescriptors.Remove(dataPointId);
        }

        private void OnDescriptorAdded(object sender, ItemEventArgs<IDataPointDescriptor> e)
        {
            var handler = DataPointDescriptorAdded;
            if (handler != null)
            {
                handler(e.Item);
            }
        }

        private void OnDescriptorRemoved(object sender, ItemEventArgs<IDataPointDescriptor> e)
        {
            var handler = DataPointDescriptorRemoved;
            if (handler != null)
            {
                handler(e.Item);
            }
        }

        #endregion

        #region Child groups

        public IDataPointGroup GetGroup(int groupId)
        {
            return _childGroups.TryGetByKey(groupId);
        }

        public IDataPointGroup GetGroupAt(int index)
        {
            return index >= 0 && index < _childGroups.Count ? _childGroups.GetByIndex(index) : null;
        }

        public void AddChildGroup(IDataPointGroup group)
        {
            AddChildGroup(group, true);
        }

        /// <summary>
        /// Adds a child group; with <paramref name="setParent"/> false the group keeps its parent (e.g. a virtual root over registered groups).
        /// </summary>
        public void AddChildGroup(IDataPointGroup group, bool setParent)
        {
            InsertChildGroup(_childGroups.Count, group, setParent);
        }

        public void InsertChildGroup(int index, IDataPointGroup group)
        {
            InsertChildGroup(index, group, true);
        }

        private void InsertChildGroup(int index, IDataPointGroup group, bool setParent)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (group == this || group.RecursiveList.Contains(this))
            {
                throw new ArgumentException(CoreExceptions.GroupInsertedAsOwnChild, "group");
            }
            _childGroups.Insert(index, group);
            if (setParent)
            {
                group.ParentGroup = this;
            }
            var handler = ChildGroupAdded;
            if (handler != null)
            {
                handler(this, new GroupEventArgs(group));
            }
        }

        public void RemoveChildGroup(int groupId)
        {
            var group = _childGroups.TryGetByKey(groupId);
            if (group == null)
            {
                throw new ArgumentException(string.Format(CoreExceptions.InvalidChildGroupId, groupId), "groupId");
            }
            RemoveChildGroupAt(_childGroups.IndexOf(group));
        }

        public void RemoveChildGroupAt(int index)
        {
            var group = _childGroups.GetByIndex(index);
            _childGroups.RemoveAt(index);
            if (group.ParentGroup == this)
            {
                group.ParentGroup = null;
            }
            var handler = ChildGroupRemoved;
            if (handler != null)
            {
                handler(this, new GroupEventArgs(group));
            }
        }

        public void ClearChildGroups()
        {
            while (_childGroups.Count > 0)
            {
                RemoveChildGroupAt(_childGroups.Count - 1);
            }
        }

        public bool IsChildOf(IDataPointGroup parent)
        {
            return parent != null && ParentGroup == parent;
        }

        #endregion

        #region ITaggable

        public IList<string> Tags
        {
            get { return _tags.Tags; }
        }

        public bool HasTag(string tagName)
        {
            return _tags.HasTag(tagName);
        }

        public bool HasAnyTag(ICollection<string> tags)
        {
            return _tags.HasAnyTag(tags);
        }

        public bool AddTag(string tagName)
        {
            return _tags.AddTag(tagName);
        }

        public bool RemoveTag(string tagName)
        {
            return _tags.RemoveTag(tagName);
        }

        #endregion

        #region XML

        public virtual IDataPointGroup ReadChildGroupFromXml(XmlNode groupNode)
        {
            var group = new DataPointGroup();
            group.ReadFromXml(groupNode);
            return group;
        }

        public virtual IDataPointDescriptor ReadChildDataPointFromXml(XmlReader reader)
        {
            return (IDataPointDescriptor)DataPointSerializer.DescriptorSerializer.Deserialize(reader);
        }

        /// <summary>
        /// Reads id, names, tags, data points and child groups from a "group" element.
        /// </summary>
        public void ReadFromXml(XmlNode groupNode)
        {
            GroupSerializer.ReadGroup(this, groupNode);
        }

        public void SerializeToXml(XmlWriter writer, ISerializableDataPointMetaDataProvider metaDataProvider)
        {
            writer.WriteStartElement(GroupElement);
            GroupSerializer.WriteGroupContent(this, writer, metaDataProvider);
            writer.WriteEndElement();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var document = new XmlDocument();
            ReadFromXml(document.ReadNode(reader));
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            GroupSerializer.WriteGroupContent(this, writer, null);
        }

        #endregion

        public override string ToString()
        {
            return GroupName;
        }
    }
}
