/*
 * Point style drawing each data point as a Circle marker.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class CirclePoints : PointStyle<Circle>
    {
    }
}
