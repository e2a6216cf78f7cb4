/*
 * Tree node display states: collapsed, fully expanded or partially expanded.
 */
namespace DRAVEVIO.PLCRC.Common.Forms
{
    public enum ExpandedState
    {
        Collapsed = 0,
        Expanded = 1,
        Partial = 2
    }

}
