using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Common.MainTabs
{
    /// <summary>
    /// A main tab whose view holds configuration edits that must be valid before the target's configuration is stored.
    /// </summary>
    public interface IConfigViewProvider
    {
        /// <summary>
        /// Validates the view's edits for the target; on failure returns false and sets the message.
        /// </summary>
        bool ValidateConfigView(IPecTarget pecTarget, ref string errorMessage);
    }
}
