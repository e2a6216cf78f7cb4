using PECConfigurator.BL.TargetConfigurationElements;

namespace RENLEZA.Win.UI.Modules.Configurator.Profiles
{
    /// <summary>
    /// Tells which tabs, components and commands the configurator shows for editing.
    /// </summary>
    internal interface IPecToolProfile
    {
        bool IsComponentAvailable(Component component);

        bool IsCommandAvailable(Command command);

        bool IsStaticTabAvailable(TabPageType tabType);
    }
}
