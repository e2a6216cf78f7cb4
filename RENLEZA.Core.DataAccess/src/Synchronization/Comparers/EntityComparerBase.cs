/*
 * Shared comparison helpers for synchronizable entities that carry user-defined columns, with the
 * per-pair comparison left to subclasses in RunDiffer. CompareCommon settles the pairs where one
 * side is missing by marking the present side New or Local. CheckColumns compares column values in
 * both directions and raises the entity status through SetSyncStatusChanged, which turns an
 * existing Moved status into MovedAndChanged instead of overwriting it. CompareEntityFields,
 * CompareEntityCollections and CompareEntityWithRelations compare LLBLGen entity fields position
 * by position, skip the named fields, and treat null and empty strings as equal. IsEntityMoved
 * reports whether two parent groups differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.DataAccess.Entities.EntityClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    /// <summary>
    /// Base comparer for entitys
    /// </summary>
    /// <typeparam name="TEntity">type of entity</typeparam>
    /// <typeparam name="TContext">type of comparer</typeparam>
    public abstract class EntityComparerBase<TEntity, TContext>: EntityComparer, IEntityDiffer<TEntity, TContext>
        where TEntity : class, ISynchronizableEntity, IUserColumnsEntity
        where TContext : IComparerContext
    {
        /// <summary>
        /// A ready-made ignore list for CompareEntityFields and CompareEntityCollections. When it
        /// is passed, fields named Id or EnumId are not compared.
        /// </summary>
        protected readonly IEnumerable<string> IgnoredPropertiesNames = new string[] { "Id", "EnumId" };
        
        /// <summary>
        /// Inits EntityComparer
        /// </summary>
        protected EntityComparerBase()
        {
        }

        /// <summary>
        /// Start comparing
        /// <param name="source">Source entity, wich comparing with target</param>
        /// <param name="target">Target entity, wich comparing with source</param>
        /// <param name="context">Comparer context</param>
        /// </summary>
        public abstract void RunDiffer(TEntity source, TEntity target, TContext context);


        /// <summary>
        /// Compare common - existing in source and target
        /// </summary>
        protected virtual bool CompareCommon<T>(ISynchronizable<T> target, ISynchronizable<T> source, IComparerContext context) 
        {
            // A missing target means the item exists only on the source side. It is marked New,
            // and true tells the caller that the pair needs no further comparison.
            if (target == null)
            {
                source.SyncStatus = SyncStatus.New;
                return true;
            }

            // A missing source means the item exists only on the target side, so it is marked
            // Local.
            if (source == null) 
            {
                target.SyncStatus = SyncStatus.Local;
                return true;
            }

            // Both sides are present, so the detailed comparison is left to the caller.
            return false;
        }

        /// <summary>
        /// Set sync status to entities
        /// </summary>
        /// <param name="target">Target entity</param>
        /// <param name="source">Source entity</param>
        protected static void SetSyncStatusChanged(TEntity target, TEntity source)
        {
            // check moved status before setting sync status Changed
            if (target.SyncStatus == SyncStatus.Moved)
            {
                // Both sides receive the same status so they agree. A target already marked Moved
                // keeps that fact as MovedAndChanged.
                source.SyncStatus = target.SyncStatus = SyncStatus.MovedAndChanged;
            }
            else
            {
                source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
            }
        }

        /// <summary>
        /// Compare user cloumns in both direction and set status to column and entity (if needed)
        /// </summary>
        /// <param name="sourcePoint">One entity</param>
        /// <param name="targetPoint">Other entity</param>
        protected static bool CheckColumns(TEntity sourcePoint, TEntity targetPoint)
        {
            // The first pass walks the target's columns and the second walks the source's, so a
            // column on only one side is found from that side. Example: the source has A and B and
            // the target has A. The first pass checks only A. The second pass, with the source as
            // targetPoint, finds no B in the target and marks the source's B Local. Because |=
            // does not short-circuit, both passes always run.
            bool changed = CompareColumnsValues(sourcePoint, targetPoint);
            changed |= CompareColumnsValues(targetPoint, sourcePoint);
            return changed;
        }

        private static bool CompareColumnsValues(TEntity sourcePoint, TEntity targetPoint) 
        {
            // If either entity is null, no status changes and the method returns false. A null
            // sourcePoint is only noticed inside the loop, so that case also returns false.
            if (targetPoint == null)
            { 
                return false;
            }

            bool changed = false;

            foreach (UserDefinedColumnValue column in targetPoint.LocalColumnsList)
            {
                if (sourcePoint == null)
                {
                    return false;
                }
                // Columns are matched by descriptor name. If a name occurs twice, the first match
                // wins.
                UserDefinedColumnValue otherColumn = sourcePoint.LocalColumnsList.FirstOrDefault(col => col.Descriptor.Name == column.Descriptor.Name);

                // The column exists only on targetPoint, so it is marked Local and counts as a
                // change. The two entities are marked changed only when that column holds a
                // non-null value.
                if (otherColumn == null)
                {
                    if (column.GetValue() != null) {
                        SetSyncStatusChanged(targetPoint, sourcePoint);
                    }
                    
                    column.SyncStatus = SyncStatus.Local;
                    changed = true;
                }
                else
                {
                    // A differing value type name marks only the other column's descriptor Changed
                    // and leaves the entity statuses alone. The values are still compared below.
                    if (otherColumn.Descriptor.TypeDescriptor.ValueTypeName != column.Descriptor.TypeDescriptor.ValueTypeName)
                    {
                        otherColumn.Descriptor.SyncStatus = SyncStatus.Changed;
                        changed = true;
                    }

                    // Any nonzero CompareTo result marks both columns Changed and both entities
                    // Changed or MovedAndChanged.
                    int result = column.CompareTo(otherColumn);
                    if (result != 0)
                    {
                        SetSyncStatusChanged(targetPoint, sourcePoint);
                        otherColumn.SyncStatus = column.SyncStatus = SyncStatus.Changed;
                        changed = true;
                    }
                }
            }

            return changed;
        }

        protected bool CompareEntityWithRelations(IEntity2 source, IEntity2 target, IEnumerable<string> filter)
        {
            // All arguments must be non-null and both entities must have the same runtime type.
            // Otherwise the method throws, and otherwise its result is that of
            // CompareEntityFields.
            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");
            if (filter == null) throw new ArgumentNullException("filter");
            if (source.GetType() != target.GetType()) throw new InvalidOperationException();

            // Compare fields
            if (!CompareEntityFields(source, target, filter))
            {
                return false;
            }

            return true;
        }

        protected bool CompareEntityFields(IEntity2 source, IEntity2 target, IEnumerable<string> ignoredFields)
        {
            // Fields are paired by index, so target.Fields[i] is taken to be the same field as
            // source.Fields[i]. CompareEntityWithRelations checks that the types match before
            // calling this.
            for (int i = 0; i < source.Fields.Count; i++)
            {
                IEntityField2 field = source.Fields[i];
                if (!ignoredFields.Contains(field.Name))
                {
                    IEntityField2 field2 = target.Fields[i];
                    // The static Equals treats two nulls as equal and does not throw when one
                    // value is null.
                    var areEqual = Equals(field2.CurrentValue, field.CurrentValue);
                    if (!areEqual)
                    {
                        if (field2.DataType == typeof(string))
                        {
                            var val2 = ((string) field2.CurrentValue);
                            var val1 = ((string) field.CurrentValue);
                            // For string fields, null and "" count as equal. Example: a source
                            // value of null and a target value of "" are both IsNullOrEmpty, so
                            // the loop continues.
                            if (string.IsNullOrEmpty(val2) && string.IsNullOrEmpty(val1))
                            {
                                continue;
                            }
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        protected bool CompareEntityCollections(IEnumerable<IEntity2> sourceCollection, IEnumerable<IEntity2> targetCollection, IEnumerable<string> ignoredPropertiesNames) 
        {
            // Each sequence is turned into a list at most once and reused if it already is one,
            // because the lambdas below enumerate target once for every source entity.
            IList<IEntity2> source = sourceCollection as IList<IEntity2> ?? sourceCollection.ToList();
            IList<IEntity2> target = targetCollection as IList<IEntity2> ?? targetCollection.ToList();

            if (source.Count() != target.Count())
            {
                return false;
            }

            // After the counts match, every source entity must equal at least one target entity on
            // the non-ignored fields. A target entity may serve as the match for several source
            // entities.
            return source.All(sourceEntity =>
                                target.Any(tar => 
                                    CompareEntityFields(sourceEntity, tar, ignoredPropertiesNames)));
        }

        protected static bool IsEntityMoved(GroupEntity localGroup, GroupEntity externalGroup) 
        {
            // Returns true when exactly one group is null, or when both exist with different
            // QualifiedName values. Two null groups give false.
            return (localGroup == null && externalGroup != null) || (localGroup != null && externalGroup == null) || localGroup != null && localGroup.QualifiedName != externalGroup.QualifiedName;
        }
    }
}
