using System;
using System.IO;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Util.Valtatra;
using Xunit;

namespace Core.Tests
{
    // A log group saved as a .logs index with one .log file per channel, read back and exported.
    public class LogsGroupTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));
        private readonly DateTime _t0 = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        public LogsGroupTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private LogGroupInfo SaveGroup()
        {
            return SaveGroup(3, 3);
        }

        private LogGroupInfo SaveGroup(params int[] itemCounts)
        {
            var group = new LogGroup(7, "pec group");
            for (int s = 0; s < itemCounts.Length; s++)
            {
                var descriptor = new DataPointDescriptor(100 + s) { DataType = CTDataType.Double, Name = "signal" + s, QualifiedName = "pec.signal" + s, Unit = "V" };
                var log = new DataPointLog(new DataPoint(descriptor), s, false);
                for (int i = 0; i < itemCounts[s]; i++)
                {
                    log.AddItem(new DataPointValueItem(s * 10 + i + 0.5, _t0.AddMilliseconds(i)));
                }
                group.Add(log);
            }
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "pec" });
            info.Refresh();
            info.GroupFile = new FileInfo(Path.Combine(_dir, LogGroupInfo.CreateFileName(group.Name)));
            info.GroupProperties.UpdateOrCreate("sampling-interval", 1000);
            new LogSerializer().SaveLogGroup(info);
            return info;
        }

        [Fact]
        public void LogGroupIsWrittenReadBackAndExportedToCsv()
        {
            var info = SaveGroup();

            var read = LogDeserializer.ReadLogGroupInfo(info.GroupFile);
            var logs = LogDeserializer.ReadLogs(read);
            Assert.Equal("pec", read.DeviceInfo.DeviceName);
            Assert.Equal(new[] { "signal0", "signal1" }, read.LogEntries.Cast<LogEntry>().Select(e => e.DataPoint.Name));
            var items = logs[1].GetBufferedItems(_t0, 10);
            Assert.Equal(new[] { 10.5, 11.5, 12.5 }, items.Select(v => (double)v.Value));
            Assert.Equal(_t0.AddMilliseconds(2), items.Last().Timestamp);

            read.GroupFile = new FileInfo(Path.Combine(_dir, "group.csv"));
            new CsvSerializer().Serialize(read);
            var lines = File.ReadAllLines(read.GroupFile.FullName);
            Assert.Equal("date;time;signal0;signal1", lines[0]);
            Assert.Equal(4, lines.Length);
            Assert.Equal(new[] { 2.5, 12.5 }, lines[3].Split(';').Skip(2).Take(2).Select(v => double.Parse(v)));
        }

        [Fact]
        public void LogGroupIsExportedAsValtatraAscii()
        {
            var read = LogDeserializer.ReadLogGroupInfo(SaveGroup().GroupFile);
            LogDeserializer.ReadLogs(read);

            new ValtatraSerializerTmp(DataFileType.Ascii, _dir, "export").Serialize(read);

            var cfg = File.ReadAllLines(Path.Combine(_dir, "export.cfg"));
            Assert.Equal("export,pec,1999", cfg[0]);
            Assert.Equal("2,2A,0D", cfg[1]);
            Assert.StartsWith("2,signal1,,,V,", cfg[3]);
            Assert.Equal("1000,3", cfg[6]);
            Assert.Equal("ASCII", cfg[9]);
            var dat = File.ReadAllLines(Path.Combine(_dir, "export.dat"));
            Assert.Equal(3, dat.Length);
            Assert.Equal("3,2000,32767,32767", dat[2]);
        }

        [Fact]
        public void CsvExportOfLogsOfDifferentLengthKeepsEveryValueInItsColumn()
        {
            var read = LogDeserializer.ReadLogGroupInfo(SaveGroup(1, 3).GroupFile);
            LogDeserializer.ReadLogs(read);
            read.GroupFile = new FileInfo(Path.Combine(_dir, "group.csv"));

            new CsvSerializer().Serialize(read);

            var lines = File.ReadAllLines(read.GroupFile.FullName);
            Assert.All(lines, line => Assert.Equal(4, line.Split(';').Length));
            Assert.Equal(new[] { 0.5, 10.5 }, lines[1].Split(';').Skip(2).Select(v => double.Parse(v)));
        }

        [Fact]
        public void CsvExportOfAGroupWithAnEmptyLogWritesNoYearOneRow()
        {
            var read = LogDeserializer.ReadLogGroupInfo(SaveGroup(0, 2).GroupFile);
            LogDeserializer.ReadLogs(read);
            read.GroupFile = new FileInfo(Path.Combine(_dir, "group.csv"));

            new CsvSerializer().Serialize(read);

            var lines = File.ReadAllLines(read.GroupFile.FullName);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith(_t0.ToString("dd.MM.yyyy"), lines[1]);
        }

        [Fact]
        public void ValtatraExportOfAGroupWithAnEmptyLogKeepsTheOtherSeries()
        {
            var read = LogDeserializer.ReadLogGroupInfo(SaveGroup(0, 2).GroupFile);
            LogDeserializer.ReadLogs(read);

            new ValtatraSerializerTmp(DataFileType.Ascii, _dir, "export").Serialize(read);

            Assert.Equal("1000,2", File.ReadAllLines(Path.Combine(_dir, "export.cfg"))[6]);
            var dat = File.ReadAllLines(Path.Combine(_dir, "export.dat"));
            Assert.Equal("2,1000,99999,32767", dat[1]);
        }

        [Fact]
        public void MergingASecondLogLeavesTheFirstLogsGroupsAsTheyWere()
        {
            var first = SaveGroup();
            var second = SaveGroup();
            foreach (LogEntry entry in first.LogEntries) first.VirtualGroups[0].AddEntry(entry);
            foreach (LogEntry entry in second.LogEntries) second.VirtualGroups[0].AddEntry(entry);
            first.VirtualGroups[0].Configuration.Scale = ScaleMode.Logarithmic;

            var merged = new MergeableLogGroupInfo(first);
            merged.MergeWith(second);

            Assert.Equal(2, first.VirtualGroups[0].LogEntries.Count);
            Assert.Equal(4, merged.VirtualGroups[0].LogEntries.Count);
            Assert.Equal(ScaleMode.Logarithmic, merged.VirtualGroups[0].Configuration.Scale);
        }

        [Fact]
        public void ClosestMatchAtTheEdgesOfAReadBackLogIsItsFirstOrLastItem()
        {
            var read = LogDeserializer.ReadLogGroupInfo(SaveGroup().GroupFile);
            var logs = LogDeserializer.ReadLogs(read);

            Assert.Equal(10.5, logs[1].GetClosestMatch(_t0.AddSeconds(-1)).Value);
            Assert.Equal(12.5, logs[1].GetClosestMatch(_t0.AddMilliseconds(2)).Value);
        }
    }
}
