/*
 * A button that keeps a checked state and shows text.
 */
namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IToggleButton : IButton
    {
        bool Checked { get; set; }

        string Text { get; set; }
    }
}
