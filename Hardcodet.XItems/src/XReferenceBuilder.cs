using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// Provides mechanisms for <see cref="XReference{T}"/> creation.
    /// </summary>
    public static class XReferenceBuilder
    {
        /// <summary>
        /// The name of the element that is used for reference containers.
        /// </summary>
        public const string ReferenceElementName = "ItemReference";

        /// <summary>
        /// Gets the referenced ID of an item.
        /// </summary>
        /// <param name="parentElement">
        /// The XML element that should point to a referenced item.
        /// </param>
        /// <returns>
        /// The value of the reference element (a string), or an empty string
        /// if the reference element does not exist.
        /// </returns>
        public static string GetReferenceItemId(XElement parentElement)
        {
            var referenceElement = GetReferenceElement(parentElement);
            return (referenceElement != null) ? referenceElement.Value : string.Empty;
        }

        private static XElement GetReferenceElement(XElement parentElement)
        {
            EnsureReferenceParentIsValid(parentElement);
            return parentElement.Elements(ReferenceElementName).SingleOrDefault();
        }

        private static void EnsureReferenceParentIsValid(XElement parentElement)
        {
            if (parentElement == null) throw new ArgumentNullException("parentElement");
            if (parentElement.Name == ReferenceElementName)
            {
                var msg = "This method expects the parent element of a '{0}' reference";
                msg += " element, not the reference element itself.";
                msg = string.Format(msg, ReferenceElementName);
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>
        /// Creates a reference to an item that is identified by a string
        /// ID that is stored in a child element of a given parent (container)
        /// element. The parent element is usually where the
        /// target element is identified by an ID string.
        /// The target item is built by a builder method.
        /// </summary>
        /// <param name="parentElement">
        /// The parent element whose child element stores the target item's ID.
        /// This is typically the element to which the created reference
        /// should be stored under.
        /// </param>
        /// <param name="builderMethod">
        /// A method that builds the referenced element by a given ID.
        /// The method accepts an ID string (<see cref="IIdentifiable.ItemId"/>
        /// as argument) and is supposed to return a matching target instance
        /// or null. This parameter may be null as well.
        /// </param>
        /// <param name="resetInvalidReference">
        /// Specifiy <em>true</em> to reset the <see cref="XReference{T}.TargetItem"/>
        /// property to null if a target ID exists, but the builder method does
        /// not return a match. This is a typical cleanup scenario, and
        /// <em>true</em> is the default value.
        /// </param>
        /// <typeparam name="T">
        /// The type of the item being referenced by the reference.
        /// </typeparam>
        /// <returns>
        /// An <see cref="XReference{T}"/> object that references a target
        /// item. The underlying child reference element provided by the
        /// <paramref name="parentElement"/> is created (and added to the
        /// parent element) if it does not exist yet.
        /// </returns>
        public static XReference<T> Create<T>(XElement parentElement,
            Func<string, T> builderMethod, bool resetInvalidReference)
            where T : IIdentifiable, IContextRemovable
        {
            if (parentElement == null) throw new ArgumentNullException("parentElement");

            var referenceElement = GetReferenceElement(parentElement);

            if (referenceElement == null)
            {
                referenceElement = new XElement(ReferenceElementName);
                parentElement.Add(referenceElement);
            }
            
            var reference = CreateInternal(referenceElement, builderMethod, resetInvalidReference);
            return reference;
        }

        private static XReference<T> CreateInternal<T>(XElement referenceElement,
            Func<string, T> builderMethod, bool resetInvalidReference)
            where T : IIdentifiable, IContextRemovable
        {
            var reference = new XReference<T>(referenceElement);
            string id = reference.TargetId;

            //ID must exist and a builder method must be provided
            if (builderMethod != null && !string.IsNullOrEmpty(id))
            {
                var item = builderMethod.Invoke(id);

                if (!Equals(item, default(T)) && id != item.ItemId)
                {
                    //the builder method returned a false item
                    var msg = "Builder method returned false item: Expected a '{0}' item";
                    msg += " with ID '{1}', but received an item with ID '{2}'.";
                    msg = string.Format(msg, typeof (T).Name, id, item.ItemId);
                    throw new InvalidOperationException(msg);
                }

                if (!Equals(item, default(T)))
                {
                    //a valid reference exists
                    reference.TargetItem = item;
                }
                else if (resetInvalidReference)
                {
                    //reset invalid reference elements if built properly, but
                    //referenced item wasn't found
                    reference.TargetItem = default(T);
                }
            }

            return reference;
        }

        /// <summary>
        /// Creates a reference container to an item that
        /// does not get initialized on this instance (but on later access).
        /// </summary>
        public static XReference<T> Create<T>(XElement parentElement)
            where T : IIdentifiable, IContextRemovable
        {
            return Create<T>(parentElement, null, false);
        }

        /// <summary>
        /// Creates multiple references for a given set of parent elements.
        /// The method returns one reference per existing reference element
        /// in the <paramref name="parentElement"/> argument.
        /// </summary>
        /// <param name="parentElement">
        /// The containing element. All child elements will be evaluated as
        /// XML reference to referenced ("owned") items.
        /// Note that any unrelated child element will be treated as an
        /// invalid reference attempt!
        /// </param>
        /// <param name="builderMethod">
        /// A method that builds the referenced element by a given ID.
        /// The method accepts an ID string (<see cref="IIdentifiable.ItemId"/>
        /// as argument) and is supposed to return a matching target instance
        /// or null. This parameter may be null as well.
        /// </param>
        /// <param name="resetInvalidReferences">
        /// <em>true</em> to reset reference target to null if a referenced
        /// item was not found.
        /// Typically, you want to specify true for multiple building
        /// operations.
        /// </param>
        public static IEnumerable<XReference<T>> CreateMany<T>(XElement parentElement,
            Func<string, T> builderMethod, bool resetInvalidReferences)
            where T : IIdentifiable, IContextRemovable
        {
            EnsureReferenceParentIsValid(parentElement);
            return
                parentElement.Elements(ReferenceElementName).Select(
                    el => CreateInternal(el, builderMethod, resetInvalidReferences)).ToArray();
        }
    }
}
