using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// This class is intended to be used as a base class for any class which uses integers as absolute
    /// key values.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    [Serializable]
    public abstract class NumericallyKeyedCollection<T> : KeyedCollection<int, T>
    {
        #region Constructors

        protected NumericallyKeyedCollection()
        {
        }

        protected NumericallyKeyedCollection(IEnumerable<T> items)
        {
            AddRange(items);
        }

        #endregion Constructors

        #region KeyedCollection<int,T> overrides

        /// <summary>
        /// Tries to get the collection item based on ID. If such item does not exist,
        /// returns default value.
        /// </summary>
        /// <param name="key">Key value to find.</param>
        /// <returns>Found value or default.</returns>
        public T TryGetByKey(int key)
        {
            return Contains(key) ? this[key] : default(T);
        }

        /// <summary>
        /// Gets an item with the given ID from this collection.
        /// </summary>
        /// <exception cref="KeyNotFoundException">Thrown when an item with the given id is not found
        /// from this collection.</exception>
        public virtual new T this[int key]
        {
            get
            {
                try
                {
                    return base[key];
                }
                catch (KeyNotFoundException)
                {
                    var errorMessage = GetKeyNotFoundMessage(key);
                    throw new KeyNotFoundException(errorMessage);
                }
            }
        }

        protected virtual string GetKeyNotFoundMessage(int key)
        {
            return string.Format(CoreExceptions.GenericKeyNotFoundMessage, key);
        }
        
        /// <summary>
        /// Returns an item with the given index in the collection.
        /// </summary>
        /// <param name="index">Index to search.</param>
        /// <returns>Item with the given index.</returns>
        public virtual T GetByIndex(int index)
        {
            return this.Items[index];
        }

        /// <summary>
        /// Copies all the given values to this collection in the same order as in the original collection.
        /// </summary>
        /// <param name="items">Items to add.</param>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        #endregion

        /// <summary>
        /// Adds an item to the collection at the specified index.
        /// </summary>
        /// <param name="index">Index where to insert the item.</param>
        /// <param name="item">Item to insert.</param>
        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            OnItemAdded(item);
        }

        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when an item with the same ID already in this collection.</exception>
        public new void Add(T item)
        {
            try
            {
                base.Add(item);
                OnItemAdded(item);
            }
            catch (ArgumentException e)
            {
                var key = GetKeyForItem(item);
                if (Contains(key))
                {
                    var errorMessageFormat = CoreExceptions.GenericKeyAlreadyRegisteredError;
                    var errorMessage = string.Format(errorMessageFormat, key);
                    throw new ArgumentException(errorMessage, "item", e);
                }
                throw;
            }
        }

        protected override void RemoveItem(int index)
        {
            var item = GetByIndex(index);
            base.RemoveItem(index);
            OnItemRemoved(item);
        }

        /// <summary>
        /// This event is raised when an item is removed from the collection.
        /// </summary>
        public event EventHandler<ItemEventArgs<T>> ItemRemoved;

        private void OnItemRemoved(T item)
        {
            OnItemRemoved(new ItemEventArgs<T>(item));
        }

        /// <summary>
        /// <see cref="ItemRemoved"/>
        /// </summary>
        protected virtual void OnItemRemoved(ItemEventArgs<T> e)
        {
            EventHandler<ItemEventArgs<T>> handler = ItemRemoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// This event is raised when an item is added to the collection.
        /// </summary>
        public event EventHandler<ItemEventArgs<T>> ItemAdded;

        private void OnItemAdded(T item)
        {
            OnItemAdded(new ItemEventArgs<T>(item));
        }

        /// <summary>
        /// <see cref="ItemAdded"/>
        /// </summary>
        protected virtual void OnItemAdded(ItemEventArgs<T> e)
        {
            EventHandler<ItemEventArgs<T>> handler = ItemAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

    }
}
