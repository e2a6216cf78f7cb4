/*
 * Builds a manager whose file location comes from the executable's own configuration, optionally
 * redirected by a provider. Init opens the exe configuration, reads the section, resolves the
 * path, loads or creates the file, and then registers each configuration and fills it from stored
 * data. Because the constructor calls the virtual GetConfigPath through Init, a subclass override
 * runs before that subclass's constructor body.
 */
namespace Taldaza.Plugins.Common.Settings.Xml
{
    #region using statements

    using Taldaza.Plugins.Common.Settings.Xml.Model;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;

    #endregion

    public class TaldazaConfigurationManagerPlugin : TaldazaConfigurationManager
    {
        #region fields

        private readonly ITaldazaConfigurationProvider _configurationProvider;
        private Configuration _appConfig;
        private ConfigurationManagerSection _section;

        #endregion

        #region constructor(s)

        public TaldazaConfigurationManagerPlugin (IEnumerable<ITaldazaConfiguration> configs, ITaldazaConfigurationProvider configurationProvider)
        {
            _configurationProvider = configurationProvider;
            Init(configs);
        }

        public TaldazaConfigurationManagerPlugin (IEnumerable<ITaldazaConfiguration> configs)
            : this(configs, null)
        { }
        #endregion

        private void Init (IEnumerable<ITaldazaConfiguration> configs)
        {
            _appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            _section = (ConfigurationManagerSection)_appConfig.GetSection(ConfigurationManagerSection.SectionName);

            if (_section == null)
            {
                // A missing section stops construction with ArgumentException.
                throw new ArgumentException(string.Format("Configuration section {0} is not present.", ConfigurationManagerSection.SectionName));
            }

            string configPath = GetConfigPath(_section.TaldazaConfigurationFile);

            Load(configPath, true);

            foreach (var each in configs)
            {
                // Duplicate ids among configs throw here, after the file is already loaded.
                Add(each, true);
            }

        }

        /// <summary>
        /// Example: with section value Control Terminal\taldaza-configuration.xml and a provider
        /// location of D:\cfg, the result is D:\cfg\taldaza-configuration.xml. Without a location,
        /// the full path under CommonApplicationData is used. The default folder is created in both
        /// cases.
        /// </summary>
        protected virtual string GetConfigPath(string configurationFilePath)
        {
            string defaultCfgPath = GetDefaultConfigPath(configurationFilePath);

            string configFileName = Path.GetFileName(defaultCfgPath);

            string folderPath = GetConfigPathUsingExtension();

            if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(configFileName))
            {
                return defaultCfgPath;
            }

            return Path.Combine(folderPath, configFileName);
        }

        private string GetConfigPathUsingExtension()
        {
            if (_configurationProvider == null)
            {
                return null;
            }

            // LocalPath turns a file URI into a file-system path; a missing provider or a null
            // location falls back to the default path.
            var uri = _configurationProvider.GetConfigurationLocation();

            if (uri != null)
            {
                return uri.LocalPath;
            }

            return null;
        }

        private string GetDefaultConfigPath (string configurationFilePath)
        {
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // Backslashes become the platform separator so the Windows-style value works
            // elsewhere; a rooted value is kept as is by Path.Combine.
            var fullPath = Path.Combine(commonAppData, configurationFilePath.Replace('\\', Path.DirectorySeparatorChar));

            var directoryPath = Path.GetDirectoryName(fullPath);

            if (String.IsNullOrEmpty(directoryPath))
            {
                throw new ArgumentException("Path to taldaza-configuration.xml file cannot be found.");
            }

            try
            {
                // Does nothing when the folder already exists; any failure is reported as
                // ArgumentException with the folder path.
                Directory.CreateDirectory(directoryPath);
            }
            catch (Exception exc)
            {
                throw new ArgumentException(string.Format("There was a problem with taldaza-configuration.xml path: {0}", directoryPath), exc);
            }

            return fullPath;
        }

    }
}
