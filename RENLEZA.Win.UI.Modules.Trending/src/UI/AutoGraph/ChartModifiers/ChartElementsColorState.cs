/*
 * Plain holder for one static-marker color and a map of curve colors keyed by curve name, which
 * starts empty.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    internal class ChartElementsColorState
    {
        public Color StaticMarkersColor;
        public Dictionary<string, Color> CurvesColorsByName = new Dictionary<string, Color>();
    }
}
