using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Customized collection of <see cref="IItemReference{T}"/> instances
    /// that share the same parent element and maintains the underlying
    /// XML tree accordingly.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the items that are referenced by this collection.
    /// </typeparam>
    public class XReferenceCollection<T> : ItemReferenceCollection<T>
        where T : class, IIdentifiable, IContextRemovable
    {
        /// <summary>
        /// Gets the parent element of referenced items.
        /// </summary>
        public XElement ParentElement { get; private set; }

        /// <summary>
        /// Creates a new collection instance.
        /// </summary>
        /// <param name="parentElement">
        /// The parent XML element whose child elements serve as references
        /// for the items encapsulated by this collection.
        /// </param>
        /// <param name="itemBuilderMethod">
        /// A method that creates item instance for a given item ID.
        /// The method accepts the ID of the referenced item as argument,
        /// and is supposed to return the matching instance, or null.
        /// </param>
        public XReferenceCollection(XElement parentElement,
            Func<string, T> itemBuilderMethod) :
            base(CreateXReference)
        {
            if (itemBuilderMethod == null) throw new ArgumentNullException("itemBuilderMethod");

            ParentElement = parentElement;

            //load initial references from the parent element,
            //materialize list to prevent multiple enumeration
            var references = XReferenceBuilder.CreateMany(parentElement, itemBuilderMethod, false);

            foreach (var xReference in references)
            {
                if (xReference.TargetItem == null)
                {
                    //remove dead reference elements (unless they're "reserved" elements
                    //(elements created by the API user)
                    if (!string.IsNullOrEmpty(xReference.Element.Value))
                    {
                        //note that we're removing invalid reference elements
                        //here - but we don't want trigger a Remove call on other objects
                        //so we're calling Element.Remove directly
                        xReference.Element.Remove();
                        xReference.Dispose();
                    }
                    continue;
                }

                //directly add to the ObservableCollection, since we don't
                //have to execute the base class' Add(item) method
                Add(xReference);
            }
        }

        /// <summary>
        /// Creates new <see cref="XReference{T}"/> instances.
        /// </summary>
        private static IItemReference<T> CreateXReference(T target)
        {
            // create a new reference element
            var element = new XElement(XReferenceBuilder.ReferenceElementName);
            var xReference = new XReference<T>(element) { TargetItem = target };
            return xReference;
        }

        /// <summary>
        /// Called when the collection was changed.
        /// The default implementation extends references and validates
        /// new references.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);

            if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Move)
            {
                foreach (XReference<T> oldItem in e.OldItems)
                {
                    //destroy references to removed items
                    oldItem.Element.Remove();
                    //object is never used again
                    oldItem.Dispose();
                }
            }

            if (e.NewItems != null)
            {
                foreach (XReference<T> newItem in e.NewItems)
                {
                    if (newItem.Element.Parent == null)
                        ParentElement.Add(newItem.Element);

                    if (!ReferenceEquals(newItem.Element.Parent, ParentElement))
                    {
                        //this should not happen
                        var msg = "Invalid reference was injected into reference collection of XML element '{0}':";
                        msg += " The reference's underlying XML element belongs to a different parent ({1}).";
                        msg = string.Format(msg, ParentElement.Name, newItem.Element.Name);
                        throw new InvalidOperationException(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        /// <remarks>
        /// This will also call <see cref="IDisposable.Dispose"/> on the
        /// encapsulated <see cref="XReference{T}"/> instances.
        /// </remarks>
        protected override void ClearItems()
        {
            foreach (XReference<T> xReference in this)
            {
                //destroy references to removed items
                xReference.Element.Remove();
                //object is never used again
                xReference.Dispose();
            }
            
            base.ClearItems();
        }
    }
}
