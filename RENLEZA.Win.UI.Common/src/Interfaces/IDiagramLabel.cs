/*
 * A diagram label with text and foreground and background colors.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IDiagramLabel
    {
        string Text { get; set; }

        Color ForeColor { get; set; }

        Color BackColor { get; set; }
    }
}
