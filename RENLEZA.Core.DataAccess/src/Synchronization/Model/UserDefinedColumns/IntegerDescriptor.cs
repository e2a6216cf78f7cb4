/*
 * Integer type descriptor; typeof(int).Name is "Int32", and the column descriptors it creates
 * share this instance.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class IntegerDescriptor : IGeneralTypeDescriptor
    {
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new IntegerColumnDescriptor(this);
        }

        public string ValueTypeName
        {
            get { return (typeof(int)).Name; }
        }
    }
}
