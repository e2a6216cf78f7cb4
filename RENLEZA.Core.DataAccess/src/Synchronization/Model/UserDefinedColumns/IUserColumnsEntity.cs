/*
 * Exposes an entity's user-defined column values as two read-only collections, ColumnsList and
 * LocalColumnsList.
 */
using System.Collections.ObjectModel;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
	public interface IUserColumnsEntity	
    {
        ReadOnlyCollection<UserDefinedColumnValue> ColumnsList { get; }
        ReadOnlyCollection<UserDefinedColumnValue> LocalColumnsList { get; }
    }
}
