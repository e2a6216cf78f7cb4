using System;
using System.IO;
using System.Threading;

namespace Evolve.Util.IO.LogRecorder
{
    /// <summary>
    /// A generic file logger.
    /// </summary>
    /// <typeparam name="T">The type of items persisted in the file.</typeparam>
    public class LogFileWriter<T> : IDisposable
    {
        #region Fields
        private readonly object _monitor = new object();
        private readonly ILogItemHandler<T> _itemHandler;
        private TextWriter _writer;
        private int _bufferThreshold;
        private LogWriterState _writerState = LogWriterState.Stopped;
        private volatile Thread _runnerThread;
        private readonly int _minInterval;
        readonly System.Collections.Queue _buffer = System.Collections.Queue.Synchronized(new System.Collections.Queue());

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="itemHandler">An item serializer.</param>
        /// <param name="bufferThreshold">The buffer threshold. When the buffer exceeds this size, drop its
        /// content onto the disk.</param>
        /// <param name="writerInterval">The check interval for the runner thread.</param>
        public LogFileWriter(ILogItemHandler<T> itemHandler, int bufferThreshold, int writerInterval)
        {
            this._itemHandler = itemHandler;
            this._bufferThreshold = bufferThreshold;
            _minInterval = writerInterval;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the number of objects in the buffer above which the writer should write the objects in
        /// the log file.
        /// </summary>        
        public int BufferThreshold
        {
            get
            {
                return _bufferThreshold;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                this._bufferThreshold = value;
            }
        }


        /// <summary>
        /// Gets the writer state.
        /// </summary>
        public LogWriterState WriterState
        {
            get
            {
                return _writerState;
            }
        }

        /// <summary>
        /// Gets the number of items currently stored in the write buffer.
        /// </summary>
        public int BufferCount
        {
            get { return _buffer.Count; }
        }

        public int MinInterval
        {
            get { return _minInterval; }
        }

        #endregion Properties
        

        #region RunnerThread

        /// <summary>
        /// Creates and starts the serialization thread.
        /// </summary>
        private void CreateSerializationThread()
        {
            Thread thread = new Thread(RunStreamingLoop);
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.BelowNormal;
            _runnerThread = thread;
            thread.Start();
        }

        /// <summary>
        /// Writes the buffered objects to the file until the writer is stopped.
        /// </summary>
        private void RunStreamingLoop()
        {
            try
            {
                //Continue serialization until stopped
                while (Thread.CurrentThread == _runnerThread)
                {
                    //If the size threshold is exceeded, serialize objects.
                    if (_buffer.Count >= this._bufferThreshold)
                    {
                        lock (_monitor)
                        {
                            if (WriterState == LogWriterState.Running)
                            {
                                SerializeItems(this._bufferThreshold);
                            }
                            else if (WriterState == LogWriterState.Stopped)
                            {
                                break;
                            }
                            else if (WriterState == LogWriterState.Paused)
                            {
                                Monitor.Wait(_monitor, this.MinInterval);
                            }
                        }
                    }
                    //Otherwise, just check for finishing the thread
                    else
                    {
                        if (WriterState == LogWriterState.Stopped)
                        {
                            break;
                        }
                        Thread.Sleep(this.MinInterval);
                    }
                }
            }
            finally
            {
                //After the main loop finishes, the writer is flushed and closed unless already stopped or this runner was replaced.
                try
                {
                    if (WriterState != LogWriterState.Stopped && Thread.CurrentThread == _runnerThread)
                    {
                        this._writer.Flush();
                        this._writer.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Serializes a certain number of buffer items.
        /// </summary>
        /// <param name="numberOfItems">The number of items to serialize.</param>
        /// <remarks>No thread protection is offered by this method, it must be implemented externally.</remarks>
        private void SerializeItems(int numberOfItems)
        {
            numberOfItems = Math.Min(numberOfItems, this._buffer.Count);
            for (int i = 0; i < numberOfItems; i++)
            {
                if (this.WriterState == LogWriterState.Stopped)
                {
                    break;
                }
                T item = (T)this._buffer.Dequeue();
                this._itemHandler.WriteItemData(item, this._writer);
            }
            if (WriterState != LogWriterState.Stopped)
            {
                this._writer.Flush();
            }
        }

        /// <summary>
        /// Serializes all the buffered objects to the file.
        /// </summary>
        public void Flush()
        {
            if (WriterState == LogWriterState.Stopped)
            {
                return;
            }
            lock (_monitor)
            {
                SerializeItems(this._buffer.Count);
            }
        }

        /// <summary>
        /// Stops the logging process.
        /// </summary>
        public void Stop()
        {
            if (this.WriterState == LogWriterState.Stopped)
            {
                return;
            }

            lock (_monitor)
            {
                this._writerState = LogWriterState.Stopped;
                try
                {
                    this._writer.Flush();
                    this._writer.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Pauses the logging process.
        /// </summary>
        public void Pause()
        {
            if (this._writerState == LogWriterState.Stopped)
            {
                return;
            }

            lock (_monitor)
            {
                this._writerState = LogWriterState.Paused;
            }
        }

        /// <summary>
        /// Resumes the logging process.
        /// </summary>
        public void Resume()
        {
            if (this._writerState == LogWriterState.Stopped)
            {
                return;
            }

            lock (_monitor)
            {
                this._writerState = LogWriterState.Running;
            }
        }

        #endregion RunnerThread

        #region Client API

        /// <summary>
        /// Adds an item to the logger buffer.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Append(T item)
        {
            this._buffer.Enqueue(item);
        }

        public void SetLogFile(FileInfo newFile, FileMode mode)
        {
            if (newFile == null)
            {
                throw new ArgumentNullException("newFile");
            }

            if (!newFile.Directory.Exists)
            {
                newFile.Directory.Create();
                newFile.Directory.Refresh();
            }

            lock (this._monitor)
            {
                LogWriterState oldState = this.WriterState;

                if (this.WriterState != LogWriterState.Stopped)
                {
                    //Pause and flush logger.
                    this.Pause();
                    this.Flush();
                    //Close current file.
                    try
                    {
                        this._writer.Flush();
                        this._writer.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                //Create new file.
                FileStream fileStream = new FileStream(newFile.FullName, mode, FileAccess.Write, FileShare.ReadWrite);
                this._writer = TextWriter.Synchronized(new StreamWriter(fileStream));

                //Resume logger.
                switch (oldState)
                {
                    case LogWriterState.Running:
                        this.Resume();
                        break;
                    case LogWriterState.Stopped:
                        this._writerState = LogWriterState.Running;
                        this.CreateSerializationThread();
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion Client API

        #region IDisposable Members

        public void Dispose()
        {
            this.Pause();
            this.Flush();
            this.Stop();
        }

        #endregion
    }
}
