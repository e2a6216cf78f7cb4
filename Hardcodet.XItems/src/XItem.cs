/*
 * Wraps one XML element as an object, and every typed read and write of attributes and child
 * elements goes through the Element property, so once Dispose has flagged the item each such call
 * throws ObjectDisposedException. The protected setters write the XML and then raise
 * PropertyChanged for the property name they are given, while the public setters write without
 * notifying. GetReference finds or appends a named child element and hands it to
 * XReferenceBuilder, then attaches the caller's change action to the result. Dispose sets the
 * flag, which itself raises a change notification (the finalizer sets it silently), and then
 * drops the element.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// A class that wraps XML elements.
    /// </summary>
    public class XItem : IXItem, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Backing store for Element; only the Element getter reads it, so the disposed check in
        /// that getter guards every access made through this class.
        /// </summary>
        private XElement element;

        /// <summary>
        /// Gets the wrapped XML element.
        /// </summary>
        /// <exception cref="ObjectDisposedException">If the item was disposed.</exception>
        public XElement Element
        {
            get
            {
                // The check comes before the read, so after Dispose callers get
                // ObjectDisposedException rather than the null that Dispose leaves in the field.
                if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
                return element;
            }
            // The setter does no disposed check, which lets Dispose clear the field after
            // IsDisposed is already true.
            protected set { element = value; }
        }


        /// <summary>
        /// Gets whether this object was logically deleted and disposed.
        /// </summary>
        /// <remarks>Any property setter or action for an object with
        /// this flag set should throw an <see cref="ObjectDisposedException"/>.</remarks>
        public bool IsDisposed
        {
            get { return isDisposed; }
            private set
            {
                // The field is updated before the notification, so a handler that reads IsDisposed
                // sees true, and any handler that reads Element then already gets
                // ObjectDisposedException.
                isDisposed = value;
                OnPropertyChanged("IsDisposed");
            }
        }


        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="elementName">The name of the node to create.</param>
        public XItem(string elementName) : this(new XElement(elementName))
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="element">Either an existing element or a new instance.</param>
        public XItem(XElement element)
        {
            // Rejecting null here means a newly constructed item never starts with a null element.
            if (element == null) throw new ArgumentNullException("element");

            Element = element;
        }

        /// <summary>
        /// Gets the value of the given attribute of
        /// the wrapped element.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public string GetAttributeValue(XName attributeName)
        {
            // Delegates to an extension method on the element, and because it goes through Element
            // it throws once the item is disposed.
            return Element.GetSafeAttributeValue(attributeName);
        }

        /// <summary>
        /// Gets the value of the given attribute.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="attributeName">The attribute name.</param>
        /// <param name="defaultValue">The default value to return if the element was not found or could not be converted.</param>
        /// <returns></returns>
        public T GetAttributeValue<T>(XName attributeName, T defaultValue)
        {
            return Element.GetSafeAttributeValue(attributeName, defaultValue);
        }

        /// <summary>
        /// Sets the value of the given attribute (with change notification).
        /// </summary>
        /// <param name="propertyName">The name of the property to notify for..</param>
        /// <param name="attributeName">The attribute to set.</param>
        /// <param name="value">The value to apply.</param>
        protected void SetAttributeValue(string propertyName, XName attributeName, object value)
        {
            // set attribute value (will remove the attribute is the value is null)
            Element.SetAttributeValue(attributeName, value);

            // notify observers
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Sets the value of the given attribute.
        /// </summary>
        /// <param name="attributeName">The attribute to set.</param>
        /// <param name="value">The value to apply.</param>
        public void SetAttributeValue(XName attributeName, object value)
        {
            // Same write as the protected overload but raises no PropertyChanged, so bound
            // listeners miss changes made here; for example, setting "count" to 5 writes
            // count="5", and a null value removes the attribute.
            Element.SetAttributeValue(attributeName, value);
        }

        /// <summary>
        /// Gets the value of the given element of
        /// the wrapped element.
        /// </summary>
        /// <param name="elementName">Name of the element to look for.</param>
        /// <returns></returns>
        public string GetElementValue(XName elementName)
        {
            return Element.GetSafeElementValue(elementName);
        }

        /// <summary>
        /// Gets the value of the given element.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="elementName">The element name.</param>
        /// <param name="defaultValue">The default value to return if the element was not found or could not be converted.</param>
        /// <returns></returns>
        public T GetElementValue<T>(XName elementName, T defaultValue)
        {
            // Like the attribute getters, this goes through Element and an extension method on it,
            // so it also throws after disposal.
            return Element.GetSafeElementValue(elementName, defaultValue);
        }

        /// <summary>
        /// Sets the value of the given element.
        /// </summary>
        /// <param name="elementName">The element to address.</param>
        /// <param name="value">The value to set.</param>
        public void SetElementValue(XName elementName, object value)
        {
            // Writes without notifying; XElement.SetElementValue updates the first child with that
            // name, appends one if none exists, and removes it when the value is null.
            Element.SetElementValue(elementName, value);
        }

        /// <summary>
        /// Sets the value of the given element (with change notification).
        /// </summary>
        /// <param name="propertyName">The name of the property to notify for..</param>
        /// <param name="elementName">The element to set.</param>
        /// <param name="value">The value to apply.</param>
        protected void SetElementValue(string propertyName, XName elementName, object value)
        {
            // set value (will remove the element if the value is null)
            Element.SetElementValue(elementName, value);

            // notify observers
            OnPropertyChanged(propertyName);
        }


        /// <summary>
        /// Gets or creates a child element with the given name.
        /// </summary>
        /// <param name="elementName">The name of the element to retrieve or create.</param>
        /// <returns>The element.</returns>
        public XElement GetOrCreateChildElement(string elementName)
        {
            // get or create child element
            XElement childNode = Element.Element(elementName);
            // Element(name) returns only the first matching child, so with duplicates the first
            // one is reused; when none exists, an empty child is appended last, so repeated calls
            // return the same element.
            if (childNode == null)
            {
                childNode = new XElement(elementName);
                Element.Add(childNode);
            }

            //return child item
            return childNode;
        }

        /// <summary>
        /// Gets or creates a reference for a given node name and returns it.
        /// </summary>
        /// <param name="childElementName"></param>
        /// <param name="changeAction"></param>
        /// <returns></returns>
        protected internal XReference<T> GetReference<T>(string childElementName, Action<T> changeAction, Func<string, T> builderMethod)
            where T : IIdentifiable, IContextRemovable
        {

            // get or create child element
            XElement refNode = Element.Element(childElementName);
            // Same find-or-append step as GetOrCreateChildElement, so the reference always has a
            // child node to work on, and repeated calls with one name share that node.
            if (refNode == null)
            {
                refNode = new XElement(childElementName);
                Element.Add(refNode);
            }

            // The found or new child and the builder method go on to XReferenceBuilder.Create,
            // which decides how referenced objects are produced.
            XReference<T> reference = XReferenceBuilder.Create(refNode, builderMethod, false);
            // The change action is attached before the reference is returned, so no caller can
            // hold the reference without it.
            reference.ReferenceChangeAction = changeAction;

            return reference;
        }


        /// <summary>
        /// Overloaded method for invocation with a generic XItem default builder method.
        /// </summary>
        protected XReference<T> GetReference<T>(string childElementName, Action<T> changeAction)
            where T : IIdentifiable, IContextRemovable
        {
            // Passes null as the builder, leaving the choice of how referenced objects are built
            // to XReferenceBuilder.Create.
            return GetReference(childElementName, changeAction, null);
        }


        #region INotifyPropertyChanged Members

        /// <summary>
        /// Backing field for IsDisposed; only Dispose(bool) sets it, always to true, and nothing
        /// resets it.
        /// </summary>
        private bool isDisposed;


        /// <summary>
        /// A property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Checks for subscribers so that raising the event with none attached does not throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Checks whether this object has
        /// a declared property with the given name, as required for 
        /// bindings.
        /// </summary>
        [Conditional("DEBUG"), DebuggerNonUserCode]
        private void VerifyProperty(string propertyName)
        {
            Type type = GetType();

            // Look for a public property with the specified name.
            PropertyInfo pi = type.GetProperty(propertyName);

            if (pi == null)
            {
                const string msg = "OnPropertyChanged was invoked with invalid property name {0}: " +
                                   "{0} is not a public property of {1}.";
                string fail = string.Format(msg, propertyName, type.FullName);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~XItem()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization;
            // in the false case this class's Dispose(bool) sets the flag without notifying.
            Dispose(false);
        }

        /// <summary>
        /// Invokes <see cref="Dispose(bool)"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after cleanup keeps the finalizer from calling
            // Dispose(false) again later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method should clean up any resources associated with
        /// this instance, and do nothing if <see cref="IsDisposed"/> is <c>true</c>.
        /// </summary>
        /// <param name="disposing"><c>true</c> if the instance is about to be disposed and fully
        /// cleaned up, <c>false</c> if the instance was disposed by the GC (and thus should
        /// not dispose references that are disposable).</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set first, so when disposing the IsDisposed notification goes out before
            // the field is cleared; clearing it afterwards drops this item's hold on the wrapped XML.
            if (disposing) IsDisposed = true;
            else isDisposed = true;
            Element = null;
        }

        #endregion //IDisposable Members
    }

    
}
