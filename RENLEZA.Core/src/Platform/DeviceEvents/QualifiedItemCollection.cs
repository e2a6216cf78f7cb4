using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Platform.DeviceEvents
{
    /// <summary>
    /// Collection of qualified items. Creates a dictionary using qualified id as the key.
    /// </summary>
    public class QualifiedItemCollection<T> : KeyedCollection<string, T> where T : IQualifiedItem
    {
        /// <summary>
        /// Adds list of descriptors.
        /// </summary>
        /// <param name="descriptors">Descriptor list.</param>
        public void AddRange(IEnumerable<T> descriptors)
        {
            foreach (var item in descriptors)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Returns the key for the item (source-qualified descriptor name in this class).
        /// </summary>
        /// <param name="item">Item descriptor.</param>
        /// <returns>Descriptor's key (source-qualified name).</returns>
        protected override string GetKeyForItem(T item)
        {
            return item.QualifiedId;
        }
    }
}
