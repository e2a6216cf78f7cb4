/*
 * Type descriptor for string columns: it reports the CLR type name "String" and creates
 * StringColumnDescriptors bound to itself.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class StringDescriptor : IGeneralTypeDescriptor
    {
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new StringColumnDescriptor(this); 
        }

        public string ValueTypeName
        {
            get { return typeof(string).Name; }
        }
    }
}
