using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Cursors
{
	/// <summary>Represents the event arguments used when a cursor is changed.</summary>
	public class CursorEventArgs : EventArgs
	{
		/// <summary>Gets the position of the cursor.</summary>
		public double Position { get; private set; }

		/// <summary>Initializes a new instance of the <see cref="CursorEventArgs"/> class with a position.</summary>
		/// <param name="position">The positition of the cursor.</param>
		public CursorEventArgs(double position)
		{
			this.Position = position;
		}
	}
}
