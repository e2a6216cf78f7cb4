using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Defines a type editor which allows the user to edit a <see cref="IEditor"/> and apply the changes.
    /// </summary>
    public interface IEditorDialog<out T> : IDisposable where T : IEditor
    {
        /// <summary>
        /// Gets the editor control that is actually displayed in the dialog.
        /// </summary>
        T Editor { get; }

        /// <summary>
        /// Shows the dialog with the specified owner.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        DialogResult ShowDialog(IWin32Window owner);

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <returns></returns>
        DialogResult ShowDialog();
    }
}
