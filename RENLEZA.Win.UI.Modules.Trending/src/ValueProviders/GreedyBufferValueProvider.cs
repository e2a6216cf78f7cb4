/*
 * Serves values for a time range from one in-memory buffer that grows as needed. The first call
 * loads the range from the log, and an empty buffer is refilled with the requested range. Later
 * calls reuse the buffer when its first-to-last timestamp span covers the range. Otherwise they
 * fetch only the missing left and/or right part and join it on, then return the requested part.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
  /// <summary>
  /// This provider gets entire buffer of data to cover given range and maintains it,
  /// expanding when needed.
  /// </summary>
  internal class GreedyBufferValueProvider : ValueProviderBase
  {
    private LogBuffer<IDataPointValueItem> _buffer;
    protected LogBuffer<IDataPointValueItem> Buffer { get { return _buffer; } }

    private readonly Range<DateTime> _bufferRange = new Range<DateTime>();

    public GreedyBufferValueProvider(IDataPointLog log, LogEntry entry)
      : base(log, entry)
    {
      
    }

    public override ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range)
    {
      if (_buffer == null)
      {
        CreateBuffer(range);
        // The first call returns the whole fetched buffer, not a subrange of it.
        return _buffer;
      }
      if (_buffer.IsEmpty)
      {
        _buffer.AddRange(Log.GetItems(range)); 
        return _buffer;
      }

      // Refreshed from the buffer's ends before the coverage checks; the expand helpers read its
      // old Start and End as fetch bounds.
      _bufferRange.Update(_buffer.First.Timestamp,_buffer.Last.Timestamp);

      if (_bufferRange.Contains(range))
      {
        return GetSubrange(range);
      }

      if (range.Start<_bufferRange.Start)
      {
        ExpandBufferFromLeft(range.Start);
      }

      if (range.End>_bufferRange.End)
      {
        ExpandBufferFromRight(range.End);
      }

      return GetSubrange(range);
    }

    private void ExpandBufferFromLeft(DateTime newStart)
    {
      var extension = Log.GetItems(new Range<DateTime>(newStart, _bufferRange.Start));
      if (extension.IsEmpty) return;
      
      // The fetch ends at the current first timestamp, so trailing items with that timestamp may
      // already be buffered; they are dropped to avoid duplicates.
      while (!extension.IsEmpty && extension.Last.Timestamp == _buffer.First.Timestamp)
      {
        extension.RemoveAt(extension.Count - 1);
      }

      _buffer.InsertRange(0,extension);
    }

    private void ExpandBufferFromRight(DateTime newEnd)
    {
      var extension = Log.GetItems(new Range<DateTime>(_bufferRange.End,newEnd));
      if (extension.IsEmpty) return;
      
      // Same duplicate trimming at the joining edge, here at the front of the right-hand
      // extension.
      while (!extension.IsEmpty && extension.First.Timestamp == _buffer.Last.Timestamp)
      {
        extension.RemoveAt(0);
      }

      _buffer.AddRange(extension);
    }

    private ICollection<IDataPointValueItem> GetSubrange(IRange<DateTime> range)
    {
      // Returns an empty list when neither buffer end lies in the range and neither range end lies
      // in the stored buffer span.
      if(!range.Contains(_buffer.First.Timestamp)
        && !range.Contains(_buffer.Last.Timestamp)
        && !_bufferRange.Contains(range.Start)
        && !_bufferRange.Contains(range.End))
        return new List<IDataPointValueItem>();

      var portion = _buffer.GetPart(range.Start, range.End);
      return portion;
    }

    private void CreateBuffer(IRange<DateTime> range)
    {
      _buffer = Log.GetItems(range);
    }
  }
}
