using System;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;

namespace Parameters.Tests
{
    // Writes small snapshot files with the core's snapshot writer: one group of data points and their values.
    internal static class SnapshotFiles
    {
        public static string Folder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "parameters-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Write(string fileName, string applicationVersion, params (int Id, CTDataType Type, DPAccess Access, object Value)[] points)
        {
            var info = new DeviceInformationBase
                       {
                           DeviceId = "pec1", DeviceName = "PEC 1", DeviceManagerId = "AC800PEC", ApplicationName = "App",
                           ApplicationVersion = new LeadingZeroesLeavingVersion(applicationVersion)
                       };
            var group = new DataPointGroup(1, "Drive", "Drive");
            foreach (var point in points)
            {
                group.DataPointDescriptors.Add(new DataPointDescriptor(point.Id)
                                               {
                                                   Name = "p" + point.Id, QualifiedName = "Drive.p" + point.Id, DataType = point.Type, Access = point.Access
                                               });
            }
            using (var writer = new XmlSnapshotWriter(info, new FileStream(fileName, FileMode.Create)))
            {
                writer.WriteDataModel(new[] { group }, new EmptySerializableDataPointMetaDataProvider());
                foreach (var point in points)
                {
                    writer.Write(group.DataPointDescriptors[point.Id], new DataPointValueItem(point.Value, new DateTime(2026, 1, 2, 3, 4, 5)));
                }
                writer.Close();
            }
            return fileName;
        }
    }
}
