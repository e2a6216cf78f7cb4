/*
 * Draws the binary axis's ticks band by band. For each curve from GetAllCurves, it moves its own
 * Bounds onto that curve's band, then draws ticks at 0 and 1 with optional labels and the curve's
 * name. Bounds changes while drawing, so PlaceTick and PlaceLabel work against the current band.
 */
using System.Collections.Generic;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
	public class YBinaryAxisTics : YAxisTics
	{
		private readonly YBinaryAxis yAxis;

		internal YBinaryAxisTics( Axis axis )
			: base( axis )
		{
			yAxis = (YBinaryAxis) axis;
		}

		internal override System.Drawing.PointF PlaceLabel( Tick tick, SizeF labelSize )
		{
			var p = base.PlaceLabel( tick, labelSize );
			switch(tick.Element)
			{
				case TickElement.First:
					// The labels for 0 and 1 move toward each other by a quarter of the label
					// height; a 12-pixel label moves 3 pixels.
					p.Y -= labelSize.Height / 4;
					break;
				case TickElement.Last:
					p.Y += labelSize.Height / 4;
					break;
			}
			return p;
		}

		internal override void Draw( Components.ICanvas canvas )
		{
			var penWidth = 1;
			if ( m_axis.InternalIsActiveAxis )
			{
				penWidth = 2;
			}

			using( canvas.With
				.Pen( m_axis.ForeColor, penWidth )
				.AndBrush( m_axis.ForeColor )
				.AndFont( m_axis.Font ) )
			{
 				foreach(var curve in yAxis.GetAllCurves())
				{
					// The band's row and height replace the tick bounds' row and height, while x
					// and width stay, so the scale maps 0..1 onto this band.
					Bounds = new Rectangle(Bounds.X, curve.Bounds.Y, Bounds.Width, curve.Bounds.Height);
					DrawTicks(canvas);
					DrawCurveDescription(canvas, curve);
				}
			}
		}

		private void DrawCurveDescription( Components.ICanvas canvas, Curve curve )
		{
			if(!curve.NameVisible) return;
			// The name is clipped to the axis bounds, and the clip is reset afterwards.
			canvas.IntersectClip(yAxis.Bounds);
			using( var format = new StringFormat() )
			canvas.DrawString( curve.Name, format, 
				s =>
				{
					// The name sits at the band's left edge, centred vertically in the band.
					return new PointF(Bounds.Left, Bounds.Top + (Bounds.Height - s.Height)/2);
				} );
			canvas.ResetClip();
			
		}

		private void DrawTicks( Components.ICanvas canvas )
		{
			foreach(var tick in GetTicks())
			{
				var points = PlaceTick(tick);
				if(points[0].Y != points[1].Y)
				{
					continue;
				}
				// Ticks whose row falls outside the axis bounds, such as a band moved past the
				// top, are not drawn.
				if(points[1].Y < yAxis.Bounds.Top || points[1].Y > yAxis.Bounds.Bottom)
				{
					continue;
				}
				canvas.DrawCurve(points);

				if(!yAxis.IsTickLabelVisible) continue;
				var t = tick;
 				canvas.DrawString( tick.Label, TickLabelFormat, s => PlaceLabel(t, s));
			}
		}

		private static IEnumerable<Tick> GetTicks()
		{
			return new[]
				       {
					       new Tick( 0, "0", TickElement.First, TickType.Major ),
					       new Tick( 1, "1", TickElement.Last, TickType.Major ),
				       };
		}
	}
}
