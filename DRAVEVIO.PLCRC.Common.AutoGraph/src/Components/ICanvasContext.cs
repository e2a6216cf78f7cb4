using System;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  /// <summary>
  ///   Context for a canvas, it keeps a state of the pen and brush.
  /// </summary>
  public interface ICanvasContext : IDisposable
  {
    /// <summary>
    /// Sets the pen of the canvas.
    /// </summary>
    ICanvasContext Pen(Color color);

    /// <summary>
    /// Sets the pen of the canvas.
    /// </summary>
    ICanvasContext Pen(Color color, int width);

    /// <summary>
    /// Sets the pen of the canvas.
    /// </summary>
    ICanvasContext Pen(Color color, int linePenThickness, float[] dashPattern);

    /// <summary>
    /// Sets the brush of the canvas.
    /// </summary>
    ICanvasContext Brush(Color color);

    /// <summary>
    /// Sets the brush of the canvas.
    /// </summary>
    ICanvasContext Brush(Brush brush);
    
    /// <summary>
    /// Sets the text color of the canvas.
    /// </summary>
    ICanvasContext Color(Color color);

    /// <summary>
    /// Continues to edit the current pen of the canvas.
    /// </summary>
    ICanvasContext AndPen(Color color);

    /// <summary>
    /// Continues to edit the current pen of the canvas.
    /// </summary>
    ICanvasContext AndPen(Color color, int width);

    /// <summary>
    /// Continues to edit the current pen of the canvas.
    /// </summary>
    ICanvasContext AndPen(Color color, int width, float[] dashPattern);

    /// <summary>
    /// Continues to edit the current brush of the canvas.
    /// </summary>
    ICanvasContext AndBrush(Color color);

    /// <summary>
    /// Continues to edit the current brush of the canvas.
    /// </summary>
    ICanvasContext AndBrush(Brush brush);

    /// <summary>
    /// Continues to edit the current font of the canvas.
    /// </summary>
    ICanvasContext AndFont(Font font);
  }
}
