using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;
using RENLEZA.Framework.Plugins.Snapshots;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Parameters.Tests
{
    // Editing parameter values with undo, and the user's own groups, over a snapshot-backed data provider.
    public class EditingTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        [Fact]
        public void AnEditedValueIsWrittenAndUndoRestoresTheCachedValue()
        {
            var provider = Open();
            var users = new Users("Parameters: Edit Parameter Values");
            var editor = new RevertibleParametersEditor(new ParametersCache(), new ConjunctiveResourceAccessAssessor<IDataPointDescriptor>(
                                                            new DatapointWriteAssessor(),
                                                            new UserRoleAccessAssessor<IDataPointDescriptor>(users, "Parameters: Edit Parameter Values")))
                         {
                             CacheId = "pec1", DataProvider = provider
                         };
            var speed = provider.GetDescriptor(1);

            Assert.False(editor.IsEditable(provider.GetDescriptor(2)));
            editor.EditValue(speed, 2.5, 1.5);
            editor.EditValue(speed, 3.5, 2.5);
            Assert.Equal(3.5, provider.GetDataPoint(1).CurrentValue.Value);
            Assert.True(editor.CanRevert(speed));
            Assert.Equal(1.5, editor.GetSavedValue(speed));

            editor.Revert(speed);

            Assert.Equal(1.5, provider.GetDataPoint(1).CurrentValue.Value);
            Assert.False(editor.CanRevert(speed));
            users.Roles.Clear();
            Assert.False(editor.IsEditable(speed));
        }

        [Fact]
        public void UserGroupsAreCreatedRenamedAndDeleted()
        {
            var provider = Open();
            string file = Path.Combine(_folder, "settings.xml");
            var handler = new UserGroupHandler();
            var manager = new TaldazaConfigurationManager(file);
            manager.Add(handler, true);
            var editor = new TaldazaBasedUserGroupsEditor(manager, handler);
            var root = handler.TryGetUserGroup(provider);

            var pumps = editor.CreateGroup(root, "Pumps");
            var fans = editor.CreateGroup(root, "Fans");
            editor.AddDataPoint(pumps, provider.GetDescriptor(1));
            editor.RenameGroup(pumps, "Drives");
            editor.DeleteGroup(fans);

            var reloaded = new UserGroupHandler();
            new TaldazaConfigurationManager(file).Add(reloaded, true);
            var saved = reloaded.TryGetUserGroup(provider).ChildGroups.Single();
            Assert.Equal("Drives", saved.GroupName);
            Assert.Equal(1, saved.DataPointDescriptors.Single().DataPointId);
        }

        private SnapshotDataProvider Open()
        {
            string file = SnapshotFiles.Write(Path.Combine(_folder, "device.snapshot"), "1.0",
                                              (1, CTDataType.Double, DPAccess.ReadWrite, 1.5), (2, CTDataType.Int32, DPAccess.ReadOnly, 7));
            return new SnapshotDataProvider(new XmlSnapshotReader(file));
        }

        private sealed class Users : IUserManager
        {
            public Users(params string[] roles)
            {
                Roles = new List<string>(roles);
            }

            public List<string> Roles { get; private set; }

            public event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged;

            public bool IsAdminOrInRole(string roleName)
            {
                return Roles.Contains(roleName);
            }
        }
    }
}
