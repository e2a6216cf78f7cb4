/*
 * A named LED indicator whose color can be set but not read back.
 */
namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface ILedIndicator
    {
        string Name { get; }

        Controls.LedColor LedColor { set; }
    }
}
