/*
 * Event data naming the data point items that were hidden and those that were shown.
 */
using System.Collections.Generic;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Events
{
    public class DataPointItemsVisibilityChanged : System.EventArgs
    {
        public ICollection<IDataPointItem> Hidden { get; set; }
        public ICollection<IDataPointItem> Shown { get; set; }
    }
}
