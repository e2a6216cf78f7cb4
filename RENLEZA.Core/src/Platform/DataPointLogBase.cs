/*
 * Records the time-stamped values of one data point by subscribing to its ValueChanged event and
 * passing each value to the abstract AddItem until the log is disposed. Subclasses supply storage,
 * look-up, clearing and export, and must call RegisterEventListener themselves, because the
 * constructors do not subscribe. DisposedLock orders value updates against disposal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evolve.Util.IO.LogRecorder;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
  public abstract class DataPointLogBase : IDataPointLog, IComparable<IDataPointLog>, IDisposable
  {
    private readonly ILogItemHandler<IDataPointValueItem> _itemHandler;
    private readonly IDataPoint _loggedDataPoint;
    private bool _isEventHandlerRegistered;
    private bool _disposed;
    private int _logIndex;

    public IDataPoint LoggedDataPoint
    {
      get { return _loggedDataPoint; }
    }

    public int LogIndex
    {
      get { return _logIndex; }
      // Setting the index also resets FileNameLogIndex to the same value. The file name index can
      // afterwards be changed on its own.
      set
      {
        _logIndex = value;
        FileNameLogIndex = _logIndex;
      }
    }

    public int FileNameLogIndex { get; set; }

    public bool Disposed { get { lock (DisposedLock) { return _disposed; } } }

    public abstract DateTime FirstTimestamp { get; }

    public abstract DateTime LastTimestamp { get; }

    public abstract long Count { get; }

    public abstract bool IsEmpty { get; }

    protected readonly object DisposedLock = new object();

    protected DataPointLogBase(IDataPoint dataPoint)
      : this (dataPoint, 0)
    { }

    protected DataPointLogBase(IDataPoint dataPoint, int index)
    {
      _loggedDataPoint = dataPoint;
      LogIndex = index;
      var type = dataPoint.Descriptor.DataType;
      // The handler is chosen by the data point's data type and is passed to every LogBuffer built
      // here.
      _itemHandler = RENLEZA.Core.Platform.LogUtils.LogItemHandlerFactory.GetHandler(type);
    }

    protected ILogItemHandler<IDataPointValueItem> ItemHandler
    {
      get { return _itemHandler; }
    }

    protected void RegisterEventListener()
    {
      // The flag keeps the handler from being attached twice, so each change is recorded once.
      if (_isEventHandlerRegistered) return;
      _isEventHandlerRegistered = true;
      _loggedDataPoint.ValueChanged += OnDataPointUpdate;
    }

    protected void DeregisterEventListener()
    {
      if (!_isEventHandlerRegistered) return;
      _isEventHandlerRegistered = false;
      _loggedDataPoint.ValueChanged -= OnDataPointUpdate;
    }

    public int CompareTo(IDataPointLog log)
    {
      return LogIndex.CompareTo(log.LogIndex);
    }

    public abstract void Clear();

    protected IDataPointValueItem GetReferenceItem(DateTime timestamp)
    {
      return new DataPointValueItem(0, timestamp);
    }

    public abstract IDataPointValueItem GetClosestMatch(DateTime timestamp);

    public abstract LogBuffer<IDataPointValueItem> GetBufferedItems(DateTime timestamp, int maxBufferSize);

    public virtual void Stop()
    {
      DeregisterEventListener();
    }

    public abstract void Export(FileInfo file);
    public abstract void Export(Stream output);

    public virtual LogBuffer<IDataPointValueItem> GetItems(IRange<DateTime> range)
    {
      return new LogBuffer<IDataPointValueItem>
        (ItemHandler, GetBufferedItems(range.Start, (int)Count).Where(item => item.Timestamp < range.End));
    }

    protected void OnDataPointUpdate(IDataPoint dataPoint, IDataPointValueItem item)
    {
      lock (DisposedLock)
      {
        // Disposed takes the same lock again, which works because .NET monitors are reentrant.
        if (Disposed) return;
        AddItem(item);
      }
    }

    public abstract void AddItem(IDataPointValueItem item);

    public virtual void AddItems(ICollection<IDataPointValueItem> items)
    {
      foreach (var item in items)
        AddItem(item);
    }

    ~DataPointLogBase()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      lock (DisposedLock)
      {
        // Setting the flag under the lock lets any update already inside OnDataPointUpdate finish
        // first. Later updates return without adding.
        _disposed = true;
        DeregisterEventListener();
      }
    }
  }
}
