using System.IO;

namespace Evolve.Util.IO.LogRecorder {
    /// <summary>
    /// Represents a generic snapshot of a log file that is written from a recent log recorder session. It remembers some (basic) temporal information about the session and the creation of the file itself.
    /// </summary>
    public class LogFileInfo<T> where T : System.IComparable<T> {
        private readonly FileInfo _logFile;

        /// <summary>
        /// Gets a reference to the physical log file.
        /// </summary>
        public FileInfo LogFile {
            get { return _logFile; }
        }

        /// <summary>
        /// Gets or sets the first item in the current log file.
        /// </summary>
        public T FirstItem { get; set; }

        /// <summary>
        /// Gets or sets the last item in the current log file.
        /// </summary>
        public T LastItem { get; set; }

        /// <summary>
        /// Gets or sets the number of log items in the file.
        /// </summary>
        public int ItemCount { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the LogFileInfo class.
        /// </summary>
        /// <param name="file">A reference to the physical log file.</param>
        /// <param name="item">The first item written to the file.</param>
        public LogFileInfo(FileInfo file, T item) {
            this._logFile = file;

            this.FirstItem = item;
            this.LastItem = item;
        }

        /// <summary>
        /// Updates the reference to the first and last temporal item recorded in the file.
        /// </summary>
        /// <param name="item">The new item to process.</param>
        public void UpdateFirstLast(T item) {
            if (item.CompareTo(this.LastItem) > -1)
                this.LastItem = item;
            else if (item.CompareTo(this.FirstItem) < 0)
                this.FirstItem = item;
        }
    }
}
