using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// An observable collection of objects that are backed by
    /// XML elements, and a single root element.
    /// The collection is automatically maintained as new
    /// elements are generated for each item and the avaiable
    /// element list is changed.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the objects in the collection.
    /// </typeparam>
    public class XCollection<T> : ObservableCollection<T> where T : class, IXItem
    {
        /// <summary>
        /// Instance settings that control construction and updates of the collection.
        /// </summary>
        private readonly XCollectionSettings<T> settings;

        /// <summary>
        /// Gets the root element of all child item elements encapsulated
        /// by this collection.
        /// </summary>
        public XElement ParentElement { get; private set; }
     
        /// <summary>
        /// Creates a new collection instance.
        /// </summary>
        /// <param name="parentElement">
        /// The parent XML element whose child elements serve as the backing
        /// store for the items encapsulated by this collection.
        /// </param>
        /// <param name="itemBuilderMethod">
        /// A method that creates TItem instances for child elements of
        /// the <paramref name="parentElement"/> parameter,
        /// </param>
        public XCollection(XElement parentElement, Func<XElement, T> itemBuilderMethod)
            : this(parentElement, default(XCollectionSettings<T>), itemBuilderMethod)
        {
            
        }

        /// <summary>
        /// Creates a new collection instance.
        /// </summary>
        /// <param name="parentElement">
        /// The parent XML element whose child elements serve as the backing
        /// store for the items encapsulated by this collection.
        /// </param>
        /// <param name="settings">
        /// <see cref="XCollectionSettings{T}"/> that default to
        /// all settings if undefined.
        /// </param>
        /// <param name="itemBuilderMethod">
        /// A method that creates TItem instances for child elements of
        /// the <paramref name="parentElement"/> parameter,
        /// </param>
        public XCollection(XElement parentElement, XCollectionSettings<T> settings, Func<XElement, T> itemBuilderMethod)
        {
            if (parentElement == null) throw new ArgumentNullException("parentElement");
            if (itemBuilderMethod == null) throw new ArgumentNullException("itemBuilderMethod");

            this.settings = settings;
            ParentElement = parentElement;
            Init(itemBuilderMethod);
        }

        /// <summary>
        /// Initializes the collection by the current state of the
        /// underlying XML element.
        /// </summary>
        protected void Init(Func<XElement, T> builderMethod)
        {
            //load initial items
            var elementFilter = settings.InitializationFilter;

            var sourceElements = (elementFilter == null)
                                     ? ParentElement.Elements().ToArray()
                                     : ParentElement.Elements().Where(elementFilter).ToArray();

            //enumerating Elements() twice may yield different results (objects added while enumerating are returned iteratively)
            //we therefore materialize enumerable extensions
            foreach (var itemElement in sourceElements)
            {
                T item = default(T);
                try
                {
                    //creates TItem objects
                    item = builderMethod.Invoke(itemElement);
                }
                catch (TypeLoadException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    var msg = "";
                    msg += "An unexpected exception occurred while trying to create instances of type '{0}'";
                    msg += " based on XML elements of parent element '{1}' - the builder method raised an exception ";
                    msg += " of type '{2}'. In order to exclude certain elments from the";
                    msg += " initialization process, use a '{3}' object to filter the processed elements.";
                    msg = string.Format(msg, typeof (T).Name, ParentElement.Name, ex.GetType().Name,
                                        typeof (XCollectionSettings<T>).Name);

                    throw new InvalidOperationException(msg, ex);
                }

                if (item == null)
                {
                    var msg = "";
                    msg += "Could not create instances of type '{0}' based on XML elements of parent element '{1}'";
                    msg += " - the builder method returned a null reference. In order to exclude";
                    msg += " certain elments from the initialization process, use a {2} object to";
                    msg += " filter the processed elements.";
                    msg = string.Format(msg, typeof (T).Name, ParentElement.Name, typeof (XCollectionSettings<T>).Name);
                    throw new InvalidOperationException(msg);
                }

                //adds the newly created object to the collection
                base.Add(item);
            }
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
                foreach (T item in e.OldItems)
                {
                    RemoveItem(item);
                }
            }

            if (e.NewItems != null)
            {
                foreach (T newItem in e.NewItems)
                {
                    if (newItem.Element.Parent == null)
                        ParentElement.Add(newItem.Element);

                    if (!ReferenceEquals(newItem.Element.Parent, ParentElement))
                    {
                        //this should not happen
                        var msg = "Invalid reference was injected into XCollection of XML element '{0}':";
                        msg += " The reference's underlying XML element belongs to a different parent ({1}).";
                        msg = string.Format(msg, ParentElement.Name, newItem.Element.Name);
                        throw new InvalidOperationException(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Decomissions the element of a collection item and removes the
        /// element from the underlying parent element's children.
        /// </summary>
        private void RemoveItem(T item)
        {
            //remove underlying XML element
            item.Element.Remove();

            if (settings.DiscardRemovables) ((IContextRemovable)item).MarkRemoved();
            if (settings.DisposeRemovedItems) item.Dispose();
        }

        /// <summary>
        /// Removes all items from the collection and clears the
        /// underlying element's children.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                RemoveItem(item);
            }

            base.ClearItems();
        }
    }
}
