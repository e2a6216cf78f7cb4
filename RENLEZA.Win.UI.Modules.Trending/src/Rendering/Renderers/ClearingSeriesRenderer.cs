/*
 * Empties every rendered series and each of its sub-series, then runs the base rendering pass.
 * Each Render call therefore redraws the range from nothing instead of adding to points that are
 * already there.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers
{
    internal class ClearingSeriesRenderer : RendererBase
    {
        public ClearingSeriesRenderer(IEnumerable<SingleSeriesRenderer> renderers) :
            base(renderers)
        {
        }

        public override void Render(IRange<System.DateTime> range)
        {
            ClearSeries();
            base.Render(range);
        }

        /// <summary>
        /// Sub-series are cleared before their parent series.
        /// </summary>
        private void ClearSeries()
        {
            var renderedSeries = from renderer in Renderers
                                 select renderer.Series;

            foreach (var series in renderedSeries)
            {
                foreach (var subSeries in series.SubSeries)
                {

                    subSeries.Clear();
                }
                series.Clear();
            }
        }
    }
}
