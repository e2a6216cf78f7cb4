/*
 * A single cursor with a DateTime position that raises PositionChanged.
 */
using System;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
  internal interface ISingleCursor : ICursorBase
  {
    event EventHandler<PositionChangedEventArgs> PositionChanged;

    DateTime Position { get; set; }
  }
}
