/*
 * Supplies the plain X axis variant, whose CreateXAxis returns an unmodified WDateTimeXAxis.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
    public class NAutoGraphXAxis : NAutoGraphXAxisBase
    {
        internal override INAutoGraphXAxis CreateXAxis()
        {
            return new WDateTimeXAxis();
        }
    }
}
