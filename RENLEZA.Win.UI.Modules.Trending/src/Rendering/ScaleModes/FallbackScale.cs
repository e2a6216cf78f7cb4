/*
 * Scale mode that uses the main scale while it applies to the log data and otherwise falls back to
 * an automatic scale built from the same group. SeriesControllers, Renderer and PrepareYAxis
 * forward to whichever scale is current. Init stores the configuration, providers and area so that
 * a scale chosen later can be initialized on demand, each scale at most once. When the main
 * scale's parameters change, the scale is chosen again from the group's own entries and the change
 * is re-raised. Unbind detaches from and unbinds both scales.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class FallbackScale : IScaleMode
    {
        public IEnumerable<ISeriesController> SeriesControllers
        {
            get { return _currentScale.SeriesControllers; }
        }

        public ILogRenderer Renderer
        {
            get { return _currentScale.Renderer; }
        }

        public FallbackScale(IIndexedLogEntriesGroup group, IScaleMode mainScale)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            _group = group;
            _mainScale = mainScale;
            _automaticScale = new AutomaticScale(group);
        }

        /// <summary>
        /// _currentScale is assigned only in UpdateCurrentScale, so IsApplicableToData must be
        /// called before Init.
        /// </summary>
        public void Init(TrendConfiguration configuration, IList<IDataPointValueItemsProvider> scalarValueProviders,
                         IChartArea area)
        {
            _configuration = configuration;
            _scalarValueProviders = scalarValueProviders;
            _area = area;

            _currentScale.Init(configuration, scalarValueProviders, area);
            // Records which of the two scales has now been initialized; the other one stays
            // uninitialized until it is selected.
            _mainScaleInitialized = _mainScale.Equals(_currentScale);
            _automaticScaleInitialized = _automaticScale.Equals(_currentScale);

            _mainScale.ParametersChanged += UserDefinedScaleParametersChanged;
        }

        private void UserDefinedScaleParametersChanged(object sender, ParametersChangedEventArgs e)
        {
            UpdateCurrentScale(_group.LogEntries);
            OnParametersChanged();
        }

        public void Unbind()
        {
            _mainScale.ParametersChanged -= UserDefinedScaleParametersChanged;
            _automaticScale.Unbind();
            _mainScale.Unbind();
        }

        /// <summary>
        /// Before Init, _area is null and this only selects a scale. After Init, a newly selected
        /// scale that has not been initialized is given the stored arguments. For example, main at
        /// Init, then automatic once the data no longer suits main: the automatic scale is
        /// initialized once, and switching back to main does not initialize main again.
        /// </summary>
        private void UpdateCurrentScale(LogEntryCollection entries)
        {
            _currentScale = _mainScale.IsApplicableToData(entries) ? _mainScale : _automaticScale;
            if (IsCurrentScaleInitalized() || !FallbackScaleInitalized)
            {
                return;
            }
            _currentScale.Init(_configuration, _scalarValueProviders, _area);
            // The OR keeps a flag set once it is true, so neither scale is initialized twice.
            _mainScaleInitialized = _mainScaleInitialized || _mainScale.Equals(_currentScale);
            _automaticScaleInitialized = _automaticScaleInitialized || _automaticScale.Equals(_currentScale);
        }

        private bool FallbackScaleInitalized
        {
            get { return _area != null; }
        }

        private bool IsCurrentScaleInitalized()
        {
            if(_mainScale.Equals(_currentScale))
            {
                return _mainScaleInitialized;
            }
            return _automaticScaleInitialized;
        }

        public bool IsApplicableToData(LogEntryCollection entries)
        {
            UpdateCurrentScale(entries);
            // Always true, since the automatic scale is there whenever the main one does not
            // apply.
            return true;
        }

        public void PrepareYAxis()
        {
            _currentScale.PrepareYAxis();
        }

        public event EventHandler<ParametersChangedEventArgs> ParametersChanged;

        private void OnParametersChanged()
        {
            // Copied to a local so that a handler removed between the check and the call cannot
            // cause a null invocation.
            EventHandler<ParametersChangedEventArgs> eh = ParametersChanged;
            if (eh != null)
            {
                eh(this, new ParametersChangedEventArgs());
            }
        }

        private readonly IIndexedLogEntriesGroup _group;

        private readonly IScaleMode _mainScale;
        private bool _mainScaleInitialized;

        private readonly AutomaticScale _automaticScale;
        private bool _automaticScaleInitialized;

        private IScaleMode _currentScale;

        private TrendConfiguration _configuration;
        private IList<IDataPointValueItemsProvider> _scalarValueProviders;
        private IChartArea _area;
    }
}
