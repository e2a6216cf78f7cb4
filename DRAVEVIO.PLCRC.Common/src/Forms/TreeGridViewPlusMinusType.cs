/*
 * Selects whether plus/minus glyphs are drawn by the system or as icons.
 */
namespace DRAVEVIO.PLCRC.Common.Forms
{
    public enum TreeGridViewPlusMinusType
    {
        System,
        Icon
    }

}
