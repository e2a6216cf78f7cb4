using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autofac;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Parameters.Tests
{
    public class SnapshotAndSettingsTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        // Snapshot mode: "SnapshotInfo" shows the open snapshot's device and file; "SaveSnapshot" saves a copy under the
        // chosen name, which opens with the same values.
        [Fact]
        public void SnapshotInfoShowsTheFileAndSaveWritesACopy()
        {
            string file = SnapshotFiles.Write(Path.Combine(_folder, "open.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5));
            string copy = Path.Combine(_folder, "copy.snapshot");
            var shown = new List<object>();
            var tab = FakeView.Create<IParametersTab>((name, args) =>
            {
                switch (name)
                {
                    case "ShowSnapshotInfoDialog": shown.AddRange(args); return null;
                    case "ShowSaveSnapshotDialog": return args[0] as string == file ? copy : null;
                    default: return null;
                }
            });
            var mode = new SnapshotMode(new UserGroupHandler(), new ParametersCache(), new XmlSnapshotReader(file), FakeView.Create<IDataPointFormatter>());
            mode.Init(tab);

            FakeView.Raise(tab.SnapshotInfoButton, "Click", EventArgs.Empty);
            FakeView.Raise(tab.SaveSnapshotOnDiskButton, "Click", EventArgs.Empty);

            Assert.Equal("PEC 1", ((IDeviceInformation)shown[0]).DeviceName);
            Assert.Equal(file, shown[1]);
            Assert.Equal("1.5", new XmlSnapshotReader(copy).GetItem(1).SerializedValue);
        }

        // The parameters service registered for PEC devices (008) gives the device's data provider and the related
        // items (data points and separators) its data model stores for a data point.
        [Fact]
        public void TheParametersServiceListsTheRelatedItemsOfADataPoint()
        {
            var related = new RelatedSignalsColumnValue();
            related.Value.Signals.Add(new RelatedItem("Limits", RelatedItemType.Separator));
            related.Value.Signals.Add(new RelatedItem("Drive.p2", RelatedItemType.DataPoint));
            var columns = new StringWriter();
            new XmlSerializer(typeof(List<UserDefinedColumnValue>)).Serialize(columns, new List<UserDefinedColumnValue> { related });
            string file = Path.Combine(_folder, "model.xml");
            var group = new DataPointGroup(1, "Drive", "Drive");
            group.DataPointDescriptors.Add(new DataPointDescriptor(1) { Name = "p1", QualifiedName = "Drive.p1", DataType = CTDataType.Double });
            group.DataPointDescriptors.Add(new DataPointDescriptor(2) { Name = "p2", QualifiedName = "Drive.p2", DataType = CTDataType.Double });
            using (var writer = new XmlSnapshotWriter(new DeviceInformationBase { DeviceId = "pec1" }, new FileStream(file, FileMode.Create)))
            {
                writer.WriteDataModel(new[] { group }, FakeView.Create<ISerializableDataPointMetaDataProvider>(
                    (name, args) => name == "GetUserColumns" && ((IDataPointDescriptor)args[0]).DataPointId == 1 ? columns.ToString() : null));
                writer.Close();
            }
            var model = new DataModelSnapshotHanlder(file, () => new DataPointGroup());
            var data = FakeView.Create<IDeviceDataProvider>((name, args) => name == "get_DataStore" ? model : null);
            var device = FakeView.Create<IDeviceManager>((name, args) => name == "get_DataProvider" ? data : name == "get_DeviceId" ? "pec1" : null);
            var builder = new ContainerBuilder();
            builder.RegisterModule(new ParametersServicePlugin());
            using (var container = builder.Build())
            {
                var service = (IParametersService)container.Resolve<IEnumerable<Lazy<IDeviceService>>>().Single().Value;
                service.InitService(device);

                Assert.Same(data, service.DataProvider);
                var items = service.DataPointDetailsRepository.GetRelatedDataPoints(model.GetDataPoint(1)).ToList();
                Assert.Equal(new[] { "Limits", "p2" }, items.Select(i => i.Name));
                Assert.IsType<RelatedSepatator>(items[0]);
                Assert.Equal(2, ((RelatedDataPoint)items[1]).Descriptor.DataPointId);
            }
        }

        // The settings dialog's "Parameters" page edits the default decimal places (0-20, default 6) into the
        // program's configuration.
        [Fact]
        public void TheSettingsPageSetsTheDefaultDecimalPlaces()
        {
            // The container stays undisposed: disposing it disposes this page, whose control then asks the disposed
            // container for the user manager (CTUserControl.CleanUpInternal).
            var container = ControllerTabTests.OpenTab.Build(_folder, null);
            {
                var page = container.Resolve<IEnumerable<ISettingsEditorProvider>>().Single(p => p.Id == "DRAVEVIO.CT.PecTool.WinForms.Parameters");
                var editor = page.GetSettingsEditor();
                var decimals = (System.Windows.Forms.Control)editor.GetType().GetField("txtDecimalPlaces", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor);
                Assert.Equal("6", decimals.Text);

                decimals.Text = "x";
                Assert.False(page.IsEditorValid());
                decimals.Text = "3";
                Assert.True(page.IsEditorValid());
                foreach (var changed in page.UpdateSettings())
                {
                    container.Resolve<ITaldazaConfigurationManager>().Save(changed); // as the settings dialog does
                }

                Assert.Contains("default-decimalplaces=\"3\"", File.ReadAllText(Path.Combine(_folder, "settings.xml")));
            }
        }
    }
}
