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
        // A log of the values given, one every 100 ms, analysed with the mask and slope given.
        private static BitAnalysisResult[] Analyze(CTDataType type, object[] values, int mask, BitAnalysisSlope slope)
        {
            var t0 = new DateTime(2026, 1, 2, 3, 4, 5);
            var group = new LogGroup(1, "bits");
            var log = new DataPointLog(new DataPoint(new DataPointDescriptor(100) { DataType = type, Name = "word" }), 0, false);
            for (int i = 0; i < values.Length; i++)
                log.AddItem(new DataPointValueItem(values[i], t0.AddMilliseconds(100 * i)));
            group.Add(log);
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec", DeviceId = "7" });
            info.Refresh();
            var channel = new TrendingLogChannel(info.LogEntries[0], info) { Configuration = new BitAnalysisConfiguration { Mask = mask, Slope = slope } };

            return new TrendingLogChannelAnalyzer(channel).Analyze().ToArray();
        }

        [Fact]
        public void RisingSlopeReportsOnlyRisingEdgesAndTheirTimes()
        {
            var results = Analyze(CTDataType.Int32, new object[] { 0, 1, 0, 1 }, 1, BitAnalysisSlope.Rising);

            Assert.Equal(new[] { BitAnalysisSlope.Rising, BitAnalysisSlope.Rising }, results.Select(r => r.Change).ToArray());
            Assert.Equal(new[] { 100.0, 300.0 }, results.Select(r => r.TimeMs).ToArray()); // ms from the log's first sample to the sample that shows the change
        }

        // A status word whose top bit is set (above Int32's range) is analysed like any other.
        [Fact]
        public void UnsignedWordWithItsTopBitSetIsAnalysed()
        {
            var results = Analyze(CTDataType.UInt32, new object[] { 0x80000000u, 0x80000001u }, 1, BitAnalysisSlope.Any);

            Assert.Equal(new[] { BitAnalysisSlope.Rising }, results.Select(r => r.Change).ToArray());
        }
    }
}
