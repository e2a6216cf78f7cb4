/*
 * Arranges a GraphComponent, using the given canvas for measurement.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts
{
  public interface ILayoutManager
  {
    void DoLayout(ICanvas measure, GraphComponent component);
  }
}
