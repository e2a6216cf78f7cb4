using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Provides Win Forms editors
    /// </summary>
    public interface IEditorProvider
    {
        /// <summary>
        /// Creates a new instance of the numeric editor dialog.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <returns></returns>
        INumericEditorDialog GetNumericEditorDialog(CTDataType dataType);

        /// <summary>
        /// Creates a new instance of the multi-line text editor.
        /// </summary>
        /// <returns></returns>
        ITextEditorDialog GetTextEditorDialog();

        /// <summary>
        /// Creates a new instance of the list based editor.
        /// </summary>
        /// <returns></returns>
        IListEditorDialog GetListEditorDialog();

        /// <summary>
        /// Gets the export logs dialog.
        /// </summary>
        /// <param name="targetFile">The target file.</param>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        IExportLogsDialog GetExportLogsDialog(string targetFile, string description);
    }
}
