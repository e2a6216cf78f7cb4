using Infragistics.Win.UltraWinListView;

namespace RENLEZA.Win.UI.Common.Util
{
    /// <summary>
    /// UltraListViewItem that allows for the setting of an arbitrary decoration item.
    /// </summary>
    /// <typeparam name="T">The type of the arbitrary decoration item.</typeparam>
    public class DecoratedListViewItem<T> : UltraListViewItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecoratedListViewItem&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public DecoratedListViewItem(string key) : base(key)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DecoratedListViewItem&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="decoration">The decoration.</param>
        public DecoratedListViewItem(string key, T decoration)
            : base(key)
        {
            this.decoration = decoration;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecoratedListViewItem&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="itemValue">The item value.</param>
        /// <param name="subItems">The sub items.</param>
        public DecoratedListViewItem(object itemValue, UltraListViewSubItem[] subItems) : base(itemValue, subItems)
        {
        }


        private T decoration;
        /// <summary>
        /// And arbitrary decoration item.
        /// </summary>
        public T Decoration
        {
            get { return this.decoration; }
            set { this.decoration = value; }
        }

    }
}
