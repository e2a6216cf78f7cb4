/*
 * Synchronizes a source data model into a writeable target provider. It validates the arguments
 * and the context, then synchronizes enums before any group. It then synchronizes each source root
 * group with its target counterpart, followed by each target root group that was not linked to one
 * of those source roots. When the context asks for it, source root groups marked Moved are finally
 * relocated in the target. The constructor builds the group and data point synchronizers together
 * and points each at the other.
 */
using System;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    #region Class DataModelSynchronizer

    /// <summary>
    /// A class for synchronization of the two instances of AD-E data model.
    /// </summary>
    public class DataModelSynchronizer : ISynchronizer<IDataEntityProvider, IWriteableDataEntityProvider>
    {
        #region Error message text

        private const string InvalidSynchronizationContext = "The context information indicates that no group recursion should be performed, which makes no sense for global synchronization. Please submit a suitable context or compare groups directly.";
        
        #endregion Error message text
        
        readonly GroupSynchronizer _groupSynchronizer;
        readonly DataPointSynchronizer _dataPointSynchronier;
        readonly IGroupSynchronizerContext _context;
        private readonly EnumSynchronizer _enumSynchronizer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelSynchronizer" /> class.
        /// </summary>
        /// <param name="context">A synchronization context.</param>
        public DataModelSynchronizer(GroupSyncContext context)
        {
            // The concrete GroupSyncContext is kept through the IGroupSynchronizerContext
            // interface, which supplies RecurseChildGroups, MoveRelocatedData and
            // DataPointSynchronizerContext.
            _context = context;
            _groupSynchronizer = new GroupSynchronizer();
            _dataPointSynchronier = new DataPointSynchronizer();

            // The two synchronizers refer to each other, so both references are set here before
            // either is used.
            _groupSynchronizer.DPSynchronizer = _dataPointSynchronier;
            _dataPointSynchronier.GroupSynchronizer = _groupSynchronizer;

            _enumSynchronizer = new EnumSynchronizer();
        }

        #region ISynchronizer<IDataEntityProvider,IWriteableDataEntityProvider> Members

        /// <summary>
        /// Synhronize two data model providers
        /// </summary>
        /// <param name="source">A source data model provider.</param>
        /// <param name="target">A synchronizationt (mutable) data model provider.</param>
        public void SynchronizeProviders(IDataEntityProvider source, IWriteableDataEntityProvider target)
        {
            if (source == null) 
            {
                throw new ArgumentNullException("source");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // A non-recursive context is rejected only when the source has root groups. With zero
            // root groups it is accepted.
            if (!_context.RecurseChildGroups && source.GetRootGroups().Count > 0)
            {
                throw new InvalidOperationException(InvalidSynchronizationContext);
            }

            // Enums are synchronized before any group, using the data point context.
            _enumSynchronizer.RunSynchronization(source.GetEnums(), target.GetEnums(), target, _context.DataPointSynchronizerContext);

            var collection = source.GetRootGroups();
            foreach(var syncGroup in collection)
            {
                // The target counterpart is found by SourceId and QualifiedName. It may be null
                // and is passed on unchanged.
                var localGroup = target.TryGetGroup(syncGroup.SourceId, syncGroup.QualifiedName);
                _groupSynchronizer.RunSynchronization(syncGroup, localGroup, target, _context);
            }  

            var localGroups = target.GetRootGroups();
            foreach (var syncGroup in localGroups)
            {
                // This covers target roots that have no link or whose linked item is not one of
                // the source roots. Their source side is SyncItem, which may be null.
                if (syncGroup.SyncItem == null || !collection.Contains(syncGroup.SyncItem))
                {
                    _groupSynchronizer.RunSynchronization(syncGroup.SyncItem, syncGroup, target, _context);
                }
            }

            // The if has no braces, so it governs the whole foreach. Each Moved source root has
            // its SyncItem moved with a null second argument.
            if (_context.MoveRelocatedData)
            foreach(SyncGroup syncGroup in source.GetRootGroups())
            {
                if (syncGroup.SyncStatus == SyncStatus.Moved) {
                    target.MoveGroup(syncGroup.SyncItem, null);
                }
            }
        }

        #endregion ISynchronizer<IDataEntityProvider,IWriteableDataEntityProvider> Members
    }

    #endregion
}
