/*
 * Sets the sync status of user-defined column descriptors from two providers, pairing them by
 * Name. RunDiffer walks the external columns against the local ones and then the local columns
 * against the external ones, so a column on only one side is found in one of the passes. Compare
 * marks such a column New (external only) or Local (local only), and marks both descriptors
 * Changed when their value type names differ. A column present on both sides is compared in both
 * passes with the same result.
 */
using System;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    #region Class UserColumnsComparer

    /// <summary>
    /// Compares the user defined columns of two data model providers.
    /// </summary>
    public class UserColumnsComparer : IDiffer<IWriteableDataEntityProvider, IDataEntityProvider>
    {
        #region IDiffer<IWriteableDataEntityProvider,IDataEntityProvider> Members

        /// <summary>
        /// Runs the comparing two data model provider
        /// </summary>
        /// <param name="target">
        /// The target provider
        /// </param>
        /// <param name="source">
        /// The source provider
        /// </param>
        public void RunDiffer(IWriteableDataEntityProvider target, IDataEntityProvider source)
        {
            // Both lists are materialised once because every loop iteration searches the other
            // list with FirstOrDefault.
            var localColumns = target.GetUserDefinedColumns().ToList();
            var externalColumns = source.GetUserDefinedColumns().ToList();

            foreach (var column in externalColumns)
            {
                var tempColumn = column;
                var localColumn = localColumns.FirstOrDefault(col => col.Name == tempColumn.Name);
                Compare(column, localColumn);
            }

            foreach (var column in localColumns)
            {
                var tempColumn = column;
                var externColumn = externalColumns.FirstOrDefault(col => col.Name == tempColumn.Name);
                // The argument order matches the first pass: the external column is the source and
                // the local column is the target. A miss is therefore a null source, which is
                // marked Local.
                Compare(externColumn, column);
            }
        }

        #endregion

        #region Class Methods

        private static void Compare(IColumnDescriptor source, IColumnDescriptor target) 
        {
            // Rejecting the case where both are null means the branches below always have at least
            // one descriptor to mark.
            if ((source == null) && (target == null))
            {
                throw new ArgumentNullException("target");
            }

            if (source == null)
            {
                target.SyncStatus = SyncStatus.Local;
                return;
            }

            if (target == null)
            {
                source.SyncStatus = SyncStatus.New;
                return;
            }

            // Matching type names leave both statuses unchanged, so a column present on both sides
            // keeps whatever status it already had.
            if (source.TypeDescriptor.ValueTypeName != target.TypeDescriptor.ValueTypeName)
            {
                source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
            }
        }

        #endregion
    }

    #endregion
}
