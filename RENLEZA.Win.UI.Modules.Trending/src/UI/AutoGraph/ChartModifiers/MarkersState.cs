/*
 * Plain holder mapping curve names to curve styles, which starts as an empty dictionary.
 */
using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    internal class MarkersState
    {
        public Dictionary<string, ICurveStyle> MarkerStylesByCurveName = new Dictionary<string, ICurveStyle>();
    }
}
