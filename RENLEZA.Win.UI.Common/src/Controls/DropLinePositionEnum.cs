/*
 * Drop line position relative to a tree node; marked Flags, so values combine.
 */
using System;

namespace RENLEZA.Win.UI.Common.Controls
{
    [Flags]
    public enum DropLinePositionEnum
    {
        None = 0,
        OnNode = 1,
        AboveNode = 2,
        BelowNode = 4
    }
}
