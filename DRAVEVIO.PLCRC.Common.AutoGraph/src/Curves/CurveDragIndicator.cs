using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
	/// <summary>
	/// Draw draggable curve indicator which shows the X value of the click on
	/// the curve
	/// </summary>
	public class CurveDragIndicator : GraphComponent
	{
		private readonly Curve curve;

		internal CurveDragIndicator(Curve curve) : base((GraphComponentContainer)null)
		{
			this.curve = curve;
		}


		/// <summary>
		/// Gets the associated curve.
		/// </summary>
		/// <value>The curve.</value>
		[System.ComponentModel.Browsable(false)]
		public Curve Curve {
			get {
				return curve;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is dragged.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is dragged; otherwise, <c>false</c>.
		/// </value>
		[System.ComponentModel.Browsable(false)]
		public bool IsDragged { get; set; }

		[System.ComponentModel.Browsable(false)]
		public Graph Graph {
			get {
				return owner as Graph;
			}
		}


		/// <summary>
		/// Gets a value indicating whether this instance is transferable.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is transferable; otherwise, <c>false</c>.
		/// </value>
		[System.ComponentModel.Browsable(false)]
		public bool IsTransferable {
			get {
				return Gestures.SelectMany(x => x.Actions).OfType<CurveIndicatorMoveAction>().Any();
			}
		}


		/// <summary>
		/// Resolve the mouse cursor depending on the indicator location.
		/// </summary>
		/// <param name="location">the location of the mouse cursor</param>
		/// <returns></returns>
		public override Cursor ResolveCursor(Point location)
		{
			if (!IsTransferable)
				return System.Windows.Forms.Cursors.Default;
			return System.Windows.Forms.Cursors.Hand;
		}

		/// <summary>
		/// Indicates whether the point is within the current indicator bounds.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool HitTest(Point point)
		{
			return IsDragged || base.HitTest(point);
		}

		/// <summary>
		/// Draws the component.
		/// </summary>
		internal override void Draw(ICanvas canvas)
		{
			CustomDraw(canvas, Bounds);
		}

		/// <summary>
		/// Draws the specified modifyable shaper.
		/// </summary>
		/// <param name="canvas">the canvas</param>
		/// <param name="bounds">the bounds</param>
		private void CustomDraw(ICanvas canvas, Rectangle bounds)
		{
			var color = Color.FromArgb(IsDragged ? 122 : 255, curve.ForeColor);
			bounds = bounds.Shrink(2);
			using (canvas.With.Pen(curve.BackgroundColor, 1).AndBrush(color))
			{
				canvas.FillRectangle(bounds);//-V3066
				canvas.DrawRectangle(bounds);
			}
		}

	}
}
