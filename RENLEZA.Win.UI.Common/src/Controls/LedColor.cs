/*
 * Colors an LED indicator can show, with Gray as the zero default.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public enum LedColor
    {
        Gray = 0,
        Green = 1,
        Yellow = 2,
        Red = 3
    }
}
