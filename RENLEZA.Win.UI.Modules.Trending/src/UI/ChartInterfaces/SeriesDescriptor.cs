/*
 * Plain settable description of a chart series: its color and name, flags for markers, bitwise
 * display, legend visibility and name visibility, and an integer style mode.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
    internal class SeriesDescriptor : ISeriesDescriptor
    {
        public Color Color { get; set; }
        public string Name { get; set; }
        public bool ShowMarkers { get; set; }
        public bool IsBitwise { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public bool NameVisible { get; set; }
        public int StyleMode { get; set; }
    }
}
