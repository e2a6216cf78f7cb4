/*
 * Names a column value type and creates ColumnDescriptor instances for it.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public interface IGeneralTypeDescriptor 
    {
        ColumnDescriptor CreateColumnDescriptor();

        string ValueTypeName { get; }
    } 
}
