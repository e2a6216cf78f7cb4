/*
 * Tick format for binary axes that creates BinaryTickComputation and keeps expression formats in
 * the inherited properties.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    public class BinaryTickFormat : TickFormat
    {
        public override ITicksComputation CreateTickComputation(Axis axis)
        {
            return new BinaryTickComputation(axis);
        }

        /// <summary>
        /// Type and format string are stored as given, without parsing or checking the format.
        /// </summary>
        internal override void ExpressionFormat(FormatType type, string format)
        {
            CustomFormat = format;
            FormatType = type;
        }
    }
}
