/*
 * Wraps one log entry as a grid row; each property reads straight from that entry when it is
 * accessed.
 */
using RENLEZA.Core.Platform;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem
{
    internal class DataPointLogItem
    {
        private readonly LogEntry _dataPointLog;

        public string DataPointName { get { return _dataPointLog.DataPoint.Name; } }

        public int Index { get { return _dataPointLog.Index; } }

        /// <summary>
        /// Sample reports the entry's item count, not a measured value.
        /// </summary>
        public long Sample { get { return _dataPointLog.ItemCount; } }

        internal IDataPointDescriptor DataPoint { get { return _dataPointLog.DataPoint; } }

        public DataPointLogItem(LogEntry dataPointLog)
        {
            _dataPointLog = dataPointLog;
        }
    }
}
