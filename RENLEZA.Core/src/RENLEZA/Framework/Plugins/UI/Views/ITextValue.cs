namespace RENLEZA.Framework.Plugins.UI.Views
{
    /// <summary>
    /// A view element that shows one value as text.
    /// </summary>
    public interface ITextValue
    {
        string Value { get; set; }
    }
}
