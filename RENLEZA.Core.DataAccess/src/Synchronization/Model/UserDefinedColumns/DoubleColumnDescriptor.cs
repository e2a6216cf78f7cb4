/*
 * Column descriptor for nullable double user columns, making DoubleColumnValue objects that point
 * back to it.
 */
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class DoubleColumnDescriptor : ColumnDescriptor
    {
        public DoubleColumnDescriptor() : base(new DoubleDescriptor())
        {
        }
        public DoubleColumnDescriptor(IGeneralTypeDescriptor typeDescriptor) : base(typeDescriptor)
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new DoubleColumnValue {Descriptor = this};
        }
    }
}
