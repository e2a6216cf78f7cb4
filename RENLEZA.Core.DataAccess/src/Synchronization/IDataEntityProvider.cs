using System.Collections.Generic;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// This interface represents a readable data provider.
    /// </summary>
    public interface IDataEntityProvider : IEntityProvider
    {
        /// <summary>
        /// Get all data points associated with the specified group
        /// </summary>
        /// <param name="groupId">source group id.</param>
        /// <returns>Ef result set.</returns>
        EntityCollection<SyncDataPoint> GetDataPoints(int groupId);

        /// <summary>
        /// Try to get data point by it's primary key.
        /// </summary>
        /// <param name="dataPointId">Primary key.</param>
        /// <returns>Found data point otherwise null.</returns>
        SyncDataPoint TryGetDataPoint(int dataPointId);

        /// <summary>
        /// Tries the get data point.
        /// </summary>
        /// <param name="sourceId">The source id.</param>
        /// <param name="qualifiedName">Name of the qualified.</param>
        /// <returns>DataPointEntity object, null if not found.</returns>
        SyncDataPoint TryGetDataPoint(string sourceId, string qualifiedName);
        EntityCollection<SyncUnit> GetUnits();
        
        /// <summary>
        /// Tries the get unit.
        /// </summary>
        /// <param name="defaultName">Name of the default unit.</param>
        /// <returns>System unit is specified name is found, otherwise null.</returns>
        SyncUnit TryGetUnit(string defaultName);

        /// <summary>
        /// Tries to get group by it's id, if not found returns  <b>null</b>.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns>System group if specified id is found, otherwise null.</returns>
        SyncGroup TryGetGroup(int groupId);

        /// <summary>
        /// Tries to get group by it's source id and qualified name, if not found returns  <b>null</b>.
        /// </summary>
        /// <param name="sourceId">The source id.</param>
        /// <param name="qualifiedName">The qualified name of the group.</param>
        /// <returns>System group is specified qualified name and source id are found, otherwise null.</returns>
        SyncGroup TryGetGroup(string sourceId, string qualifiedName);

        /// <summary>
        /// Gets the child groups.
        /// </summary>
        /// <param name="parentGroupId">The parent group id.</param>
        /// <returns>Ef result set.</returns>
        EntityCollection<SyncGroup> GetChildGroups(int parentGroupId);
        EntityCollection<EnumEntity> GetEnums();
        EntityCollection<SyncGroup> GetRootGroups();
        EntityCollection<SyncGroup> GetGroups();
        EntityCollection<SyncGroup> GetGroups(string sourceId);
        IEnumerable<IColumnDescriptor> GetUserDefinedColumns();
    }
}
