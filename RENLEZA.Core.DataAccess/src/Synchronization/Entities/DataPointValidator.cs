using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class DataPointValidator : ValidatorBase
    {
        private readonly CachedEntityProviderBase provider;

        public DataPointValidator(CachedEntityProviderBase provider)
        {
            this.provider = provider;
        }

        public override bool ValidateFieldValue(IEntityCore involvedEntity, int fieldIndex, object value)
        {
            SyncDataPoint dataPoint = (SyncDataPoint)involvedEntity;

            switch ((DataPointFieldIndex)fieldIndex)
            {
                case DataPointFieldIndex.QualifiedName:
                    // Do the same checks for double names as we do in the middle store database
                    // This is done to improve sync performance because otherwise the constraints
                    // will only throw their errors in the end of a synchronization and this hurts performance.
                    string sourceId = dataPoint.ParentGroup.SourceId;
                    SyncDataPoint samePointAlready = this.provider.TryGetDataPoint(sourceId, (string)value);
                    if (samePointAlready != null && !ReferenceEquals(samePointAlready, dataPoint))
                    {
                        string message = "Duplicate qualified name '{0}:{1}'. Data point '{2}' already has the same name.";
                        message = string.Format(message, sourceId, value, samePointAlready.Hash);

                        // Write the error message on the entity
                        dataPoint.SetEntityFieldError(DataPointFields.QualifiedName.Name, message, false);
                        return false;
                    }

                    break;
            }

            return base.ValidateFieldValue(involvedEntity, fieldIndex, value);
        }
    }
}
