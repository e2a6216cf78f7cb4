using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface ISeries
  {
    ISeriesDescriptor Descriptor { get; }

    IList<ISeries> SubSeries { get; }

    ISeries CreateSubSeries(ISeriesDescriptor descriptor);

    /// <summary>
    /// Used to insert samples at the end of the series.
    /// </summary>
    /// <param name="point">Points to add. It is recommend to pass arrays of samples instead of single samples.</param>
    void AddPoints(ICollection<IDataPointValueItem> point);

    /// <summary>
    /// Used to insert samples at the beginning of the series.
    /// </summary>
    /// <param name="point">Points to add. It is recommend to pass arrays of samples instead of single samples.</param>
    void InsertPointsAtBeginning(ICollection<IDataPointValueItem> point);
    bool IsVisible { get; set; }
    event EventHandler VisiblityChanged;

    int VisibleCount { get; }
    event EventHandler CountChanged;

    void Clear();
  }
}
