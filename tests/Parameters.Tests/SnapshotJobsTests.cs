using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors;
using Xunit;

namespace Parameters.Tests
{
    // Snapshot jobs of the Parameters tab; a snapshot-backed data provider stands for the device, as the program does offline.
    public class SnapshotJobsTests
    {
        private readonly string _folder = SnapshotFiles.Folder();

        [Fact]
        public void CreatingASnapshotReadsEveryReadableDataPointAndCsvExportWritesTheValues()
        {
            var points = Enumerable.Range(1, 25)
                .Select(i => (i, CTDataType.Int32, i == 25 ? DPAccess.Write : DPAccess.ReadWrite, (object)(i * 10)))
                .ToArray();
            var device = new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, "device.snapshot"), "1.0", points)));
            string created = Path.Combine(_folder, "created.snapshot");

            device.SaveSnapshotToXml(created);

            var reader = new XmlSnapshotReader(created);
            Assert.Equal(Enumerable.Range(1, 24), reader.GetItems().Select(i => i.DataPointId).OrderBy(i => i));
            Assert.Equal("240", reader.GetItem(24).SerializedValue);
            Assert.Equal("Drive", new SnapshotDataProvider(reader).GetVirtualRootGroup().ChildGroups.Single().GroupName);

            var formats = WriterDescriptorsFactory.CreateSnapshotWriterDescriptors(device.DeviceInformation, device.GetVirtualRootGroup(), device.DataStore);
            Assert.Equal(new[] { "snapshot", "csv" }, formats.Select(f => f.Extension));
            string csv = Path.Combine(_folder, "values.csv");
            using (var writer = WriterDescriptorsFactory.CreateCsvWriterDescriptor().CreateWriter(new FileStream(csv, FileMode.Create)))
            {
                writer.Write(device.GetDataPoint(3));
                writer.Close();
            }
            var lines = File.ReadAllLines(csv);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("3,Drive.p3,p3,30,", lines[1]);
        }

        [Fact]
        public void AnOpenedSnapshotShowsItsDataModelAndValues()
        {
            string file = SnapshotFiles.Write(Path.Combine(_folder, "a.snapshot"), "1.0",
                                              (1, CTDataType.Double, DPAccess.ReadWrite, 1.5), (2, CTDataType.Boolean, DPAccess.ReadOnly, true));
            var snapshot = new SnapshotDataProvider(new XmlSnapshotReader(file));

            Assert.Equal(file, snapshot.Reader.FileName);
            Assert.Equal(new[] { 1, 2 }, snapshot.GetVirtualRootGroup().ChildGroups.Single().DataPointDescriptors.Select(d => d.DataPointId));
            Assert.Equal(1.5, snapshot.GetDataPoint(1).CurrentValue.Value);
            Assert.Equal(true, snapshot.GetDataPoint(2).CurrentValue.Value);
        }

        [Fact]
        public void ComparingSnapshotsFindsUnknownMismatchedAndDifferentItemsAndExportsThem()
        {
            var first = Open("1.snapshot", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5), (2, CTDataType.Int32, DPAccess.ReadOnly, 7),
                             (3, CTDataType.Int32, DPAccess.ReadOnly, 1), (4, CTDataType.Int32, DPAccess.ReadWrite, 4),
                             (5, CTDataType.Int32, DPAccess.ReadWrite, 5));
            var second = Open("2.snapshot", (1, CTDataType.Double, DPAccess.ReadWrite, 2.5), (2, CTDataType.Int32, DPAccess.ReadOnly, 7),
                              (3, CTDataType.Int32, DPAccess.ReadOnly, 2), (5, CTDataType.Double, DPAccess.ReadWrite, 5.0));

            var comparer = new SnapshotComparer(first, second, null);

            var invalid = comparer.ValidateItems();
            Assert.Null(invalid.Single(p => p.First.DataPointId == 4).Second);
            Assert.Equal(CTDataType.Double, invalid.Single(p => p.First.DataPointId == 5).Second.DataType);
            Assert.Equal(2, invalid.Count);
            Assert.Equal(new[] { 1, 3 }, comparer.DifferentValueItems.Select(p => p.First.DataPointId).OrderBy(i => i));
            Assert.Equal(3, comparer.DifferentReadOnlyValueItems.Single().First.DataPointId);
            Assert.Equal(2.5, comparer.DifferentWritableValueItems.Single().Second.CurrentValue.Value);
            Assert.Equal(0, comparer.TotalItems);

            string csv = Path.Combine(_folder, "diff.csv");
            using (var writer = new CsvSnapshotWriter(new FileStream(csv, FileMode.Create)))
            {
                foreach (var pair in comparer.DifferentValueItems)
                {
                    writer.Write(pair.First);
                }
                writer.Close();
            }
            Assert.Equal(3, File.ReadAllLines(csv).Length);
        }

        [Fact]
        public void ImportingASnapshotWritesTheChosenDifferingValuesAndReportsFailedWrites()
        {
            var source = Open("source.snapshot", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5), (2, CTDataType.Int32, DPAccess.ReadWrite, 10),
                              (3, CTDataType.Int32, DPAccess.ReadWrite, 5), (4, CTDataType.Int32, DPAccess.ReadOnly, 4));
            string targetFile = SnapshotFiles.Write(Path.Combine(_folder, "target.snapshot"), "1.0",
                                                    (1, CTDataType.Double, DPAccess.ReadWrite, 0.5), (2, CTDataType.Int32, DPAccess.ReadWrite, 20),
                                                    (3, CTDataType.Int32, DPAccess.ReadWrite, 6), (4, CTDataType.Int32, DPAccess.ReadOnly, 8));
            var target = new RefusingProvider(new XmlSnapshotReader(targetFile), refusedId: 3);
            var importer = new SnapshotImporter(source, target);
            var failed = new List<DataRequestInfo>();
            var imported = 0;
            var completed = new ManualResetEvent(false);
            importer.WriteFailed += (s, e) => failed.Add(e.RequestInfo);
            importer.ItemImported += (s, e) => imported++;
            importer.ImportCompleted += (s, e) => completed.Set();

            Assert.Empty(importer.ValidateTargetItems());
            Assert.Equal(new[] { 1, 2, 3 }, importer.DifferentWritableValueItems.Select(p => p.First.DataPointId).OrderBy(i => i));
            Assert.Equal(4, importer.DifferentReadOnlyValueItems.Single().First.DataPointId);

            importer.RunUpdateAsync(new List<int> { 1, 3 });

            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(10)));
            Assert.Equal(2, imported);
            Assert.Equal(0, importer.RemainingItems);
            Assert.Equal(DataRequestStatus.Failure, failed.Single().Status);
            Assert.Equal(1.5, target.GetDataPoint(1).CurrentValue.Value);
            Assert.Equal(20, target.GetDataPoint(2).CurrentValue.Value);
            Assert.Equal(6, target.GetDataPoint(3).CurrentValue.Value);
        }

        private SnapshotDataProvider Open(string name, params (int Id, CTDataType Type, DPAccess Access, object Value)[] points)
        {
            return new SnapshotDataProvider(new XmlSnapshotReader(SnapshotFiles.Write(Path.Combine(_folder, name), "1.0", points)));
        }

        // A device that refuses writes to one data point.
        private sealed class RefusingProvider : SnapshotDataProvider
        {
            private readonly int _refusedId;

            public RefusingProvider(XmlSnapshotReader reader, int refusedId) : base(reader)
            {
                _refusedId = refusedId;
            }

            public override bool WriteDataPoint(DPWriteRequest writeRequest)
            {
                return writeRequest.Descriptor.DataPointId != _refusedId && base.WriteDataPoint(writeRequest);
            }
        }
    }
}
