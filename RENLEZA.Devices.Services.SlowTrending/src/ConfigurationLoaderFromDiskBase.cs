/*
 * Loads and saves trend configurations kept as files on disk, as a base for autorestart loaders
 * that supply the public LoadConfigurations and SaveAutorestartConfiguration. LoadConfiguration
 * picks the one file in a folder whose name starts with a given index, reads its log group info
 * and builds a TrendConfiguration from it. AddConfiguration groups the results by device id. The
 * protected save writes a configuration to a file named after its index, using the editor and
 * history providers given to the constructor.
 */
namespace RENLEZA.Devices.Services.SlowTrending
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using DRAVEVIO.CT.Trending.ServicesCommon;
    using RENLEZA.Util.Logs;
    using RENLEZA.Win.UI.Common;
    using RENLEZA.Win.UI.Modules.Trending;
    using RENLEZA.Win.UI.Plugins.Editors;
    using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;

    public abstract class ConfigurationLoaderFromDiskBase : IAutorestartConfigurationFromDiskLoader
    {
        private readonly IEditorProvider _editorProvider;
        private readonly IHistoryProvider<string> _fileHistoryProvider;

        /// <summary>
        /// Set from outside, readable only by subclasses; this base class never reads it.
        /// </summary>
        public string ConfigurationsFolder
        {
            protected get;
            set;
        }

        protected ConfigurationLoaderFromDiskBase(IEditorProvider editorProvider, IHistoryProvider<string> fileHistoryProvider)
        {
            if(editorProvider == null)
            {
                throw new ArgumentNullException("editorProvider");
            }

            if(fileHistoryProvider == null)
            {
                throw new ArgumentNullException("fileHistoryProvider");
            }

            this._editorProvider = editorProvider;
            this._fileHistoryProvider = fileHistoryProvider;
        }

        /// <summary>
        /// Creates the device's collection on first use, then skips a configuration the
        /// collection's Contains already reports as present.
        /// </summary>
        protected static void AddConfiguration(IDictionary<string, TrendConfigurationCollection> configs, TrendConfiguration configuration)
        {
            string deviceId = configuration.DeviceId;
            if(!configs.ContainsKey(deviceId))
            {
                configs[deviceId] = new TrendConfigurationCollection();
            }

            var configList = configs[deviceId];
            if(!configList.Contains(configuration))
            {
                configList.Add(configuration);
            }
        }

        /// <summary>
        /// For index 3 the pattern "3*" also matches "31.xml"; IsFileForIndex drops that, keeping
        /// "3" or "3.xml". Single throws when no file or more than one file remains, so a folder
        /// holding "3.xml" and "3_old.xml" fails for index 3.
        /// </summary>
        protected static TrendConfiguration LoadConfiguration(int index, string path)
        {
            var idStr = index.ToString();
            string pattern = string.Format(CultureInfo.InvariantCulture, "{0}*", idStr);
            string configurationPath = Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly)
                .Single(f => IsFileForIndex(Path.GetFileName(f), idStr));
            var logInfo = LogDeserializer.ReadLogGroupInfo(new FileInfo(configurationPath));
            var formatSettings = TrendingUtilServices.TryLoadFormattingSettings(logInfo);
            var deviceInfo = logInfo.DeviceInfo;

            return TrendConfiguration.CreateConfiguration(deviceInfo, index, formatSettings, logInfo);
        }

        /// <summary>
        /// fileName already starts with idStr because of the search pattern, so only the character
        /// after that prefix decides: the exact name, or a next character that is not a digit.
        /// </summary>
        private static bool IsFileForIndex(string fileName, string idStr)
        {
            return fileName.Length == idStr.Length || !char.IsDigit(fileName[idStr.Length]);
        }

        /// <summary>
        /// The file name is the configuration index, which is what LoadConfiguration later matches
        /// by prefix.
        /// </summary>
        protected void SaveAutorestartConfiguration(TrendConfiguration configuration, string outputDirectory)
        {
            SaveLogsDescriptorsWithoutDialogs(outputDirectory, configuration.Index.ToString(), configuration, this._editorProvider, this._fileHistoryProvider);
        }

        private static void SaveLogsDescriptorsWithoutDialogs(string defaultFolder, string fileName, TrendConfiguration trendConfiguration, IEditorProvider editorProvider, IHistoryProvider<string> fileHistory)
        {
            // Named constants give the two boolean arguments of SaveLogsCtFormat a readable
            // meaning.
            const bool DefaultFileFormat = true;
            const bool UsePreciseDateTime = false;
            CommonTrendingUtil.SaveLogsCtFormat(
                defaultFolder,
                fileName,
                (LogGroupInfo)trendConfiguration.LogInfo,
                trendConfiguration,
                DefaultFileFormat,
                UsePreciseDateTime,
                editorProvider,
                fileHistory);
        }

        public abstract void SaveAutorestartConfiguration(TrendConfiguration configuration);

        public abstract IDictionary<string, TrendConfigurationCollection> LoadConfigurations();
    }
}
