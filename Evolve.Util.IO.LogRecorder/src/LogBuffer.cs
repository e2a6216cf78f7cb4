using System;
using System.Collections.Generic;

namespace Evolve.Util.IO.LogRecorder {
    /// <summary>
    /// Represents a list of items that are buffered for internal use.
    /// </summary>
    public class LogBuffer<T> : List<T> where T : IComparable<T> {
        private const int DefaultCapacity = 100;
        private readonly ILogItemHandler<T> _itemHandler;

        /// <summary>
        /// Gets a value indicating whether the current buffer is empty.
        /// </summary>
        /// <remarks>True, if the buffer is empty; otherwise, false.</remarks>
        public bool IsEmpty {
            get { return this.Count == 0; }
        }

        /// <summary>
        /// Gets the first item in the buffer.
        /// </summary>
        public T First {
            get {
                if (this.Count == 0)
                    throw new NoDataLoggedException();

                return this[0];
            }
        }

        /// <summary>
        /// Gets the last item in the buffer.
        /// </summary>
        public T Last {
            get {
                int length = this.Count;

                if (length == 0)
                    throw new NoDataLoggedException();

                return this[length - 1];
            }
        }

        /// <summary>
        /// Initializes a new instance of the LogBuffer class that is empty and has the specified temporal item handler.
        /// </summary>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items in the buffer's contents.</param>
        public LogBuffer(ILogItemHandler<T> itemHandler) : this(itemHandler, DefaultCapacity) { }

        /// <summary>
        /// Initializes a new instance of the LogBuffer class that is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items in the buffer's contents.</param>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public LogBuffer(ILogItemHandler<T> itemHandler, int capacity) : base(capacity) {
            if (itemHandler == null)
                throw new ArgumentNullException("itemHandler");

            this._itemHandler = itemHandler;
        }

        /// <summary>
        /// Initializes a new instance of the LogBuffer class that contains elements copied from the specified collection and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items in the buffer's contents.</param>
        /// <param name="collection">The collection whose elements are copied to the new list.</param>
        public LogBuffer(ILogItemHandler<T> itemHandler, IEnumerable<T> collection) : base(collection) {
            if (itemHandler == null)
                throw new ArgumentNullException("itemHandler");

            this._itemHandler = itemHandler;
        }

        /// <summary>
        /// Searches a sorted list of log items for an item that represents a given time stamp.
        /// </summary>
        /// <param name="referenceItem">A log item whose main property is half-open to the right, i.e. its effective value is anytime after its creation time stamp.</param>
        /// <returns>The item representing the reference value; or when none can be found, the log item whose time stamp directly precedes the reference value; 
        /// or an exception, when the buffer is empty.</returns>
        public T FindItem(T referenceItem) {
            if (this.Count == 0)
                throw new NoDataLoggedException();

            return this[GetBufferIndex(referenceItem)];
        }

        /// <summary>
        /// Searches the buffer for log items bounded by two given log items.
        /// </summary>
        /// <param name="lowerBound">A log item that represents the lower bound. The bound itself is inclusive.</param>
        /// <param name="upperBound">A log item that represents the upper bound. The bound itself is inclusive.</param>
        /// <returns>The log items matching the given boundaries; or an exception, when the buffer is empty.</returns>
        public ICollection<T> GetPart(T lowerBound, T upperBound) {
            int indexLower = GetBufferIndex(lowerBound);
            int indexUpper = GetBufferIndex(upperBound);

            return GetRange(indexLower, indexUpper - indexLower + 1);
        }

        /// <summary>
        /// Queries the bound index of the given item.
        /// </summary>
        /// <param name="referenceItem">An item to query the bound index from.</param>
        /// <returns>The index used for representing the given reference value; or when none can be found, the item whose time stamp directly precedes the reference value.</returns>
        public int GetBufferIndex(T referenceItem) {
            int count = this.Count;

            if (count == 0)
                return -1;

            int index = BinarySearch(referenceItem);

            if (index < 0) {
                index = ~index;

                if (index > 0) {
                    if (index.Equals(count))
                        index--;
                    else {
                        T i_low = this[index - 1];
                        T i_high = this[index];
                        T selectedItem = this._itemHandler.GetMatchingItem(referenceItem, i_low, i_high);

                        if (EqualityComparer<T>.Default.Equals(selectedItem, i_low))
                            index--;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Creates an empty LogBuffer.
        /// </summary>
        /// <param name="handler">An item handler that is able to parse, order and filter log items.</param>
        /// <returns>A log buffer in its empty initial state.</returns>
        public static LogBuffer<T> CreateEmpty(ILogItemHandler<T> handler) {
            return new LogBuffer<T>(handler);
        }
    }
}
