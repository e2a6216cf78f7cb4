/*
 * Names tree row actions for expand state and check state, marked as bit flags.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    [Flags]
    public enum TreeGridViewAction
    {
        Collapse  = 0,
        Expand  = 1,
        Partial = 2,

        Check = 16,
        Uncheck = 17
    }

}
