/*
 * Lists what a label can be attached to: an area, a series or a point.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
  public enum LabelParent
  {
    Area,
    Series,
    Point
  }
}
