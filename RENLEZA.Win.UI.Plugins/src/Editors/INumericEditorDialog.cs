namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// A dialog that edits a number within a range.
    /// </summary>
    public interface INumericEditorDialog : IEditorDialog<INumericEditor>
    {
    }
}
