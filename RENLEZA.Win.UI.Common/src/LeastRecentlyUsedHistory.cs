using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using JetBrains.Annotations;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Represents a list ordered by most recently used elements which also has a bounded size and will trim itself by
    /// removing least recently used elements.
    /// </summary>
    /// <typeparam name="TDataType">Element type.</typeparam>
    internal class LeastRecentlyUsedHistory<TDataType> : IHistory<TDataType> where TDataType : IEquatable<TDataType>
    {
        [NotNull]
        private readonly List<TDataType> _entries;

        private readonly int _maxSizeWithGuard;

        #region Constructors
        
        /// <summary>
        /// Initializes a new empty instance with specified maximal size.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="maxSize"/> is a negative value.</exception>
        public LeastRecentlyUsedHistory(int maxSize)
            : this(maxSize, Enumerable.Empty<TDataType>())
        { }

        /// <summary>
        /// Creates a new instance with specified <paramref name="maxSize"/> and which will be initialized based on <paramref name="elements"/>.
        /// </summary>
        /// <param name="maxSize">Maximal number of elements which can be held in this history.</param>
        /// <param name="elements">Initial set of elements which will be added to the history. The first element becomes the most
        /// recent one; elements beyond <paramref name="maxSize"/> are ignored.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="maxSize"/> is a negative value.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="elements"/> is <c>null</c>.</exception>
        public LeastRecentlyUsedHistory(int maxSize, [NotNull] IEnumerable<TDataType> elements)
        {
            if (maxSize < 0)
            {
                throw new ArgumentOutOfRangeException("maxSize");
            }
            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }

            _maxSizeWithGuard = maxSize < int.MaxValue ? maxSize + 1 : int.MaxValue;
            _entries = new List<TDataType>(MaxSizeWithGuard);

            InitializeHistory(elements);
        }

        #endregion

        #region IHistory

        public void AddToHistory(TDataType newEntry)
        {
            AddOnFirstPosition(newEntry);
            TrimValuesOnStack();
        }

        #endregion

        #region IEnumerable

        [NotNull]
        public IEnumerator<TDataType> GetEnumerator()
        {
            for (int index = _entries.Count - 1; index >= 0; index--)
            {
                yield return _entries[index];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Initialization

        /// <param name="elements">A set of elements to add to currently initialized history.</param>
        private void InitializeHistory([NotNull] IEnumerable<TDataType> elements)
        {
            foreach (var element in elements.Take(MaxSize).Reverse())
            {
                AddOnFirstPosition(element);
                TrimValuesOnStack();
            }
        }

        #endregion

        #region INotifyCollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Helper methods

        private void AddOnFirstPosition(TDataType entry)
        {
            if (!MoveOnFirstPosition(entry))
            {
                _entries.Add(entry);

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, entry, 0));
            }
        }

        private bool MoveOnFirstPosition(TDataType entry)
        {
            int index = _entries.IndexOf(entry);
            if (index > -1)
            {
                _entries.RemoveAt(index);
                _entries.Add(entry);

                index = _entries.Count - 1 - index;

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, entry, 0, index));

                return true;
            }

            return false;
        }

        private void TrimValuesOnStack()
        {
            if (_entries.Count >= MaxSizeWithGuard)
            {
                _entries.RemoveRange(0, _entries.Count - MaxSize);
            }
            _entries.Capacity = MaxSizeWithGuard;
        }

        #endregion

        #region Properties

        private int MaxSizeWithGuard
        {
            get
            {
                return _maxSizeWithGuard;
            }
        }

        private int MaxSize
        {
            get
            {
                return _maxSizeWithGuard - 1;
            }
        }

        #endregion
    }
}
