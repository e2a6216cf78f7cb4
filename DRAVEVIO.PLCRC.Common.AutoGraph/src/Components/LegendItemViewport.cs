using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	/// <summary>Represents the viewport of a LegendItem.</summary>
	public class LegendItemViewport : Viewport
	{
		private readonly LegendItem legendItem;

		/// <summary>Initializes a new instance of the LegendItemViewport class.</summary>
		/// <param name="legendItem">The GraphComponentContainer that the viewport belongs to.</param>
		public LegendItemViewport(LegendItem legendItem) : base(legendItem)
		{
			this.legendItem = legendItem;
		}

		/// <summary>Gets a collection of all curves in the viewport, including sub curves.</summary>
		public override IEnumerable<Curve> Curves
		{
			get
			{
				return new List<Curve>();
			}
		}

		/// <summary>Gets the x transformation function of the viewport.</summary>
		public override Transformation GetXTransformation()
		{
			return new LinearTransformation(1, Bounds.X);
		}

		/// <summary>Gets the y transformation function of the viewport with respect to the specified curve.</summary>
		/// <param name="curve">The curve for which the transformation is to be calculated (will be ignored).</param>
		public override Transformation GetYTransformation(Curve curve)
		{
			int yOffset = Bounds.Y + (Bounds.Height / 2);
			return new LinearTransformation(1, yOffset);
		}
	}
}
