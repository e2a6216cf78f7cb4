using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The user's own data-point groups ("My groups") of each device, kept in the settings file as a tree of
    /// groups that name the device's data points by id.
    /// </summary>
    public class UserGroupHandler : TaldazaConfigurationSection, IUserGroupHandler
    {
        public const string Id = "RENLEZA.Framework.Plugins.Environment.UserGroups";
        public const int RootGroupId = -1;
        public const string RootGroupName = "My groups";

        private const string DeviceElement = "device";
        private const string GroupElement = "group";
        private const string DataPointElement = "data-point";

        private readonly Dictionary<string, XmlElement> _stored = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, IDataPointGroup> _userGroups = new Dictionary<string, IDataPointGroup>();

        public override string ConfigurationId
        {
            get { return Id; }
        }

        public IDataPointGroup TryGetUserGroup(IDeviceDataProvider dataProvider)
        {
            if (dataProvider == null)
            {
                return null;
            }
            lock (_userGroups)
            {
                IDataPointGroup root;
                if (!_userGroups.TryGetValue(dataProvider.DeviceId, out root))
                {
                    root = new DataPointGroup(RootGroupId, RootGroupName);
                    XmlElement stored;
                    if (_stored.TryGetValue(dataProvider.DeviceId, out stored))
                    {
                        ReadGroups(stored, root, dataProvider);
                    }
                    _userGroups[dataProvider.DeviceId] = root;
                }
                return root;
            }
        }

        public override XmlElement GetDefaultConfiguration()
        {
            var document = new XmlDocument();
            return (XmlElement)document.AppendChild(document.CreateElement(SectionElementName));
        }

        public override void SerializeToXml(XmlWriter writer)
        {
            writer.WriteStartElement(SectionElementName);
            lock (_userGroups)
            {
                foreach (string deviceId in _stored.Keys.Union(_userGroups.Keys).ToList())
                {
                    IDataPointGroup root;
                    if (!_userGroups.TryGetValue(deviceId, out root))
                    {
                        _stored[deviceId].WriteTo(writer);
                        continue;
                    }
                    writer.WriteStartElement(DeviceElement);
                    writer.WriteAttributeString("id", deviceId);
                    WriteGroups(root, writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            if (data.Name != SectionElementName)
            {
                data = (XmlElement)data.SelectSingleNode(SectionElementName) ?? GetDefaultConfiguration();
            }
            lock (_userGroups)
            {
                _stored.Clear();
                _userGroups.Clear();
                foreach (XmlElement device in data.SelectNodes(DeviceElement))
                {
                    _stored[device.GetAttribute("id")] = device;
                }
            }
            if (updateContext != UpdateContext.InitalLoad)
            {
                RaiseSettingsChangedEvent(updateContext);
            }
        }

        private static void ReadGroups(XmlElement element, IDataPointGroup parent, IDeviceDataProvider dataProvider)
        {
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == GroupElement)
                {
                    var group = new DataPointGroup(int.Parse(child.GetAttribute("id"), CultureInfo.InvariantCulture),
                                                   child.HasAttribute("name") ? child.GetAttribute("name") : null)
                                {
                                    Description = child.GetAttribute("description")
                                };
                    parent.AddChildGroup(group);
                    ReadGroups(child, group, dataProvider);
                }
                else if (child.Name == DataPointElement)
                {
                    int dataPointId = int.Parse(child.GetAttribute("id"), CultureInfo.InvariantCulture);
                    foreach (IDataPointDescriptor descriptor in dataProvider.GetDescriptors(new[] { dataPointId }, false))
                    {
                        parent.DataPointDescriptors.Add(descriptor);
                    }
                }
            }
        }

        private static void WriteGroups(IDataPointGroup parent, XmlWriter writer)
        {
            foreach (IDataPointDescriptor descriptor in parent.DataPointDescriptors)
            {
                writer.WriteStartElement(DataPointElement);
                writer.WriteAttributeString("id", descriptor.DataPointId.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            foreach (IDataPointGroup group in parent.ChildGroups)
            {
                writer.WriteStartElement(GroupElement);
                writer.WriteAttributeString("id", group.GroupId.ToString(CultureInfo.InvariantCulture));
                if (group.GroupName != null)
                {
                    writer.WriteAttributeString("name", group.GroupName);
                }
                writer.WriteAttributeString("description", group.Description ?? string.Empty);
                WriteGroups(group, writer);
                writer.WriteEndElement();
            }
        }
    }
}
