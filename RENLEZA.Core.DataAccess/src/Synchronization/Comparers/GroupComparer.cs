using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    /// <summary>
    /// Handles the comparison of ChartGroups.
    /// </summary>
    public class GroupComparer : EntityComparerBase<SyncGroup, IGroupComparerContext>
    {
        private const string ArgumentsNullMessage = "Both arguments source and target are null";

        private readonly DataPointComparer _dataPointComparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupComparer"/> class.
        /// </summary>
        public GroupComparer()
        {
            this._dataPointComparer = new DataPointComparer();
        }

        /// <summary>
        /// Runs the comparison of the specified source and target groups.
        /// </summary>
        /// <param name="source">The source group.</param>
        /// <param name="target">The target group.</param>
        /// <param name="context">The context of the comparison.</param>
        public override void RunDiffer(SyncGroup source, SyncGroup target, IGroupComparerContext context)
        {
            this.GroupComparison(source, target, context);
        }

        /// <summary>
        /// Note that 'branchparent' is not test coverage here (<see cref="RunDiffer"/> calls it with null).
        /// This is purely for performance issues to avoid having to search the source/target
        /// to try to find the parent of 'branch' when searching for child groups.
        /// </summary>
        /// <param name="source">The source group.</param>
        /// <param name="target">The target group.</param>
        /// <param name="context">The context of the comparison.</param>
        /// <param name="branchParentQName"> BranchParent. </param>
        private void GroupComparison(
            SyncGroup source, SyncGroup target, IGroupComparerContext context, string branchParentQName = null)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (source == null && target == null)
            {
                // Internal errors when argument values are null
                throw new ArgumentNullException("target", ArgumentsNullMessage);
            }

            // Quick fix for sync if it does not exist in the importer datasource.
            if (source == null)
            {
                target.SyncStatus = SyncStatus.Local;
            }

            if (target == null)
            {
                source.SyncStatus = SyncStatus.New;
            }

            if (target != null && source != null && IsEntityMoved(target.ParentGroup, source.ParentGroup))
            {
                source.SyncStatus = target.SyncStatus = SyncStatus.Moved;
            }

            // Compare the groupSyncStatus, qName and sourceId.
            bool commonResult = CompareCommon<SyncGroup>(target, source, context);
            if (!commonResult)
            {
                CompareGroupLocalizations(target, source, context);
            }
            
            if (context.IncludeDataPoints)
            {
                this.CompareGroupDataPoints(source, target, context.DataPointComparercContext);
            }

            // This depends on the CompareGroupLocalizations method and thas has to be run before this step.
            CheckColumns(source, target);

            if (context.RecurseChildGroups)
            {
                this.CompareChildGroups(source, target, branchParentQName, context);
            }

            if (context.SynchronizeTags)
            {
                if (target != null && source != null)
                {
                    bool result = CompareEntityCollections(
                    source.Tags.Select(tag => tag.AppTag), target.Tags.Select(tag => tag.AppTag), this.IgnoredPropertiesNames);
                    if (!result)
                    {
                        SetSyncStatusChanged(target, source);
                    }
                }
            }
        }

        private void CompareGroupDataPoints(SyncGroup source, SyncGroup target, IDataPointComparerContext context)
        {
            EntityCollection<SyncDataPoint> mergedDataPoints = source != null ? source.MergedDataPoints : target.MergedDataPoints;

            foreach (SyncDataPoint dataPoint in mergedDataPoints)
            {
                SyncDataPoint sourceDataPoint;
                SyncDataPoint targetDataPoint;

                // If the data point's parent group is the parent of this target
                // then the specified data point is the target data point otherwise it is the source.
                if (ReferenceEquals(source, dataPoint.ParentGroup))
                {
                    sourceDataPoint = dataPoint;
                    targetDataPoint = sourceDataPoint.SyncItem;
                }
                else
                {
                    targetDataPoint = dataPoint;
                    sourceDataPoint = dataPoint.SyncItem;
                }

                this._dataPointComparer.RunDiffer(sourceDataPoint, targetDataPoint, context);
            }
        }

        private void CompareGroupLocalizations(SyncGroup target, SyncGroup source, IComparerContext context)
        {
            // Go through all localized versions of the target and check if there are any in the source that comply
            foreach (CultureInfo cultureInfo in context.SynchronizationCultures)
            {
                GroupLocalizationEntity targetLocalization = target.TryGetLocalizedContent(cultureInfo);

                // It's not important if the target has any localiations except a null locale
                // if it has then it will have locales added to it during next synchronization
                if (targetLocalization == null)
                {
                    targetLocalization = new GroupLocalizationEntity(target.GroupId, cultureInfo.Name);
                    target.Localizations.Add(targetLocalization);
                }

                GroupLocalizationEntity sourceLocalization = source.TryGetLocalizedContent(cultureInfo);

                if (sourceLocalization != null)
                {
                    IList<string> ignoredProperties = context.IgnoredLocalizedProperties;

                    bool result = CompareEntityWithRelations(targetLocalization, sourceLocalization, ignoredProperties);

                    if (!result)
                    {
                        SetSyncStatusChanged(target, source);

                        return;
                    }
                }
            }

            // If no change has been detected the status is reset unless the group has been moved.
            if (target.SyncStatus != SyncStatus.Moved)
            {
                source.SyncStatus = target.SyncStatus = SyncStatus.Synced;
            }
        }

        private void CompareChildGroups(SyncGroup parentSource, SyncGroup parentTarget, string branchParentQName, IGroupComparerContext context)
        {
            IEnumerable<SyncGroup> groups = GetChildGroups(branchParentQName, parentTarget, parentSource);

            foreach (SyncGroup entity in groups)
            {
                SyncGroup sourceChild;
                SyncGroup targetChild;

                // If the childs parent group is the source group then the childgroup is the target otherwise it is the source.
                if (ReferenceEquals(parentSource, entity.ParentGroup))
                {
                    sourceChild = entity;
                    targetChild = sourceChild.SyncItem;
                }
                else
                {
                    targetChild = entity;
                    sourceChild = targetChild.SyncItem;
                }

                // This is just a test because the we want to skip the top group.
                // The group containting the QName "". Should never be null anymore.
                if (entity.ParentGroup != null)
                {
                    string branchParent = entity.ParentGroup.QualifiedName;
                    this.GroupComparison(sourceChild, targetChild, context, branchParent);
                }
            }
        }

        // Is used in the context of comparing two groups. 
        // When comparing two groups if one side has been moved we need to get
        // the child groups from the group that hasn't been moved.
        private static IEnumerable<SyncGroup> GetChildGroups(string branchParentQName, SyncGroup parentTarget, SyncGroup parentSource)
        {
            if (branchParentQName != null && parentSource != null)
            {
                // return childs of parent if target has been moved.
                if (parentSource.SyncStatus == SyncStatus.Moved || parentSource.SyncStatus == SyncStatus.MovedAndChanged)
                {
                    // bug found in object queue when targetparent has never been moved but does exist (on local version) but not in source (dont ask)
                    if (parentSource.ParentGroup != null && parentSource.ParentGroup.QualifiedName == branchParentQName)
                    {
                        return parentSource.SyncChildGroups;
                    }

                    return parentTarget.SyncChildGroups;
                }
            }

            if (parentSource == null)
            {
                return parentTarget.MergedChildGroups;
            }

            return parentSource.MergedChildGroups;
        }
    }
}
