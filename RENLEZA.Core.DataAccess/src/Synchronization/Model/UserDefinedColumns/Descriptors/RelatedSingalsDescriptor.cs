/*
 * Related signals type descriptor; its name is the fixed text in ValueName rather than a CLR type
 * name.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.Descriptors
{
    public class RelatedSingalsDescriptor : IGeneralTypeDescriptor
    {
        private const string ValueName = "Related Signals";
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new ColumnDescriptors.RelatedSignalsColumnDescriptor(this);
        }

        public string ValueTypeName
        {
            get { return ValueName; }
        }
    }
}
