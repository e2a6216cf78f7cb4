/*
 * Holds four providers, each creating one CAN config file class. Before release 5 gives
 * ConfigCanFileV1, exactly 5.0.0 gives V2, other releases starting with 5.0.0 give V3, and the
 * rest give V4. CanConfigFileProviderFactory makes the choice, and every call passes its arguments
 * unchanged to the constructor.
 */
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal class CanConfigFileProviderReleaseBefore5 : ICanConfigFileProvider
    {
        #region ICanConfigFileProvider Members

        /// <summary>
        /// A new file object is built on every call; nothing is cached in the provider.
        /// </summary>
        public IConfigFile CreateCanConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
        {
            return new ConfigCanFileV1(file, path, targetAccess, validator);
        }

        #endregion
    }

    internal class CanConfigFileProviderRelease500 : ICanConfigFileProvider
    {
        #region ICanConfigFileProvider Members

        public IConfigFile CreateCanConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
        {
            return new ConfigCanFileV2(file, path, targetAccess, validator);
        }

        #endregion
    }

    internal class CanConfigFileProviderRelease500X : ICanConfigFileProvider
    {
        #region ICanConfigFileProvider Members

        public IConfigFile CreateCanConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
        {
            return new ConfigCanFileV3(file, path, targetAccess, validator);
        }

        #endregion
    }

    /// <summary>
    /// This is the catch-all provider. The factory returns it for every release with major release
    /// 5 or more that does not start with "5.0.0".
    /// </summary>
    internal class CanConfigFileProviderRelease501AndAbove : ICanConfigFileProvider
    {
        #region ICanConfigFileProvider Members

        public IConfigFile CreateCanConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
        {
            return new ConfigCanFileV4(file, path, targetAccess, validator);
        }

        #endregion
    }
}
