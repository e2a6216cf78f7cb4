/*
 * Filter that passes only list items whose IsDataPoint flag is set.
 */
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    public class DataPointFilter : IFilter<IDataPointItem>
    {
        public bool IsItemValid(IDataPointItem item)
        {
            return item.IsDataPoint;
        }
    }
}
