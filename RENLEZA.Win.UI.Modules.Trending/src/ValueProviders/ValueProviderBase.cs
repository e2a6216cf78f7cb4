/*
 * Base for value providers. It stores the data point log and log entry a provider serves, and
 * subclasses implement only GetValues.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
  internal abstract class ValueProviderBase : IDataPointValueItemsProvider
  {
    private readonly IDataPointLog _log;
    private readonly LogEntry _entry;

    public abstract ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range);
    public IDataPointLog Log { get { return _log; } }
    public LogEntry Entry { get { return _entry; } }

    protected ValueProviderBase(IDataPointLog log, LogEntry entry)
    {
      // Both arguments are checked here, so Log and Entry are never null after construction.
      if (log == null) throw new ArgumentNullException("log");
      if (entry == null) throw new ArgumentNullException("entry");

      _log = log;
      _entry = entry;
    }
  }
}
