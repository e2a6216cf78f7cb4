/*
 * Nullable int user column value; null orders below any number, e.g. null against 0 gives -1.
 */
using System;
using System.Xml.Serialization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    [XmlType("Integer")]
    public class IntegerColumnValue : TypedUserDefinedColumnValue<int?>
    {
        public IntegerColumnValue()
        {
            Descriptor = new IntegerColumnDescriptor();
        }

        public override int CompareTo(IUserDefinedColumnValue obj)
        {
            TypedUserDefinedColumnValue<int?> other = ((TypedUserDefinedColumnValue<int?>) obj);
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

            return ((int) Value).CompareTo(other.Value.Value);
        }
    }
}
