/*
 * Holds IKeyedDataPointControl items keyed by their ControlKey. The enumerable constructor and
 * AddRange both add items one at a time through Add.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Win.UI.Common.Controls
{
	public class KeyedDataPointControlCollection : KeyedCollection<string, IKeyedDataPointControl>
	{
		public KeyedDataPointControlCollection()
		{
		}

        public KeyedDataPointControlCollection(System.Collections.IEnumerable controls)
        {
            foreach (IKeyedDataPointControl control in controls)
            {
                Add(control);
            }
        }

        public void AddRange(IEnumerable<IKeyedDataPointControl> controls)
        {
            foreach (IKeyedDataPointControl control in controls)
            {
                Add(control);
            }
        }

		protected override string GetKeyForItem(IKeyedDataPointControl item)
		{
			// The key comes from the item itself, and KeyedCollection rejects a duplicate key.
			return item.ControlKey;
		}
	}
}
