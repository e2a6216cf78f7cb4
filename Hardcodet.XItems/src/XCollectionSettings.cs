using System;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Settings that control construction and updates of an <see cref="XCollection{T}"/>.
    /// </summary>
    public struct XCollectionSettings<T> where T : class, IXItem
    {
        /// <summary>
        /// Gets or sets a filter that selects the child elements which become items
        /// when the collection is created (all of them if null).
        /// </summary>
        public Func<XElement, bool> InitializationFilter { get; set; }

        /// <summary>
        /// Gets or sets whether removed items are marked as removed
        /// (<see cref="IContextRemovable.MarkRemoved"/>).
        /// </summary>
        public bool DiscardRemovables { get; set; }

        /// <summary>
        /// Gets or sets whether removed items are disposed.
        /// </summary>
        public bool DisposeRemovedItems { get; set; }
    }
}
