/*
 * Lets a LogBuffer of data point value items be searched by DateTime. Each timestamp becomes a
 * reference item from DataPointValueItem.GetReferenceItem. That item is passed to the buffer's
 * item-based GetBufferIndex or GetPart.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
  public static class DpLogBufferExtensions
  {
    public static int GetBufferIndex(this LogBuffer<IDataPointValueItem> buffer, DateTime timestamp)
    {
      return buffer.GetBufferIndex(GetReferenceItem(timestamp));
    }

    public static ICollection<IDataPointValueItem> GetPart(this LogBuffer<IDataPointValueItem> buffer, DateTime start, DateTime end)
    {
      return buffer.GetPart(GetReferenceItem(start), GetReferenceItem(end));
    }

    private static IDataPointValueItem GetReferenceItem(DateTime timestamp)
    {
      return DataPointValueItem.GetReferenceItem(timestamp);
    }
  }
}
