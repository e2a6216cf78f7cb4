/*
 * Carries the configuration that changed and the UpdateContext that says why, such as Reload,
 * Import or Reset. TaldazaConfigurationSection passes it to ConfigurationChanged handlers. Both
 * values are fixed when it is built and are only read afterwards.
 */
namespace Taldaza.Plugins.Common.Settings.Xml
{
    #region using statements

    using System;

    #endregion

    public class TaldazaConfigurationEventArgs : EventArgs
    {
        private readonly ITaldazaConfiguration configuration;
        private readonly UpdateContext context;


        #region constructor(s)

        public TaldazaConfigurationEventArgs(ITaldazaConfiguration configuration, UpdateContext context)
        {
            this.configuration = configuration;
            this.context = context;
        }

        #endregion

        #region properties

        public ITaldazaConfiguration Configuration
        {
            get
            {
                return configuration;
            }
        }

        public UpdateContext Context
        {
            get
            {
                return context;
            }
        }

        #endregion
    }
}
