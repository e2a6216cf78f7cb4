using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.Extensions.LinqExtensions;

// ReSharper disable once CheckNamespace
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	/// <summary>
	/// The graph viewport contains all components in the graph.
	/// </summary>
	public class GraphViewport : Viewport
	{
		private readonly Graph graph;

		internal GraphViewport(Graph graph) : base(graph)
		{
			this.graph = graph;
			this.GradientStyle = GradientStyle.None;
		}

		/// <summary>Gets all curves in the viewport, including sub curves.</summary>
		public override IEnumerable<Curve> Curves
		{
			get
			{
				return graph.Curves.Descendants(x => x.SubCurves);
			}
		}

		/// <summary>Gets all components in the viewport.</summary>
		protected override IEnumerable<GraphComponent> GraphComponents
		{
			get
			{
				return base.GraphComponents.Union(new GraphComponent[] { graph.Grid }.Where(x => x.Visible)).Union(Curves.Where(x => x.Visible));
			}
		}

		/// <summary>Gets the x transformation function of the viewport.</summary>
		public override Transformation GetXTransformation()
		{
			if (graph.XAxis == null)
			{
				throw new ArgumentException("XAxis have to be set");
			}

			return graph.XAxis.GetScale(graph.XAxis.Bounds);
		}

		/// <summary>Gets the y transformation function of the viewport with respect to the specified curve. This will divide the axes to a scrollable area that a corresponding curve is shown in and a fixed area that the y axis name and the labels are shown in.</summary>
		/// <param name="curve">The curve for which the transformation is to be calculated.</param>
		public override Transformation GetYTransformation(Curve curve)
		{
			Curve rootCurve = curve.RootCurve ?? curve;
			YAxis yAxis = graph.Curves[rootCurve];
			if (yAxis == null)
			{
				throw new ArgumentException("Curve is not assign to YAxis");
			}

			return yAxis.GetScale(curve.Bounds);
		}

		internal override IEnumerable<GraphComponent> Under(Point p)
		{
			return Curves
				.SelectMany(x => x.Labels)
				.Cast<GraphComponent>()
				.Union(GraphComponents)
				.Where(x => x.HitTest(p));
		}
	}
}
