/*
 * Wraps a TrendConfiguration XML element. The constructor makes sure child elements exist for
 * chart settings, legend settings, trend groups and signal configurations, and wraps each one.
 * Signal configurations are looked up by Id, which is matched against a data point's name. Lookups
 * can create configurations without storing them, and stored entries are replaced with copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using Hardcodet.XItems;
using Version = System.Version;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
    [Serializable]
    public class XTrendConfiguration : XItem
    {
        public const string RootElementName = "TrendConfiguration";

        private const string SignalConfigurationsElement= "SignalConfigurations";
        
        private const string VersionAttributeName = "Version";
        private XChartSettings _chartSettings;
        private XLegendSettings _legendSettings;
        private XTrendGroups _groups;
        private readonly XCollection<XSignalConfiguration> _signalConfigurations;

        /// <summary>
        /// Creating the children up front means the wrapper properties are non-null right after
        /// construction, even for an empty element.
        /// </summary>
        public XTrendConfiguration(XElement element) : base(element)
        {
            _chartSettings = new XChartSettings(GetOrCreateChildElement(XChartSettings.RootElementName));
            _legendSettings = new XLegendSettings(GetOrCreateChildElement(XLegendSettings.RootElementName));
            _groups = new XTrendGroups(GetOrCreateChildElement(XTrendGroups.RootElementName));
            _signalConfigurations = new XCollection<XSignalConfiguration>(GetOrCreateChildElement(SignalConfigurationsElement), e => new XSignalConfiguration(e));
        }

        public Version Version 
        {
            get
            {
                var version = GetAttributeValue<string>(VersionAttributeName, string.Empty);
                // A missing or empty attribute gives new Version(), that is 0.0, instead of
                // throwing.
                return string.IsNullOrEmpty(version) ? new Version() : new Version(version);
            }
            set
            {
                SetAttributeValue(VersionAttributeName, VersionAttributeName, value);
            }
        }

        public XChartSettings ChartSettings
        {
            get { return _chartSettings; }
            set
            {
                _chartSettings = value;
                OnPropertyChanged("ChartSettings");
            }
        }

        public XLegendSettings LegendSettings
        {
            get { return _legendSettings; }
            set
            {
                _legendSettings = value;
                OnPropertyChanged("LegendSettings");
            }
        }

        public XTrendGroups Groups
        {
            get { return _groups; }
            set
            {
                _groups = value;
                OnPropertyChanged("Groups");
            }
        }

        [Obsolete("To powinno trafic do ChartSettings! Ale nie trafi dopoki nie bedzie mozna zlamac wstecznej kompatybilnosci")]
        internal IEnumerable<XSignalConfiguration> SignalConfigurations
        {
            get { return _signalConfigurations; }
        }

        private XSignalConfiguration TryGetSignalConfiguration(string signalId)
        {
            // Returns the first configuration with a matching Id, or null when none matches.
            return _signalConfigurations.FirstOrDefault(c => c.Id == signalId);
        }

        public XSignalConfiguration GetOrCreateSignalConfiguration(LogEntry entry, bool storeIfMissing)
        {
            var name = entry.DataPoint.Name;

            var config = TryGetSignalConfiguration(name);
            if (config != null)
            {
                // An existing entry whose Descriptor is empty is given the entry's data point.
                if (config.Descriptor == null)
                {
                    config.Descriptor = entry.DataPoint;
                }
                return config;
            }

            // When storeIfMissing is false, the new configuration is returned but stays outside
            // the collection, so it is not saved with the XML.
            config = new XSignalConfiguration(entry.DataPoint);
            if (storeIfMissing)
            {
                _signalConfigurations.Add(config);
            }
            return config;
        }

        protected void SetSignalConfiguration(XSignalConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            var existing = TryGetSignalConfiguration(configuration.Id);
            if (existing != null)
            {
                // Removes only the first match, then adds a clone, so the caller's instance is not
                // the one stored.
                _signalConfigurations.Remove(existing);
            }
            _signalConfigurations.Add((XSignalConfiguration)configuration.Clone());
        }
    }
}
