using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RENLEZA.Framework.Plugins.ComponentModel
{
    /// <summary>
    /// Binding list that bound grids can sort by column (property), and that takes items in bulk.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> items) : base(items)
        {
        }

        /// <summary>
        /// Adds the items raising one list reset instead of one change per item.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (var item in items)
                {
                    Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            ResetBindings();
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            var comparer = Comparer<object>.Default;
            var sorted = direction == ListSortDirection.Ascending
                             ? Items.OrderBy(item => property.GetValue(item), comparer).ToList()
                             : Items.OrderByDescending(item => property.GetValue(item), comparer).ToList();
            Items.Clear();
            foreach (var item in sorted)
            {
                Items.Add(item);
            }
            _sortProperty = property;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
