using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
	/// <summary>
	/// Collection of chart curves, linked to an axis
	/// </summary>
	public class CurvesAxisCollection : System.Collections.ObjectModel.Collection<Curve>
	{
		private readonly Graph graph;

		private readonly YAxis yAxis;

		/// <summary>
		/// Initializes a new instance of the <see cref="CurvesAxisCollection"/> class.
		/// </summary>
		/// <param name="graph">The graph.</param>
		/// <param name="yAxis">The associated y axis.</param>
		public CurvesAxisCollection(Graph graph, YAxis yAxis)
		{
			this.graph = graph;
			this.yAxis = yAxis;
		}


		/// <summary>
		/// Inserts the item.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected override void InsertItem(int index, Curve item)
		{
			base.InsertItem(index, item);
			item.SetParent(graph);
			item.Viewport = graph.Viewport;
			if(yAxis.AutoRangeAfterCurveAdded)
				graph.AutoRange(false);
			graph.Invalidate();
		}

		protected override void SetItem(int index, Curve item) {
			var old = this[index];
			base.SetItem(index, item);
			old.Viewport = null;
			old.SetParent(null);
			item.SetParent(graph);
			item.Viewport = graph.Viewport;
			graph.Invalidate();
		}

		/// <summary>
		/// Removes the item.
		/// </summary>
		/// <param name="index">The index.</param>
		protected override void RemoveItem(int index)
		{
			var curve = this[index];
			base.RemoveItem(index);
			graph.Invalidate();
			curve.Viewport = null;
			curve.SetParent(null);
		}

		protected override void ClearItems()
		{
			foreach(var curve in this)
			{
				curve.Viewport = null;
				curve.SetParent(null);
			}
			base.ClearItems();
			graph.Invalidate();
		}


	}
}
