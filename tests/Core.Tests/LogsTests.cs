using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DRAVEVIO.CT.Trending.ServicesCommon;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using Xunit;

namespace Core.Tests
{
    // Trend samples and log groups on disk.
    public class LogsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));
        private readonly DateTime _t0 = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        public LogsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void RollingSingleFilePersistorKeepsTheLatestSamples()
        {
            var descriptor = new DataPointDescriptor(1) { DataType = CTDataType.Double };
            using (var persistor = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(_dir, "dp1.bin"), 3))
            {
                for (int i = 0; i < 5; i++)
                {
                    persistor.SaveValue(new DataPointValueItem((double)i, _t0.AddSeconds(i)));
                }
                persistor.Flush();

                Assert.Equal(3, persistor.ValuesCount);
                Assert.Equal(_t0.AddSeconds(2), persistor.EarliestValue.Timestamp);
                var values = persistor.GetValues(new Range<DateTime>(_t0, _t0.AddSeconds(10)));
                Assert.Equal(new[] { 2.0, 3.0, 4.0 }, values.Select(v => (double)v.Value));
            }
        }

        [Fact]
        public void FormattingStoredWithALogGroupIsLoaded()
        {
            var groupFile = new FileInfo(Path.Combine(_dir, "group.logs"));
            new XElement("trend-configuration", new XAttribute("version", "1.0"), new XElement("chart")).Save(Path.Combine(_dir, TrendingUtilServices.TrendFormattingFileName));

            var settings = TrendingUtilServices.TryLoadFormattingSettings(new LogGroupInfo { GroupFile = groupFile });

            Assert.Equal("trend-configuration", settings.Name.LocalName);
            Assert.Equal("1.0", (string)settings.Attribute("version"));
            Assert.NotNull(settings.Element("chart"));
        }

        // Slow trending saves its samples in batches: a full-size batch after one stored sample keeps the latest ones.
        [Fact]
        public void RollingSingleFilePersistorKeepsTheLatestOfABatchSavedAfterOneSample()
        {
            var descriptor = new DataPointDescriptor(1) { DataType = CTDataType.Double };
            using (var persistor = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(_dir, "dp2.bin"), 3))
            {
                persistor.SaveValue(new DataPointValueItem(0.0, _t0));
                persistor.SaveValues(new IDataPointValueItem[]
                {
                    new DataPointValueItem(1.0, _t0.AddSeconds(1)),
                    new DataPointValueItem(2.0, _t0.AddSeconds(2)),
                    new DataPointValueItem(3.0, _t0.AddSeconds(3))
                });
                persistor.Flush();

                Assert.Equal(3, persistor.ValuesCount);
                var values = persistor.GetValues(new Range<DateTime>(_t0, _t0.AddSeconds(10)));
                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, values.Select(v => (double)v.Value));
            }
        }

        // A saved batch holding one sample older than the stored latest keeps its newer samples.
        [Fact]
        public void BatchWithAnOlderSampleKeepsItsNewerSamples()
        {
            var descriptor = new DataPointDescriptor(1) { DataType = CTDataType.Double };
            using (var persistor = PersistorCreator.CreateSingleFilePersistor(descriptor, Path.Combine(_dir, "dp3.bin"), 10))
            {
                persistor.SaveValue(new DataPointValueItem(5.0, _t0.AddSeconds(5)));
                persistor.SaveValues(new IDataPointValueItem[]
                {
                    new DataPointValueItem(4.0, _t0.AddSeconds(4)),
                    new DataPointValueItem(6.0, _t0.AddSeconds(6)),
                    new DataPointValueItem(7.0, _t0.AddSeconds(7))
                });
                persistor.Flush();

                var values = persistor.GetValues(new Range<DateTime>(_t0, _t0.AddSeconds(10)));
                Assert.Equal(new[] { 5.0, 6.0, 7.0 }, values.Select(v => (double)v.Value));
            }
        }
    }
}
