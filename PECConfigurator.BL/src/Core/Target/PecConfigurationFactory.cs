/*
 * Builds the PEC target configuration from providers, each bound to one file on the target and
 * reading it only if that file exists when it is asked for. The FPGA and software providers are
 * passed separately. The MVB provider, the three CAN providers and the assembly provider are
 * collected, in that order, into one list. Feature lists and IP settings get their own objects.
 * Each provider wraps a factory delegate, so a config file object is built only when
 * TryGetConfiguration runs, and a new one on each such call. All providers share the same target
 * access and identification string.
 */
using PECConfigurator.BL.Core.Target;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace PECConfigurator.BL.Core.Target
{
    public static class PecConfigurationFactory
    {
        /// <summary>
        /// The validator is handed to every config file built below, and identification is handed
        /// to every configuration object.
        /// </summary>
        public static IPecConfiguration CreatePecConfiguration(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            var subconfigurationProviders = new List<TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration>>();
            subconfigurationProviders.Add(CreateMvbConfigurationProvider(pecTargetAccess, identification, validator));
            // AddRange enumerates the lazy Select at once, so the three CAN providers are created
            // here, after MVB and before assembly.
            subconfigurationProviders.AddRange(CreateCanConfigurationProviders(pecTargetAccess, identification, validator));
            subconfigurationProviders.Add(CreateAssemblyConfigurationProvider(pecTargetAccess, identification, validator));
            return new TargetConfiguration.PecConfiguration(
                CreateFpgaConfigurationProvider(pecTargetAccess, identification, validator),
                CreateSoftwareConfigurationProvider(pecTargetAccess, identification, validator),
                subconfigurationProviders,
                new FeatureListsConfiguration(pecTargetAccess ),
                new TargetConfiguration.IpConfiguration(identification, pecTargetAccess));
        }

        private static TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration> CreateAssemblyConfigurationProvider(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            // The path appears twice: once for the existence check and once for the file that is
            // opened. Both must name the same file, or an existing file could be reported missing,
            // or a missing one opened.
            return CreateSingleConfigurationProvider(pecTargetAccess, identification, "/flash/assembly.xml", () => new TargetConfiguration.ConfigFile.ConfigFileProvider(pecTargetAccess).CreateAssemblyConfigFile("/flash/assembly.xml", "//", validator));
        }

        private static TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration> CreateMvbConfigurationProvider(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            return CreateSingleConfigurationProvider(pecTargetAccess, identification, "/flash/project/MVB_IO.xml", () => new TargetConfiguration.ConfigFile.ConfigFileProvider(pecTargetAccess).CreateMvbConfigFile("/flash/project/MVB_IO.xml", "//Project/Config", validator));
        }

        private static IEnumerable<TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration>> CreateCanConfigurationProviders(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            // Each CAN file gets its own provider, so any subset of the three may exist on the
            // target; a missing one just yields null from its provider.
            var filenames = new[] { "/flash/project/CAN_IO.xml", "/flash/project/CAN1_IO.xml", "/flash/project/CAN2_IO.xml" };
            // The lambda captures fileName per element, so each provider opens the same file it
            // checks for.
            return filenames.Select(fileName =>
                CreateSingleConfigurationProvider(pecTargetAccess, identification, fileName, () =>
                    new TargetConfiguration.ConfigFile.ConfigFileProvider(pecTargetAccess).CreateCanConfigFile(fileName, "//Project/Config", validator)));
        }

        /// <summary>
        /// Pairs the existence check on fileName with a SingleFileConfiguration around the file the
        /// delegate returns. The two paths are given separately, and the callers above pass the
        /// same string to both.
        /// </summary>
        private static TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration> CreateSingleConfigurationProvider(IPecTargetAccess pecTargetAccess, string identification, string fileName, Func<TargetConfiguration.IConfigFile> configFileProvider)
        {
            return new SingleFileSubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration>(
                pecTargetAccess,
                fileName,
                (targetAccess, messagesContainer) => new TargetConfiguration.SingleFileConfiguration<TargetConfiguration.IConfigFile>(
                    identification,
                    messagesContainer,
                    configFileProvider())
                );
        }

        private static TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration> CreateSoftwareConfigurationProvider(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            return new SingleFileSubconfigurationProvider<TargetConfiguration.ISingleFileConfiguration>(
                pecTargetAccess,
                TargetConfiguration.Properties.Settings.Default.ConfigSoftwareFile,
                (targetAccess, messagesContainer) => new TargetConfiguration.SoftwareConfigConf(
                    identification,
                    messagesContainer,
                    new TargetConfiguration.ConfigFile.ConfigFileProvider(pecTargetAccess).CreateConfigSoftwareFile(validator))
                );
        }

        private static TargetConfiguration.ISubconfigurationProvider<TargetConfiguration.IFpgaConfigurationInternal> CreateFpgaConfigurationProvider(IPecTargetAccess pecTargetAccess, string identification, IValidator validator)
        {
            return new SingleFileSubconfigurationProvider<TargetConfiguration.IFpgaConfigurationInternal>(
                pecTargetAccess,
                TargetConfiguration.Properties.Settings.Default.ConfigFpgaFile,
                (targetAccess, messagesContainer) => new TargetConfiguration.FpgaConf(
                    pecTargetAccess,
                    identification,
                    messagesContainer,
                    new TargetConfiguration.ConfigFile.ConfigFileProvider(pecTargetAccess).CreateFpgaConfigFile(validator))
                );
        }

        /// <summary>
        /// The class constraint lets TryGetConfiguration return null when the file is absent.
        /// </summary>
        private class SingleFileSubconfigurationProvider<T> : TargetConfiguration.ISubconfigurationProvider<T> where T : class, TargetConfiguration.ISingleFileConfiguration
        {
            private readonly IPecTargetAccess _targetAccess;
            private readonly string _fileName;
            private readonly Func<IPecTargetAccess, TargetConfiguration.IWritableMessagesContainer, T> _configurationProvider;

            public SingleFileSubconfigurationProvider(IPecTargetAccess targetAccess, string fileName, Func<IPecTargetAccess, TargetConfiguration.IWritableMessagesContainer, T> configurationProvider)
            {
                if (targetAccess == null)
                {
                    throw new ArgumentNullException("targetAccess");
                }
                if (fileName == null)
                {
                    throw new ArgumentNullException("fileName");
                }
                if (configurationProvider == null)
                {
                    throw new ArgumentNullException("configurationProvider");
                }
                _targetAccess = targetAccess;
                _fileName = fileName;
                _configurationProvider = configurationProvider;
            }

            public T TryGetConfiguration(TargetConfiguration.IWritableMessagesContainer messagesContainer)
            {
                // Checked on every call, so a file that appears or disappears between calls
                // changes the result. When the file is absent, neither the delegate nor the
                // validator runs.
                if (!_targetAccess.IsFile(_fileName))
                    return null;
                return _configurationProvider(_targetAccess, messagesContainer);
            }
        }
    }
}
