/*
 * Links every group and data point of the target provider to its source counterpart and flags the
 * ones that exist on only one side. The first parallel pass looks up each target group in the
 * source by SourceId and QualifiedName and links the pair, marking the group Local when nothing is
 * found. It does the same for that group's data points. The second pass starts only after the
 * first has finished, because Parallel.ForEach returns once all its iterations are done. It marks
 * as New each source group or data point whose SyncItem is still null.
 */
using System.Threading.Tasks;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    #region Class DataModelMatcher

    /// <summary>
    /// Perform a matching of two date model providers
    /// </summary>
    public class DataModelMatcher : Matcher<IWriteableDataEntityProvider, IDataEntityProvider>
    {
        #region Overrides of Matcher<IWriteableDataEntityProvider,IDataEntityProvider>

        /// <summary>
        /// Perform a matching of two data model providers
        /// </summary>
        /// <param name="targetProvider"></param>
        /// <param name="sourceProvider"></param>
        public override void RunDiffer(IWriteableDataEntityProvider targetProvider, IDataEntityProvider sourceProvider)
        {
            // Groups are processed concurrently, so provider lookups and LinkEntities can run on
            // several threads at once.
            Parallel.ForEach(targetProvider.GetGroups(), targetGroup =>
            {
                var sourceGroup = sourceProvider.TryGetGroup(targetGroup.SourceId, targetGroup.QualifiedName);
                LinkEntities(sourceGroup, targetGroup);

                if (sourceGroup == null)
                {
                    targetGroup.SyncStatus = SyncStatus.Local;
                }

                foreach (SyncDataPoint targetDataPoint in targetProvider.GetDataPoints(targetGroup.GroupId))
                {
                    // A data point is looked up with its group's SourceId and its own
                    // QualifiedName.
                    SyncDataPoint sourceDataPoint = sourceProvider.TryGetDataPoint(targetGroup.SourceId, targetDataPoint.QualifiedName);
                    LinkEntities(sourceDataPoint, targetDataPoint);

                    if (sourceDataPoint == null)
                    {
                        targetDataPoint.SyncStatus = SyncStatus.Local;
                    }
                }
            });

            //find created groups
            Parallel.ForEach(sourceProvider.GetGroups(), sourceGroup =>
            {                
                // This reads SyncItem, so it depends on the linking done in the first pass.
                if (sourceGroup.SyncItem == null)
                {
                    sourceGroup.SyncStatus = SyncStatus.New;
                }

                foreach (SyncDataPoint sourceDataPoint in sourceProvider.GetDataPoints(sourceGroup.GroupId))
                {
                    if (sourceDataPoint.SyncItem == null)
                    {
                        sourceDataPoint.SyncStatus = SyncStatus.New;
                    }
                }
            });
        }

        #endregion
    }

    #endregion
}
