using System.Collections.Generic;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Providers
{
    /// <summary>
    /// Contains data providers interfaces.Interfaces should contain only properties hosted by the provider.
    /// Do not add utility methods here.
    /// </summary>
    /// 
    /// <remark>
    ///     INTERFACES SHOULD DEFINE WHAT THE DATA PROVIDER HOSTS. DO NOT ADD ANY UTILITY METHOD HERE!!!!!
    /// </remark>

    public interface IDataPointsAndGroupsProvider
    {
        IEnumerable<SyncDataPoint> GetAllDataPoints();
        IEnumerable<SyncGroup> GetAllGroups();
        IEnumerable<SyncGroup> GetRootGroups();

        DataPointEntity TryGetDataPoint(string qualifiedName);
    }

    public interface IRelatedItemsProvider
    {
        IEnumerable<SyncDataPoint> GetRelatedItemsWhichContainsGivenOne(SyncDataPoint dataPoint);
        IEnumerable<SyncDataPoint> GetRelatedItemsWhichContainsGivenOne(string dataPointQualifiedName);
        void RemoveRelatedItem(SyncDataPoint relatedDataPointTarget);
        void ChangeQualifiedNameInRelatedItems(IEnumerable<SyncDataPoint> items, string oldQualifiedName, string newQualifiedName);
    }
}
