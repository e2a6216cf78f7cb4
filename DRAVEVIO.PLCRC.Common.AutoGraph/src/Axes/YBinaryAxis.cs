/*
 * A y axis for step-style curves that gives each such curve its own horizontal band in the
 * viewport. Bands are BitHight×Scale pixels tall and stack upward from the viewport bottom, moved
 * by Shift, with BitSpace between them. The axis range is always pinned to 0..1, and AutoRange
 * resets Scale to 1 and Shift to 0 before running the base auto-range.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Drawing.Design;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
	public class YBinaryAxis : YAxis
	{
		public YBinaryAxis( params Gesture[] gestureses )
			: this( YAxisAlign.Left, gestureses )
		{
		}

		public YBinaryAxis( YAxisAlign alignment, params Gesture[] gestureses ) : base( alignment )
		{
			CanDrawCurveInfo = true;
			TickFormat = new BinaryTickFormat();
			BitSpace = 4;
			AxisTics = new YBinaryAxisTics( this );
			BitHight = 24;
			Scale = 1;
			Shift = 0;

			Gestures.Add( new DragGesture( new BinaryAxisResizeAction(this) ) );
			Gestures.AddRange( gestureses );
			AxisInfo = new BinaryVerticalAxisInfo( this );
		}

		[Category( "Layout" )]
		public int BitSpace
		{
			get;
			set;
		}

		[Category( "Layout" )]
		public int BitHight
		{
			get;
			set;
		}

		internal double Scale
		{
			get;
			set;
		}

		internal double Shift
		{
			get;
			set;
		}

		protected override void PrepareComponentsLayout( Components.ICanvas canvas )
		{
			base.PrepareComponentsLayout( canvas );
			var viewportRec = Graph.Viewport.Bounds;
			// Example: BitHight 24 and Scale 1.5 give 36-pixel bands; the cast truncates any
			// fraction.
			var size = new Size(viewportRec.Width, (int)(BitHight * Scale));
			// The first band's bottom sits at the viewport bottom plus Shift.
			var dPoint = new Point(viewportRec.Left, (int) (viewportRec.Bottom + Shift - size.Height));
			foreach(var curve in GetAllCurves())
			{
				curve.Bounds = new Rectangle( dPoint, size );
				// Each following band moves up by its height plus BitSpace, for example 24 + 4 =
				// 28 pixels.
				dPoint.Offset( 0, -size.Height - BitSpace );
			}
		}

		public override void AutoRange()
		{
			Scale = 1;
			Shift = 0;
			base.AutoRange();
		}

		internal override bool SetAxisRangeInternal( double min, double max, bool isAutoRange )
		{
			// Any requested min and max are ignored.
			return base.SetAxisRangeInternal( 0.0, 1.0, isAutoRange );
		}

		internal IEnumerable<Curve> GetAllCurves()
		{
			// Keeps step-line curves in the viewport that belong to this axis directly or through
			// their root curve.
			return Graph.Viewport.Curves
				.Where( IsBinaryCurve )
				.Where( x => Curves.Contains( x ) || Curves.Contains( x.RootCurve ) );
		}

		private static bool IsBinaryCurve(Curve curve)
		{
			return curve.Styles.Any( x => x is StepLineStyle );
		}
	}
}
