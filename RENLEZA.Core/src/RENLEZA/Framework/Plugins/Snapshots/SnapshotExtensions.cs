using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Snapshots of a data provider.
    /// </summary>
    public static class SnapshotExtensions
    {
        internal static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(30);

        private const int ReadBlockSize = 20;

        /// <summary>
        /// Writes a snapshot file of the provider: device information, data model and the values of every readable data point.
        /// </summary>
        public static void SaveSnapshotToXml(this IDeviceDataProvider dataProvider, string fileName)
        {
            var root = dataProvider.GetVirtualRootGroup();
            using (var writer = new XmlSnapshotWriter(dataProvider.DeviceInformation, new FileStream(fileName, FileMode.Create)))
            {
                writer.WriteDataModel(root.ChildGroups, dataProvider.DataStore);
                writer.WriteDataSectionStart();
                var readable = root.RecursiveList.SelectMany(g => g.DataPointDescriptors)
                    .Where(d => d.DataType != CTDataType.Undefined && (d.Access == DPAccess.ReadOnly || d.Access == DPAccess.ReadWrite))
                    .ToList();
                for (var i = 0; i < readable.Count; i += ReadBlockSize)
                {
                    var block = readable.Skip(i).Take(ReadBlockSize).ToList();
                    var values = ReadValues(dataProvider, block);
                    foreach (var descriptor in block)
                    {
                        IDataPoint dataPoint;
                        if (values.TryGetValue(descriptor.DataPointId, out dataPoint))
                        {
                            writer.Write(dataPoint);
                        }
                    }
                }
                writer.Close();
            }
        }

        /// <summary>
        /// Reads the values of the given data points and waits for the answers; data points whose read failed are left out.
        /// </summary>
        internal static Dictionary<int, IDataPoint> ReadValues(IDeviceDataProvider provider, IEnumerable<IDataPointDescriptor> descriptors)
        {
            var result = new Dictionary<int, IDataPoint>();
            var list = descriptors.ToList();
            using (var pending = new CountdownEvent(list.Count + 1))
            {
                var requests = list.Select(descriptor => new DPReadRequest(descriptor, descriptor.DataPointId, (id, item, info) =>
                {
                    if (info.Status == DataRequestStatus.Success && item != null)
                    {
                        var dataPoint = new DataPoint(descriptor);
                        dataPoint.SetValue(item);
                        lock (result)
                        {
                            result[descriptor.DataPointId] = dataPoint;
                        }
                    }
                    pending.Signal();
                })).ToList();
                if (requests.Count > 0 && !provider.ReadDataPointValues(requests))
                {
                    return result;
                }
                pending.Signal();
                pending.Wait(RequestTimeout);
            }
            lock (result)
            {
                return new Dictionary<int, IDataPoint>(result);
            }
        }
    }
}
