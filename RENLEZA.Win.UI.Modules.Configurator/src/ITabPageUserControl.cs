using System;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// The user control on a configurator tab page.
    /// </summary>
    internal interface ITabPageUserControl
    {
        event EventHandler OnRefreshRequested;

        bool Update(IPecTarget pecTarget);

        bool ValidateGridViews(IPecTarget pecTarget, ref string errorMessage);
    }
}
