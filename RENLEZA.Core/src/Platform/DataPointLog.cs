using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Core.Platform.LogUtils;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Represents a log for single data point. The items are stored in ascending chronological order.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The log is normaly used to store values of data point within a certain time frame. The log should be always monitored when it
    /// is related to a monitored data point and always updated when not monitored. Use <see cref="IsMonitored"/> to check whether the
    /// log is being monitored.
    /// </para>
    /// <para>
    /// To get all logged values, use the indexer, iterate the log, use <see cref="GetBufferedItems"/> to get a buffered list or export it
    /// using <see cref="DataPointLogBase.Export(System.IO.FileInfo)"/>.
    /// </para>
    /// </remarks>
    public sealed class DataPointLog : DataPointLogBase
    {
        /// <summary>
        /// Gets the number of items in this log.
        /// </summary>
        public override long Count
        {
            get { return _buffer.Count; }
        }

        /// <summary>
        /// Gets a value that indicates that the log has no items.
        /// </summary>
        public override bool IsEmpty
        {
            get { return _buffer.IsEmpty; }
        }

        /// <summary>
        /// Gets value of the first item in the log. If the log is empty, it returns <see cref="DateTime.MinValue"/>.
        /// </summary>
        public override DateTime FirstTimestamp
        {
            get { return _buffer.IsEmpty ? DateTime.MinValue : _buffer.First.Timestamp; }
        }

        /// <summary>
        /// Gets value of the last item in the log. If the log is empty, it returns <see cref="DateTime.MinValue"/>.
        /// </summary>
        public override DateTime LastTimestamp
        {
            get { return _buffer.IsEmpty ? DateTime.MinValue : _buffer.Last.Timestamp; }
        }

        private readonly LogBuffer<IDataPointValueItem> _buffer;

        /// <summary>
        /// Gets the specified log item.
        /// </summary>
        public IDataPointValueItem this[int index]
        {
            get { return _buffer[index]; }
        }
        
        /// <summary>
        /// Instantiates a new instance of the <see cref="DataPointLog"/> class with monitoring enabled.
        /// </summary>
        /// <param name="dataPoint">Reference data point.</param>
        public DataPointLog(IDataPoint dataPoint)
            : this(dataPoint, 0, true)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="DataPointLog"/> class.
        /// </summary>
        /// <param name="dataPoint">Reference data point.</param>
        /// <param name="logIndex">Index of the log in the data point object.</param>
        /// <param name="monitorDataPoint">Value indicating if the data point should be monitored for new values or not.</param>
        public DataPointLog(IDataPoint dataPoint, int logIndex, bool monitorDataPoint)
            : base(dataPoint, logIndex)
        {
            _buffer = new LogBuffer<IDataPointValueItem>(ItemHandler);

            if (monitorDataPoint)
            {
                RegisterEventListener();
            }
        }

        /// <summary>
        /// Returns a log item with its timestamp closest to the specified timestamp.
        /// </summary>
        /// <param name="timestamp">Timestap to search the closest match for.</param>
        /// <returns>The closest matching log item.</returns>
        public override IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            if (IsEmpty)
            {
                return null;
            }

            if (timestamp <= FirstTimestamp)
            {
                return _buffer.First;
            }

            if (timestamp >= LastTimestamp)
            {
                return _buffer.Last;
            }

            var referenceItem = GetReferenceItem(timestamp);
            return _buffer.FindItem(referenceItem);
        }

        /// <summary>
        /// Returns list of items in the specified range. 
        /// </summary>
        /// <param name="timestamp">First item timestamp.</param>
        /// <param name="maxBufferSize">Maximum buffer size.</param>
        /// <returns>List of items in the specified range or an empty list.</returns>
        /// <remarks>
        /// If <paramref name="timestamp"/> is after the last logged item, an empty collection is returned. If there are more items than specified
        /// by <paramref name="maxBufferSize"/>, the list is truncated to that size.
        /// </remarks>
        public override LogBuffer<IDataPointValueItem> GetBufferedItems(DateTime timestamp, int maxBufferSize)
        {
            if (timestamp > LastTimestamp)
            {
                return new LogBuffer<IDataPointValueItem>(ItemHandler, 0);
            }

            var result = new LogBuffer<IDataPointValueItem>(ItemHandler, _buffer);
            var referenceItem = GetReferenceItem(timestamp);
            var itemIndex = result.GetBufferIndex(referenceItem);

            result.RemoveRange(0, itemIndex);

            var countDifference = result.Count - maxBufferSize;
            if (countDifference > 0)
            {
                result.RemoveRange(maxBufferSize, countDifference);
            }

            return result;
        }

        internal int GetItemIndex(DateTime timestamp)
        {
            var matchingItem = GetReferenceItem(timestamp);

            return _buffer.GetBufferIndex(matchingItem);
        }

        internal IDataPointValueItem FindItem(DateTime timestamp)
        {
            var itemIndex = GetItemIndex(timestamp);
            return itemIndex != -1 ? _buffer[itemIndex] : null;
        }

        /// <summary>
        /// Exports this log to the specified file.
        /// </summary>
        /// <param name="file"></param>
        public override void Export(FileInfo file)
        {
            var items = _buffer.ToArray();
            RecorderUtil.SerializeItems(file.FullName, items, LogItemHandlerFactory.GetHandler(LoggedDataPoint.Descriptor.DataType));
        }

        /// <summary>
        /// Exports this log to the specified stream.
        /// </summary>
        /// <param name="output"></param>
        public override void Export(System.IO.Stream output)
        {
            var dataType = LoggedDataPoint.Descriptor.DataType;
            var handler = LogItemHandlerFactory.GetHandler(dataType);

            var items = _buffer.ToArray();
            RecorderUtil.SerializeItems(output, items, handler);
        }

        /// <summary>
        /// Gets an enumerator to enumerate all items in the log.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return new LogEnumerator(_buffer);
        }

        /// <summary>
        /// Clears the log.
        /// </summary>
        public override void Clear()
        {
            _buffer.Clear();
        }

        /// <summary>
        /// Adds a new log item.
        /// </summary>
        public override void AddItem(IDataPointValueItem item)
        {
            if (_buffer.Count == 0)
            {
                _buffer.Add(item);
                return;
            }

            if (LastTimestamp <= item.Timestamp)
            {
                _buffer.Add(item);
                return;
            }

            var itemIndex = GetItemIndex(item.Timestamp);
            var matchedItem = _buffer[itemIndex];
            if (matchedItem.Timestamp > item.Timestamp)
            {
                _buffer.Insert(itemIndex, item);
                return;
            }

            _buffer.Insert(itemIndex + 1, item);
        }

        #region LogEnumerator implementation

        private class LogEnumerator : IEnumerator
        {
            private int _index;
            private readonly List<IDataPointValueItem> _list;

            public object Current
            {
                get { return _list[_index]; }
            }

            internal LogEnumerator(List<IDataPointValueItem> list)
            {
                _list = list;
                _index = -1;
            }

            public void Reset()
            {
                _index = -1;
            }

            public bool MoveNext()
            {
                return _list.Count > ++_index;
            }
        }

        #endregion
    }
}
