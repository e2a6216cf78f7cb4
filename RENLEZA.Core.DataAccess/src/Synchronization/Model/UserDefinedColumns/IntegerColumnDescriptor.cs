/*
 * Column descriptor for nullable integer user columns, making IntegerColumnValue objects that
 * point back to it.
 */
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class IntegerColumnDescriptor : ColumnDescriptor
    {
        public IntegerColumnDescriptor() : base(new IntegerDescriptor())
        {
        }
        public IntegerColumnDescriptor(IGeneralTypeDescriptor typeDescriptor) : base(typeDescriptor)
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new IntegerColumnValue {Descriptor = this};
        }
    }
}
