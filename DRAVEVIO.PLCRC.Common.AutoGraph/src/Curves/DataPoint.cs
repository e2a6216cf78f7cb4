using System;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
	/// <summary>
	/// Diagram point
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("x = {X}, y = {Y}")]
	public struct DataPoint
	{
		/// <summary>
		/// Set datapoint to empty value.
		/// </summary>
		public static readonly DataPoint Empty = new DataPoint(0, double.NaN);

		internal double X;
		internal double Y;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPoint"/> class.
		/// </summary>
		/// <param name="x">the x value</param>
		/// <param name="y">the y value</param>
		public DataPoint(double x, double y)
		{
			if (double.IsNaN(x) || double.IsInfinity(x))
				throw new ArgumentException("Argument is not a valid number", "x");
			X = x;
			Y = y;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPoint"/> class.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		public DataPoint(DateTime x, double y)
		{
			X = DateTimeTransformation.FromDateTime(x);
			Y = y;
		}


		/// <summary>
		/// Specifies whether the current DataPoint is empty - there is no data stored in it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsEmpty {
			get { return YIsNan; }
		}


		/// <summary>
		/// Gets or sets the X value.
		/// </summary>
		/// <value>
		/// a raw XValue.
		/// </value>
		[System.ComponentModel.Category("Data")]
		public double XValue {
			get { return X; }
			set {
				if (double.IsNaN(value) || double.IsInfinity(value))
					throw new ArgumentException("Argument is not a valid number", "value");
				X = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y value.
		/// </summary>
		/// <value>
		/// a raw YValue.
		/// </value>
		[System.ComponentModel.Category("Data")]
		public double YValue {
			get { return Y; }
			set { Y = value; }
		}

		internal bool YIsNan {
			get {
				return double.IsNaN(Y) || double.IsInfinity(Y);
			}
		}

		/// <summary>
		/// Converts the point to a point on a graph.
		/// </summary>
		/// <param name="xTransformation">The x transformation.</param>
		/// <param name="yTransformation">The y transformation.</param>
		/// <returns></returns>
		public Point ToPoint(Transformation xTransformation, Transformation yTransformation)
		{
			if (xTransformation == null || yTransformation == null)
				throw new ArgumentNullException();
			return new Point(xTransformation.ValueToPixel(X), yTransformation.ValueToPixel(Y));
		}


	}
}
