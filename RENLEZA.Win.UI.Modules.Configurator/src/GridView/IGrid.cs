namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
    /// <summary>
    /// The grid a presenter fills through its data source.
    /// </summary>
    public interface IGrid
    {
        object DataSource { get; set; }
    }
}
