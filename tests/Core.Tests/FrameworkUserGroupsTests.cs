using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Environment;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Core.Tests
{
    // "My groups": the user's own groups of a device's data points are saved and come back for that device.
    public class FrameworkUserGroupsTests
    {
        [Fact]
        public void UserGroupsAreSavedAndComeBackForTheDevice()
        {
            string file = Path.Combine(Path.GetTempPath(), "groups-" + Guid.NewGuid().ToString("N") + ".xml");
            var deviceGroup = new DataPointGroup(1, "root");
            deviceGroup.DataPointDescriptors.Add(new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Double });
            var store = new DataModelStore();
            store.RegisterRootGroup(deviceGroup);
            var provider = new TestDataProvider(store);
            try
            {
                var handler = new UserGroupHandler();
                var manager = new TaldazaConfigurationManager(file);
                manager.Add(handler, true);
                var editor = new TaldazaBasedUserGroupsEditor(manager, handler);
                IDataPointGroup pumps = editor.CreateGroup(handler.TryGetUserGroup(provider), "Pumps");
                editor.AddDataPoint(pumps, provider.GetDescriptor(7));
                Assert.Throws<ArgumentException>(() => editor.CreateGroup(handler.TryGetUserGroup(provider), "Pumps"));

                var reloaded = new UserGroupHandler();
                Assert.True(new TaldazaConfigurationManager(file).Add(reloaded, true));
                IDataPointGroup saved = reloaded.TryGetUserGroup(provider).ChildGroups.Single();
                Assert.Equal("Pumps", saved.GroupName);
                Assert.Equal(7, saved.DataPointDescriptors.Single().DataPointId);
                Assert.True(editor.IsUserGroup(saved));
                Assert.False(editor.IsUserGroup(deviceGroup));
            }
            finally
            {
                File.Delete(file);
            }
        }

        private sealed class TestDataProvider : AbstractDataProviderBase
        {
            public TestDataProvider(IDataPointMetaDataProvider store)
            {
                // No subscriptions here, so no subscription store (and no Dispose, which stops it).
                Init(new DeviceInformationBase { DeviceId = "pec1", DeviceName = "PEC 1" }, store, null);
            }

            public override bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests) { return false; }
            public override bool ReadDataPointValue(DPReadRequest readRequest) { return false; }
            public override bool WriteDataPoint(DPWriteRequest writeRequest) { return false; }
            public override bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests) { return false; }
            public override void StoreSignalsOnFlashAsync() { }
            protected override void Dispose(bool disposing) { }
        }
    }
}
