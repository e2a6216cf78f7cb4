using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	/// <summary>
	/// Draws gridlines on a Graph
	/// </summary>
	public class Grid : GraphComponent
	{
		private readonly Graph graph;

		internal Grid(Graph graph) : base(graph)
		{
			this.graph = graph;
			MajorLineColor = SystemColors.ControlText;
		}

		/// <summary>Gets or sets a value indicating the color of major gridlines.</summary>
		/// <value>Gets or sets a value indicating the color of <see cref="Color"/> major gridlines.</value>
		public Color MajorLineColor { get; set; }

		/// <summary>Gets or sets a value indicating the color of minor gridlines.</summary>
		/// <value>Gets or sets a value indicating the color <see cref="Color"/> of minor gridlines.</value>
		public Color MinorLineColor { get; set; }


		internal override void Draw(ICanvas canvas)
		{
			XAxis verticalAxis = graph.XAxis;
			DrawMajorAndMinorLine(canvas, verticalAxis, x => CanDrawHorizontalTick(verticalAxis, x));

			YAxis horizontalAxis = graph.YAxes
				.Where(yAxis => !(yAxis is YBinaryAxis))
				.FirstOrDefault(x => x.YAxisAlign == YAxisAlign.Left && x.Curves.Any(y => y.Points.Any()));
			
			if (horizontalAxis == null)
			{
				horizontalAxis = graph.YAxes
					.Where(yAxis => !(yAxis is YBinaryAxis))
					.FirstOrDefault(x => x.YAxisAlign == YAxisAlign.Right && x.Curves.Any(y => y.Points.Any()));
			}

			// it is not necessary to have YAxis to have curves assigned
			if (horizontalAxis == null)
			{
				
				return;
			}
			
			DrawMajorAndMinorLine(canvas, horizontalAxis, x => CanDrawVerticalTick(horizontalAxis, x));
		}

		private void DrawMajorAndMinorLine(ICanvas canvas, Axis axis, Func<Tick, bool> canDrawCondition)
		{
			List<Tick> majorTicks;
			using (canvas.With.Pen(MajorLineColor))
			{
				majorTicks = DrawMajorLines(canvas, axis, canDrawCondition);
			}

			if (axis.MinorTickCount == 0)
			{
				return;
			}

			using (canvas.With.Pen(Color.FromArgb(axis.MinorTickTransparency, MinorLineColor)))
			{
				DrawMinorLines(majorTicks, canvas, axis, canDrawCondition);
			}
		}

		private List<Tick> DrawMajorLines(ICanvas canvas, Axis axis, Func<Tick, bool> canDrawCondition)
		{
			List<Tick> ticks = new List<Tick>();
			Tick[] majorTicks = axis.AxisTics.Limits.MajorTicks().ToArray();
			foreach (Tick majorTick in majorTicks)
			{
				ticks.Add(majorTick);
				if (canDrawCondition(majorTick))
				{
					DrawLine(canvas, majorTick, axis);
				}
			}

			return ticks;
		}

		private void DrawMinorLines(List<Tick> majorTicks, ICanvas canvas, Axis axis, Func<Tick, bool> canDrawCondition)
		{
			Tick[] minorTics = axis.AxisTics.Limits.MinorTick(majorTicks, axis.MinorTickCount).ToArray();
			foreach (Tick tick in minorTics)
			{
				if (canDrawCondition(tick))
				{
					DrawLine(canvas, tick, axis);
				}
			}
		}

		private static bool CanDrawVerticalTick(Axis axis, Tick tick)
		{
			double ypix = axis.GetScale(axis.Bounds).ValueToPixel(tick.Position);
			if (axis.AxisInfo.PixelMaximum <= ypix && ypix <= axis.AxisInfo.PixelMinimum)
			{
				return true;
			}

			return false;
		}

		private static bool CanDrawHorizontalTick(Axis axis, Tick tick)
		{
			double xpix = axis.GetScale(axis.Bounds).ValueToPixel(tick.Position);
			if (axis.AxisInfo.PixelMinimum <= xpix && xpix <= axis.AxisInfo.PixelMaximum)
			{
				return true;
			}

			return false;
		}

		private void DrawLine(ICanvas canvas, Tick tick, Axis axis)
		{
			Point[] focus = axis.AxisTics.PlaceTick(tick);
			if (focus[0].X == focus[1].X)
			{
				focus[0].Y = Bounds.Bottom;
				focus[1].Y = Bounds.Top;
			}
			else
			{
				focus[0].X = Bounds.Left;
				focus[1].X = Bounds.Right;
			}

			canvas.DrawCurve(focus);
		}

		/// <summary>Determines whether the specified point lies in this grid.</summary>
		/// <param name="point">A point in client coordinates.</param>
		/// <returns>This method always return <b>false</b>.</returns>
		public override bool HitTest(Point point)
		{
			return false;
		}
	}
}
