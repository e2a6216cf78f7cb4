using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Evolve.Util.IO.LogRecorder {
    public static class LogFileReader {
        
        /// <summary>
        /// Iterates each log item from a given file and processes it by means of a given callback function.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="callback">The callback routine to be invoked for each log item.</param>
        /// <returns>Always true, once the file has been processed.</returns>
        public static bool ReadItems<T>(FileInfo file, ILogItemHandler<T> itemHandler, ParsedItemCallback<T> callback) {
            FileStream fstream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using (StreamReader reader = new StreamReader(fstream)) {
                ReadItemsFromStream<T>(reader, itemHandler, callback);
                reader.Close();
            }

            return true;
        }

        /// <summary>
        /// Reads a log file and identifies the first log item relatively to a given temporal object.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">A temporal object to base the operation on.</param>
        public static LogBuffer<T> ReadFileFromReferenceValue<T>(FileInfo file, ILogItemHandler<T> itemHandler, T referenceItem) where T : System.IComparable<T> {
            return ReadFileFromReferenceValue<T>(file, itemHandler, referenceItem, int.MaxValue);
        }

        /// <summary>
        /// Reads a log file and identifies the first log item relatively to a given temporal object, while being constraint to fill at most a number of buffered items.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">A temporal object to base the operation on.</param>
        /// <param name="maxBufferSize">The maximum number of buffered items to be returned.</param>
        public static LogBuffer<T> ReadFileFromReferenceValue<T>(FileInfo file, ILogItemHandler<T> itemHandler, T referenceItem, int maxBufferSize) where T : System.IComparable<T> {
            return ReadFileFromReferenceValue<T>(file, itemHandler, referenceItem, maxBufferSize, false);
        }

        /// <summary>
        /// Reads a log file and identifies the first log item relatively to a given temporal object, while being constraint to fill at most a number of buffered items.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">A temporal object to base the operation on.</param>
        /// <param name="maxBufferSize">The maximum number of buffered items to be returned.</param>
        /// <param name="evaluatePredecessor">Indicates whether a predecessor log item can be used when an item matching the reference is also valid.</param>
        public static LogBuffer<T> ReadFileFromReferenceValue<T>(FileInfo file, ILogItemHandler<T> itemHandler, T referenceItem, int maxBufferSize, bool evaluatePredecessor) where T : System.IComparable<T> {
            LogBuffer<T> items = new LogBuffer<T>(itemHandler);
            FileStream fstream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using (StreamReader reader = new StreamReader(fstream)) {
                AdjustReaderPosition<T>(reader, 512, itemHandler, referenceItem);
                AdjustExactly<T>(items, reader, itemHandler, referenceItem, evaluatePredecessor);

                // do we have already enough buffered log items?
                if (items.Count >= maxBufferSize) {
                    if (items.Count > maxBufferSize)
                        items.RemoveAt(items.Count - 1); // controlling count here: removes an item at the end, if it exceeds the limit
                    return items;
                }

                ReadItemsFromStream<T>(items, reader, itemHandler, maxBufferSize - items.Count); // start from the end of the list when filling...

                reader.Close();
                return items;
            }
        }

        /// <summary>
        /// Reads a log file and identifies the first log item relatively to a given temporal object, while being constraint to fill at most a number of buffered items.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">A temporal object to base the operation on.</param>
        /// <param name="maxBufferSize">The maximum number of buffered items to be returned.</param>
        /// <param name="evaluatePredecessor">Indicates whether a predecessor log item can be used when an item matching the reference is also valid.</param>
        /// <param name="offset">The time offset to be applied to the log items in the buffers.</param>
        public static LogBuffer<T> ReadFileFromReferenceValue<T>(FileInfo file, ILogItemHandler<T> itemHandler, T referenceItem, int maxBufferSize, bool evaluatePredecessor, TimeSpan offset)
            where T : System.IComparable<T> {
            LogBuffer<T> items = new LogBuffer<T>(itemHandler);
            FileStream fstream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using (StreamReader reader = new StreamReader(fstream)) {
                AdjustReaderPosition<T>(reader, 512, itemHandler, referenceItem, offset);
                AdjustExactly<T>(items, reader, itemHandler, referenceItem, evaluatePredecessor, offset);

                // do we have already enough buffered log items?
                if (items.Count >= maxBufferSize) {
                    if (items.Count > maxBufferSize)
                        items.RemoveAt(items.Count - 1); // controlling count here: removes an item at the end, if it exceeds the limit
                    return items;
                }

                ReadItemsFromStream<T>(items, reader, itemHandler, maxBufferSize - items.Count, offset); // start from the end of the list when filling...

                reader.Close();
                return items;
            }
        }

        /// <summary>
        /// Reads a log file and identifies all parseable log items.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <returns>A log buffer containing all known items log items.</returns>
        public static LogBuffer<T> ReadFile<T>(FileInfo file, ILogItemHandler<T> itemHandler) where T : System.IComparable<T> {
            LogBuffer<T> items = new LogBuffer<T>(itemHandler);

            ParseFile<T>(items, file, itemHandler);

            return items;
        }

        /// <summary>
        /// Reads from a set of log files and identifies all parseable log items.
        /// </summary>
        /// <param name="files">The files to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <returns>A log buffer containing all known items log items.</returns>
        public static LogBuffer<T> ReadFiles<T>(IEnumerable<FileInfo> files, ILogItemHandler<T> itemHandler) where T : System.IComparable<T> {
            LogBuffer<T> items = new LogBuffer<T>(itemHandler);

            foreach (FileInfo file in files) {
                ParseFile<T>(items, file, itemHandler);
            }

            return items;
        }

        private static void ParseFile<T>(IList<T> items, FileInfo file, ILogItemHandler<T> itemHandler) {
            FileStream fstream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using (StreamReader reader = new StreamReader(fstream)) {
                ReadItemsFromStream<T>(items, reader, itemHandler, int.MaxValue);
                reader.Close();
            }
        }

        private static void ReadItemsFromStream<T>(StreamReader reader, ILogItemHandler<T> itemHandler, ParsedItemCallback<T> callback) {
            int i = 0;

            while (!reader.EndOfStream) {
                T item = itemHandler.ReadItemData(reader); // read in another item from the log file
                bool hasMore = !reader.EndOfStream;

                if (!callback(item, hasMore))
                    return;

                if (++i % 500 == 0)
                    Thread.Sleep(0);
            }
        }

        private static void ReadItemsFromStream<T>(IList<T> items, StreamReader reader, ILogItemHandler<T> itemHandler, int maxItems) {
            if (maxItems < 1)
                throw new ArgumentOutOfRangeException("maxItems");

            for (int i = 0; i < maxItems; i++) {
                if (reader.EndOfStream) // return, when the whole file is read
                    return;

                items.Add(itemHandler.ReadItemData(reader)); // read in another item from the log file

                if (i % 500 == 0)
                    Thread.Sleep(0);
            }
        }

        private static void ReadItemsFromStream<T>(IList<T> items, StreamReader reader, ILogItemHandler<T> itemHandler, int maxItems, TimeSpan offset) {
            if (maxItems < 1)
                throw new ArgumentOutOfRangeException("maxItems");

            for (int i = 0; i < maxItems; i++) {
                if (reader.EndOfStream) // return, when the whole file is read
                    return;

                items.Add(itemHandler.ReadItemData(reader, offset)); // read in another item from the log file

                if (i % 500 == 0)
                    Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Positions the stream reader on an item identified by a given temporal object.
        /// </summary>
        /// <param name="reader">A StreamReader to adjust.</param>
        /// <param name="tolerance">The byte distance below which the search stops narrowing down.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">Temporal object to be found.</param>
        public static void AdjustReaderPosition<T>(StreamReader reader, long tolerance, ILogItemHandler<T> itemHandler, T referenceItem) where T : IComparable<T> {
            if (tolerance < 256)
                throw new ArgumentOutOfRangeException("tolerance", ExceptionMessages.SeekingToleranceTooLow);

            Stream fstream = reader.BaseStream;

            if (!fstream.CanSeek)
                return;

            T data;
            long lowerBound = 0;
            long upperBound = fstream.Length - 1;
            long currentPosition;

            for (; ; ) { // binary search
                currentPosition = upperBound - (upperBound - lowerBound) / 2;

                if (upperBound - lowerBound < tolerance * 2) { // falls below tolerance
                    long offsetBound = Math.Max(0, currentPosition - tolerance * 4);

                    fstream.Seek(offsetBound, SeekOrigin.Begin);
                    reader.DiscardBufferedData();

                    if (offsetBound <= 0) // should be (all) less than the lower bound
                        return;
                    else // subtract another 4 tolerance steps, otherwise close to the boundaries might get lost
                        reader.ReadLine();              // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = offsetBound - 1; by accident here!)

                    return;
                }
                else { // ordinary binary search
                    fstream.Seek(currentPosition, SeekOrigin.Begin);
                    reader.DiscardBufferedData();
                    reader.ReadLine(); // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = currentPosition - 1; by accident here!)

                    data = itemHandler.ReadItemData(reader); // read in another item from the log file
                }

                int comparison = data.CompareTo(referenceItem);

                if (comparison < 0)
                    lowerBound += (upperBound - lowerBound) / 2;
                else if (comparison > 0)
                    upperBound -= (upperBound - lowerBound) / 2;
                else
                    break;
            }

            fstream.Seek(currentPosition, SeekOrigin.Begin);
            reader.DiscardBufferedData();
            reader.ReadLine(); // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = currentPosition - 1; by accident here!)
        }

        /// <summary>
        /// Positions the stream reader on an item identified by a given temporal object.
        /// </summary>
        /// <param name="reader">A StreamReader to adjust.</param>
        /// <param name="tolerance">The byte distance below which the search stops narrowing down.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items.</param>
        /// <param name="referenceItem">Temporal object to be found.</param>
        /// <param name="timeOffset">The time offset to be applied, when reading the item.</param>
        public static void AdjustReaderPosition<T>(StreamReader reader, long tolerance, ILogItemHandler<T> itemHandler, T referenceItem, TimeSpan timeOffset) where T : IComparable<T> {
            if (tolerance < 256)
                throw new ArgumentOutOfRangeException("tolerance", ExceptionMessages.SeekingToleranceTooLow);

            Stream fstream = reader.BaseStream;

            if (!fstream.CanSeek)
                return;

            T data;
            long lowerBound = 0;
            long upperBound = fstream.Length - 1;
            long currentPosition;

            for (; ; ) { // binary search
                currentPosition = upperBound - (upperBound - lowerBound) / 2;

                if (upperBound - lowerBound < tolerance * 2) { // falls below tolerance
                    long offsetBound = Math.Max(0, currentPosition - tolerance * 4);

                    fstream.Seek(offsetBound, SeekOrigin.Begin);
                    reader.DiscardBufferedData();

                    if (offsetBound <= 0) // should be (all) less than the lower bound
                        return;
                    else // subtract another 4 tolerance steps, otherwise close to the boundaries might get lost
                        reader.ReadLine();              // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = offsetBound - 1; by accident here!)

                    return;
                }
                else { // ordinary binary search
                    fstream.Seek(currentPosition, SeekOrigin.Begin);
                    reader.DiscardBufferedData();
                    reader.ReadLine(); // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = currentPosition - 1; by accident here!)

                    data = itemHandler.ReadItemData(reader, timeOffset); // read in another item from the log file
                }

                int comparison = data.CompareTo(referenceItem);

                if (comparison < 0)
                    lowerBound += (upperBound - lowerBound) / 2;
                else if (comparison > 0)
                    upperBound -= (upperBound - lowerBound) / 2;
                else
                    break;
            }

            fstream.Seek(currentPosition, SeekOrigin.Begin);
            reader.DiscardBufferedData();
            reader.ReadLine(); // when reading we skip the broken line; (mind special stream properties: don't set reader.BaseStream.Position = currentPosition - 1; by accident here!)
        }

        private static void AdjustExactly<T>(List<T> items, StreamReader reader, ILogItemHandler<T> itemHandler, T referenceItem, bool evaluatePredecessor) where T : IComparable<T> {
            object lastItem = null; // init this one first

            while (!reader.EndOfStream) {
                T item = itemHandler.ReadItemData(reader);
                int comparison = item.CompareTo(referenceItem);

                if (comparison == 0) { // reaching the requested item
                    items.Add(item);

                    return;
                }
                else if (comparison > 0) { // reaching an advanced item
                    items.Add(item);

                    if (lastItem != null && evaluatePredecessor) {
                        T lastValue = (T)lastItem;
                        T relevantItem = itemHandler.GetMatchingItem(referenceItem, lastValue, item);

                        if (EqualityComparer<T>.Default.Equals(relevantItem, lastValue)) // the predecessor matches the reference
                            items.Insert(items.Count - 1, (T)lastItem);
                    }

                    return;
                }

                lastItem = item;
            }
        }

        private static void AdjustExactly<T>(List<T> items, StreamReader reader, ILogItemHandler<T> itemHandler, T referenceItem, bool evaluatePredecessor, TimeSpan offset) where T : IComparable<T> {
            object lastItem = null; // init this one first

            while (!reader.EndOfStream) {
                T item = itemHandler.ReadItemData(reader, offset);
                int comparison = item.CompareTo(referenceItem);

                if (comparison == 0) { // reaching the requested item
                    items.Add(item);

                    return;
                }
                else if (comparison > 0) { // reaching an advanced item
                    items.Add(item);

                    if (lastItem != null && evaluatePredecessor) {
                        T lastValue = (T)lastItem;
                        T relevantItem = itemHandler.GetMatchingItem(referenceItem, lastValue, item);

                        if (EqualityComparer<T>.Default.Equals(relevantItem, lastValue)) // the predecessor matches the reference
                            items.Insert(items.Count - 1, (T)lastItem);
                    }

                    return;
                }

                lastItem = item;
            }
        }

        /// <summary>
        /// Reads from a log file and processes log items asynchronously.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items in the buffer's contents.</param>
        /// <param name="callback">The callback routine to be invoked for each log item.</param>
        public static void AsyncReadLogItems<T>(FileInfo file, ILogItemHandler<T> itemHandler, ParsedItemCallback<T> callback) where T : System.IComparable<T> {
            AsyncLogFileReader<T> artifactReader = new AsyncLogFileReader<T>(file, itemHandler, callback);
            ThreadStart threadStart = new ThreadStart(artifactReader.BeginRead);
            Thread artifactThread = new Thread(threadStart) { IsBackground = true, CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture, Priority = ThreadPriority.BelowNormal };

            artifactThread.Start();
        }

        /// <summary>
        /// Reads from a log file and buffers the items found in a LogBuffer data structure. Different files read asynchronously.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <param name="itemHandler">An item handler that is able to parse, order and filter log items in the buffer's contents.</param>
        /// <param name="callback">The callback routine to be invoked with the filled log buffer.</param>
        public static void AsyncReadLogFile<T>(FileInfo file, ILogItemHandler<T> itemHandler, LogBufferCallback<T> callback) where T : System.IComparable<T> {
            AsyncLogFileReader<T> artifactReader = new AsyncLogFileReader<T>(file, itemHandler, callback);
            ThreadStart threadStart = new ThreadStart(artifactReader.BeginRead);
            Thread artifactThread = new Thread(threadStart) { IsBackground = true, CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture, Priority = ThreadPriority.BelowNormal };

            artifactThread.Start();
        }
    }
}
