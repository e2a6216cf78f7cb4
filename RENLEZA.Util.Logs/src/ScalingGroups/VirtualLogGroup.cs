/*
 * A numbered virtual group that owns a set of log entries and one scaling configuration. AddEntry,
 * RemoveEntry and MoveEntry change the entry collection first and then raise the matching event,
 * so handlers see the updated contents. A move is reported only by the source group's
 * LogEntryMoved, not by the destination's LogEntryAdded. Lookups by data point id scan the entries
 * in order.
 */
using System;
using System.Linq;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public class VirtualLogGroup : IVirtualGroup, IIndexedLogEntriesGroup
    {
        #region Fields

        private readonly VirtualGroupConfiguration _configuration;
        private readonly LogEntryCollection _logEntries = new LogEntryCollection();

        #endregion


        #region Properties

        public int Index { get; set; }

        public LogEntryCollection LogEntries { get { return _logEntries; } }

        public VirtualGroupConfiguration Configuration { get { return _configuration; } }

        /// <summary>
        /// Explicit implementation that returns the same object as the concrete Configuration
        /// property.
        /// </summary>
        IVirtualGroupConfiguration IVirtualGroup.Configuration { get { return Configuration; } }

        #endregion


        #region Events

        public event EventHandler<LogEntryMovedEventArgs> LogEntryMoved;
        public event EventHandler<LogEntryAddedEventArgs> LogEntryAdded;
        public event EventHandler<LogEntryEventArgs> LogEntryRemoved;

        /// <summary>
        /// Each On-method copies the delegate to a local before the null check, so a concurrent
        /// unsubscribe cannot null it mid-call.
        /// </summary>
        private void OnLogEntryRemoved(LogEntryEventArgs e)
        {
            var handler = LogEntryRemoved;
            if (handler != null) handler(this, e);
        }

        private void OnLogEntryAdded(LogEntryAddedEventArgs e)
        {
            var handler = LogEntryAdded;
            if (handler != null) handler(this, e);
        }

        private void OnLogEntryMoved(LogEntryMovedEventArgs e)
        {
            var handler = LogEntryMoved;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Ctors

        public VirtualLogGroup(int index, VirtualGroupConfiguration configuration = null)
        {
            // When no configuration is given, each group gets its own new configuration built from
            // a null ScalingConfiguration, so groups never share one by default.
            if (configuration == null)
                configuration = new VirtualGroupConfiguration((ScalingConfiguration)null);

            _configuration = configuration;
            Index = index;
        }

        #endregion


        #region Methods

        public bool ContainsDataPoint(int dataPointId)
        {
            return FindByDataPoint(dataPointId) != null;
        }

        public LogEntry FindByDataPoint(int dataPointId)
        {
            return LogEntries.FirstOrDefault(entry =>
                                             entry.DataPoint.DataPointId == dataPointId);
        }

        /// <summary>
        /// Orders groups by Index. Any argument that is not a VirtualLogGroup throws
        /// InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            var group = (VirtualLogGroup) obj;
            return Index.CompareTo(group.Index);
        }

        public void AddEntry(LogEntry entry)
        {
            LogEntries.Add(entry);
            OnLogEntryAdded(new LogEntryAddedEventArgs(entry));
        }

        public void MoveEntry(LogEntry entry, VirtualLogGroup destination)
        {
            if (entry == null)
                throw new ArgumentNullException("entry");

            if (destination == null)
                throw new ArgumentNullException("destination");

            // Moving to the same group is a silent no-op: nothing is removed and no event is
            // raised.
            if (destination == this)
                return;

            // The entry is removed here and added to the destination's collection directly, so the
            // destination raises no LogEntryAdded.
            LogEntries.Remove(entry);
            destination.LogEntries.Add(entry);

            // Only this source group's LogEntryMoved fires, with Source and Destination filled in
            // so one handler can update both sides.
            OnLogEntryMoved(new LogEntryMovedEventArgs(entry)
                            {
                                Source = this,
                                Destination = destination,
                            });
        }

        public void RemoveEntry(LogEntry entry)
        {
            // The event is raised whether or not the entry was actually in the collection.
            LogEntries.Remove(entry);
            OnLogEntryRemoved(new LogEntryEventArgs(entry));
        }

        #endregion
    }
}
