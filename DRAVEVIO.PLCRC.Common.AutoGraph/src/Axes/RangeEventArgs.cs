/*
 * Immutable pair of new range limits, typed as DateTime or double by the axis that raises it.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class RangeEventArgs<T> : EventArgs
    {
        public T Minimum { get; private set; }

        public T Maximum { get; private set; }

        public RangeEventArgs(T minimum, T maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }
    }
}
