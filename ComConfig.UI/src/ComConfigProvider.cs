/*
 * Exposes the communication configuration module to the host. The module is visible only for FTP
 * targets with major version 5 or later, and its UI control is built on first request.
 */
using System;
using RENLEZA.Win.UI.Common;
using System.Resources;

namespace ComConfig.UI
{
    public class ComConfigProvider : IModuleProvider, IPluginTabManagement
    {
        /// <summary>
        /// The status control is resolved only when the UI control is first built, not when the
        /// provider is constructed.
        /// </summary>
        private readonly Lazy<RENLEZA.Win.UI.Common.MainTabs.IStatusControl> _lazyStatusControl;
        private ComConfigControl _control;

        #region IModuleProvider Members

        public string ModuleId
        {
            get
            {
                return "PecTool/ComConfig";
            }
        }

        public string Name
        {
            get
            {
                return Properties.Resources.Title;
            }
        }

        public string Description
        {
            get { return "Generates configuration files for different communication protocols."; }
        }

        public ComConfigProvider(Lazy<RENLEZA.Win.UI.Common.MainTabs.IStatusControl> lazyStatusControl)
        {
            if (lazyStatusControl == null) throw new ArgumentNullException("lazyStatusControl");
            _lazyStatusControl = lazyStatusControl;
        }

        /// <summary>
        /// For example, an FTP target at version 4 is hidden and one at version 5 is shown; any
        /// other target type is hidden whatever its version.
        /// </summary>
        public bool IsPluginVisible(PECConfigurator.BL.Core.TargetType targetType, int majorVersion)
        {
            return targetType == PECConfigurator.BL.Core.TargetType.FtpTarget && majorVersion >= 5;
        }

        /// <summary>
        /// Creates the control once and returns that same instance on later calls to this provider.
        /// </summary>
        public object GetModule()
        {
            if (_control == null)
            {
                _control = new ComConfigControl(_lazyStatusControl.Value);
            }
            return _control;
        }

        #endregion
    }
}
