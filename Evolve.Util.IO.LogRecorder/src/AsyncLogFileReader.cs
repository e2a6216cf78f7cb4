/*
 * Reads log files for a caller, meant to run on a background thread started by LogFileReader. The
 * constructor chosen decides the mode: one sets a per-item callback, the other a callback that
 * receives a whole LogBuffer. BeginRead checks which callback is set and then reads every file
 * into it.
 */
using System.Collections.Generic;
using System.IO;

namespace Evolve.Util.IO.LogRecorder {
    internal class AsyncLogFileReader<T> where T : System.IComparable<T> {
        private readonly ILogItemHandler<T> itemHandler;
        private readonly ParsedItemCallback<T> itemCallback;
        private readonly LogBufferCallback<T> logBufferCallback;
        private readonly List<FileInfo> files = new List<FileInfo>(2);

        public AsyncLogFileReader(FileInfo file, ILogItemHandler<T> itemHandler, LogBufferCallback<T> callback) {
            files.Add(file);
            this.itemHandler = itemHandler;
            this.logBufferCallback = callback;
        }

        public AsyncLogFileReader(IEnumerable<FileInfo> files, ILogItemHandler<T> itemHandler, LogBufferCallback<T> callback) {
            this.files.AddRange(files);
            this.itemHandler = itemHandler;
            this.logBufferCallback = callback;
        }

        public AsyncLogFileReader(FileInfo file, ILogItemHandler<T> itemHandler, ParsedItemCallback<T> callback) {
            files.Add(file);
            this.itemHandler = itemHandler;
            this.itemCallback = callback;
        }

        public AsyncLogFileReader(IEnumerable<FileInfo> files, ILogItemHandler<T> itemHandler, ParsedItemCallback<T> callback) {
            this.files.AddRange(files);
            this.itemHandler = itemHandler;
            this.itemCallback = callback;
        }

        public void BeginRead() {
            if (itemCallback != null) {
                // If the callback returns false, only the current file stops; the loop still goes
                // on to the next file.
                foreach (FileInfo file in files) {
                    LogFileReader.ReadItems(file, itemHandler, itemCallback);
                }
            }
            else {
                // Items from all files go into one buffer in the order the files were listed, with
                // no sorting.
                LogBuffer<T> buffer = LogFileReader.ReadFiles(files, itemHandler);
                logBufferCallback(buffer);
            }
        }
    }
}
