/*
 * Labels each cursor span as a frequency: the distance becomes a TimeSpan, and one over its total
 * seconds is shown with up to four decimals.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    public class HierarchyFrequencySpanInfo : HierarchyValueCursorStyle
    {
        public HierarchyFrequencySpanInfo()
        {
            Format = "{0:0.####} [Hz]";
        }

        protected override string FormatDataDistance(double dataDistance)
        {
            var timeSpan = DateTimeTransformation.ToTimeSpan(dataDistance); 
            return string.Format(Format, 1 / timeSpan.TotalSeconds);
        }
    }
}
