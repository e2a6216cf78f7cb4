/*
 * User column value holding related signals, kept as a RelatedItems instance whose inner changes
 * surface as value changes; ordering puts null first and otherwise uses ReletedItemsComparator.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues
{
    using System.Xml.Serialization;

    using RENLEZA.Core.DataAccess.Synchronization.Contex;
    using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;

    [XmlInclude(typeof(RelatedSignalsColumnValue))]
    [XmlType("RelatedSignalsValue")]
    public class RelatedSignalsColumnValue : TypedUserDefinedColumnValue<RelatedItems>
    {
        private RelatedItems _signals;

        public RelatedSignalsColumnValue()
        {
            Descriptor = new RelatedSignalsColumnDescriptor();
            // The handler is hooked before Value is set, so the first RelatedItems is already
            // subscribed.
            ValueChanged += ValueReplaced;
            Value = new RelatedItems();
        }

        /// <summary>
        /// _signals remembers which instance is subscribed. A change inside it raises ValueChanged,
        /// which runs this again; it unhooks and rehooks the same instance, leaving one
        /// subscription.
        /// </summary>
        private void ValueReplaced(object sender, System.EventArgs e)
        {
            if (_signals != null)
            {
                _signals.SignalsChanged -= SignalsChanged;
            }

            _signals = Value;

            if (_signals != null)
            {
                _signals.SignalsChanged += SignalsChanged;
            }
        }

        private void SignalsChanged(object sender, System.EventArgs e)
        {
            OnValueChanged();
        }

        public override int CompareTo(IUserDefinedColumnValue other)
        {
            // A null other orders this value after it.
            if (other == null)
            {
                return 1;
            }

            TypedUserDefinedColumnValue<RelatedItems> otherCasted = (TypedUserDefinedColumnValue<RelatedItems>)other;
            if (otherCasted.Value == null && Value == null)
            {
                return 0;
            }

            if (otherCasted.Value == null)
            {
                return 1;
            }

            if (Value == null)
            {
                return -1;
            }

            ReletedItemsComparator comparator = new ReletedItemsComparator();
            return comparator.Compare(Value, otherCasted.Value);
        }
    }
}
