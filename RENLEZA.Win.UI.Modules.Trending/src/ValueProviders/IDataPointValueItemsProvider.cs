using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
  internal interface IDataPointValueItemsProvider
  {
    ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range); // this should not return IEnumerable - collections should be simple and
                                     // memory efficient structure when you need to work with it intensively

    IDataPointLog Log { get; }
    
    LogEntry Entry { get; }
  }
}
