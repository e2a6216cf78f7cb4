using System;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    /// <summary>
    /// PECTool module provider.
    /// </summary>
    public class ParametersPecToolProvider : IModuleProvider, IPluginTabManagement
    {
        private readonly Func<ParametersUI> _parametersUiFactory;

        #region Implementation of IPluginTabManagement

        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            switch (targetType)
            {
                case TargetType.FtpTarget:
                    return majorVersion >= 5;
                case TargetType.OfflineTarget:
                case TargetType.VirtualTarget:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the module that can be displayed.
        /// </summary>
        /// <remarks>
        /// This is typically displayed in the user interface.
        /// </remarks>
        public string Name
        {
            get { return Properties.Resources.ModuleName; }
        }

        /// <summary>
        /// Gets a description of the module that can be displayed.
        /// </summary>
        /// <remarks>
        /// This is typically displayed in the user interface.
        /// </remarks>
        public string Description
        {
            get { return Properties.Resources.ModuleDescription; }
        }

        /// <summary>
        /// Identity of the module.
        /// </summary>
        public string ModuleId
        {
            get { return "PecTool/Parameters"; }
        }

        #endregion

        public ParametersPecToolProvider(Func<ParametersUI> parametersUiFactory)
        {
            if (parametersUiFactory == null)
                throw new ArgumentNullException("parametersUiFactory");

            _parametersUiFactory = parametersUiFactory;
        }

        public object GetModule()
        {
            return _parametersUiFactory();
        }
    }
}
