/*
 * Selects which entity kind's user-defined columns an operation targets.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public enum UserDefinedColumnType
    {
        Group = 0, DataPoint = 1, Event=2
    }
}
