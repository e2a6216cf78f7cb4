/*
 * A change to the chart that Modify applies and Undo reverts.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
  internal interface IChartModifier
  {
    void Modify();

    void Undo();
  }
}
