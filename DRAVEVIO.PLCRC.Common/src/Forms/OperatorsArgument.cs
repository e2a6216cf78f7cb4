/*
 * Holds the new and the previous FilterInfo of a filter change, so handlers can compare operators.
 */
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	public class OperatorsArgument
	{
        public FilterInfo New { get; private set; }
        public FilterInfo Old { get; private set; }

        public OperatorsArgument(FilterInfo n, FilterInfo o)
		{
            New = n;
            Old = o;
		}
	}
}
