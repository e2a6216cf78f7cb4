/*
 * A touch panel text box with editor text and a validity flag.
 */
namespace RENLEZA.Win.UI.TouchPanel.Controls
{
    public interface IPanelTextBox
    {
        bool IsValid { get; set; }

        string EditorText { get; set; }
    }
}
