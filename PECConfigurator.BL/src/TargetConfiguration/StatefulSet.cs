/*
 * A set that remembers the items it was created with and reports how the current items differ from
 * them. Add and Remove edit the current items and then compare both sets, so HasChanged returns to
 * false when edits cancel out. Added and Removed are lazy set differences, computed each time they
 * are enumerated. Items compare by Equals and GetHashCode, which is reference identity for types
 * that do not override them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PECConfigurator.BL.TargetConfiguration
{
    public class StatefulSet<T> : IEnumerable<T>
    {
        private readonly HashSet<T> _items;
        private readonly HashSet<T> _originalItems;

        public StatefulSet(IEnumerable<T> items = null)
        {
            _items = new HashSet<T>(items ?? Enumerable.Empty<T>());
            // items is enumerated a second time here, so a sequence that yields new objects on
            // each pass leaves the two sets unequal from the start.
            _originalItems = new HashSet<T>(items ?? Enumerable.Empty<T>());
        }

        private bool _hasChanged = false;
        public bool HasChanged
        {
            get { return _hasChanged; }
            private set
            {
                if (_hasChanged == value)
                {
                    return;
                }
                _hasChanged = value;
                OnChanged();
            }
        }

        public event EventHandler Changed;

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Add(T item)
        {
            _items.Add(item);
            PerformCheck();
        }

        public void Remove(T item)
        {
            _items.Remove(item);
            PerformCheck();
        }
        
        private void PerformCheck()
        {
            var hasChanged = !_originalItems.SetEquals(_items);
            // Changed fires once on every Add or Remove, including a duplicate add or the removal
            // of an absent item: through the setter when the state flips, and directly otherwise.
            // Example: starting from {a}, Add(b) flips the state to true, Remove(b) flips it back
            // to false, and Add(a) keeps false but still fires.
            if (_hasChanged != hasChanged) HasChanged = hasChanged;
            else OnChanged();
        }

        #region Implementation of IEnumerable

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public IEnumerable<T> Removed
        {
            get { return _originalItems.Except(_items); }
        }

        public IEnumerable<T> Added
        {
            get { return _items.Except(_originalItems); }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
