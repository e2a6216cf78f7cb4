/*
 * An X-axis cursor with a DateTime position, visibility and left or right moves. It also has a
 * selected range that can be enabled and removed.
 */
using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface IXAxisCursor
  {
    bool IsSelectingEnabled { get; set; }

    DateTime Position { get; set; }

    IRange<DateTime> SelectedRange { get; }
    
    bool IsVisible { get; set;}  

    void MoveLeft();

    void MoveRight();

    void RemoveSelection();
  }
}
