/*
 * Finds and edits references between data points stored in their related-signals columns. Each
 * lookup first checks that the project defines such a column for data points, then scans every
 * data point from a DataPointsAndGroupsProvider built over the same entity provider. Removal and
 * renaming both operate in place on the Signals lists of the matching data points, so the changes
 * are visible through the entity provider's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.Descriptors;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Synchronization.Providers
{
    public class RelatedItemsProvider : IRelatedItemsProvider
    {
        private readonly IDataEntityProvider _dataEntityProvider;
        private readonly IDataPointsAndGroupsProvider _dataPointsAndGroupsProvider;

        public RelatedItemsProvider(IDataEntityProvider dataEntityProvider)
        {
            if (dataEntityProvider == null)
            {
                throw new ArgumentNullException("dataEntityProvider");
            }
            // Both fields read the same entity provider, so the column check and the data point
            // scan see the same project.
            _dataPointsAndGroupsProvider = new DataPointsAndGroupsProvider(dataEntityProvider);
            _dataEntityProvider = dataEntityProvider;
        }

        public IEnumerable<SyncDataPoint> GetRelatedItemsWhichContainsGivenOne(SyncDataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }
            return GetRelatedItemsWhichContainsGivenOne(dataPoint.QualifiedName);
        }

        public IEnumerable<SyncDataPoint> GetRelatedItemsWhichContainsGivenOne(string dataPointQualifiedName)
        {
            if (dataPointQualifiedName == null)
            {
                throw new ArgumentNullException("dataPointQualifiedName");
            }
            // Skips walking every group and data point when no data point column of the
            // related-signals type is defined.
            if (!CheckIfProjectContainsRelatedItemsColumn())
            {
                return new List<SyncDataPoint>();
            }
            var allDataPoints = _dataPointsAndGroupsProvider.GetAllDataPoints();
            // Pairs each data point with its related-signals columns and keeps it when any column
            // lists a DataPoint-typed signal whose Name equals the given name; for example, a data
            // point listing {DataPoint, "A.B"} and {another type, "A.B"} matches "A.B" through the
            // first entry only. The query is lazy and is evaluated by the caller.
            return allDataPoints.Select(dataPointEntity => new { dataPointEntity, columns = dataPointEntity.ColumnsList.OfType<RelatedSignalsColumnValue>() })
                                .Where(a => a.columns.Any(columnValue => columnValue.Value.Signals
                                    .Where(p => p.ItemType == RelatedItemType.DataPoint)
                                    .Any(item => item.Name == dataPointQualifiedName))).Select(a => a.dataPointEntity);
        }

        public void RemoveRelatedItem(SyncDataPoint relatedDataPointTarget)
        {
            if (relatedDataPointTarget == null)
            {
                throw new ArgumentNullException("relatedDataPointTarget");
            }
            // Each data point found refers to the target by its qualified name, and the target's
            // reference is removed from each one.
            var items = GetRelatedItemsWhichContainsGivenOne(relatedDataPointTarget);
            foreach (var syncDataPoint in items)
            {
                // Single requires exactly one related-signals column on each data point; zero or
                // several throw InvalidOperationException.
                var values = syncDataPoint.ColumnsList.OfType<RelatedSignalsColumnValue>().Single().Value.Signals;
                // Exactly one DataPoint-typed signal with the target's name must be present; a
                // duplicate entry makes Single throw.
                var toRemove = values.Where(p => p.ItemType == RelatedItemType.DataPoint).Single(p => p.Name == relatedDataPointTarget.QualifiedName);
                values.Remove(toRemove);
            }
        }


        public void ChangeQualifiedNameInRelatedItems(IEnumerable<SyncDataPoint> items, string oldQualifiedName, string newQualifiedName)
        {
            // Each item must carry exactly one related-signals column and exactly one
            // DataPoint-typed signal named oldQualifiedName, as data points returned by
            // GetRelatedItemsWhichContainsGivenOne for that name do; otherwise Single throws.
            foreach (var syncDataPoint in items.Select(syncDataPoint => syncDataPoint.ColumnsList.OfType<RelatedSignalsColumnValue>().
                                                                                Single().Value.Signals.Where(p=>p.ItemType == RelatedItemType.DataPoint).
                                                                                           Single(p=>p.Name == oldQualifiedName)))
            {
                // The loop variable is the related signal entry, not a data point; renaming it in
                // place updates the reference stored in that data point's column.
                syncDataPoint.Name = newQualifiedName;
            }
        }

        private bool CheckIfProjectContainsRelatedItemsColumn()
        {
            // True when any column defined for data points is described by a
            // RelatedSignalsColumnDescriptor.
            return _dataEntityProvider.GetUserDefinedColumns(UserDefinedColumnType.DataPoint).
                OfType<RelatedSignalsColumnDescriptor>().FirstOrDefault() != null;
        }
    }
}
