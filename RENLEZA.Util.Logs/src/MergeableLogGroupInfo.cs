namespace RENLEZA.Util.Logs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Util.Properties;
    using RENLEZA.Util.Logs.LogEntries;
    using RENLEZA.Util.Logs.ScalingGroups;

    /// <summary>
    /// Log group info that allows the contructor to build upon other log group infos. Allows merging a group to itself.
    /// </summary>
    public class MergeableLogGroupInfo : LogGroupInfo
    {
        /// <summary>
        /// Holds references to <see cref="ILogGroupInfo"/> instances that were merged to form the current instance.
        /// </summary>
        public readonly List<MergeInfo> MergedGroups = new List<MergeInfo>();
        
        /// <summary>
        /// Virtual groups merged in this instance.
        /// </summary>
        private VirtualLogGroupCollection _virtualGroups = new VirtualLogGroupCollection(0);

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeableLogGroupInfo"/> class.
        /// </summary>
        /// <param name="logGroupInfo">
        /// The log group info.
        /// </param>
        public MergeableLogGroupInfo(ILogGroupInfo logGroupInfo)
            : base(logGroupInfo.GroupFile, logGroupInfo.Data, logGroupInfo.DeviceInfo)
        {
            var start = logGroupInfo.GetFirstTimestamp();
            this.MergedGroups.Add(new MergeInfo(this.MergedGroups.Count, logGroupInfo, new TimeSpan(), start));
            _virtualGroups = new VirtualLogGroupCollection((DefaultConfiguration)logGroupInfo.VirtualGroups.DefaultConfiguration);
            foreach (var virtualLogGroup in logGroupInfo.VirtualGroups)
            {
                _virtualGroups.Add(new VirtualLogGroup(virtualLogGroup.Index, virtualLogGroup.Configuration));
            }
            this.AddVirtualGroups(logGroupInfo.VirtualGroups);
        }

        /// <summary>
        /// Merges self with other source.
        /// </summary>
        /// <param name="logInfo">The log info.</param>
        public virtual void MergeWith(ILogGroupInfo logInfo)
        {
            var first = this.MergedGroups.First().LogGroupInfo;
            var firstTime = first.GetFirstTimestamp();
            var secondTime = logInfo.GetFirstTimestamp();
            var timeShift = firstTime - secondTime;
            this.MergedGroups.Add(new MergeInfo(this.MergedGroups.Count, logInfo, timeShift, secondTime));
            this.AddVirtualGroups(logInfo.VirtualGroups);
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh()
        {
            this.MergedGroups.ForEach(g => g.LogGroupInfo.Refresh());
        }

        /// <summary>
        /// Gets the number of merged groups.
        /// </summary>
        /// <value>
        /// The merged count.
        /// </value>
        public int MergedCount
        {
            get { return this.MergedGroups.Count; }
        }

        /// <summary>
        /// Gets the list of merged logs.
        /// </summary>
        /// <returns>List of instances.</returns>
        public IEnumerable<ILogGroupInfo> GetMergedLogs()
        {
            return this.MergedGroups.Select(m => m.LogGroupInfo).ToList();
        }

        /// <summary>
        /// Virtual (user-defined groups) merged in this instance.
        /// </summary>
        public override VirtualLogGroupCollection VirtualGroups
        {
            get { return _virtualGroups; }
            set { _virtualGroups = value; }
        }

        /// <summary>
        /// Adds the virtual groups.
        /// </summary>
        /// <param name="virtualGroups">The virtual groups.</param>
        private void AddVirtualGroups(IEnumerable<VirtualLogGroup> virtualGroups)
        {
            foreach (var virtualLogGroup in virtualGroups)
            {
                var existing = this._virtualGroups.FirstOrDefault(g => g.Index == virtualLogGroup.Index);
                if (existing == null)
                {
                    var vgroup = new VirtualLogGroup(virtualLogGroup.Index, null);
                    this._virtualGroups.Add(vgroup);
                    existing = vgroup;
                }

                foreach (LogEntry entry in virtualLogGroup.LogEntries)
                {
                    while (existing.LogEntries.Contains(entry.Index))
                    {
                        entry.Index += 1;
                    }

                    existing.AddEntry(entry);
                }
            }
        }

        /// <summary>
        /// Gets or sets the logs list.
        /// </summary>
        public override LogGroup Data
        {
            get
            {
                var group = new LogGroup();
                foreach (MergeInfo mergeInfo in this.MergedGroups)
                {
                    foreach (var log in mergeInfo.LogGroupInfo.Data)
                    {
                        log.FileNameLogIndex = log.LogIndex;
                        log.LogIndex = group.Count;
                        group.Add(log);
                    }
                }

                return group;
            }

            set
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets the log entries.
        /// </summary>
        public override LogEntryCollection LogEntries
        {
            get
            {
                var entries = new LogEntryCollection();
                foreach (MergeInfo mergeInfo in this.MergedGroups)
                {
                    foreach (LogEntry entry in mergeInfo.LogGroupInfo.LogEntries)
                    {
                        entry.Index = entries.Count;
                        entry.MergeIndex = this.MergedGroups.Count() > 1 ? mergeInfo.Index : -1;
                        if (entry.CustomProperties.TryGetByKey("time-shift") == null)
                        {
                            if (mergeInfo.Index > 0)
                            {
                                entry.CustomProperties.Add(new CTProperty("time-shift", string.Empty, mergeInfo.TriggerTimeShift));
                            }
                        }
                        else if (mergeInfo.Index > 0)
                        {
                            entry.CustomProperties.TryGetByKey("time-shift").ReadOnly = false;
                            entry.CustomProperties.TryGetByKey("time-shift").Value = mergeInfo.TriggerTimeShift;
                        }
                        
                        entries.Add(entry);
                    }
                }

                return entries;
            }
        }
    }
}
