using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Platform.DeviceEvents
{
	/// <summary>
	/// An event maping collection.
	/// </summary>
	public class EventMappingCollection : KeyedCollection<int, IEventMapping>
	{
		/// <summary>
		/// Returns the mapped event id.
		/// </summary>
		/// <param name="item">Item whole event id is to be returned.</param>
		/// <returns>Event Id.</returns>
		protected override int GetKeyForItem(IEventMapping item)
		{
			return item.Id;
		}

		/// <summary>
		/// Adds a list of mappings.
		/// </summary>
		/// <param name="mappings">Mappings to add.</param>
		public void AddRange(IEnumerable<IEventMapping> mappings)
		{
			foreach (var mapping in mappings)
			{
				Add(mapping);
			}
		}
	}
}
