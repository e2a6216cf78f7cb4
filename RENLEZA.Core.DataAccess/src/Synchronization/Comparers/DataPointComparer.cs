/*
 * Decides how a source and a target data point relate in a synchronization, and records the result
 * in SyncStatus on both points. RunDiffer first handles a missing side. It then flags a
 * parent-group move and runs a fixed chain of checks: common fields, own fields and relations,
 * unit, localized content, tags, roles, bit fields, enumerations and columns. The checks in this
 * class mark both points Changed and return true at the first difference, and RunDiffer stops at
 * the first true. The context supplies the ignored property names and the cultures, and its flags
 * switch whole checks off.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENLEZA.Core.DataAccess.Synchronization.Contex;
    using RENLEZA.Core.DataAccess.Synchronization.Entities;
    using RENLEZA.DataAccess.Entities.EntityClasses;

    using SD.LLBLGen.Pro.ORMSupportClasses;

    public class DataPointComparer : EntityComparerBase<SyncDataPoint, IDataPointComparerContext>
    {
        private const string ArgumentsNullMessage = "Both arguments source and target are null";

        /// <summary>
        /// Property names left out when comparing bit-field rows and their localized rows, so that
        /// rows are matched by content and not by these two values.
        /// </summary>
        private readonly IEnumerable<string> _ignoredBitFieldProperties = new[] { "Id", "DpBfId" };

        public override void RunDiffer(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IDataPointComparerContext context)
        {
            // Only the case where both sides are null throws. A single null side decides the
            // status at once and skips every comparison.
            if (sourcePoint == null && targetPoint == null)
            {
                throw new ArgumentNullException("targetPoint", ArgumentsNullMessage);
            }

            if (sourcePoint == null)
            {
                // sourcePoint == null is for target completely new, not existing in source.
                targetPoint.SyncStatus = SyncStatus.Local;
                return;
            }

            if (targetPoint == null)
            {
                // targetPoint == null is for source completely new, not existing in target.
                sourcePoint.SyncStatus = SyncStatus.New;
                return;
            }

            #region Moved

            // Moved is set without returning, so the comparison goes on. If no later step finds a
            // difference, the final check keeps Moved instead of overwriting it with Synced.
            if (IsEntityMoved(targetPoint.ParentGroup, sourcePoint.ParentGroup))
            {
                targetPoint.SyncStatus = sourcePoint.SyncStatus = SyncStatus.Moved;
            }

            #endregion

            #region Common

            // When the base class's common comparison reports true, the method ends with whatever
            // status that comparison left.
            if (CompareCommon(targetPoint, sourcePoint, context))
            {
                return;
            }

            #endregion

            #region Object

            // Uses context.IgnoredProperties. For DataPointSyncContext this list excludes the key
            // columns and the fields that later steps compare in their own way, such as the unit
            // and enum ids.
            if (!CompareEntityWithRelations(targetPoint, sourcePoint, context.IgnoredProperties))
            {
                SetSyncStatusChanged(targetPoint, sourcePoint);
                return;
            }

            #endregion

            #region Unit

            if (context.SynchronizeUnits)
            {
                // One fresh GUID serves as the name for a missing or empty unit on both sides. Two
                // points without a unit therefore compare equal, while a point without a unit
                // never matches a named one. Example: source Unit null and target DefaultName "kg"
                // gives GUID versus "kg", so the points are Changed.
                var @default = Guid.NewGuid().ToString();
                var sourceUnitDefaultName = sourcePoint.Unit == null || string.IsNullOrEmpty(sourcePoint.Unit.DefaultName) ? @default : sourcePoint.Unit.DefaultName;
                var targetUnitDefaultName = targetPoint.Unit == null || string.IsNullOrEmpty(targetPoint.Unit.DefaultName) ? @default : targetPoint.Unit.DefaultName;

                // string.Equals with two strings is ordinal and case-sensitive, so "KG" and "kg"
                // count as different units.
                if (!string.Equals(sourceUnitDefaultName, targetUnitDefaultName))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return;
                }
            }

            #endregion

            #region Localized properties

            // Only cultures where the source has localized content are checked. Missing target
            // content for such a culture counts as a difference, but content that exists only in
            // the target is not examined. An empty culture list skips this step.
            for (var i = 0; i < context.SynchronizationCultures.Count(); i++)
            {
                var synchronizationCulture = context.SynchronizationCultures.ElementAt(i);
                var source = sourcePoint.TryGetLocalizedContent(synchronizationCulture);

                if (source != null)
                {
                    var target = targetPoint.TryGetLocalizedContent(synchronizationCulture);

                    var ignoredLocalizedProperties = context.IgnoredLocalizedProperties;
                    bool areEqual = target != null &&
                                    CompareEntityWithRelations(
                                        target,
                                        source,
                                        ignoredLocalizedProperties);

                    if (!areEqual)
                    {
                        SetSyncStatusChanged(targetPoint, sourcePoint);
                        return;
                    }
                }
            }

            #endregion

            // The remaining checks run in this order: tags, roles, bit fields, enums, columns.
            // Each one returns true once it has found and recorded a difference.
            if (CheckTags(sourcePoint, targetPoint, context))
            {
                return;
            }

            if (CheckDataPointRoles(sourcePoint, targetPoint, context))
            {
                return;
            }

            #region BitField

            if (CheckBitFields(sourcePoint, targetPoint, context))
            {
                return;
            }

            #endregion

            #region Enum

            if (CheckEnums(sourcePoint, targetPoint, context))
            {
                return;
            }

            #endregion

            if (CheckColumns(sourcePoint, targetPoint))
            {
                return;
            }

            // Reached only when no step found a difference, so a Moved status from earlier
            // survives and everything else becomes Synced.
            if (targetPoint.SyncStatus != SyncStatus.Moved)
            {
                targetPoint.SyncStatus = sourcePoint.SyncStatus = SyncStatus.Synced;
            }
        }

        /// <summary>
        /// When both points have an enum, their Enumerations collections are compared. Exactly one
        /// enum counts as a difference, and no enum on either side passes. If both enums match, the
        /// else-if also evaluates to false, so the method returns false.
        /// </summary>
        private bool CheckEnums(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IDataPointComparerContext context)
        {
            if (context.SynchronizeEnums)
            {
                if (AreBothEnumeration(sourcePoint, targetPoint) && !CompareEntityCollections(sourcePoint.Enumerations, targetPoint.Enumerations, IgnoredPropertiesNames))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
                else if (OnlyOneIsEnum(sourcePoint, targetPoint))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            return false;
        }

        private static bool OnlyOneIsEnum(SyncDataPoint sourcePoint, SyncDataPoint targetPoint)
        {
            return sourcePoint.Enum != null && targetPoint.Enum == null || sourcePoint.Enum == null && targetPoint.Enum != null;
        }

        /// <summary>
        /// Runs three stages for two bit-field points: row values, localized rows, then roles. A
        /// point that is a bit field on only one side counts as changed. The method returns true to
        /// stop RunDiffer.
        /// </summary>
        private bool CheckBitFields(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IDataPointComparerContext context)
        {
            if (context.SynchronizeBitFields)
            {
                if (AreBothBitFields(sourcePoint, targetPoint))
                {
                    if (!CompareEntityCollections(sourcePoint.DpBitFields, targetPoint.DpBitFields, _ignoredBitFieldProperties))
                    {
                        SetSyncStatusChanged(targetPoint, sourcePoint);
                        return true;
                    }

                    if (!CompareBitFieldsLocalization(sourcePoint.DpBitFields, targetPoint.DpBitFields))
                    {
                        SetSyncStatusChanged(targetPoint, sourcePoint);
                        return true;
                    }

                    // CompareBitFieldRoles has already set the Changed status before it returns
                    // true, so nothing is set here.
                    if (CompareBitFieldRoles(sourcePoint, targetPoint, context))
                    {
                        return true;
                    }
                }
                else if (OnlyOneIsBitField(sourcePoint, targetPoint))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pairs bit fields by Index in both directions, so a role difference is found whichever
        /// side has the extra or differing roles. SingleOrDefault throws if one side holds two bit
        /// fields with the same Index.
        /// </summary>
        private bool CompareBitFieldRoles(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IDataPointComparerContext context)
        {
            foreach (var sourceBitField in sourcePoint.DpBitFields)
            {
                var bitFieldCopy = sourceBitField;

                if (CheckBitFieldRoles(sourceBitField, targetPoint.DpBitFields.SingleOrDefault(bf => bf.Index == bitFieldCopy.Index), context))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            foreach (var targetBitField in targetPoint.DpBitFields)
            {
                var bitFieldCopy = targetBitField;

                if (CheckBitFieldRoles(targetBitField, sourcePoint.DpBitFields.SingleOrDefault(bf => bf.Index == bitFieldCopy.Index), context))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the non-deleted roles differ, the reverse sense of the Compare
        /// helpers. It only reports the difference and leaves setting the status to its caller.
        /// </summary>
        private bool CheckBitFieldRoles(DpBitFieldEntity source, DpBitFieldEntity target, IDataPointComparerContext context)
        {
            if (context.SynchronizeRoles)
            {
                // Relation rows flagged IsDeleted are dropped, so removed role links do not count
                // as differences.
                var sourceRoles = source.RelationDpBfRoles.Where(r => !r.IsDeleted).Select(r => r.Role);
                var targetRoles = target.RelationDpBfRoles.Where(r => !r.IsDeleted).Select(r => r.Role);
                if (!CompareEntityCollections(sourceRoles, targetRoles, IgnoredPropertiesNames))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool OnlyOneIsBitField(SyncDataPoint sourcePoint, SyncDataPoint targetPoint)
        {
            return (sourcePoint.IsBitField && !targetPoint.IsBitField) || (!sourcePoint.IsBitField && targetPoint.IsBitField);
        }

        /// <summary>
        /// Compares the Role entities of the point's non-deleted role relations in the same way as
        /// the per-bit-field check, but sets Changed itself.
        /// </summary>
        private bool CheckDataPointRoles(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IDataPointComparerContext context)
        {
            if (context.SynchronizeRoles)
            {
                var sourceRoles = sourcePoint.RelationDpRole.Where(r => !r.IsDeleted).Select(r => r.Role);
                var targetRoles = targetPoint.RelationDpRole.Where(r => !r.IsDeleted).Select(r => r.Role);
                if (!CompareEntityCollections(sourceRoles, targetRoles, IgnoredPropertiesNames))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the broader IComparerContext because it needs only SynchronizeTags. Tag links
        /// flagged IsDeleted are excluded before the AppTag entities are compared.
        /// </summary>
        private bool CheckTags(SyncDataPoint sourcePoint, SyncDataPoint targetPoint, IComparerContext context)
        {
            if (context.SynchronizeTags)
            {
                var sourceTags = sourcePoint.Tags.Where(t => !t.IsDeleted).Select(tag => tag.AppTag);
                var targetTags = targetPoint.Tags.Where(t => !t.IsDeleted).Select(tag => tag.AppTag);
                if (!CompareEntityCollections(sourceTags, targetTags, IgnoredPropertiesNames))
                {
                    SetSyncStatusChanged(targetPoint, sourcePoint);
                    return true;
                }
            }

            return false;
        }

        private static bool AreBothEnumeration(SyncDataPoint source, SyncDataPoint target)
        {
            return source.Enum != null && target.Enum != null;
        }

        private static bool AreBothBitFields(SyncDataPoint source, SyncDataPoint target)
        {
            return source.IsBitField && target.IsBitField;
        }

        /// <summary>
        /// Returns true when every source bit field has the same localized rows as the target bit
        /// field with the same Index. Only the source list is walked; the earlier collection
        /// comparison has already checked that the sets of rows match.
        /// </summary>
        private bool CompareBitFieldsLocalization(IEnumerable<DpBitFieldEntity> sourceBitFields, IEnumerable<DpBitFieldEntity> targetBitFields)
        {
            foreach (var sourceBitField in sourceBitFields)
            {
                var sourceBitFieldCopy = sourceBitField;
                var targetBitField = targetBitFields.SingleOrDefault(bf => bf.Index == sourceBitFieldCopy.Index);

                if (!CompareEntityCollections(sourceBitField.DpBitFieldsLocalized, targetBitField.DpBitFieldsLocalized, _ignoredBitFieldProperties))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
