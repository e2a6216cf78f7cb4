using System;
using System.ComponentModel;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Base class for typed references to items.
    /// </summary>
    public abstract class ItemReferenceBase<T> : SimpleDisposableObject, INotifyPropertyChanged, IItemReference<T>
        where T : IIdentifiable, IContextRemovable
    {
        /// <summary>
        /// The <see cref="IIdentifiable.ItemId"/> of the referenced item.
        /// </summary>
        /// <remarks>
        /// This value is exposed via <see cref="IItemReference{T}.TargetId"/>,
        /// and allows managing references to non-existing items.
        /// </remarks>
        public abstract string TargetId { get; }

        /// <summary>
        /// Gets the target item, if it exists.
        /// </summary>
        /// <remarks>
        /// The property is expected to return the same object as long it
        /// is still referenced by some object. Derived classes are expected
        /// to trigger operations that use the <see cref="TargetId" /> property
        /// to actually load an item if the method actually returns null.
        /// </remarks>
        public T TargetItem
        {
            get
            {
                lock (this)
                {
                    return (T) WeakTargetReference.Target;
                }
            }
            set
            {
                lock (this)
                {
                    UpdatePersistently(value);

                    //detach event handler from current target
                    object currentTarget = WeakTargetReference.Target;
                    if (currentTarget != null)
                    {
                        ((T) currentTarget).Removed -= OnItemMarkedAsRemoved;
                    }
                    //update target
                    WeakTargetReference.Target = value;

                    //attach event handler to new target
                    if (WeakTargetReference.Target != null)
                    {
                        value.Removed += OnItemMarkedAsRemoved;
                    }
                }

                OnPropertyChanged("TargetItem");
                OnPropertyChanged("TargetId");
                if (ReferenceChangeAction != null) ReferenceChangeAction.Invoke(value);
            }
        }

        /// <summary>
        /// Called to persistently update a referenced item.
        /// </summary>
        /// <param name="item">
        /// The item to reference. May be null if a reference is to be removed.
        /// </param>
        protected abstract void UpdatePersistently(T item);

        /// <summary>
        /// Gets the WeakReference that stores the cached target item instance.
        /// </summary>
        protected System.WeakReference WeakTargetReference { get { return targetItem; } }

        /// <summary>
        /// This weak reference is used in a sync pattern.
        /// </summary>
        private readonly WeakReference targetItem = new WeakReference(null);

        /// <summary>
        /// Gets or sets a method that is executed when the target item
        /// is changed, or when the reference is removed.
        /// </summary>
        /// <value>
        /// A method that accepts the new reference (which may be null
        /// if the reference was removed).
        /// </value>
        public Action<T> ReferenceChangeAction { get; set; }

        /// <summary>
        /// Internally used constructor.
        /// </summary>
        protected internal ItemReferenceBase()
        {
            
        }

        /// <summary>
        /// Listener for item removal notifications.
        /// </summary>
        private void OnItemMarkedAsRemoved(object sender, EventArgs e)
        {
            lock (this)
            {
                if (ReferenceEquals(sender, TargetItem))
                {
                    TargetItem = default(T);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                object currentTarget = targetItem.Target;
                if (currentTarget != null)
                {
                    ((T) currentTarget).Removed -= OnItemMarkedAsRemoved;
                }
                targetItem.Target = null;
                ReferenceChangeAction = null;
            }
            
            base.Dispose(disposing);
        }
    }
}
