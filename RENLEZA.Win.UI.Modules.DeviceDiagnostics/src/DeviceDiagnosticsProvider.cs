/*
 * Supplies the device diagnostics module: the provider builds one DeviceDiagnosticsControl in its
 * constructor, hands it the injected tab providers, and returns that same control from GetModule.
 * Availability checks made by the control go through a wrapper that adds the module path in front
 * of each key before asking the injected source. Whether the module shows depends on the target
 * type and its major version.
 */
using System;

using DRAVEVIO.CT.Win.Common.ApplicationModules;

using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Properties;

using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics
{
    public sealed class DeviceDiagnosticsProvider : IModuleProvider, IPluginTabManagement
    {
        private readonly IAvailabilitySource _availabilitySource;

        public DeviceDiagnosticsControl DeviceDiagnosticsControl
        {
            get;
            private set;
        }

        #region IModuleProvider Members
        public string ModuleId => "PecTool/DeviceDiagnostics";

        public string Name => Resources.Title;

        public string Description => "Displays diagnostics information about the target device.";

        /// <summary>
        /// The availability source is stored before GetModule runs because the control is created
        /// with a wrapper around it; the tab providers are passed on without a null check here.
        /// </summary>
        public DeviceDiagnosticsProvider(System.Collections.Generic.IEnumerable<IDeviceDiagnosticsTabProvider> deviceDiagnosticsTabProviders, IAvailabilitySource availabilitySource)
        {
            if (availabilitySource == null)
            {
                throw new ArgumentNullException(nameof(availabilitySource));
            }

            _availabilitySource = availabilitySource;

            GetModule();
            DeviceDiagnosticsControl.Init(deviceDiagnosticsTabProviders);
        }
        #endregion
        #region IPluginTabManagement Members
        /// <summary>
        /// FTP targets show the module only from major version 5 up, so version 4 gives false and
        /// version 5 gives true; offline targets always show it, and every other type never does.
        /// </summary>
        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            switch (targetType)
            {
                case TargetType.FtpTarget:
                    return majorVersion >= 5;

                case TargetType.OfflineTarget:
                    return true;

                default:
                    return false;
            }
        }
        #endregion

        public object GetModule()
        {
            // Creates the control on first use only; later calls return the same instance, so the
            // Init call made in the constructor applies to the control callers receive.
            return DeviceDiagnosticsControl ?? (DeviceDiagnosticsControl = new DeviceDiagnosticsControl(new DeviceDiagnosticsAvailabilityProvider(_availabilitySource)));
        }
    }

    internal class DeviceDiagnosticsAvailabilityProvider : IAvailabilitySource
    {
        private readonly IAvailabilitySource _availabilitySource;
        public DeviceDiagnosticsAvailabilityProvider(IAvailabilitySource availabilitySource)
        {
            if (availabilitySource == null)
            {
                throw new ArgumentNullException(nameof(availabilitySource));
            }

            _availabilitySource = availabilitySource;
        }

        public bool IsAvailable(string key)
        {
            // A key such as "Tabs" is looked up as "PecTool/DeviceDiagnostics/Tabs", so ModuleId
            // serves as the prefix.
            return _availabilitySource.IsAvailable($"PecTool/DeviceDiagnostics/{key}");
        }
    }
}
