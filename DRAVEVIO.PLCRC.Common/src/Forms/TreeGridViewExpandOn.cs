/*
 * Chooses the mouse action that expands a tree grid row.
 */
namespace DRAVEVIO.PLCRC.Common.Forms
{
    public enum TreeGridViewExpandOn
    {
        Click,
        DoubleClick,
        PlusMinusClick
    }

}
