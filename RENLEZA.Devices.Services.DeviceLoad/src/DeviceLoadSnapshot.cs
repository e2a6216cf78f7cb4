/*
 * Holds one load measurement: load items keyed by item id, plus the covered time range, timestamp
 * and total load. Custom ISerializable support stores these four values under the names automatic
 * serialization would give the field and the auto-property backing fields. The protected
 * constructor reads them back under the same names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RENLEZA.Devices.Services.DeviceLoad
{
	[Serializable]
	public class DeviceLoadSnapshot : ISerializable
	{
		private readonly LoadItemCollection loadItems = new LoadItemCollection();

		public LoadItemCollection LoadItems
		{
			get { return loadItems; }
		}

        /// <summary>
        /// Left out of XML output because its contents are derived from LoadItems.
        /// </summary>
        [XmlIgnore]
        public IList<CoreLoadItem> CoreLoadItems { get { return GetItemsAsCoreLoadItems(); } }

        /// <summary>
        /// Only the first item is checked. If it is not a CoreLoadItem, every item is converted
        /// into a new CoreLoadItem. Otherwise all items are cast, so the collection must then hold
        /// only CoreLoadItem instances. Each call builds a new list, and an empty collection gives
        /// an empty list.
        /// </summary>
        private IList<CoreLoadItem> GetItemsAsCoreLoadItems()
	    {
	        if (loadItems.Count > 0)
	        {
	            var firstLoadItem = loadItems.GetByIndex(0) as CoreLoadItem;
	            if (firstLoadItem == null)
	            {
	                return loadItems.Select(CoreLoadItem.ConvertToCoreLoadItem).ToList();
	            }

	            return loadItems.Cast<CoreLoadItem>().ToList();
	            
	        }

	        return new List<CoreLoadItem>();
	    }

		public TimeSpan ReflectedTimeRange { get; set; }

		public DateTime Timestamp { get; set; }

		public double TotalLoad { get; set; }

		#region De-/constructors

		protected DeviceLoadSnapshot(SerializationInfo info, StreamingContext context)
		{
			loadItems = (LoadItemCollection) info.GetValue(LoadItemsFieldName, typeof (LoadItemCollection));
			ReflectedTimeRange = (TimeSpan) info.GetValue(ReflectedTimeRangeFieldName, typeof (TimeSpan));
			Timestamp = info.GetDateTime(TimestampFieldName);
			TotalLoad = info.GetDouble(TotalLoadFieldName);
		}

		public DeviceLoadSnapshot()
		{
		}

		#endregion

		#region Implementation of ISerializable

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(LoadItemsFieldName, loadItems);
			info.AddValue(ReflectedTimeRangeFieldName, ReflectedTimeRange);
			info.AddValue(TimestampFieldName, Timestamp);
			info.AddValue(TotalLoadFieldName, TotalLoad);
		}

		/// <summary>
		/// GetObjectData and the constructor must use the same names. Changing one stops previously
		/// serialized snapshots from being read back.
		/// </summary>
		private const string LoadItemsFieldName = "loadItems";
		private const string ReflectedTimeRangeFieldName = "<ReflectedTimeRange>k__BackingField";
		private const string TimestampFieldName = "<Timestamp>k__BackingField";
		private const string TotalLoadFieldName = "<TotalLoad>k__BackingField";

		#endregion
	}
}
