using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
	/// <summary>
	/// Curve event args
	/// </summary>
	public class CurveEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the curve.
		/// </summary>
		/// <value>The curve.</value>
		public Curve Curve { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CurveEventArgs"/> class.
		/// </summary>
		/// <param name="curve">The curve.</param>
		public CurveEventArgs(Curve curve)
		{
			Curve = curve;
		}

	}
}
