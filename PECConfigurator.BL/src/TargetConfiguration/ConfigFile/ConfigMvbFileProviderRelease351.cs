/*
 * Provider that creates ConfigMvbFileV2. The 3.5.2, 4.1.0 and 4.1.1 providers inherit it
 * unchanged, so they produce the same file class.
 */
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal class ConfigMvbFileProviderRelease351 : IConfigMvbFileProvider
    {
        #region IConfigMvbFileProvider Members

        public IConfigFile CreateMvbConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
        {
            return new ConfigMvbFileV2(file, path, targetAccess, validator);
        }

        #endregion
    }
}
