/*
 * A vertical value axis that owns curves, draws its axis line, and works out a value range from
 * the y extents of its usable curves. ComputeMinimumData and ComputeMaximumData pick a finite
 * override or the curve data, and ComputeAutoRange pads that span by DataMarginPercentage. During
 * layout it stacks one drag-legend square per eligible curve down the axis edge and gives every
 * curve the whole viewport. Move transfers a curve here from its previous axis between the
 * CurveMoving and CurveMoved events. Range values are stored in the base Axis through its
 * Internal* properties, and event handlers live in the component's Events list under static keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;
using DRAVEVIO.PLCRC.Common.Extensions.LinqExtensions;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
	public class YAxis : Axis
	{
		#region Events

		/// <summary>
		/// Raised by Move after the curve has been added to this axis.
		/// </summary>
		public event EventHandler<CurveEventArgs> CurveMoved
		{
			add { Events.AddHandler( EventCurveMoved, value ); }
			remove { Events.RemoveHandler( EventCurveMoved, value ); }
		}

		/// <summary>
		/// Raised by Move before the curve is taken off its previous axis.
		/// </summary>
		public event EventHandler<CurveEventArgs> CurveMoving
		{
			add { Events.AddHandler( EventCurveMoving, value ); }
			remove { Events.RemoveHandler( EventCurveMoving, value ); }
		}

		/// <summary>
		/// Hides the base event, so only subscribers reached through a YAxis reference land in this
		/// list; OnAxisRangeChangedInternal fires it.
		/// </summary>
		public new event EventHandler<RangeEventArgs<double>> RangeChanged
		{
			add { Events.AddHandler( EventRangeChanged, value ); }
			remove { Events.RemoveHandler( EventRangeChanged, value ); }
		}

		#endregion

		#region Fields

		private int dataMarginPercentage;
		private bool isTickLabelVisible = true;

		/// <summary>
		/// Keys into the Events handler list; each key is one object shared by all axes.
		/// </summary>
		private static readonly object EventCurveMoved = new object( );
		private static readonly object EventCurveMoving = new object( );
		private static readonly object EventRangeChanged = new object( );

		#endregion

		#region Constructors

		public YAxis( params Gesture[] gestures )
			: this( YAxisAlign.Left, gestures )
		{

		}

		public YAxis( YAxisAlign alignment, params Gesture[] gestures )
			: this( alignment )
		{
			// The linear resize drag gesture is added first, so it comes before any
			// caller-supplied gestures in the list.
			Gestures.Add( new DragGesture( new LinearAxisResizeAction( this ) ) );
			Gestures.AddRange( gestures );
		}

		/// <summary>
		/// Adds no gestures, which lets subclasses such as YBinaryAxis supply their own resize
		/// gesture.
		/// </summary>
		protected YAxis( YAxisAlign alignment )
		{
			TickFormat = new NumberTickFormat( );
			AxisTics = new YAxisTics( this );
			YAxisAlign = alignment;
			LegendSize = new Size( 16, 16 );
			DataMarginPercentage = 5;
			AutoRangeAfterCurveAdded = true;

			AxisTextFormatFlags |= StringFormatFlags.DirectionVertical;
			AxisInfo = new VerticalAxisInfo( this );

			// The hard limits span the whole double range, and their setters are private.
			MinimumRange = 1E-08;
			HardMinimum = double.MinValue;
			HardMaximum = double.MaxValue;
			DefaultMinimum = -100.0;
			DefaultMaximum = 100.0;
		}

		#endregion

		#region Properties

		[Category( "Layout" )]
		public Size LegendSize
		{
			get;
			set;
		}

		[Category( "Appearance" )]
		public bool IsTickLabelVisible
		{
			get { return isTickLabelVisible; }
			set
			{
				isTickLabelVisible = value;
				Invalidate( );
			}
		}

		[Category( "Data" )]
		[Editor( "System.ComponentModel.Design.CollectionEditor, System.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public CurvesAxisCollection Curves
		{
			// Curves are not stored on the axis but looked up in the graph's collection keyed by
			// this axis, so Graph must be set before this is read.
			get { return Graph.Curves[this]; }
		}

		[Browsable( false )]
		public bool CanDrawCurveInfo
		{
			get;
			set;
		}

		[Category( "Data" )]
		[DefaultValue( true )]
		public bool AutoRangeAfterCurveAdded
		{
			get;
			set;
		}

		[Category( "Layout" )]
		public YAxisAlign YAxisAlign
		{
			get;
			set;
		}

		[Category( "Data" )]
		public int DataMarginPercentage
		{
			get { return dataMarginPercentage; }
			set
			{
				// Accepts 0 to 100 inclusive; ComputeAutoRange treats the value as a percentage of
				// the data span.
				if( value < 0 || value > 100 )
				{
					throw new ArgumentOutOfRangeException( "DataMarginPercentage must belong to 0,100 range" );
				}
				dataMarginPercentage = value;
			}
		}

		/// <summary>
		/// When this is finite, ComputeMinimumData returns it instead of the curve data.
		/// </summary>
		public double DefaultAutoRangeMinimum
		{
			get { return InternalDefaultMimimumAutoRange; }
			set { InternalDefaultMimimumAutoRange = value; }
		}

		public double DefaultAutoRangeMaximum
		{
			get { return InternalDefaultMaximumAutoRange; }
			set { InternalDefaultMaximumAutoRange = value; }
		}

		protected override IEnumerable<GraphComponent> GraphComponents
		{
			// Union appends the drag legends to the base components and drops duplicates.
			get { return base.GraphComponents.Union( CurveDragLegends ); }
		}

		private IEnumerable<CurveDragIndicator> CurveDragLegends
		{
			get
			{
				// Yields one legend per curve that passes IsSquereVisible, except for curves
				// flagged NoDragLegend.
				return Curves
					.Where( IsSquereVisible )
					.Select( x => x.DragLegend )
					.Where( l => ( l.Curve.CurveOptions & CurveOptions.NoDragLegend ) == 0 );
			}
		}

		#endregion

		#region Methods

		private bool IsSquereVisible( Curve curve )
		{
			// No square is shown when the axis is hidden, when the curve and all its sub-curves
			// are hidden, or when the container holds one graph with one curve and one y axis.
			return Visible
				&& ( curve.Visible || curve.SubCurves.Any( x => x.Visible ) )
				&& !( Graph.CurvesCount == 1 && Graph.Container.GraphCount == 1 && Graph.YAxes.Count == 1 );
		}

		protected override void PrepareComponentsLayout( ICanvas canvas )
		{
			base.PrepareComponentsLayout( canvas );
			// Right-aligned axes stack legends against their right edge and left-aligned ones
			// against their left edge, starting at the top.
			var dPoint = YAxisAlign != YAxisAlign.Left
				? new Point( Bounds.Right - LegendSize.Width, Bounds.Top )
				: new Point( Bounds.Left, Bounds.Top );

			foreach(var curveDragIndicator in CurveDragLegends)
			{
				// A legend being dragged keeps its current bounds and takes no slot, so the
				// legends after it move up.
				if(!curveDragIndicator.IsDragged)
				{
					curveDragIndicator.Bounds = new Rectangle( dPoint, LegendSize );
					dPoint.Y += LegendSize.Height;
				}
			}

			foreach(var curve in Curves.Descendants(x => x.SubCurves))
			{
				curve.Bounds = Graph.Viewport.Bounds;
			}
		}

		internal override void Draw( ICanvas canvas )
		{
			var penWidth = 1;
			if(InternalIsActiveAxis)
			{
				penWidth = 2;
			}

			using(canvas.With.Pen(ForeColor, penWidth))
			{
				// The line goes on the right edge of a left-aligned axis and on the left edge
				// otherwise.
				int x = YAxisAlign != YAxisAlign.Left ? Bounds.Left : Bounds.Right;
				canvas.DrawLine(x, Bounds.Top, x, Bounds.Bottom);
			}

			base.Draw(canvas);
		}

		public override Cursor ResolveCursor(Point location)
		{
			// With no curves the default cursor is returned, so the base cursor only shows when
			// the axis holds curves.
			if(!Curves.Any())
			{
				return System.Windows.Forms.Cursors.Default;
			}
			return base.ResolveCursor(location);
		}

		protected override double ComputeMaximumData()
		{
			// A NaN or infinite override falls through to the largest YMax among usable curves, or
			// to DefaultMaximum when there are none.
			if(!double.IsNaN(InternalDefaultMaximumAutoRange)
				&& !double.IsInfinity(InternalDefaultMaximumAutoRange))
			{
				return InternalDefaultMaximumAutoRange;
			}

			return GetData(InternalDefaultMaximum, x => x.Max(c => c.Points.YMax));
		}

		protected override double ComputeMinimumData()
		{
			if(!double.IsNaN(InternalDefaultMimimumAutoRange)
				&& !double.IsInfinity(InternalDefaultMimimumAutoRange))
			{
				return InternalDefaultMimimumAutoRange;
			}

			return GetData(InternalDefaultMinimum, x => x.Min(c => c.Points.YMin));
		}

		/// <summary>
		/// Virtual so that subclasses can change which curves count; by default every curve and
		/// nested sub-curve counts.
		/// </summary>
		protected virtual IEnumerable<Curve> GetScalableCurves()
		{
			return Curves.Descendants(x => x.SubCurves);
		}

		protected double GetData(double defaultValue, Func<IEnumerable<Curve>, double> selector)
		{
			var scalableCurves = GetScalableCurves( );
			// A curve counts only if it is visible, has points, and has UseInYCalculations set.
			var usableCurves = scalableCurves.Where( c => c.UseInYCalculations && !c.Points.IsEmpty && c.Visible );
			if(usableCurves.Any())
			{
				return selector( usableCurves );
			}
			return defaultValue;
		}

		protected virtual void OnCurveMoved( CurveEventArgs e )
		{
			var handler = Events[EventCurveMoved] as EventHandler<CurveEventArgs>;
			if(handler == null)
				return;
			handler( this, e );
		}

		protected virtual void OnCurveMoving( CurveEventArgs e )
		{
			var handler = Events[EventCurveMoving] as EventHandler<CurveEventArgs>;
			if(handler == null)
				return;
			handler( this, e );
		}

		public double MinimumRange
		{
			get { return InternalMinimumRange; }
			set { InternalMinimumRange = value; }
		}

		public double FixedMinimum
		{
			get { return FixedRange.Minimum; }
			set { FixedRange.Minimum = value; }
		}

		public double FixedMaximum
		{
			get { return FixedRange.Maximum; }
			set { FixedRange.Maximum = value; }
		}

		public double Minimum
		{
			get { return InternalMinimum; }
			private set { InternalMinimum = value; }
		}

		public double Maximum
		{
			get { return InternalMaximum; }
			private set { InternalMaximum = value; }
		}

		public double HardMinimum
		{
			get { return InternalHardMinimum; }
			private set { InternalHardMinimum = value; }
		}

		public double HardMaximum
		{
			get { return InternalHardMaximum; }
			private set { InternalHardMaximum = value; }
		}

		public double DefaultMinimum
		{
			get { return InternalDefaultMinimum; }
			set { InternalDefaultMinimum = value; }
		}

		public double DefaultMaximum
		{
			get { return InternalDefaultMaximum; }
			set { InternalDefaultMaximum = value; }
		}

		public virtual void Move( Curve curve )
		{
			OnCurveMoving( new CurveEventArgs( curve ) );
			// If the curve is already on this axis, it is removed here and then added again below.
			var previosAxis = Graph.Container.GetAxis( curve );
			if(previosAxis != null)
			{
				previosAxis.Curves.Remove( curve );
			}
			Graph.Curves[this].Add( curve );
			OnCurveMoved( new CurveEventArgs( curve ) );
		}

		/// <summary>
		/// Устанавливает границы видимости по Y оси
		/// </summary>
		public void SetRange( double minimum, double maximum )
		{
			SetAxisRange( minimum, maximum );
		}

		protected override double ComputeMaximumOffset( double max )
		{
			return ComputeOffset( );
		}

		protected override Range ComputeAutoRange( double sourceMin, double sourceMax )
		{
			var span = Math.Abs(sourceMax - sourceMin);
			// Example: data from 10 to 30 with a 5% margin gives span 20 and offset 1, so the
			// range is 9 to 31.
			var offset = span * DataMarginPercentage / 100.0;
			// Flat data would give a zero-width range, so a fixed offset of 1 applies; a constant
			// 7 gives 6 to 8.
			if(span == 0) offset = 1;
			return new Range( sourceMin - offset,  sourceMax + offset );
		}

		protected virtual void OnRangeChanged( RangeEventArgs<double> e )
		{
			var handler = Events[EventRangeChanged] as EventHandler<RangeEventArgs<double>>;
			if(handler == null)
				return;
			handler( this, e );
		}

		protected override void OnAxisRangeChangedInternal( RangeEventArgs<double> e )
		{
			// Re-raises the base change as this class's RangeChanged, using new args with the same
			// minimum and maximum.
			OnRangeChanged( new RangeEventArgs<double>( e.Minimum, e.Maximum ) );
		}

		protected override double ComputeMinimumOffset( double min )
		{
			return ComputeOffset( );
		}

		private double ComputeOffset()
		{
			// The same offset is used for both ends: 0 for a fixed range or an axis with no
			// curves, and 0.001 otherwise.
			if(IsFixedRange)
			{
				return 0;
			}

			if(Curves.Any( ))
			{
				return 0.001;
			}

			return 0;
		}

		#endregion
	}

}
