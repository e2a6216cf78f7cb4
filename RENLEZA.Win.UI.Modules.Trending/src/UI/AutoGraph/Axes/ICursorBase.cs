/*
 * Shared cursor contract: visibility, an interval, left and right moves, and numeric positioning.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
  internal interface ICursorBase
  {
    bool Visible { get; set; }

    double Interval { set; }

    void MoveLeft();

    void MoveRight();

    void SetPosition(double value);
  }
}
