using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Base class for collections of strongly typed references to items.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the referenced objects.
    /// </typeparam>
    public class ItemReferenceCollection<T> : ObservableCollection<IItemReference<T>>, IList<T>
        where T : class, IIdentifiable, IContextRemovable
    {
        /// <summary>
        /// Creates a new <see cref="ItemReferenceCollection{T}"/>.
        /// </summary>
        /// <param name="builder">
        /// A method that creates <see cref="IItemReference{T}"/> instances
        /// in a derived collection's OnAdded method. The function
        /// parameter represents the referenced item.
        /// </param>
        public ItemReferenceCollection(Func<T, IItemReference<T>> builder)
        {
            if (builder == null) throw new ArgumentNullException("builder");
            ReferenceBuilder = builder;
        }

        /// <summary>
        /// Gets the method that is used to initialize new references.
        /// </summary>
        protected Func<T, IItemReference<T>> ReferenceBuilder { get; private set; }
        
        /// <summary>
        /// Gets the cached instances of the referenced items.
        /// </summary>
        public IList<T> ReferencedItems
        {
            get
            {
                return this;
            }
        }
        #region Implementation of IList<T>

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach (var itemReference in this)
            {
                yield return itemReference.TargetItem;
            }
        }

        /// <summary>
        /// Helper method to find a reference for a target item.
        /// </summary>
        protected IItemReference<T> TryFindReference(T item)
        {
            if (item == null) return null;
            var reference = Items.FirstOrDefault(itemRef => itemRef.TargetItem != null && itemRef.TargetItem.ItemId == item.ItemId);
            return reference;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);

            if (e.NewItems != null)
            {
                foreach (IItemReference<T> newItem in e.NewItems)
                {
                    SetReferenceChangeAction(newItem);
                }
            }
        }

        protected virtual void SetReferenceChangeAction(IItemReference<T> reference)
        {
            reference.ReferenceChangeAction += (e) =>
                                                   {
                                                       if (e == null) Remove(reference);
                                                   };   
        }

        /// <summary>
        /// Adds a new item to this reference collection.
        /// </summary>
        /// <remarks>
        /// This will call <see cref="ReferenceBuilder"/> to
        /// build a new reference object.
        /// </remarks>
        public void Add(T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            Add(ReferenceBuilder.Invoke(item));
        }

        /// <summary>
        /// Determines whether this collection contains a given item.
        /// </summary>
        public bool Contains(T item)
        {
            var reference = TryFindReference(item);
            return (reference != null);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            var references = new IItemReference<T>[array.Length];
            CopyTo(references, arrayIndex);

            for (int i = arrayIndex; i < arrayIndex + Count; i++)
            {
                array[i] = (references[i] != null) ? references[i].TargetItem : default(T);
            }
        }

        /// <summary>
        /// Tries to remove a given item from the collection.
        /// </summary>
        public bool Remove(T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            var reference = TryFindReference(item);

            //IndexOf returns -1 if the item does not exist
            return Remove(reference);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first index of a given item within the collection.
        /// </summary>
        public int IndexOf(T item)
        {
            var reference = TryFindReference(item);
            return IndexOf(reference);
        }

        /// <summary>
        /// Inserts a new item at a given index position.
        /// </summary>
        public void Insert(int index, T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            Insert(index, ReferenceBuilder.Invoke(item));
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this[index].TargetItem;
            }
            set
            {
                this[index] = ReferenceBuilder.Invoke(value);
            }
        }

        #endregion
    }
}
