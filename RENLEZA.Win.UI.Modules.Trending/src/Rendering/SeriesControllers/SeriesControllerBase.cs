/*
 * Keeps a chart series' marker visibility in step with the trend configuration. Markers are drawn
 * only while the configuration enables them and the series shows no more points than the
 * configured limit. The constructor checks and stores its arguments and subscribes one handler to
 * both the configuration's marker event and the series' count event. It then evaluates once, so
 * the series starts in the right state. Unbind removes both subscriptions and is virtual so
 * derived controllers can detach their own handlers too.
 */
using System;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers
{
    /// <summary>
    /// Wrapper for ISeries, based on notificiations from signal configuration, updates its appearance.
    /// </summary>
    internal class SeriesControllerBase
    {
        private readonly ISeries _underlyingSeries;
        private readonly TrendConfiguration _configuration;

        /// <summary>
        /// Underlying series.
        /// </summary>
        public ISeries ControlledSeries { get { return _underlyingSeries; } }

        protected TrendConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public SeriesControllerBase(ISeries underlyingSeries, TrendConfiguration configuration)
        {
            // Check.
            if (underlyingSeries == null)
            { throw new ArgumentNullException("underlyingSeries"); }
            if (configuration == null)
            { throw new ArgumentNullException("configuration"); }

            _underlyingSeries = underlyingSeries;
            _configuration = configuration;

            // Register handlers.
            Configuration.MarkersVisibilityChanged += MarkersHandler;
            // A change in point count can cross the marker limit, so the same handler re-evaluates
            // on it.
            _underlyingSeries.CountChanged += MarkersHandler;

            // Update.
            EvaluateMarkers();
        }

        /// <summary>
        /// Update.
        /// </summary>
        private void MarkersHandler(object sender, EventArgs e)
        {
            // Update.
            EvaluateMarkers();
        }

        /// <summary>
        /// Unhooks and releases all events.
        /// </summary>
        public virtual void Unbind()
        {
            Configuration.MarkersVisibilityChanged -= MarkersHandler;
            _underlyingSeries.CountChanged -= MarkersHandler;
        }

        /// <summary>
        /// Update.
        /// </summary>
        private void EvaluateMarkers()
        {
            // Evaluate visibility.
            var wantsMarker = Configuration.ShowMarkers;
            // A count equal to the limit still shows markers; with a limit of 500, 500 visible
            // points keep markers and 501 hide them.
            _underlyingSeries.Descriptor.ShowMarkers = wantsMarker && !(_underlyingSeries.VisibleCount > Configuration.MaxPointsWithMarkers);
        }
    }
}
