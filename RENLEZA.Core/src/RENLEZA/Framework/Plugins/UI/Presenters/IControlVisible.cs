namespace RENLEZA.Framework.Plugins.UI.Presenters
{
    /// <summary>
    /// A view element whose visibility a presenter switches.
    /// </summary>
    public interface IControlVisible
    {
        bool Visible { get; set; }
    }
}
