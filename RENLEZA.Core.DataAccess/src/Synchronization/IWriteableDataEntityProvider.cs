/*
 * Extends the readable data provider with writes for groups, data points, units and enums:
 * registering, unregistering, moving them under a parent group, and creating new group and data
 * point instances.
 */
using System.Windows.Threading;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;


namespace RENLEZA.Core.DataAccess.Synchronization
{   
    /// <summary>
    /// This interface represents a writable data provider.
    /// </summary>
	public interface IWriteableDataEntityProvider:IDataEntityProvider, IWriteableEntityProvider
    {
        /// <summary>
        /// The parent id is nullable, so a group can be registered without a parent id.
        /// </summary>
        void RegisterGroup(SyncGroup group, int? parentGroupId);
        void RegisterDataPoint(SyncDataPoint dataPoint);
        void RegisterUnit(SyncUnit unit);
        void RegisterEnum(EnumEntity @enum);
        bool UnregisterGroup(SyncGroup group);
        bool UnregisterDataPoint(SyncDataPoint dataPoint);
        void MoveGroup(SyncGroup movedGroup, SyncGroup parentGroup);
        void MoveDataPoint(SyncDataPoint dataPoint, SyncGroup parentGroup);
        SyncGroup CreateGroupInstance();
        SyncDataPoint CreateDataPointInstance();
    }
}
