/*
 * A cursor made of two single cursors, a first and a second.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
  internal interface IDoubleCursor : ICursorBase
  {
    ISingleCursor FirstCursor { get; }

    ISingleCursor SecondCursor { get; }
  }
}
