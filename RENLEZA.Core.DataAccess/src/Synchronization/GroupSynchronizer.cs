/*
 * Synchronizes one group from a source tree onto a target tree held by a writeable provider, then,
 * as the context allows, its fields, localizations, user column values, tags, data points and
 * child groups. RunSynchronization first checks that source and target either point at each other
 * or that only one side exists. It then runs the group column synchronizer and uses SyncStatus to
 * decide whether to create a linked target, delete or skip a local target, or go on. Missing
 * target groups are built top-down by EnsureParentGroupTree and CreateLinkedTargetGroup. Child
 * groups recurse back into RunSynchronization, and data points go to a DataPointSynchronizer that
 * holds a reference back to this instance.
 */
using System;
using System.Globalization;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class GroupSynchronizer : TaggableEntitySynchronizerBase<SyncGroup, IGroupSynchronizerContext, IWriteableDataEntityProvider>
    {
        #region Error Messages

        /// <summary>
        /// Messages with placeholders are formatted by ValidateGroupParameters: {0} is a group's
        /// QualifiedName and {1}, where present, the GroupId of that group's SyncItem.
        /// </summary>
        private const string NullSourceGroupMessage = "Source group is null although target group '{0}' is linked to group '{1}'.";
        private const string TargetCanOnlyBeNullMessage = "Target group can only be null if the status of source group '{0}' is set to [New].";
        private const string NullTargetGroupMessage = "Target group is null although source group '{0}' is linked to group '{1}'.";
        private const string SourceGroupHasInvalidReference = "Source group '{0}' has no valid reference link to the target item.";
        private const string TargetHasNoValidReference = "Target has no valid reference link to the source group '{0}'.";
        private const string BothGroupsAreNull = "Both source and target groups are null";
        #endregion

        /// <summary> Provides functionality for the synchronization of data point </summary>
        public DataPointSynchronizer DPSynchronizer { get; set; }
        /// <summary>
        /// Wires the data point synchronizer back to this instance so both work on the same group
        /// synchronizer; a DataPointSynchronizer assigned later through the setter has this link
        /// only if the caller sets it.
        /// </summary>
        public GroupSynchronizer()
        {
            DPSynchronizer = new DataPointSynchronizer
            {
                GroupSynchronizer = this                
            };
        }
        /// <summary>
        /// Tag changes from the base class go through TagUtil; here and in RemoveTagFromEntity the
        /// cast needs target to be a GroupEntity, otherwise an InvalidCastException is thrown.
        /// </summary>
        protected override void AddTagToEntity(ITaggableEntity target, AppTagEntity tagEntity)
        {
            TagUtil.SetGroupTag((GroupEntity) target, tagEntity, true);
        }

        protected override void RemoveTagFromEntity(ITaggableEntity target, AppTagEntity tagEntity)
        {
            TagUtil.RemoveGroupTag((GroupEntity)target, tagEntity, true, true);
        }
        /// <summary>
        /// Copies group fields except context.IgnoredProperties, then localized fields for the
        /// cultures the context names.
        /// </summary>
        private void SynchronizeGroupEntityFields(SyncGroup source, SyncGroup target, IGroupSynchronizerContext context)
        {
            SynchronizeEntityFields(source, target, context.IgnoredProperties);

            // A culture the source has no localization for leaves any target localization for that
            // culture untouched.
            foreach (CultureInfo culture in context.SynchronizationCultures)
            {
                GroupLocalizationEntity sourceLocalization = source.TryGetLocalizedContent(culture);
                if (sourceLocalization != null)
                {
                    GroupLocalizationEntity targetLocalization = target.TryGetLocalizedContent(culture);
                    if (targetLocalization == null)
                    {
                        // The new localization is keyed by the target's GroupId and the culture
                        // name and added before copying, so the field copy below fills a row that
                        // already belongs to the target.
                        targetLocalization = new GroupLocalizationEntity(target.GroupId, culture.Name);
                        target.Localizations.Add(targetLocalization);
                    }
                    SynchronizeEntityFields(sourceLocalization, targetLocalization, context.IgnoredLocalizedProperties);
                }                
            }
        }

        /// <summary>
        /// Either group may be null but not both (see ValidateGroupParameters); only context is
        /// null-checked here.
        /// </summary>
        public override void RunSynchronization(SyncGroup source, SyncGroup target, IWriteableDataEntityProvider targetProvider, IGroupSynchronizerContext context)
        {
            if (context == null) throw new ArgumentNullException("context");
            
            bool hasAtLeastOneNewItem = false;

            // Validation runs before anything writes to the provider, so broken links throw before
            // columns or groups change.
            ValidateGroupParameters(source, target);

            ColumnSynchronizer<IWriteableDataEntityProvider> columnSynchronizer =
                new ColumnSynchronizer<IWriteableDataEntityProvider>(UserDefinedColumnType.Group);
            // Column synchronization runs on every call that passes validation, including each
            // recursive call for a child group, and before any of the early returns below.
            columnSynchronizer.RunSynchronization(targetProvider, context);

            if (source != null && source.SyncStatus == SyncStatus.New)
            {
                hasAtLeastOneNewItem = true;
                if (context.ImportNewData)
                {
                    SyncGroup targetparent = null;
                    if (source.ParentGroup != null)
                    {
                        // The target parent chain is found or created first so the new group can
                        // be registered under its parent.
                        targetparent = EnsureParentGroupTree((SyncGroup) source.ParentGroup, targetProvider);
                    }
                    
                    // Reassigns the target parameter to the new linked group; everything below
                    // works on it.
                    target = CreateLinkedTargetGroup(source, targetProvider, targetparent);
                    
                    // Marks the descriptor of each column value on the new group as Changed before
                    // SynchronizeEntities synchronizes user column values.
                    foreach (UserDefinedColumnValue value in target.ColumnsList)
                    {
                        value.Descriptor.SyncStatus = SyncStatus.Changed;
                    }
                    // The freshly created group is not in sync - yet
                    source.SyncStatus = target.SyncStatus = SyncStatus.New;
                }
                else
                {
                    // A new source with import off changes nothing: no status is set and its data
                    // points and children are not visited.
                    return;
                }
            }
            else if (target.SyncStatus == SyncStatus.Local)
            {
                // Target is Local here and is non-null, since validation rejects a null target
                // unless the source is New.
                if (context.DeleteLocalOnly)
                {
                    // The local group is only flagged deleted; its status stays Local and its
                    // children and data points are not visited.
                    target.IsDeleted = true;
                    return;
                }

                if (context.MoveRelocatedData || target.IsDeleted)
                {
                    // A Local target goes on only when relocation is off and it is not deleted, so
                    // the undelete below never applies to a Local target.
                    return;
                }
            }
            // Re-created group - Undelete
            if (target.IsDeleted)
            {
                target.IsDeleted = false;
            }

            // hasAtLeastOneNewItem is true only after a New source created its target, which
            // forces the field copy in SynchronizeEntities.
            SynchronizeEntities(target, source, context, targetProvider, hasAtLeastOneNewItem);

            // source is null when only the target exists; then only the target is marked Synced.
            if (source != null)
            {
                source.SyncStatus = SyncStatus.Synced;
            }
            target.SyncStatus = SyncStatus.Synced;
        }

        /// <summary>
        /// Order of work: group fields, user column values, tags, data points, then child groups.
        /// Note the parameter order is target first.
        /// </summary>
        private void SynchronizeEntities(SyncGroup target, SyncGroup source,
            IGroupSynchronizerContext context, IWriteableDataEntityProvider targetProvider, bool isNewItem)
        {
            // && binds tighter than ||, so this reads isNewItem || (SynchronizeChangedProperties
            // && !IgnoreGroupData && source != null); e.g. not new, changed properties on, group
            // data not ignored but source null gives false and fields are skipped.
            if (isNewItem || context.SynchronizeChangedProperties && !context.IgnoreGroupData && source != null)
            {
                SynchronizeGroupEntityFields(source, target, context);
            }

            // Runs for every group that reaches this point, with source possibly null.
            SynchronizeUserColumnsValues(source, target, context);

            if (context.SynchronizeTags)
            {
                SynchronizeTags(source, target, targetProvider);
            }

            if (context.IncludeDataPoints)
            {
                SynchronizeGroupsDataPoints(source, target, targetProvider, context);
            }

            if (context.RecurseChildGroups)
            {
                RecurseGroupSynchronization(source, target, targetProvider, context);
            }
        }

        private void SynchronizeGroupsDataPoints(SyncGroup source, SyncGroup target, IWriteableDataEntityProvider targetProvider,
                                                 IGroupSynchronizerContext context)
        {
            // With no source the target's own data points are walked, so local ones can still be
            // deleted.
            var dataPoints = source != null
                                 ? source.MergedDataPoints
                                 : target.SyncDataPoints;

            foreach (SyncDataPoint dataPoint in dataPoints)
            {
                // Local data points are never passed to DPSynchronizer; they are only flagged
                // deleted when DeleteLocalOnly is set.
                if (dataPoint.SyncStatus == SyncStatus.Local)
                {
                    if (context.DeleteLocalOnly && !dataPoint.IsDeleted)
                    {
                        dataPoint.IsDeleted = true;
                    }
                }
                else
                {
                    // Example: status Changed gives true; Moved with ParentGroup equal to source
                    // gives true; Moved under any other parent gives false, so the roles swap and
                    // the item itself becomes src and its SyncItem trgt.
                    bool sourceIsParent = (dataPoint.SyncStatus != SyncStatus.Moved && dataPoint.SyncStatus != SyncStatus.MovedAndChanged) || ReferenceEquals(source, dataPoint.ParentGroup);
                    SyncDataPoint trgt = sourceIsParent ? dataPoint : dataPoint.SyncItem;
                    SyncDataPoint src = sourceIsParent ? dataPoint.SyncItem : dataPoint;

                    // Re-create deleted items
                    if (src != null && src.IsDeleted)
                    {
                        // Undeletes the src side before synchronizing.
                        src.IsDeleted = false;
                    }
                    if (dataPoint.SyncStatus == SyncStatus.Moved || dataPoint.SyncStatus == SyncStatus.MovedAndChanged)
                    {
                        if (context.MoveRelocatedData)
                        {
                            // The move happens before DPSynchronizer runs, so that run sees the
                            // new parent and the status MoveDataPoint sets.
                            MoveDataPoint(dataPoint, target, targetProvider);
                        }
                    }

                    DPSynchronizer.RunSynchronization(trgt, src, targetProvider, context.DataPointSynchronizerContext);
                }
            }
        }
        /// <summary>
        /// If the data point's parent is not target, the linked item dataPoint.SyncItem is moved
        /// under target; otherwise the data point itself is moved under the SyncItem of the group
        /// that holds its linked item, or null if that group is null.
        /// </summary>
        private static void MoveDataPoint(SyncDataPoint dataPoint,SyncGroup target,
            IWriteableDataEntityProvider targetProvider)
        {
            bool parentIsTarget = !ReferenceEquals(target, dataPoint.ParentGroup);

            SyncDataPoint src;
            SyncGroup trgt;
            if (parentIsTarget)
            {
                src = dataPoint.SyncItem;
                trgt = target;
            }
            else
            {
                src = dataPoint;
                var linkedGroup = (SyncGroup) dataPoint.SyncItem.ParentGroup;
                trgt = linkedGroup == null ? null : linkedGroup.SyncItem;
            }
            
            targetProvider.MoveDataPoint(src, trgt);

            if (trgt != null)
            {
                // Both sides become Changed only when a destination group exists; a move to null
                // leaves both statuses as they were.
                dataPoint.SyncStatus = dataPoint.SyncItem.SyncStatus = SyncStatus.Changed;
            }
        }

        private void RecurseGroupSynchronization(SyncGroup source, SyncGroup target,
                                                 IWriteableDataEntityProvider targetProvider, IGroupSynchronizerContext context)
        {
            // With no source the target's own child groups are walked.
            var groups = source != null
                             ? source.MergedChildGroups
                             : target.SyncChildGroups;

            foreach (SyncGroup group in groups)
            {
                bool sourceIsParent;

                if (group.SyncStatus == SyncStatus.Local)
                {
                    // A Local child goes in as the second argument, with its SyncItem as the
                    // first.
                    sourceIsParent = false;
                }
                else if (group.SyncStatus == SyncStatus.Moved || group.SyncStatus == SyncStatus.MovedAndChanged)
                {
                    // A moved child keeps its own place only if its parent is this source;
                    // otherwise the roles swap as for Local.
                    sourceIsParent = ReferenceEquals(source, group.ParentGroup);
                }
                else
                {
                    sourceIsParent = true;
                }

                var trgt = sourceIsParent ? group : group.SyncItem;
                var src = sourceIsParent ? group.SyncItem : group;

                if (group.SyncStatus == SyncStatus.Moved || group.SyncStatus == SyncStatus.MovedAndChanged)
                {
                    if (context.MoveRelocatedData)
                    {
                        // Moving before the recursive call means the child is synchronized in its
                        // new place.
                        MoveGroup(group, target, targetProvider);
                    }
                }

                // Each child passes through the whole RunSynchronization, including validation and
                // the column synchronizer.
                RunSynchronization(trgt, src, targetProvider, context);
            }
        }

        /// <summary>
        /// Same choice as MoveDataPoint: the linked item moves under targetParent, or the group
        /// itself moves under the SyncItem of its linked item's parent (null if none).
        /// </summary>
        private static void MoveGroup(SyncGroup group, SyncGroup targetParent, IWriteableDataEntityProvider targetProvider)
        {
            bool parentIsTarget = !ReferenceEquals(targetParent, @group.ParentGroup);

            SyncGroup src;
            SyncGroup trgt;

            if (parentIsTarget)
            {
                src = group.SyncItem;
                trgt = targetParent;
            }
            else
            {
                src = group;
                SyncGroup parentItem = (SyncGroup) group.SyncItem.ParentGroup;
                trgt = parentItem == null ? null : parentItem.SyncItem;
            } 
            targetProvider.MoveGroup(src, trgt);
            // Both sides are Synced before RecurseGroupSynchronization calls RunSynchronization
            // for this pair, so its New and Local branches are skipped.
            group.SyncStatus = group.SyncItem.SyncStatus = SyncStatus.Synced;
        }

        /// <summary>
        /// Example outcomes: a New source with no target and no SyncItem passes; a Changed source
        /// with no target throws ArgumentNullException; two groups that exist but do not point at
        /// each other throw InvalidOperationException.
        /// </summary>
        private static void ValidateGroupParameters(SyncGroup source, SyncGroup target)
        {
            if (source == null && target == null)
            {
                throw new InvalidOperationException("Both source and target groups are null");
            }
            /* Both groups must reference each other or have both references null.
             * A group can be new - in that case only the source is set.
             * A group can lose its link - in that case  only the target is set.
             * If a new group is synchronized it will create a target and set the references on both sides.
             * THUS BOTH REFERNCES CAN *NEVER* BE NULL
            */
            if (source == null)
            {
                // With no source, a target may not still point at a linked item.
                if (target.SyncItem != null)
                {
                    string message = string.Format(NullSourceGroupMessage, target.QualifiedName, target.SyncItem.GroupId);
                    throw new ArgumentException(message, "source");
                }
            }
            else if (source.SyncStatus != SyncStatus.New && target == null)
            {
                // A target may be missing only for a New source.
                string message = string.Format(TargetCanOnlyBeNullMessage, source.QualifiedName);
                throw new ArgumentNullException("target", message);
            }

            if (target == null)
            {
                // source is non-null here because the both-null case threw above.
                if (source.SyncItem != null)
                {
                    string message = string.Format(NullTargetGroupMessage, source.QualifiedName, source.SyncItem.GroupId);
                    throw new ArgumentException(message, "source");
                }
            }
            else if (source != null)
            {
                // Links are compared by reference, so a distinct object with equal data fails.
                if (source.SyncItem == null || !ReferenceEquals(source.SyncItem, target))
                {
                    string message = string.Format(SourceGroupHasInvalidReference, source.QualifiedName);
                    throw new InvalidOperationException(message);
                }
                if (target.SyncItem == null || !ReferenceEquals(target.SyncItem, source))
                {
                    string message = string.Format(TargetHasNoValidReference, source.QualifiedName);
                    throw new InvalidOperationException(message);
                }
            }
        }

        /// <summary>
        /// Returns the target group linked to sourceGroup, creating missing ancestors first; e.g.
        /// for A &gt; B with neither linked, Ensure(B) calls Ensure(A), which creates A', then B'
        /// is created under A'.
        /// </summary>
        public SyncGroup EnsureParentGroupTree(SyncGroup sourceGroup, IWriteableDataEntityProvider targetProvider)
        {
            if (sourceGroup == null) throw new ArgumentNullException("sourceGroup");
            if (targetProvider == null) throw new ArgumentNullException("targetProvider");

            // The parent exists in target
            if (sourceGroup.SyncItem != null)
            {
                // An existing link is returned without checking that link's own ancestors.
                return sourceGroup.SyncItem;
            }

            SyncGroup targetparent = null;
            
            if (sourceGroup.ParentGroup != null)
            {
                // Recursing before creating builds the chain from the root down, so each parent
                // exists before its child is registered.
                targetparent = EnsureParentGroupTree((SyncGroup) sourceGroup.ParentGroup, targetProvider);
            }
            
            // Create new group in target including ascendants 
            SyncGroup trgt = CreateLinkedTargetGroup(sourceGroup, targetProvider, targetparent);
            
            return trgt;
        }
        /// <summary>
        /// Creates a target group through the provider, copies name and SourceId, links it both
        /// ways to linkedGroup, and adds one localization per supported culture.
        /// </summary>
        private static SyncGroup CreateLinkedTargetGroup(SyncGroup linkedGroup, IWriteableDataEntityProvider dataProvider, SyncGroup parentGroup)
        {
            if (linkedGroup == null) throw new ArgumentNullException("linkedGroup");

            SyncGroup newGroup = dataProvider.CreateGroupInstance();
            newGroup.QualifiedName = linkedGroup.QualifiedName;
            newGroup.SourceId = linkedGroup.SourceId;

            // The two-way link is the state ValidateGroupParameters needs for a later run on this
            // pair.
            newGroup.SyncItem = linkedGroup;
            linkedGroup.SyncItem = newGroup;

            foreach (CultureInfo c in dataProvider.GetSupportedCultures())
            {
                GroupLocalizationEntity localization = new GroupLocalizationEntity { Locale = c.Name };
                
                // This == compares references, so only the static InvariantCulture instance gets a
                // default LocalizedName; other cultures get a localization with only Locale set.
                if (c == CultureInfo.InvariantCulture)
                {
                    localization.LocalizedName = EntityUtil.GetDefaultLocalizedName(newGroup, newGroup.QualifiedName);
                }
                newGroup.Localizations.Add(localization);
            }
            
            if (parentGroup != null)
            {
                // Without a parent, ParentGroupId keeps whatever CreateGroupInstance gave it.
                newGroup.ParentGroupId = parentGroup.GroupId;
            }

            // The group is handed to the provider with its parent id so it can be stored under
            // that parent.
            dataProvider.RegisterGroup(newGroup, newGroup.ParentGroupId);
            return newGroup;
        }
    }
}
