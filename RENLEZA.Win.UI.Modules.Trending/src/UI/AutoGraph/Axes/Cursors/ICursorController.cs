/*
 * Controls an X-axis cursor. It exposes a DateTime range and visibility, takes a numeric position
 * and interval, and steps left or right.
 */
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Core.Util;
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.Cursors
{
  internal interface ICursorController
  {
    IRange<DateTime> Range { get; }

    bool Visible { get; set; }

    double DoublePosition { set; }

    void SetInterval(double interval);

    void MoveLeft();

    void MoveRight();

    void Unbind();
  }
}
