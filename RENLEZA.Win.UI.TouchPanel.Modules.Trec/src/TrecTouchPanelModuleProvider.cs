/*
 * Tells the host how to show the transient-recorder module, by name, description, fixed id and
 * when it is visible, and builds the module on request. GetModule calls the injected factory, so
 * each call returns whatever instance the container's registration supplies.
 */
using System;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    public class TrecTouchPanelModuleProvider : IModuleProvider, IPluginTabManagement
    {
        private readonly Func<TrecModule> _trecModuleFactory;

        /// <summary>
        /// FTP targets need major version 5 or above, so version 4 hides the plugin and 5 shows it.
        /// Offline targets always show it, and any other target never does.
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

        public string Name
        {
            get { return Properties.Resources.ModuleName; }
        }

        public string Description
        {
            get { return Properties.Resources.ModuleDescription; }
        }

        public string ModuleId
        {
            get { return "PecTool/TransientRecorder"; }
        }
        
        public TrecTouchPanelModuleProvider(Func<TrecModule> trecModuleFactory)
        {
            if (trecModuleFactory == null)
            {
                throw new ArgumentNullException("trecModuleFactory");
            }

            _trecModuleFactory = trecModuleFactory;
        }

        public object GetModule()
        {
            return _trecModuleFactory();
        }
    }
}
