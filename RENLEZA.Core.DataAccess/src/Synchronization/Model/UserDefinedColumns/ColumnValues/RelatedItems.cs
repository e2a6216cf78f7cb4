/*
 * Holds a collection of related items and turns any change to it into one SignalsChanged event
 * carrying empty EventArgs.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues
{
    public class RelatedItems
    {
        private ObservableCollection<RelatedItem> _signals;

        public RelatedItems()
        {
            Signals = new ObservableCollection<RelatedItem>();
        }

        public ObservableCollection<RelatedItem> Signals
        {
            get
            {
                return _signals;
            }
            // The handler is moved from the old collection to the new one, so a replaced
            // collection stops raising events here; null is accepted and leaves nothing hooked.
            set
            {
                if (_signals != null)
                {
                    _signals.CollectionChanged -= Signals_CollectionChanged;
                }

                _signals = value;

                if (_signals != null)
                {
                    _signals.CollectionChanged += Signals_CollectionChanged;
                }
            }
        }

        public event System.EventHandler SignalsChanged;

        private void Signals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SignalsChanged != null)
            {
                SignalsChanged(this, new System.EventArgs());
            }
        }
    }
}
