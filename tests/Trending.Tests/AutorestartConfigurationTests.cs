using System;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.Trending.PecToolOnlineSlowTrendingService;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Modules.Trending;
using Xunit;

namespace Trending.Tests
{
    // The slow-trend service keeps each tab's configuration on disk so that logging restarts with it
    // (<folder>/<device id>/<tab index>/): saved without dialogs and loaded back per device.
    public class AutorestartConfigurationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "autorestart-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void SavedConfigurationIsLoadedBackForItsDeviceAndTab()
        {
            var group = new LogGroup(1, "slow");
            var descriptor = new DataPointDescriptor(100) { DataType = CTDataType.Int32, Name = "speed" };
            group.Add(new DataPointLog(new DataPoint(descriptor), 0, false));
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            var configuration = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 2, null, info);
            configuration.ChartMode = ChartMode.Splitted;
            var loader = new PecToolAutorestartConfigurationLoader(new PecToolEditorProvider()) { ConfigurationsFolder = _dir };

            loader.SaveAutorestartConfiguration(configuration);
            var loaded = loader.LoadConfigurations();

            var tab = loaded["7"].Single();
            Assert.Equal(2, tab.Index);
            Assert.Equal(ChartMode.Splitted, tab.ChartMode);
            Assert.Equal("speed", tab.LogInfo.LogEntries.Single().DataPoint.Name);
        }
    }
}
