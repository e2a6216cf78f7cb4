/*
 * Point style drawing each data point as an InvertedTriangle marker.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class TriangleRevPoints : PointStyle<InvertedTriangle>
    {
    }
}
