/*
 * Labels each cursor span as the TimeSpan string of the distance; the inherited Format property is
 * not used.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    public class HierarchyTimeSpanInfo : HierarchyValueCursorStyle
    {
        protected override string FormatDataDistance(double dataDistance)
        {
            return DateTimeTransformation.ToTimeSpan(dataDistance).ToString();
        }
    }
}
