namespace RENLEZA.Win.UI.Modules.Configurator.Profiles
{
    /// <summary>
    /// The kinds of configurator tab pages.
    /// </summary>
    internal enum TabPageType
    {
        ControllerInfo,
        ControllerConfig,
        FpgaConfig,
        ComponentConfig
    }
}
