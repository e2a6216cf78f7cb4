using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// A NumericallyKeyedCollection that houses Fast Trending Recorders that are keyed on their RecorderId property.
	/// </summary>
	public class FastTrendingRecorderCollection : NumericallyKeyedCollection<IFastTrendingRecorder>
	{
		/// <summary>
		/// Initializes an empty collection
		/// </summary>
		public FastTrendingRecorderCollection()
		{
		}

		/// <summary>
		/// Initializes an collection and populates it with the contents of the provided collection of items.
		/// </summary>
		/// <param name="items">A collection of items with which to populate this collection.</param>
		public FastTrendingRecorderCollection(IEnumerable<IFastTrendingRecorder> items)
			: base(items)
		{
		}

		/// <summary>
		/// Gets the key for the provided item.
		/// </summary>
		/// <param name="item">The item from which to extract the key.</param>
		/// <returns>The key.</returns>
		protected override int GetKeyForItem(IFastTrendingRecorder item)
		{
			return item.RecorderId;
		}
	}
}
