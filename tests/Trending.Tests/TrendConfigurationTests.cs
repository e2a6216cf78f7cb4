using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.Trending.ServicesCommon;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending;
using Xunit;

namespace Trending.Tests
{
    // A trend tab's configuration saved as Formatting.xml next to its log group and loaded back
    // the way the slow-trend auto-restart loader and the log browser do it.
    public class TrendConfigurationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid().ToString("N"));
        private readonly DateTime _t0 = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        public TrendConfigurationTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private LogGroupInfo SaveGroup()
        {
            var group = new LogGroup(3, "trend");
            var descriptor = new DataPointDescriptor(100) { DataType = CTDataType.UInt16, Name = "status", QualifiedName = "pec.status" };
            var log = new DataPointLog(new DataPoint(descriptor), 0, false);
            log.AddItem(new DataPointValueItem(5.0, _t0));
            log.AddItem(new DataPointValueItem(6.0, _t0.AddMilliseconds(10)));
            group.Add(log);
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            info.GroupFile = new FileInfo(Path.Combine(_dir, LogGroupInfo.CreateFileName(group.Name)));
            new LogSerializer().SaveLogGroup(info);
            return info;
        }

        private static TrendConfiguration Load(FileInfo groupFile)
        {
            var logInfo = LogDeserializer.ReadLogGroupInfo(groupFile);
            LogDeserializer.ReadLogs(logInfo);
            var format = TrendingUtilServices.TryLoadFormattingSettings(logInfo);
            return TrendConfiguration.CreateConfiguration(logInfo.DeviceInfo, 0, format, logInfo);
        }

        [Fact]
        public void FormattingIsSavedAndLoadedWithTheLogGroupAndExportedToCsv()
        {
            var info = SaveGroup();
            var configuration = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            configuration.ChartMode = ChartMode.Groups;
            configuration.ShowMarkers = true;
            configuration.LegendConfiguration.Size = new Size(120, 40);
            configuration.SetTimeStampsRange(_t0, _t0.AddSeconds(2));
            var entry = info.LogEntries.Cast<LogEntry>().Single();
            var signal = configuration.GetOrCreateSignalConfiguration(entry, true);
            signal.DisplayedName = "Status word";
            var bits = signal.BitConfigurations;
            Assert.Equal(16, bits.Count);
            bits[3].Name = "ready";
            bits[4].Visible = false;
            signal.BitConfigurations = bits;
            configuration.Element.Save(Path.Combine(_dir, TrendingUtilServices.TrendFormattingFileName));

            var loaded = Load(info.GroupFile);

            Assert.Equal("7", loaded.DeviceId);
            Assert.Equal(ChartMode.Groups, loaded.ChartMode);
            Assert.True(loaded.ShowMarkers);
            Assert.Equal(new Size(120, 40), loaded.LegendConfiguration.Size);
            Assert.Equal(2000, loaded.VisibleRangeInMiliseconds);
            var loadedSignal = loaded.GetOrCreateSignalConfiguration(loaded.LogInfo.LogEntries.Cast<LogEntry>().Single(), false);
            Assert.Equal("Status word", loadedSignal.DisplayedName);
            Assert.Equal("ready", loadedSignal.BitConfigurations[3].Name);
            Assert.False(loadedSignal.BitConfigurations[4].Visible);

            loaded.LogInfo.GroupFile = new FileInfo(Path.Combine(_dir, "trend.csv"));
            new CsvSerializer().Serialize((LogGroupInfo)loaded.LogInfo);
            var lines = File.ReadAllLines(Path.Combine(_dir, "trend.csv"));
            Assert.Equal("date;time;status", lines[0]);
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void LoadedFormattingIsMergedIntoTheCurrentTab()
        {
            var info = SaveGroup();
            var entry = info.LogEntries.Cast<LogEntry>().Single();
            var stored = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            stored.ChartMode = ChartMode.Splitted;
            stored.GetOrCreateSignalConfiguration(entry, true).DisplayedName = "Stored name";
            var current = TrendConfiguration.CreateConfiguration(info.DeviceInfo, 0, null, info);
            current.GetOrCreateSignalConfiguration(entry, true).DisplayedName = "Old name";
            int modeChanges = 0;
            current.ChartModeChanged += (s, e) => modeChanges++;

            current.UpdateUiSettings(stored, false, true);
            current.UpdateConfigurationToLoadedSettings(stored);

            Assert.Equal(ChartMode.Splitted, current.ChartMode);
            Assert.Equal(1, modeChanges);
            Assert.Equal("Stored name", current.GetOrCreateSignalConfiguration(entry, false).DisplayedName);
            var reloaded = new TrendConfiguration("7", 0, new System.Xml.Linq.XElement(current.Element));
            Assert.Equal("Stored name", reloaded.GetOrCreateSignalConfiguration(entry, false).DisplayedName);
        }
    }
}
