/*
 * Registers, for the single column type fixed at construction, each sync column whose name is not
 * already among the provider's user-defined columns, and marks each registered one as synced. Both
 * lists come from the same provider. Nothing happens when the context does not allow new columns.
 */
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class ColumnSynchronizer<T> where T : class, IWriteableEntityProvider 
    {
        private readonly UserDefinedColumnType _columnType;

        public ColumnSynchronizer(UserDefinedColumnType columnType)
        {
            _columnType = columnType;
        }

        public void RunSynchronization(T targetProvider, ISynchronizerContext context)
        {
            if (targetProvider == null)
            {
                throw new System.ArgumentNullException("targetProvider");
            }
            if (context == null)
            {
                throw new System.ArgumentNullException("context");
            }

            if (!context.AddNewColumns)
            {
                return;
            }

            var sourceColumns = targetProvider.GetSyncColumns(_columnType);
            var targetColumns = targetProvider.GetUserDefinedColumns(_columnType);

            foreach (var sourceColumn in sourceColumns)
            {
                var column = sourceColumn;
                // Names are compared exactly and with case. For example, sync columns "Owner" and
                // "Site" against a user-defined "Site" register only "Owner"; columns already
                // present keep their SyncStatus.
                if (targetColumns.All(c => c.Name != column.Name))
                {
                    targetProvider.RegisterColumn(_columnType, sourceColumn);
                    sourceColumn.SyncStatus = SyncStatus.Synced;
                }
            }
        }
    }
}
