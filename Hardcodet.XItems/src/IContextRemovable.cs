using System;

namespace Hardcodet.XItems
{
    /// <summary>
    /// An item that can be logically removed from its context, which
    /// notifies the references that point to it.
    /// </summary>
    public interface IContextRemovable
    {
        /// <summary>
        /// Marks the item as removed and raises <see cref="Removed"/>.
        /// </summary>
        void MarkRemoved();

        /// <summary>
        /// The item was marked as removed.
        /// </summary>
        event EventHandler Removed;
    }
}
