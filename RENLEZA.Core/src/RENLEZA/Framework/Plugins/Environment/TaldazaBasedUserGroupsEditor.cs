using System;
using System.Linq;
using RENLEZA.Core.Platform;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// Edits the groups of a <see cref="UserGroupHandler"/> and saves them to the settings file after each change.
    /// </summary>
    public class TaldazaBasedUserGroupsEditor : IUserGroupsEditor
    {
        private readonly ITaldazaConfigurationManager _configuration;
        private readonly UserGroupHandler _userGroups;

        public TaldazaBasedUserGroupsEditor(ITaldazaConfigurationManager configuration, UserGroupHandler userGroups)
        {
            _configuration = configuration;
            _userGroups = userGroups;
        }

        public IDataPointGroup UserRootGroup { get; set; }

        public bool IsUserGroup(IDataPointGroup group)
        {
            for (IDataPointGroup current = group; current != null; current = current.ParentGroup)
            {
                if (current == UserRootGroup || current.GroupId == UserGroupHandler.RootGroupId)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSeparator(IDataPointGroup group)
        {
            return group != null && string.IsNullOrEmpty(group.GroupName);
        }

        public IDataPointGroup CreateGroup(IDataPointGroup parent, string name)
        {
            CheckName(parent, name, null);
            var group = new DataPointGroup(Guid.NewGuid().ToString().GetHashCode(), name);
            parent.AddChildGroup(group);
            Save();
            return group;
        }

        public void AddEmptyGroup(IDataPointGroup parent, IDataPointGroup group)
        {
            parent.AddChildGroup(group);
            Save();
        }

        public void DeleteGroup(IDataPointGroup group)
        {
            group.ParentGroup.RemoveChildGroup(group.GroupId);
            Save();
        }

        public void RenameGroup(IDataPointGroup group, string name)
        {
            CheckName(group.ParentGroup, name, group);
            group.GroupName = name;
            Save();
        }

        public void SetDescription(string description, IDataPointGroup group)
        {
            group.Description = description;
            Save();
        }

        public void AddDataPoint(IDataPointGroup group, IDataPointDescriptor descriptor)
        {
            if (!group.DataPointDescriptors.Contains(descriptor.DataPointId))
            {
                group.DataPointDescriptors.Add(descriptor);
                Save();
            }
        }

        public void RemoveDataPoint(IDataPointGroup group, IDataPointDescriptor descriptor)
        {
            group.DataPointDescriptors.Remove(descriptor.DataPointId);
            Save();
        }

        public void MoveGroup(IDataPointGroup newParent, IDataPointGroup group, int index)
        {
            if (group.RecursiveList.Contains(newParent))
            {
                throw new ArgumentException("A group cannot be moved into itself.", "newParent");
            }
            group.ParentGroup.RemoveChildGroup(group.GroupId);
            newParent.InsertChildGroup(index, group);
            Save();
        }

        public void MoveGroupNext(IDataPointGroup target, IDataPointGroup group)
        {
            group.ParentGroup.RemoveChildGroup(group.GroupId);
            IDataPointGroup parent = target.ParentGroup;
            parent.InsertChildGroup(parent.ChildGroups.IndexOf(target) + 1, group);
            Save();
        }

        private static void CheckName(IDataPointGroup parent, string name, IDataPointGroup renamed)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A group needs a name.", "name");
            }
            if (parent.ChildGroups.Any(sibling => sibling != renamed && sibling.GroupName == name))
            {
                throw new ArgumentException(string.Format("A group named '{0}' already exists here.", name), "name");
            }
        }

        private void Save()
        {
            _configuration.Save(_userGroups);
        }
    }
}
