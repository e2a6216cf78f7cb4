/*
 * Copies user-defined column definitions from a source provider into the target provider's sync
 * columns, once each for group, data point and event columns. The copying happens only when the
 * shared context allows new columns. No comparison with the columns the target already has takes
 * place here.
 */
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class ColumnMatcher : Matcher<IWriteableDataEntityProvider, IDataEntityProvider>
    {
        private readonly SyncContext _groupSyncContext;

        public ColumnMatcher(SyncContext groupSyncContext)
        {
            if (groupSyncContext == null)
            {
                throw new System.ArgumentNullException("groupSyncContext");
            }

            _groupSyncContext = groupSyncContext;
        }

        public override void RunDiffer(IWriteableDataEntityProvider target, IDataEntityProvider source)
        {
            Run(target, source, UserDefinedColumnType.Group);
            Run(target, source, UserDefinedColumnType.DataPoint);
            Run(target, source, UserDefinedColumnType.Event);
        }

        private void Run(IWriteableDataEntityProvider target, IDataEntityProvider source, UserDefinedColumnType type)
        {
            // The flag is read on every call, so a change to AddNewColumns on the context takes
            // effect on the next run; when it is false, the target's sync columns are not touched.
            if (_groupSyncContext.AddNewColumns)
            {
                var columns = source.GetUserDefinedColumns(type);
                target.SetSynchColumns(type, columns);
            }
        }
    }
}
