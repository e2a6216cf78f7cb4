using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using Xunit;

namespace Core.Tests
{
    // A snapshot written by XmlSnapshotWriter reads back through XmlSnapshotReader.
    public class CoreSnapshotTests
    {
        [Fact]
        public void SnapshotReadsBackWhatWasWritten()
        {
            string file = Path.Combine(Path.GetTempPath(), "snapshot-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var info = new DeviceInformationBase { DeviceId = "pec1", DeviceName = "PEC 1", DeviceManagerId = "ac800pec" };
                var descriptor = new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Double, Unit = "rpm" };
                descriptor.EnumerationValues = new System.Collections.Generic.Dictionary<int, string> { { 1, "fast" } };
                descriptor.BitDescriptors = new[] { new RENLEZA.Core.Platform.DataPoints.BitDescriptor { Index = 3, Name = "ready" } };
                var group = new DataPointGroup(1, "drive");
                group.DataPointDescriptors.Add(descriptor);
                var timestamp = new DateTime(2026, 12, 18, 10, 30, 0, DateTimeKind.Utc);

                using (var writer = new XmlSnapshotWriter(info, File.Create(file)))
                {
                    writer.WriteDataModel(new IDataPointGroup[] { group }, new Descriptions());
                    writer.Write(descriptor, new DataPointValueItem(1.25, timestamp));
                    writer.Write(new DataPointDescriptor(8), new DataPointValueItem("abc", timestamp));
                }

                var reader = new XmlSnapshotReader(file);
                Assert.Equal("PEC 1", reader.GetDeviceInformation().DeviceName);
                Assert.Equal(new[] { 7, 8 }, reader.GetItems().Select(i => i.DataPointId).OrderBy(i => i));
                Assert.Equal("1.25", reader.GetItem(7).SerializedValue);
                Assert.Equal(timestamp, reader.GetItem(7).Timestamp.ToUniversalTime());
                Assert.Equal("abc", reader.GetItem(8).SerializedValue);
                Assert.Equal("speed of the drive", reader.GetDataPointDescription(descriptor));

                var model = new DataPointGroup();
                model.ReadFromXml(reader.GetRootGroupNodes().Cast<XmlNode>().Single());
                var readDescriptor = model.DataPointDescriptors[7];
                Assert.Equal("speed", readDescriptor.Name);
                Assert.Equal(CTDataType.Double, readDescriptor.DataType);
                Assert.Equal("rpm", readDescriptor.Unit);
                Assert.Equal("fast", readDescriptor.EnumerationValues[1]);
                Assert.Equal("ready", readDescriptor.BitDescriptors.Single(b => b.Index == 3).Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A data point written as a DetailedDataPointDescriptor reads back through the XmlSerializer.
        [Fact]
        public void DetailedDescriptorReadsBackWhatWasWritten()
        {
            var serializer = new XmlSerializer(typeof(DetailedDataPointDescriptor));
            var text = new StringWriter();
            serializer.Serialize(text, new DetailedDataPointDescriptor(new DataPointDescriptor(7) { Name = "speed", Unit = "rpm" }, new Descriptions()));

            var read = (DetailedDataPointDescriptor)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(7, read.DataPointId);
            Assert.Equal("speed", read.Name);
            Assert.Equal("rpm", read.Unit);
        }

        [Fact]
        public void DisposeAfterAFailedWriteClosesTheStream()
        {
            var info = new DeviceInformationBase { DeviceId = "pec1", DeviceName = "PEC 1", DeviceManagerId = "ac800pec" };
            var stream = new MemoryStream();
            var writer = new XmlSnapshotWriter(info, stream);
            Assert.ThrowsAny<ArgumentException>(() => writer.Write(new DataPointDescriptor(8), new DataPointValueItem("a\u0001b", DateTime.UtcNow)));

            Assert.ThrowsAny<Exception>(() => writer.Dispose());

            Assert.False(stream.CanWrite);
            writer.Dispose();
        }

        private class Descriptions : ISerializableDataPointMetaDataProvider
        {
            public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
            {
                return "speed of the drive";
            }

            public System.Collections.Generic.IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor d, IUserDefinedColumnsDeserializer s)
            {
                return Enumerable.Empty<IRelatedItem>();
            }

            public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
            {
                return string.Empty;
            }
        }
    }
}
