/*
 * Turns a plain LoadItem into a per-core view. The copy keeps the item's timing, identity and
 * priority values and divides the load by 100. The same scaled load is wrapped in a one-element
 * core array named for core 0, so single-core items look like per-core data.
 */
using System;

namespace RENLEZA.Devices.Services.DeviceLoad
{
	[Serializable]
	public class CoreLoadItem : LoadItem
	{
		internal static CoreLoadItem ConvertToCoreLoadItem(LoadItem loadItem)
		{
			var coreLoadItem = new CoreLoadItem
				{
					ActivationCount = loadItem.ActivationCount,
					AverageExecutionTime = loadItem.AverageExecutionTime,
					ItemId = loadItem.ItemId,
					Name = loadItem.Name,
					ItemLoad = loadItem.ItemLoad / 100d,
					ItemType = loadItem.ItemType,
					MaxExecutionTime = loadItem.MaxExecutionTime,
					MinExecutionTime = loadItem.MinExecutionTime,
					Priority = loadItem.Priority,
					RunningTime = loadItem.RunningTime,
				};
			// Example: an ItemLoad of 25 becomes 0.25 on the item and 0.25f in its single core
			// entry.
			coreLoadItem.CoreItemsLoad = 
				new[]
					{
						new CoreItemLoad
							{
								CoreIndex = 0, 
								CoreName = DefaultCoreName, 
								ItemLoad = Convert.ToSingle(loadItem.ItemLoad / 100d)
							}
					};

			return coreLoadItem;
		}

		private const string DefaultCoreName = "Core 0";

		public CoreItemLoad[] CoreItemsLoad { get; set; }

        public new int ItemTypeNumeric
		{
			get { return (int)ItemType; }
		}
	}

	[Serializable]
	public class CoreItemLoad
	{
		public int CoreIndex { get; set; }
		public string CoreName { get; set; }

		public float ItemLoad { get; set; }
	}
}
