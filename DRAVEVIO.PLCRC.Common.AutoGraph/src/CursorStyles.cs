/*
 * Supplies ready-made ICursorStyle instances as static fields: a plain line, handle shapes drawn
 * above the cursor, indicator shapes at each indicator point, and several hierarchy styles. Each
 * field is a single instance shared by every cursor that uses it.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    public static class CursorStyles
    {
        public static readonly ICursorStyle Line = 
            new CursorLine();

        /// <summary>
        /// The handle and indicator styles overwrite their Shape's Size and Position before every
        /// draw or hit test, so one instance can serve many cursors because each call sets that
        /// state again before using it.
        /// </summary>
        public static readonly ICursorStyle HandleShapeInvertedTriangle =
            new CursorHandleShape(new InvertedTriangle());

        public static readonly ICursorStyle HandleShapeCircle =
            new CursorHandleShape(new Circle());

        public static readonly ICursorStyle HandleShapeSquare =
            new CursorHandleShape(new Square());

        public static readonly ICursorStyle HandleShapeTrangle =
            new CursorHandleShape(new Triangle());

        public static readonly ICursorStyle IndicatorInvertedTriangle =
            new CursorIndicatorShape(new InvertedTriangle());

        public static readonly ICursorStyle IndicatorCircle =
            new CursorIndicatorShape(new Circle());

        public static readonly ICursorStyle IndicatorSquare =
            new CursorIndicatorShape(new Square());

        public static readonly ICursorStyle IndicatorTriangle =
            new CursorIndicatorShape(new Triangle());

        public static readonly ICursorStyle IndicatorCross =
            new CursorIndicatorShape(new Cross());

        public static readonly ICursorStyle SubCursors =
            new SubCursors();

        public static readonly ICursorStyle ValueSpanInfo =
            new HierarchyValueCursorStyle();

        public readonly static ICursorStyle HierarhyTimeSpanInfo =
            new HierarchyTimeSpanInfo();

        public readonly static ICursorStyle HierarhyFrequencySpanInfo =
            new HierarchyFrequencySpanInfo();

        /// <summary>
        /// Same type as ValueSpanInfo but a separate instance; HierarhyEmptyIntervalLine differs
        /// only by having DrawingLabel set to false.
        /// </summary>
        public readonly static ICursorStyle HierarhyIntervalLine =
            new HierarchyValueCursorStyle();

        public readonly static ICursorStyle HierarhyEmptyIntervalLine =
            new HierarchyValueCursorStyle()
            {
                DrawingLabel = false
            };
    }
}
