/*
 * Base for synchronizers that bring a target entity in line with a source entity through a
 * writable provider. Subclasses implement RunSynchronization. SynchronizeEntityFields is a helper
 * that copies plain field values between two LLBLGen entities of the same type, skipping the
 * fields named in a filter.
 */
namespace RENLEZA.Core.DataAccess.Synchronization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENLEZA.Core.DataAccess.Synchronization.Contex;

    using SD.LLBLGen.Pro.ORMSupportClasses;

    public abstract class EntitySynchronizerBase<TEntity, TContext, TTarget>
        : IEntitySynchronizer<TEntity, TContext, TTarget>
        where TContext : ISynchronizerContext where TTarget : IWriteableEntityProvider
    {
        public abstract void RunSynchronization(TEntity source, TEntity target, TTarget targetProvider, TContext context);

        public void SynchronizeEntityFields(IEntity2 source, IEntity2 target, IEnumerable<string> filter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Fields are paired by position i, so both entities must share a runtime type for
            // target.Fields[i] to be the same field as source.Fields[i].
            if (!source.GetType().Equals(target.GetType()))
            {
                throw new InvalidOperationException("Types of source and target entity do not match");
            }

            for (var i = 0; i < source.Fields.Count; i++)
            {
                var sourceField = source.Fields[i];
                // Names in the filter are skipped entirely, which leaves those target fields as
                // they are.
                if (filter.Contains(sourceField.Name))
                {
                    continue;
                }

                var targetField = target.Fields[i];
                // The static object.Equals treats two nulls as equal. Only differing values are
                // written, so target fields whose value already matches are not set again.
                if (!Equals(targetField.CurrentValue, sourceField.CurrentValue))
                {
                    target.SetNewFieldValue(targetField.Name, sourceField.CurrentValue);
                }
            }
        }
    }
}
