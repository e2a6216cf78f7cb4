using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Imports a snapshot into a data provider: compares the snapshot's values with the provider's present values
    /// and writes the writable ones that differ.
    /// </summary>
    public class SnapshotImporter : SnapshotImporterBase
    {
        public SnapshotImporter(SnapshotDataProvider source, IDeviceDataProvider target)
            : base(source, target, target)
        {
            InitTotalItems();
        }

        protected override List<IDataPoint> GetItemsToWrite()
        {
            return DifferentWritableValueItems.Select(p => p.First).ToList();
        }
    }
}
