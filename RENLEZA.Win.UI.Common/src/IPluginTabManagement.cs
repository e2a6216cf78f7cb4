/*
 * Decides whether a plugin tab is shown for a target type and major version.
 */
namespace RENLEZA.Win.UI.Common
{
    public interface IPluginTabManagement
    {
        bool IsPluginVisible(PECConfigurator.BL.Core.TargetType targetType, int majorVersion);
    }
}
