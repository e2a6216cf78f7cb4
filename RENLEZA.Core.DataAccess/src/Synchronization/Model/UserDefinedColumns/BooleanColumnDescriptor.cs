/*
 * Column descriptor for nullable boolean user columns; the parameterless form builds its own
 * BooleanDescriptor, and each value it creates points back to this descriptor.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class BooleanColumnDescriptor : ColumnDescriptor
    {
        public BooleanColumnDescriptor()
            : base(new BooleanDescriptor())
        {
        }

        public BooleanColumnDescriptor(BooleanDescriptor typeDescriptor)
            : base(typeDescriptor)
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new BooleanColumnValue {Descriptor = this};
        }
    }
}
