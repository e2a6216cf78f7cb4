/*
 * Reports whether there is something to draw, then draws it on a canvas.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
  public interface IActionPresenter
  {
    bool CanDraw();
    void Draw(ICanvas canvas);
  }
}
