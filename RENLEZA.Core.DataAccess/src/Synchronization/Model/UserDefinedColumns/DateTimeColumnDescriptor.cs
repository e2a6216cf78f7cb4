/*
 * Date and time column descriptor; the parameterless form uses its own DateTimeDescriptor and each
 * value it creates points back to this descriptor.
 */
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class DateTimeColumnDescriptor : ColumnDescriptor
    {
        public DateTimeColumnDescriptor()
            : base(new DateTimeDescriptor())
        {
        }

        public DateTimeColumnDescriptor(IGeneralTypeDescriptor typeDescriptor)
            : base(typeDescriptor)
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new DateTimeColumnValue {Descriptor = this};
        }
    }
}
