/*
 * Event data carrying the data point item that has just been selected in a parameters list.
 */
using System;

using DRAVEVIO.CT.Common.WinForms.Parameters.UI;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// SelectedItemChanged Event.
    /// </summary>
    public class SelectedItemChangedEventArgs : EventArgs
    {
        public IDataPointItem SelectedItem { get; set; }
    }
}
