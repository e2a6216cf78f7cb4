/*
 * Holds the chart export options as plain settable flags plus a label style, and reports an output
 * image size that is always 1024 by 768.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering
{
    public class ChartExportSettings : IChartExportSettings
    {
        public bool DrawGrid { get; set; }
        public LabelStyle LabelsStyle { get; set; }
        public bool DrawBlackAndWhite { get; set; }
        public bool DrawLegend { get; set; }
        public bool DrawMarkers { get; set; }

        public Size OutputImageSize
        {
            get { return new Size(1024, 768);  }
        }
    }
}
