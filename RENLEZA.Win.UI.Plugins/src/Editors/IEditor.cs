namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Defines a single editor control.
    /// </summary>
    public interface IEditor
    {
        /// <summary>
        /// Gets or sets the value stored in the editor.
        /// </summary>
        object Value { get; set; }
    }
}
