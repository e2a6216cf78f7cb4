using System;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    #region Class DataModelComparer

    /// <summary>
	/// A class for comparation of two AD-E data model providers
	/// </summary>
    public class DataModelComparer : IDiffer<IWriteableDataEntityProvider, IDataEntityProvider>
    {
        #region Error messages Text

        private const string ErrorComparationNonRecurseChildGroup = "The context information indicates that no group recursion should be performed. Please submit a suitable context or compare groups directly.";
	
	#endregion

        private readonly IGroupComparerContext _diffContext;

        /// <summary>
		/// Initializes a new instance of the <see cref="DataModelComparer"/> class.
		/// </summary>
        /// <param name="groupSyncContext">
		/// A comparer context
		/// </param>
        public DataModelComparer(IGroupComparerContext groupSyncContext) 
		{
		    _diffContext = groupSyncContext;
		}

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
	        if (!_diffContext.RecurseChildGroups)
	        {
	            throw new InvalidOperationException(ErrorComparationNonRecurseChildGroup);
	        }

			var userColumnsComparer = new UserColumnsComparer();
			userColumnsComparer.RunDiffer(target, source);

	        var groupComparer = new GroupComparer();

	        var groups = source.GetRootGroups();
	        foreach(var syncGroup in groups)
	        {
                var localGroup = target.TryGetGroup(syncGroup.SourceId, syncGroup.QualifiedName);
                if (syncGroup.SyncStatus != SyncStatus.New)
                {
                    groupComparer.RunDiffer(syncGroup, localGroup, _diffContext);
                }
	        }

            var localGroups = target.GetRootGroups();
            foreach (var syncGroup in localGroups.Where(syncGroup => syncGroup.SyncItem == null || !groups.Contains(syncGroup.SyncItem)))
            {
                groupComparer.RunDiffer(syncGroup.SyncItem, syncGroup, _diffContext);
            }
	    }

	    #endregion
    }

    #endregion
}
