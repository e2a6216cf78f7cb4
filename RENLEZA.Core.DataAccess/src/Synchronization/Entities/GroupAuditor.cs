/*
 * When a group's qualified name or source ID is set, this moves the group's entry in the
 * provider's cache from its old key to its current one. At this point the entity already holds the
 * new value and originalValue holds the previous one. A source ID change also moves every child
 * data point, because a point's cache key includes the source ID.
 */
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class GroupAuditor : AuditorBase
    {
        private readonly CachedEntityProviderBase provider;

        public GroupAuditor(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }

        public override void AuditEntityFieldSet(IEntityCore entity, int fieldIndex, object originalValue)
        {
            GroupFieldIndex index = (GroupFieldIndex) fieldIndex;
            SyncGroup synchGroup = (SyncGroup) entity;

            switch (index)
            {
                case GroupFieldIndex.QualifiedName:
                    // Removes the entry under the current source ID and the previous qualified
                    // name, then re-caches the group under its new name.
                    provider.RemoveGroupFromCache(synchGroup.GroupId, synchGroup.SourceId, (string) originalValue);
                    provider.CacheGroup(synchGroup);
                    break;
                case GroupFieldIndex.SourceId:
                    string oldQn = (string) originalValue; 
                    // Despite its name, oldQn holds the previous source ID, so the old entry is
                    // found under the old source and the current name.
                    provider.RemoveGroupFromCache(synchGroup.GroupId, oldQn, synchGroup.QualifiedName);
                    provider.CacheGroup(synchGroup);
                    
                    // Each child point is re-keyed from the old source ID to the group's new one,
                    // with its own qualified name unchanged.
                    foreach (SyncDataPoint syncDataPoint in synchGroup.DataPoints)
                    {
                        provider.RemovePointFromCache(syncDataPoint.Hash, oldQn, syncDataPoint.QualifiedName);
                        provider.CacheDataPoint(syncDataPoint);
                    }

                    break;
            }
            base.AuditEntityFieldSet(entity, fieldIndex, originalValue);
        }
    }
}
