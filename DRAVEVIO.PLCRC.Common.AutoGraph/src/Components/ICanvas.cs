using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  public interface ICanvas : ILayer
  {
    ICanvasContext With { get; }

    void DrawLine(Point start, Point end);

    void DrawLine(int x1, int y1, int x2, int y2);

    void DrawCurve(Point[] points);

    void DrawCurve(PointF[] points);

    void DrawPolygon(Point[] points);

    void FillPolygon(Point[] pts);

    void FillPolygon(PointF[] pts);

    void DrawRectangle(Rectangle bounds);

    void FillRectangle(Rectangle bounds);

    void DrawEllipse(Rectangle bounds);

    void FillEllipse(Rectangle bounds);

    /// <summary>
    /// Draws text using the specified text, text format and a layout position calculated from text size.
    /// </summary>
    void DrawString(string s, StringFormat format, Func<SizeF, PointF> calcPosition);

    /// <summary>
    /// Draws text in a viewport.
    /// </summary>
    void DrawString(string s, StringFormat format, Rectangle bounds);

    /// <summary>
    /// Sets the clipping region of the System.Drawing.Graphics object to the
    /// intersection of the existing clipping region and the result of a specified
    /// bitmap operation combining that clipping region with a specified rectangle.
    /// </summary>
    void IntersectClip(Rectangle bounds);

    /// <summary>
    /// Resets the clipping region of this System.Drawing.Graphics object to an infinite
    /// region.
    /// </summary>
    void ResetClip();

    /// <summary>
    /// Measures the size of a string against the default text format.
    /// </summary>
    SizeF MeasureString(string text);

    /// <summary>
    /// Measures the size of a string against the given width and text format.
    /// </summary>
    SizeF MeasureString(string text, int width, StringFormat format);
  }
}
