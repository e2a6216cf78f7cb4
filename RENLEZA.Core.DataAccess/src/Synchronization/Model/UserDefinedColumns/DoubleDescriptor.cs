/*
 * Double type descriptor named "Double"; the column descriptors it creates share this instance.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class DoubleDescriptor : IGeneralTypeDescriptor
    {
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new DoubleColumnDescriptor(this);
        }

        public string ValueTypeName
        {
            get { return (typeof(double)).Name; }
        }
    }
}
