using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// ABSTRACT: Defines a text editor.
    /// </summary>
    public interface ITextEditor : IEditor
    {
        /// <summary>
        /// Occurs when the <see cref="ITextEditor.Value"/> changed.
        /// </summary>
        event EventHandler TextChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the control is multiline.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this control is a multi-line text editor; otherwise, <c>false</c>.
        /// </value>
        bool IsMultiLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TextEditor"/> is masked input.
        /// </summary>
        bool IsMaskedInput { get; set; }
    }

    /// <summary>
    /// Defines a text editor dialog, which is analogous to a multi-line text box with both scrolls.
    /// </summary>
    public interface ITextEditorDialog : IEditorDialog<ITextEditor>
    {
        /// <summary>
        /// Gets or sets the edited text. Do not use <see cref="Form"/> Text property.
        /// </summary>
        string EditedText { get; set; }
    }
}
