/*
 * Nullable double user column value; null orders below any number.
 */
using System;
using System.Xml.Serialization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    [XmlType("Double")]
    public class DoubleColumnValue : TypedUserDefinedColumnValue<double?>
    {
        public DoubleColumnValue()
        {
            Descriptor = new DoubleColumnDescriptor();
        }

        public override int CompareTo(IUserDefinedColumnValue obj)
        {
            TypedUserDefinedColumnValue<double?> other = ((TypedUserDefinedColumnValue<double?>)obj);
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

            // double.CompareTo puts NaN below every other value, negative infinity included, and
            // treats NaN as equal to NaN.
            return ((double)Value).CompareTo(other.Value.Value);
        }
    }
}
