/*
 * Describes plain string columns: by default it is backed by a StringDescriptor, and every value
 * it creates is a StringColumnValue linked back to it.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class StringColumnDescriptor : ColumnDescriptor
    {
        public StringColumnDescriptor() : base(new StringDescriptor())
        {
        }

        public StringColumnDescriptor(IGeneralTypeDescriptor typeDescriptor) : base(typeDescriptor)
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new StringColumnValue { Descriptor = this };
        }
    }
}
