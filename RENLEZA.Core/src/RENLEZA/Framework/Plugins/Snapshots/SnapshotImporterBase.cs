using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Compares the values of a snapshot with those of another data provider, validates the snapshot's data
    /// points against a data provider (unknown there, or of another data type) and writes the snapshot's values
    /// to a target data provider on a worker thread, item by item, telling of each item, each failed write and the end.
    /// </summary>
    public abstract class SnapshotImporterBase
    {
        private readonly SnapshotDataProvider _source;
        private readonly IDeviceDataProvider _compared;
        private readonly IDeviceDataProvider _target;
        private List<Pair<IDataPoint, IDataPoint>> _differentValueItems;
        private int _remainingItems;
        private int _requestId;

        public event EventHandler<SnapshotEventArgs> ItemImported;
        public event EventHandler ImportCompleted;
        public event EventHandler<ExceptionEventArgs> ImportCancelled;
        public event EventHandler<DataRequestEventArgs> WriteFailed;

        protected SnapshotImporterBase(SnapshotDataProvider source, IDeviceDataProvider compared, IDeviceDataProvider target)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            _source = source;
            _compared = compared;
            _target = target;
        }

        protected SnapshotDataProvider Source
        {
            get { return _source; }
        }

        protected IDeviceDataProvider Target
        {
            get { return _target; }
        }

        /// <summary>
        /// Data points whose value in the snapshot (First) differs from the compared provider's (Second).
        /// </summary>
        public List<Pair<IDataPoint, IDataPoint>> DifferentValueItems
        {
            get { return _differentValueItems ?? (_differentValueItems = CompareValues()); }
        }

        public List<Pair<IDataPoint, IDataPoint>> DifferentReadOnlyValueItems
        {
            get { return DifferentValueItems.Where(p => !IsWritable(p.First.Descriptor)).ToList(); }
        }

        public List<Pair<IDataPoint, IDataPoint>> DifferentWritableValueItems
        {
            get { return DifferentValueItems.Where(p => IsWritable(p.First.Descriptor)).ToList(); }
        }

        public int DifferentValueItemsCount
        {
            get { return DifferentValueItems.Count; }
        }

        public int DifferentReadOnlyValueItemsCount
        {
            get { return DifferentReadOnlyValueItems.Count; }
        }

        public int DifferentWritableValueItemsCount
        {
            get { return DifferentWritableValueItems.Count; }
        }

        /// <summary>
        /// Gets the number of items a <see cref="RunUpdateAsync"/> without selection writes (set to the selection's when it runs).
        /// </summary>
        public int TotalItems { get; private set; }

        public int RemainingItems
        {
            get { return _remainingItems; }
        }

        /// <summary>
        /// Validates the snapshot's data points against the compared provider.
        /// </summary>
        /// <returns>the snapshot's descriptor (First) with the provider's (Second) when the data types differ, or
        /// with null when the provider does not know the data point</returns>
        public List<Pair<IDataPointDescriptor, IDataPointDescriptor>> ValidateItems()
        {
            return Validate(_compared);
        }

        /// <summary>
        /// Validates the snapshot's data points against the target provider, see <see cref="ValidateItems"/>.
        /// </summary>
        public List<Pair<IDataPointDescriptor, IDataPointDescriptor>> ValidateTargetItems()
        {
            return Validate(_target);
        }

        /// <summary>
        /// Writes the snapshot's values of the items to write (only those of <paramref name="selectedDataPointIds"/> when given)
        /// to the target on a worker thread.
        /// </summary>
        public void RunUpdateAsync(IEnumerable<int> selectedDataPointIds = null)
        {
            var items = GetItemsToWrite();
            if (selectedDataPointIds != null)
            {
                var selected = new HashSet<int>(selectedDataPointIds);
                items = items.Where(dp => selected.Contains(dp.DataPointId)).ToList();
            }
            TotalItems = items.Count;
            _remainingItems = items.Count;
            var thread = new Thread(() => RunUpdate(items)) { IsBackground = true, Name = "Snapshot import" };
            thread.Start();
        }

        /// <summary>
        /// Gets the snapshot's data points (with their snapshot values) that an update writes to the target.
        /// </summary>
        protected abstract List<IDataPoint> GetItemsToWrite();

        protected static bool IsWritable(IDataPointDescriptor descriptor)
        {
            return descriptor.Access == DPAccess.ReadWrite || descriptor.Access == DPAccess.Write;
        }

        /// <summary>
        /// Gets the snapshot's data points with their snapshot values whose descriptor the provider knows with the same data type.
        /// </summary>
        protected List<IDataPoint> GetSourceItemsValidIn(IDeviceDataProvider provider)
        {
            var invalid = new HashSet<int>(Validate(provider).Select(p => p.First.DataPointId));
            return GetSourceItems().Where(dp => !invalid.Contains(dp.DataPointId)).ToList();
        }

        protected void InitTotalItems()
        {
            TotalItems = GetItemsToWrite().Count;
            _remainingItems = TotalItems;
        }

        private List<Pair<IDataPointDescriptor, IDataPointDescriptor>> Validate(IDeviceDataProvider provider)
        {
            var result = new List<Pair<IDataPointDescriptor, IDataPointDescriptor>>();
            if (provider == null)
            {
                return result;
            }
            var sourceDescriptors = _source.GetDescriptors(_source.Reader.GetItems().Select(i => i.DataPointId), false);
            var known = provider.GetDescriptors(sourceDescriptors.Select(d => d.DataPointId), false).ToDictionary(d => d.DataPointId);
            foreach (var descriptor in sourceDescriptors)
            {
                IDataPointDescriptor other;
                if (!known.TryGetValue(descriptor.DataPointId, out other))
                {
                    result.Add(new Pair<IDataPointDescriptor, IDataPointDescriptor>(descriptor, null));
                }
                else if (other.DataType != descriptor.DataType)
                {
                    result.Add(new Pair<IDataPointDescriptor, IDataPointDescriptor>(descriptor, other));
                }
            }
            return result;
        }

        private List<IDataPoint> GetSourceItems()
        {
            var ids = _source.Reader.GetItems().Select(i => i.DataPointId);
            return _source.TryGetDataPoints(ids, true).ToList();
        }

        private List<Pair<IDataPoint, IDataPoint>> CompareValues()
        {
            var result = new List<Pair<IDataPoint, IDataPoint>>();
            if (_compared == null)
            {
                return result;
            }
            var sourceItems = GetSourceItemsValidIn(_compared);
            var comparedValues = SnapshotExtensions.ReadValues(_compared, _compared.GetDescriptors(sourceItems.Select(dp => dp.DataPointId), false));
            foreach (var sourceItem in sourceItems)
            {
                IDataPoint comparedItem;
                if (!comparedValues.TryGetValue(sourceItem.DataPointId, out comparedItem))
                {
                    continue;
                }
                if (!Equals(sourceItem.CurrentValue.Value, comparedItem.CurrentValue.Value))
                {
                    result.Add(new Pair<IDataPoint, IDataPoint>(sourceItem, comparedItem));
                }
            }
            return result;
        }

        private void RunUpdate(List<IDataPoint> items)
        {
            try
            {
                foreach (var dataPoint in items)
                {
                    var info = Write(dataPoint);
                    if (info.Status != DataRequestStatus.Success)
                    {
                        var writeFailed = WriteFailed;
                        if (writeFailed != null)
                        {
                            writeFailed(this, new DataRequestEventArgs(info, dataPoint));
                        }
                    }
                    Interlocked.Decrement(ref _remainingItems);
                    var itemImported = ItemImported;
                    if (itemImported != null)
                    {
                        itemImported(this, new SnapshotEventArgs(dataPoint, info));
                    }
                }
            }
            catch (Exception e)
            {
                var cancelled = ImportCancelled;
                if (cancelled != null)
                {
                    cancelled(this, new ExceptionEventArgs(e));
                }
                return;
            }
            var completed = ImportCompleted;
            if (completed != null)
            {
                completed(this, EventArgs.Empty);
            }
        }

        private DataRequestInfo Write(IDataPoint dataPoint)
        {
            DataRequestInfo answer = null;
            using (var done = new ManualResetEvent(false))
            {
                var request = new DPWriteRequest(_target.GetDescriptor(dataPoint.DataPointId), Interlocked.Increment(ref _requestId), (id, item, info) =>
                {
                    answer = info;
                    done.Set();
                }, dataPoint.CurrentValue.Value);
                var accepted = _target.WriteDataPoint(request);
                if ((accepted || answer != null) && done.WaitOne(SnapshotExtensions.RequestTimeout) && answer != null)
                {
                    return answer;
                }
                return new DataRequestInfo(request, DataRequestStatus.Failure);
            }
        }
    }
}
