/*
 * Nullable DateTime user column value; null orders below any date.
 */
using System;
using System.Xml.Serialization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    [XmlType("DateTime")]
    public class DateTimeColumnValue : TypedUserDefinedColumnValue<DateTime?>
    {
        public DateTimeColumnValue()
        {
            Descriptor = new DateTimeColumnDescriptor();
        }

        public override int CompareTo(IUserDefinedColumnValue obj)
        {
            TypedUserDefinedColumnValue<DateTime?> other = ((TypedUserDefinedColumnValue<DateTime?>) obj);
            if (Value == null && other.Value == null)
            {
                return 0;
            }
            if (other.Value == null)
            {
                return 1;
            }
            if (Value == null)
            {
                return -1;
            }

            // DateTime.CompareTo compares ticks only, so two values with the same ticks but
            // different Kind compare as equal.
            return ((DateTime)Value).CompareTo(other.Value.Value);
        }
    }
}
