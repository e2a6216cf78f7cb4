/*
 * Creates the configuration file objects for one target. The constructor rejects a null target
 * access and asks two factories for version-specific Mvb and Can providers, based on the target's
 * Release (and also MajorRelease for Can), so the chosen versions stay fixed for this provider's
 * lifetime. Software, Fpga and assembly files are built directly, the assembly file always as V1,
 * while Can and Mvb requests are passed on to the chosen providers. Each call returns a new
 * instance, and every instance gets the same target access.
 */
using System;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.Validation;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal class ConfigFileProvider
    {
        private readonly IPecTargetAccess _targetAccess;
        private readonly IConfigMvbFileProvider _mvbFileProvider;
        private readonly ICanConfigFileProvider _canFileProvider;

        internal IConfigMvbFileProvider MvbFileProvider
        {
            get { return _mvbFileProvider; }
        }

        internal ICanConfigFileProvider CanFileProvider
        {
            get { return _canFileProvider; }
        }

        public ConfigFileProvider(IPecTargetAccess targetAccess)
        {
            if (targetAccess == null)
            {
                throw new ArgumentNullException("targetAccess");
            }

            _targetAccess = targetAccess;
            _mvbFileProvider = MvbConfigFileProviderFactory.Create(_targetAccess.Release);
            _canFileProvider = CanConfigFileProviderFactory.Create(_targetAccess.Release, targetAccess.MajorRelease);
        }

        public IConfigFile CreateConfigSoftwareFile(IValidator validator)
        {
            return new ConfigSoftwareFile(_targetAccess, validator);
        }

        public IFpgaConfigFile CreateFpgaConfigFile(IValidator validator)
        {
            return new ConfigFpgaFile(_targetAccess, validator);
        }

        public IConfigFile CreateAssemblyConfigFile(string file, string path, IValidator validator)
        {
            return new ConfigAssemblyFileV1(file, path, _targetAccess, validator);
        }

        public IConfigFile CreateCanConfigFile(string file, string path, IValidator validator)
        {
            return CanFileProvider.CreateCanConfigFile(file, path, _targetAccess, validator);
        }

        public IConfigFile CreateMvbConfigFile(string file, string path, IValidator validator)
        {
            return MvbFileProvider.CreateMvbConfigFile(file, path, _targetAccess, validator);
        }
    }
}
