using System;
using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface IXAxis : IAxis<DateTime>
  {
    IXAxisCursor Cursor { get; }
    
    ICollection<VerticalLineSettings> StaticMarkers { get; }

    /// <summary>
    /// Gets or sets a value indicating whether new samples appear on the chart.
    /// No new samples should cause log to ask for new data when
    /// user zooms out.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is frozen; otherwise, <c>false</c>.
    /// </value>
    bool IsFrozen { get; set; }

    /// <summary>
    /// Occurs when <see cref="IsFrozen"/> property has changed.
    /// </summary>
    event EventHandler FrozenChanged;
  }
  
  public interface IAxis<T> where T: IComparable<T>, IEquatable<T>
  {
    IRange<T> Range { get; set; }
  }
}
