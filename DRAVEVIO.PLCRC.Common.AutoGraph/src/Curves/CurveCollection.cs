/*
 * Groups the graph's curves by Y axis. The axis indexer creates each axis's CurvesAxisCollection
 * on first use and returns the same instance afterwards. The curve indexer looks an axis up in
 * reverse, and enumeration flattens every created collection into one sequence of curves.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
    /// <summary>
    /// A collection of curve, which allows indexing by an <see cref="YAxis"/>.
    /// </summary>
    public class CurveCollection : IEnumerable<Curve>
    {
        private readonly Graph graph;

        private readonly ComponentCollection<YAxis> yAxises;

        /// <summary>
        /// Holds entries only for axes that have been indexed and not removed.
        /// </summary>
        private readonly Dictionary<YAxis, CurvesAxisCollection> curvesDictionary = new Dictionary<YAxis, CurvesAxisCollection>();

        internal CurveCollection(Graph graph)
        {
            yAxises = graph.YAxes;
            this.graph = graph;
        }

        /// <summary>
        /// Returns collection of <see cref="Curve"/>s associate with the <see cref="YAxis"/> axis.
        /// </summary>
        /// <param name="yAxis"></param>
        /// <returns></returns>
        public CurvesAxisCollection this[YAxis yAxis]
        {
            get
            {
                // The axis must belong to the graph's YAxes, otherwise an ArgumentException is
                // thrown.
                if(!yAxises.Contains(yAxis))
                {
                    throw new System.ArgumentException("YAxis is not assign to graph");
                }
                CurvesAxisCollection curves;
                // Creates the collection on first access, so repeated calls for one axis share a
                // single instance.
                if(!curvesDictionary.TryGetValue(yAxis, out curves))
                {
                    curves = new CurvesAxisCollection(graph, yAxis);
                    curvesDictionary.Add(yAxis, curves);
                }
                return curves;
            }
        }

        /// <summary>
        /// Axis on which is <param name="curve"/> shooting on
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public YAxis this[Curve curve]
        {
            get
            {
                // Scans every axis collection and returns the first whose collection contains the
                // curve, or null when none does.
                return curvesDictionary.Where(keyValuePair => keyValuePair.Value.Contains(curve)).Select(keyValuePair => keyValuePair.Key).FirstOrDefault();
            }
        }

        internal void Remove(YAxis axis)
        {
            // Removing an absent axis does nothing; once removed, its curves drop out of
            // enumeration.
            curvesDictionary.Remove(axis);
        }

        public IEnumerator<Curve> GetEnumerator()
        {
            // Axes that were never indexed contribute no curves.
            return curvesDictionary.Values.SelectMany(x => x).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
