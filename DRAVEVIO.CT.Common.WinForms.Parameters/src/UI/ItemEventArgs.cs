/*
 * Event data that carries one parameter item to handlers, set once when the event args are built
 * and exposed read-only.
 */
namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    using System;

    /// <summary>
    /// Specialized event args class containing a parameter item.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        /// <summary>
        /// Assigned only in the constructor, so every handler of one event sees the same item.
        /// </summary>
        private readonly IParameterItem _item;

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        public IParameterItem Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public ItemEventArgs(IParameterItem item)
        {
            // No null check: a null item is stored and returned as is.
            _item = item;
        }
    }
}
