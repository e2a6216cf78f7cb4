/*
 * Exposes the flash utility as a pluggable module tab: callers read its id, name and description,
 * ask IsPluginVisible whether to offer it for a target, and call GetModule for the control. The
 * status control and update manager arrive as Lazy wrappers and are resolved only when GetModule
 * first builds the FlashUtilityControl, which is then cached and returned on later calls.
 */
using System;
using DRAVEVIO.CT.PecTool.Core;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;
using RENLEZA.Win.UI.Common.MainTabs;

namespace FlashUtility.UI
{
    public class FlashUtilityProvider : IModuleProvider, IPluginTabManagement
    {
        public string ModuleId
        {
            get { return "PecTool/FlashUtility"; }
        }

        public FlashUtilityProvider(Lazy<IStatusControl> lazyStatusControl, Lazy<UpdateManager> lazyUpdateManager)
        {
            // Both lazies are required up front so GetModule can read their values without further
            // checks.
            if (lazyStatusControl == null) throw new ArgumentNullException("lazyStatusControl");
            if (lazyUpdateManager == null) throw new ArgumentNullException("lazyUpdateManager");
            _lazyStatusControl = lazyStatusControl;
            _lazyUpdateManager = lazyUpdateManager;
        }

        public string Name
        {
            get { return Properties.Resources.Title; }
        }

        /// <summary>
        /// Only FTP targets with major version 5 or higher show the tab; for example, version 4
        /// hides it and version 5 shows it.
        /// </summary>
        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            return targetType == TargetType.FtpTarget && majorVersion >= 5;
        }

        public string Description
        {
            get { return "With the Flash utility, a Control IT application can be written to the target device."; }
        }

        public object GetModule()
        {
            return _flashUtilityControl ?? (_flashUtilityControl = new FlashUtilityControl(_lazyStatusControl.Value, _lazyUpdateManager.Value));
        }

        #region private fields

        private readonly Lazy<IStatusControl> _lazyStatusControl;
        private readonly Lazy<UpdateManager> _lazyUpdateManager;
        private FlashUtilityControl _flashUtilityControl;

        #endregion
    }
}
