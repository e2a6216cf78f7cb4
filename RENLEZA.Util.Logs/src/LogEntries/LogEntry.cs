/*
 * Describes one data point log inside a log group: its file, index, item count, time range,
 * enabled state and custom properties. Refresh copies the index, count, descriptor and raw
 * timestamps from an IDataPointLog. The timestamp getters then add any "time-shift" property on
 * top of those raw values. CreateFileName builds the file name a log is stored under. Changing
 * Enabled raises EnabledChanged so listeners can react to a log being switched on or off.
 */
using System;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Util.Logs.LogEntries
{
    public class LogEntry
    {
        #region Constants

        private const string LogFileExtension = ".log";

        #endregion


        #region Fields

        /// <summary>
        /// Shared by the timestamp getters, which look up "time-shift" here on every read.
        /// </summary>
        private readonly CTPropertyCollection _customProperties = new CTPropertyCollection();
        /// <summary>
        /// Raw, unshifted values; only the property getters apply the time shift.
        /// </summary>
        private DateTime _firstTimestamp;
        private DateTime _lastTimestamp;
        private bool _enabled = true;

        #endregion


        #region Properties

        public FileInfo LogFile { get; set; }

        public string FileName
        {
            get
            {
                // Null until LogFile is assigned, for example after the parameterless constructor.
                return LogFile != null
                       ? LogFile.Name
                       : null;
            }
        }

        public int Index { get; set; }

        public long ItemCount { get; set; }

        public DateTime FirstTimestamp
        {
            get
            {                
                // The property's value must be a TimeSpan, or the unboxing cast below throws
                // InvalidCastException. Example: raw 10:00 with a time-shift of 00:30 reads as
                // 10:30, and writing 10:30 back through the setter would then read as 11:00.
                var timeShift = CustomProperties.TryGetByKey("time-shift");

                return timeShift != null ? _firstTimestamp + (TimeSpan)timeShift.Value : _firstTimestamp;
            }
            set { _firstTimestamp = value; }
        }

        public DateTime LastTimestamp
        {
            get
            {
                var timeShift = CustomProperties.TryGetByKey("time-shift");

                return timeShift != null ? _lastTimestamp + (TimeSpan)timeShift.Value : _lastTimestamp;
            }
            set { _lastTimestamp = value; }
        }

        public IDataPointDescriptor DataPoint { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // The old value is compared so that assigning the current value raises no event.
                var oldValue = _enabled;
                _enabled = value;

                if (oldValue != _enabled)
                    OnEnabledChanged();
            }
        }

        public CTPropertyCollection CustomProperties { get { return _customProperties; } }

        /// <summary>
        /// The index a log would have after merging
        /// </summary>
        public int MergeIndex { get; set; }

        /// <summary>
        /// Returns the prefix to put in front of the log name when displaying it.
        /// </summary>
        public string DisplayPrefix
        {
            // Example: MergeIndex 3 gives "3 - ", and the default -1 gives "".
            get
            {
                return MergeIndex < 0
                           ? ""
                           : MergeIndex.ToString() + " - ";
            }
        }

        #endregion


        #region Events

        public event EventHandler EnabledChanged; 

        #endregion


        #region Ctors

        public LogEntry()
        {
            // -1 means "not merged", so DisplayPrefix stays empty.
            MergeIndex = -1;
        }

        public LogEntry(IDataPointLog log, FileInfo logFile)
        {
            MergeIndex = -1;
            // Refresh runs before LogFile is set; it leaves LogFile untouched, so the order only
            // matters to code that reads both.
            Refresh(log);
            LogFile = logFile;
        }

        #endregion


        #region Methods

        private void OnEnabledChanged()
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            var handler = EnabledChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void Refresh(IDataPointLog log)
        {
            DataPoint = log.LoggedDataPoint.Descriptor;
            Index = log.LogIndex;
            // Writes the backing fields directly, so a time shift stored in CustomProperties stays
            // in place and is still added on read.
            _firstTimestamp = log.FirstTimestamp;
            _lastTimestamp = log.LastTimestamp;
            ItemCount = log.Count;
        }

        #endregion

        #region Static methods

        public static string CreateFileName(IDataPointLog log)
        {
            var name = log.LoggedDataPoint.Descriptor.Name;
            // Uses FileNameLogIndex, not LogIndex. Example: FileNameLogIndex 3 and descriptor name
            // "Speed" give "3-Speed.log" before characters are replaced with "_".
            name = string.Format("{0}-{1}{2}", log.FileNameLogIndex, name, LogFileExtension);
            name = FileUtil.RemoveInvalidChars(name, "_");

            return name;
        } 

        #endregion
    }
}
