namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
    /// <summary>
    /// One row of the IP configuration grid: a port's address settings.
    /// </summary>
    public interface IPortConfiguration
    {
        string Description { get; }

        string Ip { get; set; }

        string Netmask { get; set; }

        string MAC { get; }

        bool IsGateway { get; }
    }
}
