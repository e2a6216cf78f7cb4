using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Represents a collection of <see cref="ModuleInfo"/> objects, providing indexed access
    /// by both zero-based index and most comfortably by string key referring to its module id.
    /// </summary>
    public class ModuleInfoCollection : KeyedCollection<string, ModuleInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleInfoCollection"/> class.
        /// </summary>
        public ModuleInfoCollection() { }

        /// <summary>
        /// Initializes a new instance <see cref="ModuleInfoCollection"/> class and adds the provided module info items.
        /// </summary>
        /// <param name="modules">The modules.</param>
        public ModuleInfoCollection(IEnumerable<ModuleInfo> modules)
        {
            foreach (var item in modules) { Add(item); }
        }

        /// <summary>
        /// Adds the range of provided items to the collection.
        /// </summary>
        /// <param name="infos">The items.</param>
        public void AddRange(IEnumerable<ModuleInfo> infos)
        {
            foreach (var info in infos) { Add(info); }
        }

        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns>
        /// The key for the specified element.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="item" /> is <see langword="null" />.</exception>
        protected override string GetKeyForItem(ModuleInfo item)
        {
            return item.ModuleId;
        }

        /// <summary>
        /// Sorts the collection using the element's ordinal as basis.
        /// </summary>
        public void Sort()
        {
            var list = new List<ModuleInfo>(this);
            list.Sort();
            Clear();
            AddRange(list);
        }
    }
}
