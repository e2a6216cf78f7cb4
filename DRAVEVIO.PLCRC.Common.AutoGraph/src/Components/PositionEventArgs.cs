using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	/// <summary>Represents the event arguments used when the position is changed.</summary>
	public class PositionEventArgs : EventArgs
	{
		/// <summary>Gets the position of the over all X-axis position.</summary>
		public double XPosition { get; private set; }

		/// <summary>Initializes a new instance of the <see cref="PositionEventArgs"/> class with a XPosition.</summary>
		/// <param name="x">The X-axis position.</param>
		public PositionEventArgs(double x)
		{
			this.XPosition = x;
		}
	}
}
