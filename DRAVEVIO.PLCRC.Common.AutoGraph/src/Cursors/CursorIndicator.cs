using System;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Cursors
{
	/// <summary>
	/// Defines the point where the cursor intersects the curve.
	/// </summary>
	public class CursorIndicator
	{
		private readonly Curve baseCurve;
		private readonly DataPoint dataPoint;

		/// <summary>
		/// Gets the curve that the intersection affects.
		/// </summary>
		public Curve BaseCurve
		{
			get
			{
				return this.baseCurve;
			}
		}

		/// <summary>
		/// Gets the datapoint that the intersection affects.
		/// </summary>
		public DataPoint DataPoint
		{
			get
			{
				return this.dataPoint;
			}
		}

		internal CursorIndicator(Curve baseCurve, DataPoint dataPoint)
		{
			this.baseCurve = baseCurve;
			this.dataPoint = dataPoint;
		}

		/// <summary>
		/// Converts the interection point to a <see cref="Point"/>.
		/// </summary>
		/// <returns>
		/// The current WaveFormerInterection <see cref="System.Drawing.Point"/>.
		/// </returns>
		public Point ToPoint()
		{
			Transformation xScale = this.baseCurve.Viewport.GetXTransformation();
			Transformation yScale = this.baseCurve.Viewport.GetYTransformation(this.baseCurve);
			if (xScale == null || yScale == null)
			{
				throw new InvalidOperationException("It's not allowed to convert to Point");
			}

			return new Point(xScale.ValueToPixel(this.dataPoint.X), yScale.ValueToPixel(this.dataPoint.Y));
		}
	}
}
