/*
 * Describes the fast trending module to the host with a fixed name, description and id, creates
 * module instances on demand through an injected factory, and decides whether the module is shown
 * from the target type and major version.
 */
using System;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    public class FastTrending_AC800PECToolProvider : IModuleProvider, IPluginTabManagement
    {
        public string Name
        {
            get { return Resources.ModuleName; }
        }

        public string Description
        {
            get { return Resources.ModuleDescription; }
        }

        public string ModuleId
        {
            get { return "PecTool/FastTrending"; }
        }

        private readonly Func<FastTrendingModule> _fastTrendingAc800PecToolFactory;

        /// <summary>
        /// A null factory is rejected here, so GetModule never invokes a null delegate.
        /// </summary>
        public FastTrending_AC800PECToolProvider(Func<FastTrendingModule> fastTrendingAc800PecToolFactory)
        {
            if (fastTrendingAc800PecToolFactory == null)
            {
                throw new ArgumentNullException("fastTrendingAc800PecToolFactory");
            }

            _fastTrendingAc800PecToolFactory = fastTrendingAc800PecToolFactory;
        }

        /// <summary>
        /// Each call invokes the factory; with the per-dependency registration, every call returns
        /// a fresh module.
        /// </summary>
        public object GetModule()
        {
            return _fastTrendingAc800PecToolFactory();
        }

        /// <summary>
        /// Visible only for FTP targets at major version 5 or higher; for example, FtpTarget with 4
        /// gives false, and FtpTarget with 5 or 7 gives true.
        /// </summary>
        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            return targetType == TargetType.FtpTarget && majorVersion >= 5;
        }
    }
}
