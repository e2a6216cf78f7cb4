/*
 * Declares a fixed marker with a DateTime position and three timestamp placements.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface IStaticMarker
  {
    DateTime Position { get; set; }
  }

  public enum TimestampPosition
  {
    Top,
    Center,
    Bottom
  }
}
