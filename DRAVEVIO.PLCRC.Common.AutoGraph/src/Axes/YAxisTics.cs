/*
 * Positions y-axis tick marks and labels by turning each tick value into a pixel row with the axis
 * scale over these bounds. Each tick is a horizontal segment TickLineLength long that ends at the
 * baseline, and its label sits at the tick's outer tip.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
	public class YAxisTics : AxisTics
	{
		private YAxis YAxis
		{
			get { return (YAxis) m_axis; }
		}

		public YAxisTics( Axis axis )
			: base( axis )
		{
		}

		protected override int AxisLength
		{
			get { return Bounds.Height; }
		}

		/// <summary>
		/// For a right-aligned axis, the baseline lies TickLineLength in from the left, so the tick
		/// spans Left to Left+TickLineLength.
		/// </summary>
		private int Baseline
		{
			get
			{
				if ( YAxis.YAxisAlign != YAxisAlign.Left )
				{
					return Bounds.Left + TickLineLength;
				}
				else
				{
					return Bounds.Right;
				}
			}
		}

		internal override PointF PlaceLabel( Tick tick, SizeF labelSize )
		{
			int iVal = m_axis.GetScale( Bounds ).ValueToPixel( tick.Position );

			if ( YAxis.YAxisAlign == YAxisAlign.Left )
			{
				// Example: with Right at 100 and a tick length of 5, the tick spans 95 to 100 and
				// the label is right-aligned at x 95.
				m_tickLabelFormat.Alignment = StringAlignment.Far;
				int labelRight = Baseline - TickLineLength;
				return new PointF( labelRight, iVal );
			}
			else
			{
				m_tickLabelFormat.Alignment = StringAlignment.Near;
				int labelLeft = Baseline;
				return new PointF( labelLeft, iVal );
			}
		}

		internal override Point[] PlaceTick( Tick tick )
		{
			int iVal = m_axis.GetScale( Bounds ).ValueToPixel( tick.Position );
			return new[] { new Point( Baseline, iVal ), new Point( Baseline - TickLineLength, iVal ) };
		}

		internal override bool CanDrawTick( Tick tick )
		{
			// Checks against the axis bounds, not the tick bounds, and keeps ticks whose row lies
			// inside them, ends included.
			double iVal = m_axis.GetScale( m_axis.Bounds ).ValueToPixel( tick.Position );
			if ( m_axis.Bounds.Bottom < iVal || iVal < m_axis.Bounds.Top )
			{
				return false;
			}

			return true;
		}
	}
}
