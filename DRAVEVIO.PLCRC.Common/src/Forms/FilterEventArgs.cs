/*
 * Carries the FilterField of a changed filter to FilterChanged handlers; only this assembly can
 * create it.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilterEventArgs : EventArgs
    {
        internal FilterEventArgs(FilterField filterField)
        {
            FilterField = filterField;
        }
        public FilterField FilterField { get; private set; }
    }
}
