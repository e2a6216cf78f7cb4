using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Defines a list editor interface.
    /// </summary>
    public interface IListEditor : IEditor
    {
        /// <summary>
        /// Gets or sets the items to show
        /// </summary>
        IList Items { get; set; }

        /// <summary>
        /// Gets the active item.
        /// </summary>
        /// <value>The active item.</value>
        object ActiveItem { get; }

        /// <summary>
        /// Selects the item.
        /// </summary>
        /// <param name="item">The item.</param>
        void SelectItem(object item);

        /// <summary>
        /// Gets the index of the active item.
        /// </summary>
        /// <value>The index of the active item.</value>
        int ActiveItemIndex { get; }

        /// <summary>
        /// Gets the list of the indices of the items currently selected. This may virtual index based on the 
        /// type of the <see cref="IListEditor.Items"/>.
        /// </summary>
        IList<int> SelectedIndices { get; }

        /// <summary>
        /// Selects the index.
        /// </summary>
        void SelectIndex(int index);
    }

    /// <summary>
    /// Defines an interface for the dialog wrapper around the <see cref="IListEditor"/>.
    /// </summary>
    public interface IListEditorDialog : IDisposable
    {
        /// <summary>
        /// Gets the list editor.
        /// </summary>
        IListEditor ListEditor { get; }

        /// <summary>
        /// Shows the editor.
        /// </summary>
        DialogResult ShowEditor();
    }
}
