/*
 * Holds one user-defined column value with its descriptor and sync status; the value is read and
 * written as an untyped object.
 */
using RENLEZA.Core.DataAccess.Synchronization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public interface IUserDefinedColumnValue 	
    {
        IColumnDescriptor Descriptor { get; }
        object GetValue();
        SyncStatus SyncStatus { get; set; }
        void SetValue(object newValue);
    } 

}
