/*
 * Boolean type descriptor; its name is typeof(bool).Name, "Boolean", and each column descriptor it
 * creates shares this instance.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class BooleanDescriptor : IGeneralTypeDescriptor
    {
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new BooleanColumnDescriptor(this);
        }

        public string ValueTypeName
        {
            get { return (typeof(bool)).Name; }
        }
    }
}
