/*
 * Exposes the info buffer view as a named module, building it through an injected factory on each
 * request and showing the tab only for supported targets.
 */
using System;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.Modules.Infobuffer
{
    public class InfobufferAc800PecToolProvider : IModuleProvider, IPluginTabManagement
    {
        private readonly Func<InfobufferUI> _infobufferUiFactory;

        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            switch (targetType)
            {
                case TargetType.FtpTarget:
                    // FTP targets need major version 5 or later; for example 4 hides the tab, 5
                    // shows it.
                    return majorVersion >= 5;
                case TargetType.OfflineTarget:
                    return true;
                default:
                    // Any other target type hides the tab.
                    return false;
            }
        }

        public InfobufferAc800PecToolProvider(Func<InfobufferUI> infobufferUiFactory)
        {
            // Fails at construction rather than when a module is first requested.
            if (infobufferUiFactory == null) throw new ArgumentNullException("infobufferUiFactory");
            _infobufferUiFactory = infobufferUiFactory;
        }

        public string Name
        {
            get { return "Info Buffer"; }
        }

        public string Description
        {
            get { return "Displays logged info buffer entries from devices."; }
        }

        public string ModuleId
        {
            get { return "PecTool/Infobuffer"; }
        }

        public object GetModule()
        {
            return _infobufferUiFactory();
        }
    }
}
