using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Win.UI.Modules.Trending;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    /// <summary>
    /// Item browser of a slow trend tab: one list slot per log index, and the items added to or
    /// removed from the slots compared to those the tab logged before.
    /// </summary>
    internal class SlowTrendingItemBrowserPresenter : ItemBrowserPresenter
    {
        /// <summary>
        /// As many signals as the chart has channel colours.
        /// </summary>
        private const int MaxItems = 12;

        private readonly List<MonitoredItem> _assignedItems;

        public SlowTrendingItemBrowserPresenter(IDeviceManager device, IDataPointGroup userGroup, IDataPointGroup rootGroup, List<MonitoredItem> assignedItems)
            : base(device, userGroup, rootGroup, MaxItems, assignedItems)
        {
            _assignedItems = assignedItems;
        }

        public IList<MonitoredItem> GetAddedItems()
        {
            var added = new List<MonitoredItem>();
            for (int index = 0; index < Items.Count; index++)
            {
                var item = Items[index];
                if (item != null && !_assignedItems.Any(a => a.Index == index && a.DataPointId == item.DataPointId))
                    added.Add(new MonitoredItem(item.DataPointId, index) { DataPointKey = item.DataPointKey });
            }
            return added;
        }

        public IList<MonitoredItem> GetRemovedItems()
        {
            return _assignedItems.Where(a => Items[a.Index] == null || Items[a.Index].DataPointId != a.DataPointId).ToList();
        }
    }
}
