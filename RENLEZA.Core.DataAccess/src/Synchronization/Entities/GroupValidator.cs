/*
 * Before a group's qualified name or source ID is set, this rejects the value if the resulting
 * source-and-name pair would collide in the provider's cache. On a collision it records an error
 * on the affected field and returns false, so base validation is skipped. A source ID change is
 * also rejected if any child data point's qualified name already exists under the new source ID.
 * The cache checked here is the one that GroupAuditor re-keys after a set succeeds.
 */
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class GroupValidator : ValidatorBase
    {
        private readonly CachedEntityProviderBase provider;

        public GroupValidator(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }

        public override bool ValidateFieldValue(IEntityCore involvedEntity, int fieldIndex, 
            object value)
        {
            SyncGroup syncGroup = (SyncGroup) involvedEntity;

            switch ((GroupFieldIndex) fieldIndex)
            {
                case GroupFieldIndex.QualifiedName:
                    SyncGroup other = provider.TryGetGroup(syncGroup.SourceId, (string) value);
                    // The reference check stops a group from counting as its own duplicate when
                    // the lookup returns the same instance. For example, re-setting the current
                    // name finds this group itself, and that is allowed.
                    if (other != null && !ReferenceEquals(other, syncGroup))
                    {
                        string error = "Duplicate qualified name '{0}:{1}'. Group '{2}' already has the same name.";
                        error = string.Format(error, syncGroup.SourceId, value, other.GroupId);
                        syncGroup.SetEntityFieldError(GroupFields.QualifiedName.Name, error, false);
                        return false;
                    }
                    break;
                case GroupFieldIndex.SourceId:
                    string newSourceId = (string) value;

                    // The proposed source ID is paired with the group's current qualified name,
                    // which is the key the group would have after the change.
                    other = provider.TryGetGroup(newSourceId, syncGroup.QualifiedName);
                    if (other != null && !ReferenceEquals(other, syncGroup))
                    {
                        string error = "Duplicate qualified name '{0}:{1}'. Group '{2}' already has the same name.";
                        error = string.Format(error, value, syncGroup.QualifiedName, other.GroupId);
                        syncGroup.SetEntityFieldError(GroupFields.SourceId.Name, error, false);
                        return false;
                    }

                    // The first child whose qualified name already exists under the new source ID
                    // rejects the whole change, and the error is recorded on the group's SourceId
                    // field.
                    foreach (DataPointEntity dp in syncGroup.DataPoints)
                    {
                        if (provider.ContainsDataPoint(newSourceId, dp.QualifiedName))
                        {
                            string error =
                                "Changing the source ID of group '{0}' to '{1}' would result in a duplicate qualified name of child data point '{2}'";
                            error = string.Format(error, syncGroup.QualifiedName, newSourceId, dp.QualifiedName);
                            syncGroup.SetEntityFieldError(GroupFields.SourceId.Name, error, false);
                            return false;
                        }
                    }

                    break;
            }
            // This is reached only when no duplicate was found, so base validation runs only for
            // values that passed the checks above.
            return base.ValidateFieldValue(involvedEntity, fieldIndex, value);
        }
    }
}
