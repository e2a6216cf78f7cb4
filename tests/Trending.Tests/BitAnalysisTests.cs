using System;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.BitAnalysis;
using Xunit;

namespace Trending.Tests
{
    // The bit analysis of a trend log: the bit changes of an integer log, filtered by the configured slope.
    public class BitAnalysisTests
    {
        [Fact]
        public void RisingSlopeReportsOnlyRisingEdgesAndTheirTimes()
        {
            var t0 = new DateTime(2026, 1, 2, 3, 4, 5);
            var group = new LogGroup(1, "bits");
            var log = new DataPointLog(new DataPoint(new DataPointDescriptor(100) { DataType = CTDataType.Int32, Name = "word" }), 0, false);
            var values = new[] { 0, 1, 0, 1 };
            for (int i = 0; i < values.Length; i++)
                log.AddItem(new DataPointValueItem(values[i], t0.AddMilliseconds(100 * i)));
            group.Add(log);
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            var channel = new TrendingLogChannel(info.LogEntries[0], info) { Configuration = new BitAnalysisConfiguration { Mask = 1, Slope = BitAnalysisSlope.Rising } };

            var results = new TrendingLogChannelAnalyzer(channel).Analyze().ToList();

            Assert.Equal(new[] { BitAnalysisSlope.Rising, BitAnalysisSlope.Rising }, results.Select(r => r.Change).ToArray());
            Assert.Equal(new[] { 100.0, 300.0 }, results.Select(r => r.TimeMs).ToArray()); // ms from the log's first sample to the sample that shows the change
        }
    }
}
