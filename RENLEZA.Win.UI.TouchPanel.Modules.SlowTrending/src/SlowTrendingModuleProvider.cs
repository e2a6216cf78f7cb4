using System; 
using PECConfigurator.BL.Core;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending 
{ 

	/// <summary>
	/// Provides the slow trending module
	/// </summary>
	public class SlowTrendingModuleProvider : IModuleProvider, IPluginTabManagement
	{
        private readonly Func<SlowTrendingModule> _slowTrendingModuleFactory;

		///<see cref="IModuleProvider"/>
		public string Name
		{
			get { return Resources.ModuleName;}
		}

		///<see cref="IModuleProvider"/>
		public string Description
		{
			get { return Resources.ModuleDescription;}
		}

		///<see cref="IModuleProvider"/>
		public string ModuleId
		{
			get { return "PecTool/SlowTrending"; }
		}

        /// <summary>
        /// Creates a new <see cref="SlowTrendingModuleProvider"/> instance.
        /// </summary>
        public SlowTrendingModuleProvider(Func<SlowTrendingModule> slowTrendingModuleFactory)
        {
            if (slowTrendingModuleFactory == null) throw new ArgumentNullException("slowTrendingModuleFactory");

            _slowTrendingModuleFactory = slowTrendingModuleFactory;
        }

        /// <summary>
        /// Creates a new slow trending module.
        /// </summary>
        /// <returns>The created module.</returns>
		public object GetModule()
		{
		    return _slowTrendingModuleFactory.Invoke();
		}

        /// <summary>
        /// Determines if the slow trending plugin is visible (based on target type and major version).
        /// </summary>
        /// <param name="targetType">PEC target.</param>
        /// <param name="majorVersion">The major version of the PEC target.</param>
        /// <returns>Whether the slow trending plugin is visible.</returns>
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
	}
} 
