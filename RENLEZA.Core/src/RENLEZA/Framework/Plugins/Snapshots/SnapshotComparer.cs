using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Compares two snapshots (values of the first that differ in the second); with a target data provider it
    /// writes the first snapshot's writable values that the target knows with the same data type.
    /// </summary>
    public class SnapshotComparer : SnapshotImporterBase
    {
        public SnapshotComparer(SnapshotDataProvider snapshot1, SnapshotDataProvider snapshot2, IDeviceDataProvider target)
            : base(snapshot1, snapshot2, target)
        {
            InitTotalItems();
        }

        protected override List<IDataPoint> GetItemsToWrite()
        {
            if (Target == null)
            {
                return new List<IDataPoint>();
            }
            return GetSourceItemsValidIn(Target).Where(dp => IsWritable(dp.Descriptor)).ToList();
        }
    }
}
