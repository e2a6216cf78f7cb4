/*
 * Binary axis ticks are computed exactly like number ticks; only the constructor is declared,
 * passing the axis through.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    internal class BinaryTickComputation :NumberTickComputation
    {
        public BinaryTickComputation(Axis axis)
            : base(axis)
        {
        }
    }
}
