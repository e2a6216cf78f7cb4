using System;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Carries the item a collection event is about.
    /// </summary>
    public class ItemEventArgs<T> : EventArgs
    {
        public ItemEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }
}
