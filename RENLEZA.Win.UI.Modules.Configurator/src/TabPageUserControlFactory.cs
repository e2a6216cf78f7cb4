using System;
using PECConfigurator.BL.TargetConfigurationElements;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;
using RENLEZA.Win.UI.Modules.Configurator.TabPageUserControl;

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Creates the user control of a configurator tab page; the argument is the FPGA availability source
    /// for the FPGA page and the component for a component page.
    /// </summary>
    internal class TabPageUserControlFactory
    {
        private readonly IPecToolProfile _profile;

        public TabPageUserControlFactory(IPecToolProfile profile)
        {
            _profile = profile;
        }

        public ITabPageUserControl CreateUserControl(TabPageType tabType, object argument)
        {
            switch (tabType)
            {
                case TabPageType.ControllerInfo:
                    return new ControllerInfoUserControl();
                case TabPageType.ControllerConfig:
                    return new ControllerConfigUserControl(_profile);
                case TabPageType.FpgaConfig:
                    return new FpgaConfigUserControl(_profile, (IFpgaAvailabilitySource)argument);
                case TabPageType.ComponentConfig:
                    return new ComponentConfigUserControl(_profile, (Component)argument);
                default:
                    throw new ArgumentOutOfRangeException("tabType");
            }
        }
    }
}
