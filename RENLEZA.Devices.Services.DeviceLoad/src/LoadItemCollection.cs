/*
 * A collection of load items keyed by ItemId. Its helpers return new collections: filtered by
 * predicate or by item type, or with low-load items folded into a summary item.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Devices.Services.DeviceLoad
{
	[Serializable]
	public class LoadItemCollection : NumericallyKeyedCollection<LoadItem>
	{
		protected override int GetKeyForItem(LoadItem item)
		{
			return item.ItemId;
		}

		#region C-tors

		public LoadItemCollection()
		{
		}

		public LoadItemCollection(IEnumerable<LoadItem> items)
		{
			foreach (LoadItem item in items)
			{
				Add(item);
			}
		}

		#endregion

		public LoadItemCollection Filter(Predicate<LoadItem> match)
		{
			var filteredCollection = new LoadItemCollection();
			foreach (LoadItem item in this.Items)
			{
				if (match(item))
				{
					filteredCollection.Add(item);
				}
			}

			return filteredCollection;
		}

		public LoadItemCollection Filter(LoadItemType itemType)
		{
			var filteredCollection = new LoadItemCollection();
			foreach (LoadItem item in this.Items)
			{
				if (item.ItemType == itemType)
				{
					filteredCollection.Add(item);
				}
			}

			return filteredCollection;
		}

		/// <summary>
		/// The summary item is added first and changed in place. Each item below loadThreshold adds
		/// its ItemLoad to it, and the rest follow in order. Example: loads 0.02, 0.5 and 0.03 with
		/// a threshold of 0.05 raise the summary by 0.05 and keep only the 0.5 item.
		/// </summary>
		public LoadItemCollection MergeMinorItems(LoadItem summaryItem, double loadThreshold)
		{
			if (summaryItem == null)
			{
				throw new ArgumentNullException("summaryItem");
			}

			var finalCollection = new LoadItemCollection {summaryItem};

			foreach (var item in this.Items)
			{
				if (item.ItemLoad < loadThreshold)
				{
					summaryItem.ItemLoad += item.ItemLoad;
				}
				else
				{
					finalCollection.Add(item);
				}
			}

			return finalCollection;
		}
	}
}
