/*
 * Wraps one log entry of a log group as a bindable channel for bit analysis. It exposes the
 * entry's data point metadata and its recorded samples, and it holds a replaceable
 * BitAnalysisConfiguration that change-notifies through ViewModelBase.
 */
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
    public class TrendingLogChannel : ViewModelBase
    {
        #region Fields

        private readonly LogEntry _logEntry;
        private readonly ILogGroupInfo _groupInfo;

        /// <summary>
        /// Starts with a default configuration, so Configuration is never null unless a caller
        /// assigns null.
        /// </summary>
        private BitAnalysisConfiguration _configuration = new BitAnalysisConfiguration();

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Leaves _logEntry and _groupInfo null, so every property except Configuration would throw
        /// on read.
        /// </summary>
        public TrendingLogChannel()
        {}

        public TrendingLogChannel(LogEntry logEntry, ILogGroupInfo groupInfo)
        {
            if (logEntry == null)
            {
                throw new System.ArgumentNullException("logEntry");
            }
            if (groupInfo == null)
            {
                throw new System.ArgumentNullException("groupInfo");
            }

            _logEntry = logEntry;
            _groupInfo = groupInfo;
        }

        #endregion //Constructors

        #region Properties

        public BitDescriptor[] Bits
        {
            // Returns an empty array when the data point has no bit descriptors, so callers can
            // enumerate without a null check.
            get { return _logEntry.DataPoint.BitDescriptors ?? new BitDescriptor[0]; }
        }

        public IDataPointLog Data
        {
            // Looks up the samples in the group's Data by the entry's Index.
            get { return _groupInfo.Data[_logEntry.Index]; }
        }

        public int Index
        {
            get { return _logEntry.Index; }
        }

        public string Name
        {
            get { return _logEntry.DataPoint.Name; }
        }

        public CTDataType DataType
        {
            get { return _logEntry.DataPoint.DataType; }
        }

        public BitAnalysisConfiguration Configuration
        {
            get { return _configuration; }
            set { SetProperty(ref _configuration, value, "Configuration"); }
        }

        public bool IsIntegerType
        {
            get { return DataType.IsIntegerType(); }
        }

        #endregion //Properties
    }
}
