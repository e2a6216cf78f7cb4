/*
 * Style contract that draws a Label onto a canvas.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing
{
  public interface ILabelStyle
  {
    void Draw(ICanvas canvas, Label label);
  }
}
