namespace RENLEZA.Win.UI.Plugins.Interfaces
{
    /// <summary>
    /// Defines an interface to a ViewModel of a Data Point editor.
    /// </summary>
    public interface IEditorViewModel
    {
        /// <summary>
        /// Gets a tooltip for the current editor
        /// </summary>
        string ToolTip { get; }
        /// <summary>
        /// Gets the header image of a given editor view model
        /// </summary>
        string HeaderFile { get; }
        /// <summary>
        /// Determines whether the current editor can save its changes.
        /// </summary>
        bool CanSave { get; }
    }
}
