/*
 * Saves and loads a history of file paths through a configuration manager, and keeps the loaded
 * history in memory. Read builds the history from the stored configuration on its first call and
 * then returns that same instance. Store saves the history's paths and replaces the cached
 * instance. Errors while saving or loading are logged rather than thrown, so callers always get a
 * usable history.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Taldaza.Plugins.Common.Settings.Xml;

using RENLEZA.Core.Log;

using JetBrains.Annotations;

namespace RENLEZA.Win.UI.Common
{
    public class FileHistoryProvider : IHistoryProvider<string>
    {
        private const int HistorySize = 5;

        [NotNull]
        private readonly string _configurationIdentifier;

        [NotNull]
        private readonly Func<int, IEnumerable<string>, IHistory<string>> _generator;

        [NotNull]
        private readonly ITaldazaConfigurationManager _configurationManager;

        /// <summary>
        /// Null until the first Read or Store; after that, Read returns this instance without
        /// reading the configuration again.
        /// </summary>
        [CanBeNull]
        private IHistory<string> _currentConfiguration;

        public FileHistoryProvider([NotNull] ITaldazaConfigurationManager configurationManager, [NotNull] string configurationIdentifier, [NotNull] Func<int, IEnumerable<string>, IHistory<string>> generator)
        {
            if (configurationManager == null)
            {
                throw new ArgumentNullException("configurationManager");
            }
            if (configurationIdentifier == null)
            {
                throw new ArgumentNullException("configurationIdentifier");
            }
            if (generator == null)
            {
                throw new ArgumentNullException("generator");
            }

            _configurationManager = configurationManager;
            _configurationIdentifier = configurationIdentifier;
            _generator = generator;
        }

        public void Store([NotNull] IHistory<string> history)
        {
            if (history == null)
            {
                throw new ArgumentNullException("history");
            }

            try
            {
                _configurationManager.Save(new TaldazaHistoryConfiguration(_configurationIdentifier)
                {
                    Model = new FileHistoryModel { FilePaths = history.ToArray() }
                });
            }
            catch (Exception e)
            {
                // Save errors are only logged, and the cache is still replaced below, so the
                // history in memory can differ from what was saved.
                CTLog.Instance.Log("Exception occurred while storing a configuration.", e);
            }

            _currentConfiguration = history;
        }

        [NotNull]
        public IHistory<string> Read()
        {
            if (_currentConfiguration == null)
            {
                _currentConfiguration = ReadConfiguration();
            }
            return _currentConfiguration;
        }

        [NotNull]
        private IHistory<string> ReadConfiguration()
        {
            string[] files;
            try
            {
                // The lookup or the cast throws if no configuration is registered under this
                // identifier or if it has another type; the catch turns either case into an empty
                // history.
                var configuration = (TaldazaHistoryConfiguration)_configurationManager.Configurations[_configurationIdentifier];
                files = configuration.Model.FilePaths ?? new string[0];
            }
            catch (Exception e)
            {
                CTLog.Instance.Log("Exception occurred while trying to retrieve MostRecentlyUsed configuration. Most probably its taldaza configuration is not registered.", e);
                files = new string[0];
            }

            // The capacity is at least HistorySize but grows to keep every stored path: 3 stored
            // paths give 5, and 8 give 8.
            int size = Math.Max(HistorySize, files.Length);
            return _generator(size, files);
        }
    }
}
