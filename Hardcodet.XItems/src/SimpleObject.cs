/*
 * Gives derived classes change notification: subscribers attach and detach through
 * PropertyChanged, whose accessors combine handlers into one private delegate field, and derived
 * classes call OnPropertyChanged with a property name to invoke every attached handler with this
 * object as the sender.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Hardcodet.XItems
{
    /// <summary>
    /// A base implementation for <see cref="INotifyPropertyChanged"/>.
    /// </summary>
    public abstract class SimpleObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The actual event implementation that is published publicly by the <see cref="PropertyChanged"/>
        /// event.
        /// </summary>
        private PropertyChangedEventHandler eventHandler;

        /// <summary>
        /// A property has changed.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized instance accessors lock on the object itself, so concurrent add and
            // remove calls cannot lose a handler while the delegate is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { eventHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { eventHandler -= value; }
        }


        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the combined delegate is null, so the raise is skipped instead
            // of throwing a NullReferenceException.
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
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
    }
}
