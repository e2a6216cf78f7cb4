/*
 * A legend entry that draws a short sample of a curve in that curve's styles, followed by the
 * curve's name. The constructor and RecalculateMarker build a private three-point horizontal curve
 * bound to the item's own LegendItemViewport. CalculateItemSize sets Size from the measured name.
 * LegendItemLayoutEngine then assigns Location. PrepareComponentsLayout turns these into Bounds
 * and the marker rectangle, so Size and Location must be set before layout and drawing. Draw
 * refreshes the sample curve from the source curve, draws it clipped to the marker rectangle and
 * writes the name, cut short with an ellipsis when it is too wide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Legends;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	/// <summary>
	/// Provide an item in <see cref="Legend"/> to identify a <see cref="Curve" />
	/// </summary>
	public class LegendItem : GraphComponentContainer
	{
		private const int MaxItemWidth = 100;
		private readonly Curve curve;
		private readonly Legend legend;
		private readonly LegendItemViewport viewport;
		/// <summary>
		/// Rebuilt by RecalculateMarker; Draw overwrites its color and styles on every pass, so
		/// only a change of marker length needs a rebuild.
		/// </summary>
		private Curve markedCurve;

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendItem"/> class.
		/// </summary>
		/// <param name="legend">The parent <see cref="Legend"/> that will contain the item.</param>
		/// <param name="parameters">The <see cref="Curve"/> that will used as identifier in legend.</param>
		public LegendItem(Legend legend, Curve parameters) : base(legend)
		{
			this.legend = legend;
			curve = parameters;
			viewport = new LegendItemViewport(this);

			// Must run here so markedCurve exists before the first Draw.
			RecalculateMarker(legend.MarkerLength);
		}

		/// <summary>Gets the location of <see cref="LegendItem"/> relative to display coordinates.</summary>
		/// <value>The <see cref="Point"/> that represents the upper-left corner of the <see cref="GraphComponent"/> in display coordinates.</value>
		[Browsable(false)]
		public Point Location { get; set; }

		/// <summary>Gets the name of <see cref="Curve"/> this legend item refer to.</summary>
		/// <value> The string of name that indentify the item.</value>
		[Browsable(false)]
		public string Name => curve.Name;

		/// <summary>Gets the size of <see cref="LegendItem"/></summary>
		[Browsable(false)]
		public Size Size { get; private set; }

		private Rectangle GetMarkerBounds()
		{
			Point p = Location;
			// The marker sits inside the left and top padding and is MarkerLength minus the left
			// padding wide; e.g. Location (10,20), padding 2 on every side, MarkerLength 30,
			// height 20 gives (12,22,28,16).
			return new Rectangle(p.X + legend.ItemPadding.Left, Location.Y + legend.ItemPadding.Top, legend.MarkerLength - legend.ItemPadding.Left, Size.Height - legend.ItemPadding.Vertical);
		}

		private Rectangle GetTextBounds()
		{
			Rectangle markerBounds = GetMarkerBounds();
			// X works out to Location.X + MarkerLength + TextOffset - ItemPadding.Left; with the
			// numbers above and TextOffset 5 that is 43. The width is whatever remains of Bounds
			// after the marker, the offset and the right padding.
			Rectangle rectangle = new Rectangle(
				markerBounds.X + markerBounds.Width + legend.TextOffset - legend.ItemPadding.Left,
				markerBounds.Y,
				Bounds.Width - markerBounds.Width - legend.TextOffset - legend.ItemPadding.Right,
				markerBounds.Height);

			Rectangle legendBounds = legend.Bounds;

			// Only the width is taken from the overlap with the legend, so text running past the
			// legend edge gets a narrower rectangle; Rectangle.Intersect yields an empty
			// rectangle, width 0, when they do not overlap.
			Rectangle ir = Rectangle.Intersect(legendBounds, rectangle);
			int width = ir.Width;
			if (ir.Width > legendBounds.Width)
			{
				width = legendBounds.Width;
			}

			return new Rectangle(rectangle.X, rectangle.Y, width, rectangle.Height);
		}

		/// <summary>Places the item at its location and the marker viewport inside it.</summary>
		/// <param name="canvas">The canvas used for the layout.</param>
		protected override void PrepareComponentsLayout(ICanvas canvas)
		{
			base.PrepareComponentsLayout(canvas);
			Bounds = new Rectangle(Location, Size);
			viewport.Bounds = GetMarkerBounds();
		}

		internal override void Draw(ICanvas canvas)
		{
			base.Draw(canvas);
			using (canvas.With.AndFont(Font)
				.Color(ForeColor).AndBrush(ForeColor))
			{
				viewport.Draw(canvas);
				// The sample curve runs from -L/2 to 3L/2, past both ends of the marker rectangle,
				// so clipping trims it to the marker; ResetClip below frees the text from that
				// clip.
				canvas.IntersectClip(viewport.Bounds);
				// Copied on each draw so color or style changes on the source curve appear without
				// rebuilding the marker.
				markedCurve.ForeColor = curve.ForeColor;
				markedCurve.Styles.Clear();
				markedCurve.Styles.AddRange(curve.Styles);

				markedCurve.Draw(canvas);
				canvas.ResetClip();
				Rectangle textRectangle = GetTextBounds();
				string text = GetText(canvas, Name, textRectangle);
				using (StringFormat format = new StringFormat())
				{
					canvas.DrawString(text, format, textRectangle);
				}
			}
		}

		private static string GetText(ICanvas canvas, string name, Rectangle textRectangle)
		{
			// Names that fit are returned unchanged. Otherwise prefixes are measured from the full
			// length downward until prefix plus "..." fits. For example, a width of 50 and an
			// ellipsis of 10 keep the longest prefix no wider than 40. If none fits, the loop
			// stops at the one-character prefix.
			if (!CanEndElipsis(canvas, name, textRectangle))
			{
				return name;
			}

			Size ellipsisSize = canvas.MeasureString("...").ToSize();
			int ellipsisWidth = ellipsisSize.Width;
			int maxIndex = name.Length;
			string subName = name;
			int width;
			do
			{
				if (maxIndex <= 0)
				{
					break;
				}

				subName = name.Substring(0, maxIndex);
				width = canvas.MeasureString(subName).ToSize().Width;
				maxIndex--;
			} while ((width + ellipsisWidth) > textRectangle.Width);

			return subName + "...";
		}

		private static bool CanEndElipsis(ICanvas canvas, string name, Rectangle textRectangle)
		{
			int width = canvas.MeasureString(name).ToSize().Width;
			return width > textRectangle.Width;
		}

		/// <summary>
		/// Must be called again whenever the legend's marker length changes, since the sample
		/// points and the viewport's x range 0..length both depend on it.
		/// </summary>
		internal void RecalculateMarker(int markerLenght)
		{
			markedCurve = GetMarkerCanvas(GetMarkerCurvePoint(markerLenght), curve.Styles.ToArray());
			viewport.XMinimum = 0;
			viewport.XMaximum = markerLenght;
		}

		internal void CalculateItemSize(ICanvas canvas)
		{
			// Items hidden from the legend keep whatever Size they had before.
			if (!curve.ShowInLegend)
			{
				return;
			}

			using (canvas.With.AndFont(Font))
			{
				Size size = canvas.MeasureString(Name).ToSize();
				if (size.IsEmpty)
				{
					Size = Size.Empty;
					return;
				}

				int width = size.Width;
				int height = size.Height;
				// The width adds the marker, the text gap and the horizontal padding to the text;
				// e.g. 60 + 30 + 5 + 4 = 99.
				width += legend.MarkerLength + legend.TextOffset + legend.ItemPadding.Horizontal;
				height += legend.ItemPadding.Vertical;
				Size = new Size(width, height);
			}
		}

		private static string WrapText(ICanvas canvas, string name, int txtWidth)
		{
			List<string> result = new List<string>();
			int index = 0;
			int length = 1;
			// Grows a run of words one at a time; once the joined run measures wider than
			// txtWidth, that run, including the word that overflowed, becomes a line and the next
			// run starts after it.
			string[] splits = name.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			string line;
			do
			{
				line = string.Join(" ", splits, index, length);
				if (canvas.MeasureString(line).Width > txtWidth)
				{
					index += length;
					length = 0;
					result.Add(line);
				}
				length++;
				if (index + length > splits.Length)
				{
					result.Add(line);
				}
			} while (index + length <= splits.Length);

			return string.Join(Environment.NewLine, result.ToArray());
		}

		private static IEnumerable<Point> GetMarkerCurvePoint(int markerLenght)
		{
			// All y values are 0; x runs -L/2, L/2, 3L/2 (L=30 gives -15, 15, 45). Integer
			// division rounds odd lengths down.
			return new[]
			{
				new Point(-markerLenght / 2, 0),
				new Point(markerLenght / 2, 0),
				new Point(markerLenght + markerLenght / 2, 0)
			};
		}

		private Curve GetMarkerCanvas(IEnumerable<Point> point, ICurveStyle[] styles)
		{
			// Bound to this item's viewport, whose y transformation maps 0 to the vertical middle
			// of the marker rectangle. The other visual properties are copied from the source
			// curve.
			Curve curve = new Curve(point.Select(p => (double)p.X).ToArray(), point.Select(p => (double)p.Y).ToArray(), styles)
			{
				Viewport = viewport,
				ForeColor = this.curve.ForeColor,
				BackgroundColor = this.curve.BackgroundColor,
				Font = this.curve.Font,
				PointSize = this.curve.PointSize,
				Size = this.curve.Size
			};
			return curve;
		}
	}
}
