using System;

namespace Hardcodet.XItems
{
    /// <summary>
    /// A typed reference to an item.
    /// </summary>
    public interface IItemReference<T>
    {
        /// <summary>
        /// Gets the <see cref="IIdentifiable.ItemId"/> of the referenced item.
        /// </summary>
        string TargetId { get; }

        /// <summary>
        /// Gets or sets the referenced item, if it exists.
        /// </summary>
        T TargetItem { get; set; }

        /// <summary>
        /// Gets or sets a method that is executed when the target item is changed
        /// or the reference is removed (then with a null argument).
        /// </summary>
        Action<T> ReferenceChangeAction { get; set; }
    }
}
