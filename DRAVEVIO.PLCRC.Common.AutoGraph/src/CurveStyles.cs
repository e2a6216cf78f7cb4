using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    public static class CurveStyles
    {
        public static readonly ICurveStyle Line = new LineStyle();

        public static readonly ICurveStyle StepLine = new StepLineStyle();

        public static readonly ICurveStyle SquarePoints = new SquarePoints();

        public static readonly ICurveStyle CrossPoints = new CrossPoints();

        public static readonly ICurveStyle CirclePoints = new CirclePoints();

        public static readonly ICurveStyle TrianglePoints = new TrianglePoints();
    }
}
