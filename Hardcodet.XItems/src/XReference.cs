using System;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// A strongly typed reference to an XML item.
    /// </summary>
    /// <remarks>
    /// Note that objects of this class should always be handled via a
    /// using block to make sure the class properly deregisters itself.
    /// </remarks>
    /// <typeparam name="T">
    /// The type of the item being referenced.
    /// </typeparam>
    public class XReference<T> : ItemReferenceBase<T>, IXItem
        where T : IIdentifiable, IContextRemovable
    {
        /// <summary>
        /// Encapsulates XML element functionality.
        /// </summary>
        private readonly XItem data;

        /// <summary>
        /// Gets the XML node that identifies the referenced item.
        /// </summary>
        public XElement Element
        {
            get { return data.Element; }
        }

        /// <summary>
        /// Gets the the referenced item's identifier.
        /// </summary>
        public override string TargetId
        {
            get
            {
                //value of the referenced element is the
                //item's ID
                return data.Element.Value;
            }
        }

        /// <summary>
        /// Updates the underlying XML element to reflect the reference.
        /// </summary>
        protected override void UpdatePersistently(T item)
        {
            //set content of the underlying reference in the XML element 
            if (Equals(item, default(T))) data.Element.Value = string.Empty; //remove reference
            else data.Element.Value = item.ItemId;
        }

        /// <summary>
        /// Internally used constructor.
        /// </summary>
        protected internal XReference(XElement referenceElement)
        {
            if (referenceElement == null) throw new ArgumentNullException("referenceElement");
            if (referenceElement.Name != XReferenceBuilder.ReferenceElementName)
            {
                var msg = "Expected a '{0}' element, but received an element named '{1}'.";
                msg = string.Format(msg, XReferenceBuilder.ReferenceElementName, referenceElement.Name);
                throw new InvalidOperationException(msg);
            }

            this.data = new XItem(referenceElement);
        }

        /// <summary>
        /// Releases any native resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) data.Dispose();
        }
    }
}
