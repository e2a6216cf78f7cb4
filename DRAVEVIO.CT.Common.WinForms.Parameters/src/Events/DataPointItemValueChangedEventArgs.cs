/*
 * Event data that carries only the integer id of a data point.
 */
using System;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Events
{
    public class DataPointItemValueChangedEventArgs : EventArgs
    {
        public int DataPointId { get; set; }
    }
}
