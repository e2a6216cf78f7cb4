using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autofac;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using DRAVEVIO.CT.PecTool.WinForms.Parameters;
using Evolve.Security.Users;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.Snapshots;
using Xunit;

namespace Parameters.Tests
{
    public class FiltersAndRelatedItemsTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        // The list of a group shows its folders and the data points the user may view (a data point that requires a
        // viewing level the user lacks is left out); "Hide Folder" leaves the data points only.
        [Fact]
        public void TheListHidesDataPointsOfRolesTheUserLacksAndHidesFoldersOnRequest()
        {
            string root = Path.Combine(_folder, "runtime");
            Directory.CreateDirectory(Path.Combine(root, "Parameters"));
            var drive = new DataPointGroup(1, "Drive", "Drive");
            var limits = new DataPointGroup(2, "Limits", "Drive.Limits");
            drive.AddChildGroup(limits);
            drive.DataPointDescriptors.Add(new DataPointDescriptor(1) { Name = "p1", QualifiedName = "Drive.p1", DataType = CTDataType.Double, Access = DPAccess.ReadWrite });
            drive.DataPointDescriptors.Add(new DataPointDescriptor(2)
                                           {
                                               Name = "p2", QualifiedName = "Drive.p2", DataType = CTDataType.Double, Access = DPAccess.ReadWrite,
                                               Roles = new List<string> { "Parameters: View Parameter Values Level 3" }
                                           });
            limits.DataPointDescriptors.Add(new DataPointDescriptor(3) { Name = "p3", QualifiedName = "Drive.Limits.p3", DataType = CTDataType.Double });
            Write(Path.Combine(root, "Parameters", "Parameters.snapshot"), drive, null);
            using (var container = ControllerTabTests.OpenTab.Build(_folder, null, new PecOfflinePlugin(), new UserWithoutRoles()))
            using (var form = new Form())
            {
                var factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecOfflineManager.ManagerId);
                var offline = factory.CreateManager(factory.GetDefaultConfiguration(PecOfflineManager.ManagerId));
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceRegistry.RegisterDevice(offline);
                environment.ChangeActiveDevice(offline.DeviceId);
                var tab = (ParametersUI)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule();
                form.Controls.Add(tab);
                form.Show();
                Application.DoEvents();
                Assert.True(((IOfflineDeviceService)offline.ServiceProvider.GetDeviceService<IOfflineParametersService>()).LoadRuntimeData(root));
                var tree = ControllerTabTests.OpenTab.Descendants(form).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Drive");
                var list = ControllerTabTests.OpenTab.Descendants(form).OfType<DataGridView>().Single();

                Assert.Equal("Limits p1", Names(list, "Limits p1"));

                var hideFolders = (ToolStripMenuItem)typeof(ParametersUI).GetField("hideFoldersToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
                typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hideFolders, new object[] { EventArgs.Empty });
                Assert.Equal("p1", Names(list, "p1"));
            }
        }

        // A snapshot's data provider (as the snapshot and offline modes open it) gives the related items its file holds
        // for a data point, and a snapshot saved from it keeps them.
        [Fact]
        public void ASnapshotsDataProviderGivesTheRelatedItemsOfItsFileAndASavedSnapshotKeepsThem()
        {
            var related = new RelatedSignalsColumnValue();
            related.Value.Signals.Add(new RelatedItem("Limits", RelatedItemType.Separator));
            related.Value.Signals.Add(new RelatedItem("Drive.p2", RelatedItemType.DataPoint));
            var columns = new StringWriter();
            new XmlSerializer(typeof(List<UserDefinedColumnValue>)).Serialize(columns, new List<UserDefinedColumnValue> { related });
            var group = new DataPointGroup(1, "Drive", "Drive");
            group.DataPointDescriptors.Add(new DataPointDescriptor(1) { Name = "p1", QualifiedName = "Drive.p1", DataType = CTDataType.Double, Access = DPAccess.ReadWrite });
            group.DataPointDescriptors.Add(new DataPointDescriptor(2) { Name = "p2", QualifiedName = "Drive.p2", DataType = CTDataType.Double, Access = DPAccess.ReadWrite });
            string file = Write(Path.Combine(_folder, "related.snapshot"), group, columns.ToString());

            var snapshot = new SnapshotDataProvider(new XmlSnapshotReader(file));
            string saved = Path.Combine(_folder, "saved.snapshot");
            snapshot.SaveSnapshotToXml(saved);

            foreach (var provider in new[] { snapshot, new SnapshotDataProvider(new XmlSnapshotReader(saved)) })
            {
                var items = new DataPointsDetailsRepository(provider.DataStore).GetRelatedDataPoints(provider.DataStore.GetDataPoint(1)).ToList();
                Assert.Equal(new[] { "Limits", "p2" }, items.Select(i => i.Name));
            }
        }

        private static string Write(string file, DataPointGroup group, string userColumnsOfFirst)
        {
            var info = new DeviceInformationBase { DeviceId = "pec1", DeviceName = "PEC 1", DeviceManagerId = "AC800PEC", ApplicationName = "App", ApplicationVersion = new LeadingZeroesLeavingVersion("1.0") };
            using (var writer = new XmlSnapshotWriter(info, new FileStream(file, FileMode.Create)))
            {
                writer.WriteDataModel(new[] { group }, FakeView.Create<ISerializableDataPointMetaDataProvider>(
                    (name, args) => name == "GetUserColumns" && ((IDataPointDescriptor)args[0]).DataPointId == 1 ? userColumnsOfFirst : null));
                foreach (var descriptor in group.RecursiveList.SelectMany(g => g.DataPointDescriptors))
                {
                    writer.Write(descriptor, new DataPointValueItem(1.5 * descriptor.DataPointId, new DateTime(2026, 1, 2)));
                }
                writer.Close();
            }
            return file;
        }

        private static string Names(DataGridView list, string expected)
        {
            string names = null;
            for (int i = 0; i < 100 && names != expected; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                names = string.Join(" ", list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
            }
            return names;
        }

        // A signed-in user who holds no viewing level.
        private sealed class UserWithoutRoles : Autofac.Module, IUserManager
        {
            public event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged { add { } remove { } }

            public bool IsAdminOrInRole(string roleName)
            {
                return !roleName.StartsWith("Parameters: View Parameter Values");
            }

            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterInstance(this).As<IUserManager>();
            }
        }
    }
}
