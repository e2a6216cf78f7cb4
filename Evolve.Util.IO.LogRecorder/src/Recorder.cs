/*
 * Keeps an ordered log of items across a bounded set of rolling files, streaming each appended
 * item to disk through a LogFileWriter while holding the newest file's items (head) and the oldest
 * file's items (tail) in memory. Enqueue drives AppendQueuedItem, which may drop out-of-order
 * items, rolls to a new file once the current one holds MaxFileItems items, and keeps the first,
 * last and total-count values that First, Last and TotalCount report. ExchangeLogFile deletes the
 * oldest file once MaxRollingFiles is reached and reloads the tail from the new oldest file.
 * GetItems serves reads from head, tail or disk, then fills up from later files and the head,
 * while Export and Clear pause the writer around their file work.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Evolve.Util.IO.LogRecorder
{
    /// <summary>
    ///     An Exception indicating a method call accessing a log recorder that misses a valid data
    ///     base because no data has been logged so far.
    /// </summary>
    public class NoDataLoggedException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the NoDataLoggedException class.
        /// </summary>
        public NoDataLoggedException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the NoDataLoggedException class.
        /// </summary>
        /// <param name="message">A String that describes the error.</param>
        public NoDataLoggedException(String message) : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the NoDataLoggedException class.
        /// </summary>
        /// <param name="message">A String that describes the error.</param>
        /// <param name="innerException">
        ///     The Exception that is the cause of the current Exception. If the innerException parameter
        ///     is not null, the current Exception is raised in a catch block that handles the inner
        ///     Exception.
        /// </param>
        public NoDataLoggedException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the NoDataLoggedException class with serialized data.
        /// </summary>
        /// <param name="info">
        ///     The SerializationInfo that holds the serialized object data about the exception
        ///     being thrown.
        /// </param>
        /// <param name="context">
        ///     The StreamingContext that contains contextual information about the source or
        ///     destination.
        /// </param>
        /// <exception cref="ArgumentNullException">The info parameter is null. </exception>
        /// <exception cref="SerializationException">The class name is null or HResult is zero (0). </exception>
        protected NoDataLoggedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    ///     A log writer that keeps track of the time of recorded log items and stores them to
    ///     disk.
    /// </summary>
    /// <typeparam name="TItem">The type of the items to record.</typeparam>
    public class Recorder<TItem> : IDisposable where TItem : IComparable<TItem>
    {
        /// <summary>
        ///     The result of the first item recorded, or its initial value in case no item
        ///     logged.
        /// </summary>
        private TItem _firstItem;

        /// <summary>
        ///     The last item's value, or the initial value in case no items recorded.
        /// </summary>
        private TItem _lastItem;

        /// <summary>
        ///     The object defining element type specific logging.
        /// </summary>
        private readonly ILogItemHandler<TItem> _itemHandler;

        /// <summary>
        ///     The actual writer object responsible to streaming data to file.
        /// </summary>
        private readonly LogFileWriter<TItem> _logWriter;

        /// <summary>
        ///     A list of all LogFileInfo objects managed by this recorder.
        /// </summary>
        private readonly List<LogFileInfo<TItem>> _logFiles =
            new List<LogFileInfo<TItem>>();

        /// <summary>
        ///     The items recorded in the current log file.
        /// </summary>
        private List<TItem> _bufferHead = new List<TItem>();

        /// <summary>
        ///     The items contained in the oldest log file.
        /// </summary>
        private List<TItem> _bufferTail = new List<TItem>();

        /// <summary>
        ///     The currently active log output file. New items are streamed to this file. Might
        ///     not be null if IsEmpty is false.
        /// </summary>
        private LogFileInfo<TItem> _currentLogFile;

        /// <summary>
        ///     The file naming specification that defines a new log file's path.
        /// </summary>
        private readonly RecorderConfiguration _configuration;

        /// <summary>
        ///     Index of the current log file. It is incremented for each new log file and is 0
        ///     as long as no log file has been created.
        /// </summary>
        private int _rollingFileIndex;

        /// <summary>
        ///     The number of items recorded in the current log file.
        /// </summary>
        private int _itemCount;

        /// <summary>
        ///     The total number of items recorded so far.
        /// </summary>
        private long _totalCount;

        /// <summary>
        ///     Gets the first valid item logged so far. A valid datum is provided only if
        ///     IsEmpty is false, otherwise an Exception is thrown.
        /// </summary>
        /// <exception cref="NoDataLoggedException">IsEmpty is true.</exception>
        public TItem First
        {
            get
            {
                // Guarded by the item count, not by IsEmpty, which tests the file list instead.
                if (_totalCount == 0)
                {
                    // Thrown instead of returning default(TItem), which Clear also stores in
                    // _firstItem and which could otherwise be mistaken for a logged value.
                    throw new NoDataLoggedException(
                        ExceptionMessages.NoDataLoggedYet);
                }

                return _firstItem;
            }
        }

        /// <summary>
        ///     Gets the last item of the sequence of items recorded so far. A datum is
        ///     provided via this property if and only if IsEmpty is false.
        /// </summary>
        public TItem Last
        {
            get
            {
                // Same guard as First: with nothing logged, _lastItem holds only its default
                // value.
                if (_totalCount == 0)
                {
                    throw new NoDataLoggedException(
                        ExceptionMessages.NoDataLoggedYet);
                }

                return _lastItem;
            }
        }

        /// <summary>
        ///     Gets or sets the amount of items a single log file will contain.
        /// </summary>
        public int RollingFileSize
        {
            get { return _configuration.MaxFileItems; }
            // Takes effect on the next append only, because AppendQueuedItem compares the current
            // file's count with this limit; lowering it from 100 to 50 while the current file
            // holds 70 items starts a new file at once, and files already written keep their size.
            set { _configuration.MaxFileItems = value; }
        }

        /// <summary>
        ///     Gets or sets the amount of rolling files to maintain.
        /// </summary>
        public int MaxRollingFiles
        {
            get { return _configuration.MaxRollingFiles; }
            set
            {
                // At least one file has to remain, since appends always write into the newest
                // entry of _logFiles.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(
                        "value", ExceptionMessages.InvalidLogFileThreshold);
                }

                // Shrinking the limit deletes the oldest files first, from index 0, until the
                // count fits; for example 5 files with a new value of 3 removes the first two.
                int previousCount = _logFiles.Count;
                while (_logFiles.Count > value)
                {
                    _logFiles[0].LogFile.Delete();
                    _logFiles.RemoveAt(0);
                }

                if (_logFiles.Count < previousCount)
                {
                    _logWriter.Flush();
                    if (_logFiles.Count == 1)
                    {
                        _bufferTail = new List<TItem>(_bufferHead);
                    }
                    else
                    {
                        LogBuffer<TItem> tailItems = LogFileReader.ReadFile(_logFiles[0].LogFile, ItemHandler);
                        tailItems.Sort();
                        _bufferTail = tailItems;
                    }

                    _firstItem = _logFiles[0].FirstItem;
                }

                // Stored after trimming, so ExchangeLogFile compares later file counts with the
                // new limit.
                _configuration.MaxRollingFiles = value;
            }
        }

        /// <summary>
        ///     Gets the total number of items recorded so far.
        /// </summary>
        public long TotalCount
        {
            get { return _totalCount; }
        }

        /// <summary>
        ///     Gets a value indicating whether no data was logged so far.
        /// </summary>
        public bool IsEmpty
        {
            // True until the first append creates a file; Clear and Dispose both empty the list
            // again.
            get { return _logFiles.Count == 0; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so code in the assembly sees the recorder's
        /// own state; GetItems takes its own snapshot of it.
        /// </summary>
        internal List<LogFileInfo<TItem>> LogFiles
        {
            get { return _logFiles; }
        }

        internal List<TItem> BufferHead
        {
            get { return _bufferHead; }
        }

        internal List<TItem> BufferTail
        {
            get { return _bufferTail; }
        }

        internal ILogItemHandler<TItem> ItemHandler
        {
            get { return _itemHandler; }
        }

        /// <summary>
        ///     The Recorder class' constructor.
        /// </summary>
        /// <param name="configuration"> the Configuration</param>
        /// <param name="itemHandler">The recorder's ItemHandler instance.</param>
        public Recorder(RecorderConfiguration configuration, ILogItemHandler<TItem> itemHandler)
        {
            // The setters below change the object returned by Clone, which is the one read by
            // every later append and file exchange.
            _configuration = (RecorderConfiguration) configuration.Clone();
            _itemHandler = itemHandler;

            // The writer is built from the configuration argument rather than the clone, and
            // receives its threshold and interval as values only once, at construction.
            _logWriter = new LogFileWriter<TItem>(
                itemHandler, configuration.BufferThreshold, configuration.QueueProcessingInterval + 10);
        }

        /// <summary>
        ///     Appends a new log item.
        /// </summary>
        /// <param name="item">The item to log.</param>
        public void Enqueue(TItem item)
        {
            // All bookkeeping runs on the calling thread; only the writer may defer the actual
            // disk write.
            AppendQueuedItem(item);
        }

        #region Private methods

        /// <summary>
        ///     The first half of the actual append logic to be executed synchronously.
        /// </summary>
        /// <param name="item">A new item to be logged.</param>
        private void AppendQueuedItem(TItem item)
        {
            // Captured before any file exchange, so the order check sees the file count as it was
            // before this item.
            int fileCount = _logFiles.Count;
            // An item that breaks the enforced order is dropped silently: nothing is written and
            // no counter changes.
            if (!ValidateConsistentOrder(item, fileCount))
            {
                return;
            }

            // A new file is started either for the very first item (no files yet) or when the
            // current file has reached MaxFileItems; with MaxFileItems 3 the fourth, seventh and
            // tenth items each open a new file.
            if ((_itemCount >= _configuration.MaxFileItems) || (fileCount == 0))
            {
                // A log file contains _configuration.LogFileItems items, we need a new one
                // remember the number of items in the current log and recreate the log writer
                // with a pointer to a new file.

                if (_currentLogFile != null)
                {
                    // The finished file's count is recorded before _itemCount is reset, which
                    // would otherwise lose it.
                    _currentLogFile.ItemCount = _itemCount;
                }

                _itemCount = 0;

                // Must run before SetLogFile, because it replaces _currentLogFile with the new
                // file the writer is then pointed at; FileMode.Create starts that file empty.
                ExchangeLogFile(item);
                _logWriter.SetLogFile(_currentLogFile.LogFile, FileMode.Create);
            }
            else
            {
                // Only items that do not open a file update the range here; the opening item is
                // passed to the LogFileInfo constructor instead.
                _currentLogFile.UpdateFirstLast(item);
            }

            // Queue the item that has to be streamed to file. That instruction is executed
            // instantly if and only if the log queue was empty as its single threaded worker is
            // sleeping or it is currently streaming items.
            _logWriter.Append(item);

            // The head always mirrors the newest file, since ExchangeLogFile has just replaced it
            // with an empty list when a file was opened.
            _bufferHead.Add(item);
            // While only one file exists it is both the newest and the oldest, so the item goes to
            // the tail as well; once a second file opens, the tail stops growing and holds the
            // oldest file's items.
            if (_logFiles.Count == 1)
            {
                _bufferTail.Add(item);
            }

            // Store what is required in order to resolve the Recorder's public properties or
            if (_lastItem.CompareTo(item) < 0)
            {
                // First and Last follow the smallest and largest item seen, not the earliest and
                // latest appended; for the first item ExchangeLogFile has already set both to it.
                // Appending 5, 3, 8 gives First 3 and Last 8.
                _lastItem = item;
            }
            else
            {
                // Checked only when the item did not raise the maximum, because an item greater
                // than Last cannot also be below First.
                if (_firstItem.CompareTo(item) > 0)
                {
                    _firstItem = item;
                }
            }

            // Both counters grow only after the item has been accepted and queued; _itemCount
            // restarts at zero with each new file, _totalCount only in Clear.
            _itemCount++;
            _totalCount++;
        }


        /// <summary>
        ///     Checks, whether the new item is sorted into the sequence of items recorded over
        ///     time consistently.
        /// </summary>
        /// <param name="item">The new item to append.</param>
        /// <param name="fileCount">The number of files logged so far.</param>
        /// <returns>
        ///     True, if the new item is consistent with the order of its logged predecessors.
        ///     False otherwise.
        /// </returns>
        private bool ValidateConsistentOrder(TItem item, int fileCount)
        {
            // Without order enforcement, or for the very first item, every item is accepted.
            if (!_configuration.ForceConsistentOrder || fileCount == 0)
            {
                return true;
            }

            // The item will open a new file, so it only has to be at least the current file's last
            // item; equal values are allowed.
            if (_itemCount >= _configuration.MaxFileItems)
            {
                return item.CompareTo(_currentLogFile.LastItem) >= 0;
            }

            // Otherwise the item joins the current file and must not be smaller than the previous
            // file's last item; with a single file there is no lower bound. If the previous file
            // ends at 40, an item 35 is dropped and 40 is accepted.
            return fileCount <= 1 || item.CompareTo(_logFiles[fileCount - 2].LastItem) >= 0;
        }


        /// <summary>
        ///     Creates a new log file, renames any existing log files that were logged before
        ///     and deletes any log file exceeding the amount of rolling files to maintain.
        /// </summary>
        /// <param name="initialItem">
        ///     The first item to  be streamed to the file that is about to be
        ///     created.
        /// </param>
        private void ExchangeLogFile(TItem initialItem)
        {
            // Runs for the very first item after construction or Clear, so First and Last start
            // from that item instead of default(TItem).
            if (_totalCount == 0)
            {
                _lastItem = _firstItem = initialItem;
            }

            string logFolder = _configuration.LogFolder.FullName;
            // The index only grows, so each file gets a fresh name from GetFileName until Clear
            // resets it to zero and naming restarts from 1.
            _rollingFileIndex++;
            String fileName = _configuration.GetFileName(_rollingFileIndex);
            fileName = Path.Combine(logFolder, fileName);

            var logFile = new FileInfo(fileName);
            // Any existing file at that path is removed first, so the new file never mixes with
            // older content.
            if (logFile.Exists)
            {
                logFile.Delete();
            }

            // Reaching the limit evicts the oldest file before the new one is added, keeping at
            // most MaxRollingFiles files; with a limit of 2 and files 1 and 2, opening file 3
            // deletes file 1.
            if (_logFiles.Count == _configuration.MaxRollingFiles)
            {
                FileInfo fileToDelete = _logFiles[0].LogFile;
                _logFiles.RemoveAt(0);
                fileToDelete.Delete();

                if (_configuration.MaxRollingFiles > 1)
                {
                    // The next oldest file becomes the tail, so its items are read back from disk
                    // and sorted, because RemovePreceedingItems runs a binary search over the
                    // tail; First then moves to that file's first item, since the evicted items
                    // are gone.
                    _logWriter.Flush();
                    LogBuffer<TItem> fileItems = LogFileReader.ReadFile(_logFiles[0].LogFile, ItemHandler);
                    fileItems.Sort();

                    _firstItem = _logFiles[0].FirstItem;
                    _bufferTail = fileItems;
                }
                else
                {
                    _firstItem = initialItem;
                    _bufferTail = new List<TItem>(_configuration.MaxFileItems);
                }
            }

            var newLogFile = new LogFileInfo<TItem>(logFile, initialItem);
            _logFiles.Add(newLogFile);
            _currentLogFile = newLogFile;

            // A fresh head sized for a full file replaces the old one, whose items now live only
            // in their file on disk.
            _bufferHead = new List<TItem>(_configuration.MaxFileItems);
        }

        #endregion

        #region Public members

        /// <summary>
        ///     Synchronously dumps all remaining queued items to disk. If the queue is empty
        ///     the method returns instantly.
        /// </summary>
        public void Flush()
        {
            _logWriter.Flush();
        }


        /// <summary>
        ///     Exports the contents of all rolling files to a single file.
        /// </summary>
        /// <param name="exportFile">The file to export the the contents of the rolling files to.</param>
        public void Export(FileInfo exportFile)
        {
            // Flushing first puts every queued item on disk, and pausing afterwards keeps the
            // writer from touching the files while they are copied.
            Flush();
            _logWriter.Pause();
            try
            {
                RecorderUtil.ExportToSingleFile(_logFiles, exportFile);
            }
            finally
            {
                // Resumed in finally so a failed export does not leave the writer paused.
                _logWriter.Resume();
            }
        }


        /// <summary>
        ///     Deletes all log files.
        /// </summary>
        public void Clear()
        {
            // The writer is paused, flushed and stopped before any file is deleted, so no queued
            // item is written into a file that is about to be removed.
            _logWriter.Pause();
            _logWriter.Flush();
            _logWriter.Stop();

            foreach (var logFile in LogFiles)
            {
                logFile.LogFile.Delete();
            }

            _logFiles.Clear();
            _bufferHead.Clear();
            _bufferTail.Clear();
            // Resetting items, counters and the file index makes the next Enqueue behave like the
            // very first one: it opens a new file with index 1 and sets First and Last to that
            // item.
            _firstItem = default(TItem);
            _lastItem = default(TItem);
            _totalCount = 0;
            _itemCount = 0;
            _rollingFileIndex = 0;
            _logWriter.Resume();
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        ///     Releases all resources used by this Recorder instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Unmanaged resources change the way the garbage collector handles this object:
        ///     so the finalizer should be called only if the resources are not cleaned up.
        /// </summary>
        ~Recorder()
        {
            Dispose(false);
        }

        /// <summary>
        ///     Releases the unmanaged resources used by this Recorder instance and optionally
        ///     releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     true to release both managed and unmanaged resources; false to release only unmanaged
        ///     resources.
        /// </param>
        private void Dispose(Boolean disposing)
        {
            // Called with false from the finalizer, where nothing is done, since the writer is a
            // managed object that may already have been finalized.
            if (!disposing)
            {
                return;
            }

            // Only the writer is released and the list emptied; the log files themselves stay on
            // disk.
            _logWriter.Dispose();
            _logFiles.Clear();
        }

        #endregion


        #region Reading logged items

        /// <summary>
        ///     Reads the log file up to the specified reference value (inclusively) or reads the
        ///     requested amount of items.
        /// </summary>
        /// <param name="referenceItem">
        ///     Until this item (inclusively) items are retrieved. The resulting
        ///     buffer might contain fewer items.
        /// </param>
        /// <param name="bufferSize"> The amount of items to read before the reference item.</param>
        /// <param name="evaluatePredecessor">
        ///     Flags whether the item preceding the reference item is taken into account as well.
        /// </param>
        /// <returns>A list containing the desired buffer, Including the TargetDataPoint.</returns>
        public LogBuffer<TItem> GetItems(TItem referenceItem, int bufferSize, bool evaluatePredecessor)
        {
            // A request for fewer than one item is rejected before anything is read.
            if (bufferSize < 1)
            {
                throw new ArgumentOutOfRangeException("bufferSize");
            }

            // Last throws NoDataLoggedException when nothing was logged; a reference beyond the
            // largest item yields an empty buffer.
            if (Last.CompareTo(referenceItem) < 0)
            {
                return new LogBuffer<TItem>(ItemHandler, 0);
            }

            // only find a file that intersects with the time: Find the appropriate log file.
            // Read backwards from the reference datum.
            var filesSnapshot = new List<LogFileInfo<TItem>>(LogFiles);
            // Works on a copied list so later file rolling cannot shift the indexes used below;
            // the first file whose last item is at or after the reference holds it or the nearest
            // later item.
            int fileIndex = -1;
            for (int i = 0; i < filesSnapshot.Count; i++)
            {
                LogFileInfo<TItem> file = filesSnapshot[i];
                if (file.LastItem.CompareTo(referenceItem) >= 0)
                {
                    fileIndex = i;
                    break;
                }
            }

            if (fileIndex == -1) // The reference datum was logged after stopping
            {
                return new LogBuffer<TItem>(ItemHandler, 0);
            }

            // retrieve all buffer's values from head, tail or specific file.
            LogBuffer<TItem> items;

            // The oldest file is served from the tail in memory; the reference and everything
            // after it stay, earlier items are removed.
            if (fileIndex == 0 && BufferTail != null)
            {
                // all entries are in memory
                items = new LogBuffer<TItem>(ItemHandler, BufferTail);
                RemovePreceedingItems(items, referenceItem, ItemHandler, evaluatePredecessor);
            }
            else if (fileIndex == filesSnapshot.Count - 1)
            {
                // The newest file is served from the head; this branch is reached only with at
                // least two files, since a single file is handled as the tail, so fileIndex - 1 is
                // valid.
                items = new LogBuffer<TItem>(ItemHandler, BufferHead);
                // all entries are in memory
                if (evaluatePredecessor)
                {
                    // The previous file's last item is placed in front so that, when the reference
                    // falls before the head's first item, RemovePreceedingItems can still pick
                    // that predecessor.
                    items.Insert(0, filesSnapshot[fileIndex - 1].LastItem);
                }

                RemovePreceedingItems(items, referenceItem, ItemHandler, evaluatePredecessor);
            }
            else
            {
                // get data from file
                FileInfo file = filesSnapshot[fileIndex].LogFile;
                // A middle file is read from disk starting at the reference value; the predecessor
                // from the previous file is inserted and the buffer trimmed again only when
                // requested.
                items = LogFileReader.ReadFileFromReferenceValue(file, ItemHandler, referenceItem, bufferSize,
                    evaluatePredecessor);
                if (evaluatePredecessor)
                {
                    items.Insert(0, filesSnapshot[fileIndex - 1].LastItem);
                    RemovePreceedingItems(items, referenceItem, ItemHandler, true);
                }
            }
            
            // Enough items were found in this one source, so the buffer is cut to exactly
            // bufferSize, keeping the items from the reference on.
            if (items.Count >= bufferSize)
            {
                items.RemoveRange(bufferSize, items.Count - bufferSize);
                return items;
            }

            // ok - so many items haven't been found, yet. So continue, reading the remaining
            // required amount of 
            ParsedItemCallback<TItem> reader = (item, hasMore) =>
            {
                // Each parsed item is appended, and the callback returns whether more items are
                // still needed, so reading can end part-way through a file.
                items.Add(item);
                return items.Count < bufferSize;
            };
            // Reading continues with the file after the one that held the reference; the loop
            // stops before the newest file, whose items come from the head instead of disk.
            fileIndex++;
            for (; items.Count < bufferSize && fileIndex < filesSnapshot.Count - 1; fileIndex++)
            {
                LogFileReader.ReadItems(filesSnapshot[fileIndex].LogFile, ItemHandler, reader);
            }

            // If still not completed then read from memory...
            if (items.Count < bufferSize && fileIndex < filesSnapshot.Count)
            {
                // When the reference was already in the head, fileIndex equals the file count and
                // this block is skipped, so head items are never added twice. With bufferSize 5
                // and 2 items found, the first 3 head items are added.
                List<TItem> headValues = BufferHead;
                for (int i = 0, max = Math.Min(headValues.Count, bufferSize - items.Count); i < max; i++)
                {
                    items.Add(headValues[i]);
                }
            }
            return items;
        }


        /// <summary>
        ///     Removes all items that preceed the specified reference item. If
        ///     evaluatePredecessor is set to true, then the requested item will be removed as
        ///     well in case the overwrites the reference item in the list.
        /// </summary>
        /// <typeparam name="T">
        ///     The type of the items in the list.
        /// </typeparam>
        /// <param name="items">A log buffer that's supposed to contain the reference value.</param>
        /// <param name="referenceItem">The referene item to find within the list.</param>
        /// <param name="handler"> the log item hadler</param>
        /// <param name="evaluatePredecessor">
        ///     Flags whether or not to remove a potential item that  compares
        ///     equal to required last item
        /// </param>
        private static void RemovePreceedingItems<T>(List<T> items, T referenceItem, ILogItemHandler<T> handler,
            Boolean evaluatePredecessor)
        {
            // BinarySearch needs the list in ascending order; a match gives the reference's index,
            // so everything before it is removed and the reference becomes the first item.
            int index = items.BinarySearch(referenceItem);
            if (index < 0)
            {
                // not found as a clear value - so we are close:
                index = ~index;
                // ~index is the position of the first item greater than the reference; the
                // predecessor is considered only when items exist on both sides of that position,
                // and the handler picks one of the two neighbours.
                if (evaluatePredecessor && index > 0 && index < items.Count)
                {
                    T predecessor = items[index - 1];
                    T selected = handler.GetMatchingItem(referenceItem, predecessor, items[index]);
                    // Only a selection equal to the predecessor counts as a choice of it, and then
                    // it is kept. With [10, 20, 30] and reference 25, index is 2; if 20 is chosen the
                    // result is [20, 30], otherwise [30].
                    if (EqualityComparer<T>.Default.Equals(predecessor, selected))
                    {
                        index--;
                    }
                }
            }

            // Index 0 means nothing precedes the kept position, so the list is left unchanged;
            // when the reference is larger than every item, index equals Count and the list is
            // emptied.
            if (index > 0)
            {
                items.RemoveRange(0, index);
            }
        }

        #endregion
    }
}
