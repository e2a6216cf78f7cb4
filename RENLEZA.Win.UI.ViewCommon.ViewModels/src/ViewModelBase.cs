/*
 * Stores a screen value and raises PropertyChanged only when it really changes. Both SetProperty
 * overloads ask CompareFieldWithValue first, which uses the caller's comparer or falls back to
 * object.Equals. Only on a difference is the value stored and OnPropertyChanged called.
 * Subscribers live in one delegate field that is updated without locks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace RENLEZA.Win.UI.ViewCommon.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private PropertyChangedEventHandler _propertyChangedHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var propertyChangedHandler = this._propertyChangedHandler;
                PropertyChangedEventHandler eventHandler;
                do
                {
                    eventHandler = propertyChangedHandler;
                    var combinedHandler = (PropertyChangedEventHandler)Delegate.Combine(eventHandler, value);
                    // The new list is swapped in only if the field still holds the list it was
                    // built from; if another thread changed it meanwhile, CompareExchange returns
                    // that newer list and the loop retries with it.
                    propertyChangedHandler = Interlocked.CompareExchange(ref this._propertyChangedHandler, combinedHandler, eventHandler);
                } while (eventHandler != propertyChangedHandler);
            }
            remove
            {
                var propertyChangedHandler = this._propertyChangedHandler;
                PropertyChangedEventHandler eventHandler;
                do
                {
                    eventHandler = propertyChangedHandler;
                    var reducedHandler = (PropertyChangedEventHandler)Delegate.Remove(eventHandler, value);
                    propertyChangedHandler = Interlocked.CompareExchange(ref this._propertyChangedHandler, reducedHandler, eventHandler);
                } while (eventHandler != propertyChangedHandler);
            }
        }

        protected virtual void OnPropertyChanged(string propName)
        {
            if (this._propertyChangedHandler != null)
            {
                this._propertyChangedHandler(this, new PropertyChangedEventArgs(propName));   
            }
        }

        /// <summary>
        /// object.Equals treats two nulls as equal and otherwise calls first.Equals(second).
        /// </summary>
        static bool EqualsCompare<T>(T first, T second)
        {
            return Equals(first, second);
        }

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null, IEqualityComparer<T> comparer = null)
        {
            // compare new value with the actual field value, return if values are equals
            if (CompareFieldWithValue(field, value, comparer))
            {
                return;
            }

            // set new values and raise property changed event
            field = value;
            // The field is assigned before the event, so handlers that read the property see the
            // new value.
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// For values that cannot be passed by ref: the caller gives the current value and a
        /// setter, which runs only when the value differs.
        /// </summary>
        protected void SetProperty<T>(Action<T> setValue, T fieldValue, T value, [CallerMemberName] string propertyName = null, IEqualityComparer<T> comparer = null)
        {
            // compare new value with the actual field value, return if values are equals
            if (CompareFieldWithValue(fieldValue, value, comparer))
            {
                return;
            }

            // set new value and raise property changed event
            setValue(value);
            OnPropertyChanged(propertyName);
        }

        private bool CompareFieldWithValue<T>(T fieldValue, T value, IEqualityComparer<T> comparer)
        {
            // prepare comparer function
            var compareFunc = comparer != null ? new Func<T, T, bool>(comparer.Equals) : EqualsCompare;
            // call comparer function to test values
            if (compareFunc(fieldValue, value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing here; subclasses override it to release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
