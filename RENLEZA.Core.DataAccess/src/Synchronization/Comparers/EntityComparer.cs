/*
 * Compares two LLBLGen entities by one typed child collection, or two fields by their current
 * values. Compare finds in each entity the single member collection that is enumerable as T. It
 * treats a collection present on only one side as a difference and requires equal counts. It then
 * asks the caller's predicate whether each source item has a match in the target collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    public class EntityComparer
    {
        public bool Compare<T>(IEntity2 source, IEntity2 target, Func<T, IEnumerable<T>, bool> compare)
        {
            if (target == null)
            {
                return false;
            }

            // SingleOrDefault throws if more than one member collection of an entity is enumerable
            // as T.
            var sourceEntities = source.GetMemberEntityCollections().SingleOrDefault(col => col is IEnumerable<T>) as IEnumerable<T>;
            var targetEntities = target.GetMemberEntityCollections().SingleOrDefault(col => col is IEnumerable<T>) as IEnumerable<T>;

            if (sourceEntities == null && targetEntities != null)
            {
                return false;
            }

            if (targetEntities == null && sourceEntities != null)
            {
                return false;
            }

            if (sourceEntities != null)
            {
                if (sourceEntities.Count() != targetEntities.Count())
                {
                    return false;
                }

                // Only source items are tested against the whole target list; target items are not
                // checked in turn.
                return sourceEntities.All(entity => compare(entity, targetEntities));
            }

            // Reached when neither entity has a collection of T, which counts as equal.
            return true;
        }

        public bool CompareEntityFields(IEntityField2 sourceField, IEntityField2 targetField )
        {
            if (sourceField == null)
            {
                throw new ArgumentNullException("sourceField");
            }
            if (targetField == null)
            {
                throw new ArgumentNullException("targetField");
            }

            // The static object.Equals treats two nulls as equal and otherwise uses the value's
            // own Equals, so two boxed values of the same type compare by value.
            return Equals(targetField.CurrentValue, sourceField.CurrentValue);
        }
    }
}
