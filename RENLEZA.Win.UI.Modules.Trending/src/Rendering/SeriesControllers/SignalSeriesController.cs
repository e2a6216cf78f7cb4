/*
 * Builds on the base controller's marker handling for one logged signal entry. It names the
 * series, shows or hides it with the entry's enabled flag, and renames it when the signal's
 * displayed name or the chart mode changes. The constructor gets the signal's configuration from
 * the trend configuration and subscribes to events on the signal configuration, the entry and the
 * trend configuration. It then applies visibility once. Unbind calls the base first and then
 * removes the three subscriptions added here.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers
{
    /// <summary>
    /// Derivative of SeriesControllerBase; based on notificiations from signal configuration, updates series appearance.
    /// </summary>
    internal class SignalSeriesController : SeriesControllerBase, ISeriesController
    {
        /// <summary>
        /// Group.
        /// </summary>
        private readonly IIndexedLogEntriesGroup _group;

        /// <summary>
        /// Config.
        /// </summary>
        private readonly XSignalConfiguration _signalConfig;

        /// <summary>
        /// Represented signal entry.
        /// </summary>
        private readonly LogEntry _entry;
        public LogEntry Entry { get { return _entry; } }

        public SignalSeriesController(ISeries underlyingSeries, TrendConfiguration configuration, IIndexedLogEntriesGroup group, LogEntry entry)
            : base(underlyingSeries, configuration)
        {
            if (group == null)
                throw new ArgumentNullException("group");
            if (entry == null)
                throw new ArgumentNullException("entry");

            _group = group;
            _entry = entry;

            // The returned signal configuration is kept in a field so its DisplayedNameChanged
            // handler can be detached again in Unbind.
            _signalConfig = configuration.GetOrCreateSignalConfiguration(entry, true);
            _signalConfig.DisplayedNameChanged += SignalConfigDisplayedNameChanged;

            // Set name.
            underlyingSeries.Descriptor.Name = ShortSeriesName();

            // Bind events.
            Entry.EnabledChanged += EntryEnabledChanged;
            Configuration.ChartModeChanged += ConfigurationChartModeChanged;

            // Update series appearance.
            UpdateSeriesVisibility();
        }

        /// <summary>
        /// Resolves series title.
        /// </summary>
        private string ShortSeriesName()
        {
            return SeriesUtil.GetShortSeriesName(_entry);
        }

        /// <summary>
        /// Updates series visibility.
        /// </summary>
        private void UpdateSeriesVisibility()
        {
            // Visibility mirrors the entry's Enabled flag directly, both at construction and on
            // every EnabledChanged event.
            ControlledSeries.IsVisible = _entry.Enabled;
        }

        /// <summary>
        /// Update name.
        /// </summary>
        private void SignalConfigDisplayedNameChanged(object sender, EventArgs e)
        {
            // Sets the configured displayed name as it is, with no group prefix.
            ControlledSeries.Descriptor.Name = _signalConfig.DisplayedName;
        }

        /// <summary>
        /// Update visibility.
        /// </summary>
        private void EntryEnabledChanged(object sender, EventArgs e)
        {
            UpdateSeriesVisibility();
        }

        /// <summary>
        /// Resolves curve name according to mode.
        /// </summary>
        private void ConfigurationChartModeChanged(object sender, EventArgs e)
        {
           // The name is rebuilt from the short entry name on every mode change, so it replaces
           // any displayed name that was set earlier.
           String name = ShortSeriesName();
           // Group indexes are shown one-based: group index 0 and short name "Temp" give "1:Temp";
           // in any other mode the short name stands alone.
           if (Configuration.ChartMode == ChartMode.Groups) name = string.Format("{0}:{1}", _group.Index + 1, name);
           ControlledSeries.Descriptor.Name = name;
        }

        /// <summary>
        /// The entry, the signal configuration and the trend configuration hold this controller's
        /// handlers through their events until this runs.
        /// </summary>
        public override void Unbind()
        {
            base.Unbind();
            Entry.EnabledChanged -= EntryEnabledChanged;
            _signalConfig.DisplayedNameChanged -= SignalConfigDisplayedNameChanged;
            Configuration.ChartModeChanged -= ConfigurationChartModeChanged;
        }
    }
}
