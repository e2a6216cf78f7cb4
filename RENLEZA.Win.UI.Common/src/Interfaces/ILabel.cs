/*
 * A label whose colors, visibility and text can all be set from outside.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface ILabel
    {
        Color ForeColor { get; set; }

        Color BackColor { get; set; }

        bool Visible { get; set; }

        string Text { get; set; }
    }
}
