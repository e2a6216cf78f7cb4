using RENLEZA.DataAccess.Entities;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class DataPointAuditor : AuditorBase
    {
        private readonly CachedEntityProviderBase provider;

        public DataPointAuditor(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }

        public override void AuditEntityFieldSet(IEntityCore entity, int fieldIndex, object originalValue)
        {
            SyncDataPoint dataPoint = (SyncDataPoint)entity;
            switch ((DataPointFieldIndex)fieldIndex)
            {
                case DataPointFieldIndex.QualifiedName:
                    // Remove the key with the old name
                    this.provider.RemovePointFromCache(dataPoint.Hash, dataPoint.ParentGroup.SourceId, (string)originalValue);
                    this.provider.CacheDataPoint(dataPoint);
                    break;
            }
        }

        public override void AuditDereferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName)
        {
            // Remove the key when the dereference is cached
            SyncGroup group = relatedEntity as SyncGroup;
            if (group != null && provider.ContainsGroup(group.GroupId))
            {
                SyncDataPoint dataPoint = (SyncDataPoint)entity;
                this.provider.RemovePointFromCache(dataPoint.Hash, group.SourceId, dataPoint.QualifiedName);
            }

            base.AuditDereferenceOfRelatedEntity(entity, relatedEntity, mappedFieldName);
        }

        public override void AuditReferenceOfRelatedEntity(IEntityCore entity, IEntityCore relatedEntity, string mappedFieldName)
        {
            // Add the key when the reference is known. Needed since a SyncChart can be created as a SyncGroup parent and then get it's reference at a later point.
            SyncGroup group = relatedEntity as SyncGroup;
            if (group != null && provider.ContainsGroup(group.GroupId))
            {
                SyncDataPoint dataPoint = (SyncDataPoint)entity;
                this.provider.CacheDataPoint(dataPoint);
            }

            base.AuditReferenceOfRelatedEntity(entity, relatedEntity, mappedFieldName);
        }
    }
}
