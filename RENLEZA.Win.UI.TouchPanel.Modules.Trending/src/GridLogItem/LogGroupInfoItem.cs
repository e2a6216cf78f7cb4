/*
 * Adapts one log group to a grid row. Each property reads from the wrapped group on every get, so
 * the start and end times are recomputed each time the grid asks for them.
 */
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem
{
    internal class LogGroupInfoItem
    {
        private readonly LogGroupInfo _info;

        public string Name { get { return _info.Name; } }

        public string SourceDevice { get { return _info.DeviceInfo.DeviceName; } }

        public int LogsCount { get { return _info.LogEntries.Count; } }

        public System.DateTime LogStart { get { return _info.GetFirstTimestamp(); } }

        public System.DateTime LogEnd { get { return _info.GetLastTimestamp(); } }


        public LogGroupInfoItem(LogGroupInfo info)
        {
            _info = info;
        }

        /// <summary>
        /// Exposes the wrapped group so the presenter can map a row back to its group by reference.
        /// </summary>
        internal LogGroupInfo GroupInfo { get { return _info; } }
    }
}
