/*
 * Reads trend configurations stored on disk as a two-level folder tree under ConfigurationsFolder,
 * and saves autorestart configurations into a subfolder named after the device id.
 * LoadConfigurations walks every second-level folder, parses that folder's own name as the integer
 * id passed to LoadConfiguration, skips folders that fail, and merges the rest through
 * AddConfiguration.
 */
namespace DRAVEVIO.CT.Trending.PecToolOnlineSlowTrendingService {
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using global::RENLEZA.Devices.Services.SlowTrending;
    using global::RENLEZA.Win.UI.Common;
    using global::RENLEZA.Win.UI.Modules.Trending;
    using global::RENLEZA.Win.UI.Plugins.Editors;

    /// <summary>
    /// Loader of trend configurations saved as <see cref="System.IO.Directory"/> hierarchy.
    /// It handles 2-levels hierarchy: [deviceId]/[SnR]
    /// </summary>
    public class PecToolAutorestartConfigurationLoader : ConfigurationLoaderFromDiskBase {
        /// <summary>
        /// Each loader instance gets its own new DummyHistoryProvider&lt;string&gt; for the base
        /// class.
        /// </summary>
        public PecToolAutorestartConfigurationLoader(IEditorProvider editorProvider) : base(editorProvider, new DummyHistoryProvider<string>()) {
        }

        public override void SaveAutorestartConfiguration(TrendConfiguration configuration) {
            // The target folder is ConfigurationsFolder joined with DeviceId, so DeviceId "7"
            // gives "<ConfigurationsFolder>/7".
            string configurationPath = Path.Combine(this.ConfigurationsFolder, configuration.DeviceId);
            this.SaveAutorestartConfiguration(configuration, configurationPath);
        }

        public override IDictionary<string, TrendConfigurationCollection> LoadConfigurations() {
            var configurations = new Dictionary<string, TrendConfigurationCollection>();

            // Without this check, DirectoryInfo.GetDirectories would throw
            // DirectoryNotFoundException when the root folder is missing.
            if (!Directory.Exists(this.ConfigurationsFolder)) {
                return new Dictionary<string, TrendConfigurationCollection>(0);
            }

            foreach (var deviceFolder in GetSubdirectoriesPaths(this.ConfigurationsFolder)) {
                foreach (var snrFolder in GetSubdirectoriesPaths(deviceFolder)) {
                    var config = LoadFromDisk(snrFolder);
                    // Null comes from LoadFromDisk for folders with non-numeric names.
                    if (config != null) {
                        AddConfiguration(configurations, config);
                    }
                }
            }

            return configurations;
        }

        /// <summary>
        /// Gets all subdirectories paths of given <paramref name="directory"/>.
        /// </summary>
        /// <param name="directory">Parent directory, for which subdirectories should be returned.</param>
        /// <returns>All <paramref name="directory"/> subdirectories paths.</returns>
        private static IEnumerable<string> GetSubdirectoriesPaths(string directory) {
            return new DirectoryInfo(directory).GetDirectories().Select(d => Path.Combine(directory, d.Name));
        }

        private static TrendConfiguration LoadFromDisk(string path) {
            int deviceId;
            // The inner folder's own name is the id: "12" yields 12, while "abc" yields null.
            if (!int.TryParse(new DirectoryInfo(path).Name, out deviceId)) {
                return null;
            }

            return LoadConfiguration(deviceId, path);
        }
    }
}
