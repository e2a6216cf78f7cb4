/*
 * Decides which configurator components, commands and static tabs are available by turning each
 * request into a slash-separated permission path and asking the injected IAvailabilitySource.
 * Components, and commands of most components, map to a per-component path under
 * SoftwareConfig/ComponentConfiguration. Commands of the "SYS" and "CIT" components instead go
 * through small nested helpers that hold fixed permission paths. Static tabs map to their own
 * paths, and two of them need no permission.
 */
using RENLEZA.Framework.Plugins.Licensing;
using PECConfigurator.BL.TargetConfigurationElements;

namespace RENLEZA.Win.UI.Modules.Configurator.Profiles
{
    internal class LicensedMode : IPecToolProfile
    {
        /// <summary>
        /// Every availability answer from this class ends in a call to this source's IsAvailable
        /// with a path string.
        /// </summary>
        private readonly IAvailabilitySource _informationSource;

        public LicensedMode(IAvailabilitySource informationSource)
        {
            if (informationSource == null)
            {
                throw new System.ArgumentNullException("informationSource");
            }

            _informationSource = informationSource;
        }

        public bool IsComponentAvailable(Component component)
        {
            if (component == null)
            {
                throw new System.ArgumentNullException("component");
            }

            // The component name becomes the last path segment, so a component named "ABC" is
            // checked as "PecTool/Configurator/SoftwareConfig/ComponentConfiguration/ABC".
            return IsAvailable(component.Name.Value);
        }

        public bool IsCommandAvailable(Command command)
        {
            if (command == null)
            {
                throw new System.ArgumentNullException("command");
            }

            // "SYS" commands are split by description: the "SOAP Server" command needs the
            // EnableSOAP permission, and every other "SYS" command needs EnableAllexceptSOAP.
            if (command.Component.Value == "SYS")
            {
                var availabilitySource = new SwConfigvAvailabilitySource(_informationSource);

                // A missing description counts as not SOAP rather than raising an error.
                if (command.Descr == null || command.Descr.Value != "SOAP Server")
                {
                    return availabilitySource.CanEditNotSoap();
                }

                return availabilitySource.CanEditSoap();
            }

            if (command.Component.Value == "CIT")
            {
                var availabilitySource = new CitAvailabilitySource(_informationSource);

                // Only the first argument's description is checked; a null or empty argument array
                // falls through to the general "CIT" permission.
                if (command.Arg != null && command.Arg.Length > 0 &&
                    command.Arg[0].Descr != null &&
                    command.Arg[0].Descr.Value == "Load Balancing Max Cyclic Load [%]")
                {
                    return availabilitySource.CanEditLoadBalancing();
                }

                return availabilitySource.CanEditNotSoap();
            }

            // Any other component uses the same per-component path as IsComponentAvailable, so its
            // commands are available exactly when the component is.
            return IsAvailable(command.Component.Value);
        }

        public bool IsStaticTabAvailable(TabPageType tabType)
        {
            string permissionName;

            switch (tabType)
            {
                case TabPageType.ControllerConfig:
                    permissionName = "SoftwareConfig";
                    break;
                case TabPageType.FpgaConfig:
                    permissionName = "FpgaConfig";
                    break;
                case TabPageType.ControllerInfo:
                case TabPageType.ComponentConfig:
                    // These two tabs are shown without consulting the availability source.
                    return true;
                default:
                    // Tab types not listed here throw instead of being treated as unavailable.
                    throw new System.ArgumentException();
            }

            // For example, FpgaConfig becomes "PecTool/Configurator/FpgaConfig".
            var path = string.Format("PecTool/Configurator/{0}", permissionName);

            return _informationSource.IsAvailable(path);
        }

        private bool IsAvailable(string value)
        {
            var path = string.Format("PecTool/Configurator/SoftwareConfig/ComponentConfiguration/{0}", value);

            return _informationSource.IsAvailable(path);
        }

        /// <summary>
        /// A new helper is created for each "CIT" command check; it keeps no state beyond the
        /// wrapped source.
        /// </summary>
        private class CitAvailabilitySource
        {
            private readonly IAvailabilitySource _availabilitySource;

            public CitAvailabilitySource(IAvailabilitySource availabilitySource)
            {
                if (availabilitySource == null)
                {
                    throw new System.ArgumentNullException("availabilitySource");
                }

                _availabilitySource = availabilitySource;
            }

            public bool CanEditLoadBalancing()
            {
                return _availabilitySource.IsAvailable("PecTool/Configurator/CitConfig/LoadBalancing");
            }

            public bool CanEditNotSoap()
            {
                // "CIT" commands other than load balancing are checked against
                // SoftwareConfig/Other, which is a different path from the non-SOAP check used for
                // "SYS".
                return _availabilitySource.IsAvailable("PecTool/Configurator/SoftwareConfig/Other");
            }
        }

        private class SwConfigvAvailabilitySource
        {
            private readonly IAvailabilitySource _availabilitySource;

            public SwConfigvAvailabilitySource(IAvailabilitySource availabilitySource)
            {
                if (availabilitySource == null)
                {
                    throw new System.ArgumentNullException("availabilitySource");
                }

                _availabilitySource = availabilitySource;
            }

            public bool CanEditSoap()
            {
                return _availabilitySource.IsAvailable("PecTool/Configurator/SoftwareConfig/EnableSOAP");
            }

            public bool CanEditNotSoap()
            {
                return _availabilitySource.IsAvailable("PecTool/Configurator/SoftwareConfig/EnableAllexceptSOAP");
            }
        }
    }
}
