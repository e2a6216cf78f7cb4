using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Represents a set of <see cref="IDataPointLog"/>s ordered by their log index.
    /// </summary>
    public class LogGroup : IEnumerable<IDataPointLog>
    {
        private readonly LogCollection _logs = new LogCollection();
        private readonly int _id = -1;

        /// <summary>
        /// Gets the <see cref="IDataPointLog"/> logs in the <see cref="LogGroup"/> 
        /// indexed by the <see cref="IDataPointLog"/>'s log index.
        /// </summary>
        /// <value>The <see cref="IDataPointLog"/>.</value>
        /// <param name="logIndex">Index of the log to retrieve.</param>
        /// <returns><see cref="IDataPointLog"/> at the supplied <paramref name="logIndex"/>.</returns>
        /// <exception cref="ArgumentException">
        /// The <paramref name="logIndex"/> is not present in the group
        /// </exception>
        public IDataPointLog this[int logIndex]
        {
            get
            {
                return _logs[logIndex];
            }
        }

        /// <summary>
        /// Gets the identifier for this <see cref="LogGroup"/>.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets or sets the human-readable name of this <see cref="LogGroup"/>.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Determines number of <see cref="IDataPointLog"/>s in the group.
        /// </summary>
        public int Count
        {
            get { return _logs.Count; }
        }

        /// <summary>
        /// Quickly determine if any <see cref="IDataPointLog"/> in the group has data.
        /// </summary>
        public bool HasNoData
        {
            get { return _logs.All(log => log.IsEmpty); }
        }

        /// <summary>
        /// Constructs a new instance of <see cref="LogGroup"/> that has no id,
        /// and no logs.
        /// </summary>
        public LogGroup()
        {
            this.Name = string.Empty;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="LogGroup"/> with an identifier
        /// and name for the group.
        /// </summary>
        /// <param name="id">Identifier for this log.</param>
        /// <param name="groupName">Name for this log.</param>
        public LogGroup(int id, string groupName)
        {
            this._id = id;
            this.Name = groupName;
        }

        /// <summary>
        /// Adds the specified <see cref="IDataPointLog"/>.
        /// </summary>
        /// <param name="log">The <see cref="IDataPointLog"/>.</param>
        public void Add(IDataPointLog log)
        {
            _logs.Remove(log.LogIndex);
            for (int i = 0; i < _logs.Count; i++)
            {
                if (_logs.GetByIndex(i).LogIndex > log.LogIndex)
                {
                    _logs.Insert(i, log);
                    return;
                }
            }
            _logs.Add(log);
        }

        internal void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// Clears this group and its collection of resources.  Clearing the group
        /// clears all logs in the group.
        /// </summary>
        /// <param name="dispose">
        /// Dictacts if the group should dispose the resources owned by <see cref="LogGroup"/>.
        /// Dictating <see langword="false"/> here specifies that someone else is in charge of
        /// resource allocation, and this class should not aim to free resources when clearing
        /// itself.  Use <see langword="false"/> here with caution, as this option leaves room for 
        /// resource leaks if no other cleanup is performed.
        /// </param>
        public void Clear(bool dispose)
        {
            if (dispose)
            {
                foreach (var log in _logs)
                {
                    log.Dispose();
                }
            }

            _logs.Clear();
        }

        /// <summary>
        /// Removes the specified <see cref="IDataPointLog"/>.
        /// </summary>
        /// <param name="log">The <see cref="IDataPointLog"/>.</param>
        internal void Remove(IDataPointLog log)
        {
            _logs.Remove(log);
        }

        /// <summary>
        /// Removes the specified <see cref="IDataPointLog"/>.
        /// </summary>
        /// <param name="logIndex">Index of the log to be removed.</param>
        public void Remove(int logIndex)
        {
            _logs.Remove(logIndex);
        }

        /// <summary>
        /// Get the first timestamp out of all the logs in the group
        /// </summary>
        /// <returns></returns>
        public DateTime GetFirstTimestamp()
        {
            DateTime firstTimestamp = DateTime.MaxValue;

            for (int i = 0; i < _logs.Count; i++)
            {
                IDataPointLog log = _logs.GetByIndex(i);
                if (!log.IsEmpty && log.FirstTimestamp < firstTimestamp)
                    firstTimestamp = log.FirstTimestamp;
            }

            return firstTimestamp;
        }

        /// <summary>
        /// Get the last timestamp out of all the logs in the group
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastTimestamp()
        {
            DateTime lastTimestamp = DateTime.MinValue;

            for (int i = 0; i < _logs.Count; i++)
            {
                IDataPointLog log = _logs.GetByIndex(i);
                if (!log.IsEmpty&& log.LastTimestamp > lastTimestamp)
                    lastTimestamp = log.LastTimestamp;
            }

            return lastTimestamp;
        }

        /// <summary>
        /// Determines the first common timestamp between all the logs contained in the group
        /// </summary>
        /// <returns></returns>
        internal DateTime GetFirstCommonTimestamp()
        {
            if (this.HasNoData)
            {
                return DateTime.MaxValue;
            }

            DateTime firstTimestamp = DateTime.MinValue;

            for (int i = 0; i < _logs.Count; i++)
            {
                IDataPointLog log = _logs.GetByIndex(i);
                if (!log.IsEmpty && log.FirstTimestamp > firstTimestamp)
                    firstTimestamp = log.FirstTimestamp;
            }

            return firstTimestamp;
        }

        /// <summary>
        /// Determines the last common timestamp between all the logs contained in the group
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastCommonTimestamp()
        {
            if (this.HasNoData)
            {
                return DateTime.MinValue;
            }

            DateTime lastTimestamp = DateTime.MaxValue;

            for (int i = 0; i < _logs.Count; i++)
            {
                IDataPointLog log = _logs.GetByIndex(i);
                if (!log.IsEmpty && log.LastTimestamp < lastTimestamp)
                    lastTimestamp = log.LastTimestamp;
            }

            return lastTimestamp;
        }

        /// <summary>
        /// Shallow copies all logs contained in this <see cref="LogGroup"/> to a new
        /// <see cref="LogCollection"/>.
        /// </summary>
        /// <returns>New instance of <see cref="LogCollection"/> which contains all the same
        /// instances of <see cref="IDataPointLog"/> as this instance.</returns>
        public LogCollection GetLogs()
        {
            var collection = new LogCollection();
            foreach (var log in this._logs)
            {
                collection.Add(log);
            }
            return collection;
        }




        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public IEnumerator<IDataPointLog> GetEnumerator()
        {
            return _logs.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
