namespace RENLEZA.Util.Logs
{
    using System;
    using System.IO;
    using System.Linq;

    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Core.Util;
    using RENLEZA.Core.Util.Properties;
    using RENLEZA.Util.Logs.LogEntries;
    using RENLEZA.Util.Logs.ScalingGroups;

    /// <summary>
    /// Wraps up the information about a <see cref="ILogGroupInfo" /> including meta data such as description, device information, and privately cached information like name and groupd id
    /// </summary>
    public class LogGroupInfo : ILogGroupInfo
    {
        #region Fields

        /// <summary>
        /// Extension for log group files.
        /// </summary>
        public const string FileNameExtension = ".logs";

        /// <summary>
        /// Extension for user configuration files related to log group files.
        /// </summary>
        public const string ConfigurationFileNameExtension = ".conf";

        /// <summary>
        /// Reference to the <see cref="Data"/>.
        /// </summary>
        private LogGroup _data;

        /// <summary>
        /// Collection of user properties.
        /// </summary>
        private readonly CTPropertyCollection _groupProperties = new CTPropertyCollection();

        /// <summary>
        /// Virtual groups merged in this instance.
        /// </summary>
        private VirtualLogGroupCollection _virtualGroups = new VirtualLogGroupCollection(6);

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogGroupInfo"/> class.
        /// No log group and no device info, not a file info.
        /// </summary>
        public LogGroupInfo()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogGroupInfo" /> class.
        /// </summary>
        /// <param name="group">
        /// The group.
        /// </param>
        /// <param name="deviceInfo">
        /// The device info.
        /// </param>
        public LogGroupInfo(LogGroup group, IDeviceInformation deviceInfo)
            : this(null, group, deviceInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogGroupInfo"/> class.
        /// </summary>
        /// <param name="groupFile">The group file.</param>
        /// <param name="group">The log group.</param>
        /// <param name="deviceInfo">The device info.</param>
        public LogGroupInfo(FileInfo groupFile, LogGroup group, IDeviceInformation deviceInfo)
            : this(groupFile, group, deviceInfo, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogGroupInfo"/> class.
        /// </summary>
        /// <param name="groupFile">The group file.</param>
        /// <param name="group">The group.</param>
        /// <param name="deviceInfo">The device info.</param>
        /// <param name="virtualGroups">The virtual groups.</param>
        public LogGroupInfo(FileInfo groupFile, LogGroup group, IDeviceInformation deviceInfo, VirtualLogGroupCollection virtualGroups)
        {
            this.LogEntries = new LogEntryCollection();
            GroupFile = groupFile;
            DateStored = DateTime.Now;
            DeviceInfo = deviceInfo;
            if (virtualGroups != null)
            {
                _virtualGroups = virtualGroups;
            }

            Data = group;
            Description = string.Empty;
        }

        #endregion

        #region ILogGroupInfo Members

        /// <summary>
        /// Gets or sets the log group data.
        /// </summary>
        public virtual LogGroup Data
        {
            get { return _data; }
            set
            {
                _data = value; 
                if (_data != null)
                {
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Sets a new <see cref="Data"/> without refreshing.
        /// </summary>
        /// <param name="data"></param>
        public void SetDataWithoutRefresh(LogGroup data)
        {
            _data = data;
        }

        /// <summary>
        /// Gets or sets the group ID.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Gets or sets the group file. This property is referenced during serialization to find out where to write a log group to disk.
        /// </summary>
        public virtual FileInfo GroupFile { get; set; }

        /// <summary>
        /// Gets or sets the name to appear in log manager. It is read from <see cref="Data"/> on refresh.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the text describing stored data.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Description"/> is empty.
        /// </summary>
        public bool IsDescriptionEmpty
        {
            get { return string.IsNullOrEmpty(Description); }
        }

        /// <summary>
        /// Gets the log group properties.
        /// </summary>
        public CTPropertyCollection GroupProperties
        {
            get { return _groupProperties; }
        }

        /// <summary>
        /// Gets or sets the date and time when logs were stored to disk.
        /// </summary>
        public DateTime DateStored { get; set; }

        /// <summary>
        /// Gets or sets the device information.
        /// </summary>
        /// <value>
        /// The device information.
        /// </value>
        public IDeviceInformation DeviceInfo { get; set; }

        /// <summary>
        /// Gets the log entries.
        /// </summary>
        public virtual LogEntryCollection LogEntries { get; private set; }

        /// <summary>
        /// Virtual (user-defined groups).
        /// </summary>
        public virtual VirtualLogGroupCollection VirtualGroups
        {
            get { return _virtualGroups; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _virtualGroups = value;
            }
        }

        /// <summary>
        /// Gets the first (earliest) timestamp.
        /// </summary>
        /// <returns>Non-empty timestamp.</returns>
        public DateTime GetFirstTimestamp()
        {
            var valid = from entry in LogEntries where entry.ItemCount != 0L select entry;
            var ticks = valid.Aggregate(DateTime.MaxValue.Ticks, (current, entry) => Math.Min(current, entry.FirstTimestamp.Ticks));
            return new DateTime(ticks);
        }

        /// <summary>
        /// Gets the last (latest) timestamp.
        /// </summary>
        /// <returns>Non-empty timestamp.</returns>
        public DateTime GetLastTimestamp()
        {
            var valid = from entry in LogEntries where entry.ItemCount != 0L select entry;
            var ticks = valid.Aggregate(DateTime.MinValue.Ticks, (current, entry) => Math.Max(current, entry.LastTimestamp.Ticks));
            return new DateTime(ticks);
        }

        /// <summary>
        /// Refreshes own parameters based on <see cref="Data"/>.
        /// </summary>
        public virtual void Refresh()
        {
            GroupId = Data.Id;
            Name = Data.Name;

            var entriesCopy = new LogEntryCollection(LogEntries);
            LogEntries.Clear();
            string basePath = (GroupFile == null) ? string.Empty : GroupFile.Directory.FullName;
            foreach (IDataPointLog entry in Data)
            {
                string filePath = Path.Combine(basePath, LogEntry.CreateFileName(entry));
                var fileInfo = new FileInfo(filePath);
                var logEntry = entriesCopy.TryGetByKey(entry.LogIndex);
                if (logEntry == null)
                {
                    logEntry = new LogEntry(entry, fileInfo);
                }
                else
                {
                    logEntry.Refresh(entry);

                    if (logEntry.LogFile == null)
                    {
                        logEntry.LogFile = fileInfo;
                    }
                }

                LogEntries.Add(logEntry);
            }

            foreach (var virtualLogGroupInfo in VirtualGroups)
            {
                entriesCopy = new LogEntryCollection(virtualLogGroupInfo.LogEntries);
                virtualLogGroupInfo.LogEntries.Clear();
                foreach (LogEntry entryInfo in entriesCopy)
                {
                    var toAdd = LogEntries.TryGetByKey(entryInfo.Index);
                    if (toAdd != null)
                    {
                        virtualLogGroupInfo.LogEntries.Add(toAdd);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates a file name for a group.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <returns>Full file name with extension.</returns>
        public static string CreateFileName(string groupName)
        {
            groupName = FileUtil.RemoveInvalidChars(groupName, "_");
            return string.Format("{0}{1}", groupName, FileNameExtension);
        }
    }
}
