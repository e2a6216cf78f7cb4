/*
 * Manages one chart area for one group of log entries. It builds a scale mode from the group's
 * configured scale, installs it, gathers its series controllers, counts the visible series to
 * decide whether the area shows, and renders over the x-axis range. It also keeps labels in step
 * between the area's label controller and the stored annotations, keyed by chart mode, scale mode
 * and group index. Prepare must follow construction to subscribe to configuration changes and
 * install the first scale, and Unbind reverses those subscriptions and removes the current scale.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;

#endregion

namespace RENLEZA.Win.UI.Modules.Trending.Rendering
{
  internal class ChartAreaController : IChartAreaController
  {
    private readonly IVirtualGroup _group;
    private readonly IChartArea _area;
    private readonly IXAxis _xAxis;
    private readonly IList<IDataPointValueItemsProvider> _scalarValueProviders;
    private readonly ChartConfiguration _configuration;
    /// <summary>
    /// Number of controlled series that are currently visible. SetScale adds to it,
    /// SeriaVisibleChanged moves it by one, and RemoveSeriesControllers resets it to zero. The area
    /// shows only while it is above zero and the group is enabled.
    /// </summary>
    private int _visibleSeriesCount;
    /// <summary>
    /// Stays null until the first SetScale, and UnbindCurrentScaleIfAny uses that null to tell that
    /// there is nothing to detach.
    /// </summary>
    private IScaleMode _scale;
    private readonly LabelController _labelController;
    /// <summary>
    /// Returns the controller's own list rather than a copy, so it reflects the next scale swap.
    /// </summary>
    public ICollection<ISeriesController> SeriesControllers
    {
      get { return _series; }
    }

    public IChartArea Area
    {
      get { return _area; }
    }

    public event EventHandler VisibleChanged;

    private void OnVisibleChanged()
    {
      var handler = VisibleChanged;
      if (handler != null) handler(this, EventArgs.Empty);
    }

    private bool IsAreaVisible
    {
      get { return _visibleSeriesCount > 0 && _group.Configuration.Enabled; }
    }

    private IScaleMode Scale
    {
      get { return _scale; }
    }

    #region Controller Lifetime

    private readonly List<ISeriesController> _series = new List<ISeriesController>();

    /// <summary>
    /// Subscribes to the label controller straight away, but installs no scale, so nothing is
    /// rendered until Prepare runs.
    /// </summary>
    public ChartAreaController(IVirtualGroup group, IChartArea area, IXAxis xAxis,
                               IList<IDataPointValueItemsProvider> scalarValueProviders, ChartConfiguration configuration)
    {
      if (group == null) throw new ArgumentNullException("group");
      if (area == null) throw new ArgumentNullException("area");
      if (xAxis == null) throw new ArgumentNullException("xAxis");
      if (scalarValueProviders == null) throw new ArgumentNullException("scalarValueProviders");
      if (configuration == null) throw new ArgumentNullException("configuration");
      this._group = group;
      this._area = area;
      this._xAxis = xAxis;
      this._scalarValueProviders = scalarValueProviders;
      this._configuration = configuration;
      this._labelController = area.LabelController;
      this._labelController.Initialize(_group.LogEntries);
      _labelController.LabelAdded += LabelControllerLabelAdded;
      _labelController.LabelRemoved += LabelControllerLabelRemoved;
    }

    /// <summary>
    /// Looks up the removed annotation by Id and deletes at most one match, returning as soon as it
    /// finds one. It first searches every area's annotations for the current chart mode, then
    /// signal and data-point annotations for the current scale mode. SingleOrDefault throws if more
    /// than one chart-mode entry shares the mode.
    /// </summary>
    private void LabelControllerLabelRemoved(object sender, LabelEventArgs e)
    {
      var annotations = _configuration.TrendingConfiguration.Annotations;
      var chartModeAnnotations = annotations.ChartModesAnnotations.Where(it => it.Mode == _configuration.TrendingConfiguration.ChartMode).SingleOrDefault();
      if (chartModeAnnotations != null)
      {
        foreach (var area in chartModeAnnotations.AreaAnnotations)
        {
          var areaLabels = area.Annotations;
          Func<Annotation, bool> isRemovedArea = an => an.Id == e.Annontation.Id;
          var elementToRemove = areaLabels.Where(isRemovedArea).FirstOrDefault();
          if (elementToRemove == null) continue;
          area.Annotations.Remove(elementToRemove);
          return;
        }
      }
      // Reached only when no area annotation matched the Id.
      var currentScaleMode = GetCurrentScaleMode();
      var scaleModeAnnotations = annotations.ScaleModesAnnotations
                                 .Where(sc => sc.ScaleMode == currentScaleMode)
                                 .FirstOrDefault();
      if (scaleModeAnnotations == null) return;
      foreach (var signal in scaleModeAnnotations.SignalAnnotations)
      {
        var signalLabels = signal.Annotations;
        Func<Annotation, bool> isRemovedSignal = an => an.Id == e.Annontation.Id;
        var rm = signalLabels.Where(isRemovedSignal).FirstOrDefault();
        if (rm != null)
        {
          signal.Annotations.Remove(rm);
          return;
        }
        // A signal's data-point annotations are searched only after its own list had no match.
        foreach (var dataPoint in signal.DataPointAnnotations)
        {
          var dataPointLabels = dataPoint.Annotations;
          Func<Annotation, bool> isRemovedDataPoint = an => an.Id == e.Annontation.Id;
          var rem = dataPointLabels.Where(isRemovedDataPoint).FirstOrDefault();
          if (rem == null) continue;
          dataPoint.Annotations.Remove(rem);
          return;
        }
      }
    }

    /// <summary>
    /// Adds area labels whose AreaId equals this group's index under the current chart mode, then
    /// all signal annotations under the current scale mode. If no entry exists for the scale mode,
    /// an empty sequence is passed.
    /// </summary>
    private void AddLabels()
    {
      var areaAnnotationFound = _configuration.TrendingConfiguration.Annotations.ChartModesAnnotations
                                              .Where(c => c.Mode == _configuration.TrendingConfiguration.ChartMode)
                                              .FirstOrDefault();
      if (areaAnnotationFound != null)
      {
        var areaAnnotations = areaAnnotationFound.AreaAnnotations;
        foreach (var area in areaAnnotations.Where(a => a.AreaId == _group.Index))
        {
          _area.AddLabels(area.Annotations);
        }
      }
      var currentScaleMode = GetCurrentScaleMode();
      var scaleModeAnnotations = _configuration.TrendingConfiguration.Annotations.ScaleModesAnnotations
                                               .Where(it => it.ScaleMode == currentScaleMode)
                                               .FirstOrDefault();
      var annotations = scaleModeAnnotations == null ? Enumerable.Empty<SignalAnnotation>() : scaleModeAnnotations.SignalAnnotations;
      _area.AddLabels(annotations);
    }

    private ScaleMode GetCurrentScaleMode()
    {
      return this._group.Configuration.Scale;
    }

    /// <summary>
    /// Stores the new label under the current scale mode, chart mode and this group's index.
    /// </summary>
    private void LabelControllerLabelAdded(object sender, LabelEventArgs e)
    {
      var scaleMode = GetCurrentScaleMode();
      this._configuration.TrendingConfiguration.Annotations.AddLabel(e, scaleMode, this._configuration.TrendingConfiguration.ChartMode, this._group.Index);
    }

    #endregion Controller Lifetime

    #region IChartAreaController members

    /// <summary>
    /// If the configured scale does not apply to the data, the fallback installs AutomaticScale
    /// without its own applicability check. For example, Logarithmic with inapplicable data ends up
    /// on the automatic scale. Visibility is then set from the series counted during SetScale.
    /// </summary>
    public void Prepare()
    {
      this._group.Configuration.ScaleChanged += this.ConfigurationScaleChanged;
      this._group.Configuration.EnabledChanged += this.ConfigurationEnabledChanged;
      var toPrepare = FromEnumToObject();
      TryChangeScaleMode(toPrepare, () => SetScale(CreateDefaultScale()));
      this.UpdateAreaVisibility();
    }

    private void ConfigurationEnabledChanged(object sender, EventArgs e)
    {
      this.UpdateAreaVisibility();
    }

    /// <summary>
    /// Labels are cleared before the swap. The new scale is tried with no fallback, so if it does
    /// not apply, the previous scale stays installed. Labels are then re-added for the scale mode
    /// now in the configuration.
    /// </summary>
    private void ConfigurationScaleChanged(object sender, EventArgs e)
    {
      var toPrepare = FromEnumToObject();
      _labelController.RemoveLabels();
      TryChangeScaleMode(toPrepare, null);
      PrepareLabels();
    }

    public void PrepareLabels()
    {
      // Invalidates the area first, then re-adds the labels from the stored annotations.
      this._area.Invalidate();
      this.AddLabels();
    }
    #endregion IChartAreaController members

    private void UpdateAreaVisibility()
    {
      this._area.IsVisible = this.IsAreaVisible;
    }

    /// <summary>
    /// Creates a new scale object each call. UserDefined is wrapped in a FallbackScale that reads
    /// the group's scale configuration, and any unlisted enum value throws ArgumentException.
    /// </summary>
    private IScaleMode FromEnumToObject()
    {
      switch (this._group.Configuration.Scale)
      {
        case ScaleMode.Automatic:
          return this.CreateDefaultScale();
        case ScaleMode.Bitwise:
          return new BitScale(this._group);
        case ScaleMode.Boolean:
          return new StackedScaleMode(this._group);
        case ScaleMode.Logarithmic:
          return new LogarythmicScale(this._group);
        case ScaleMode.UserDefined:
          return new FallbackScale(this._group, new UserDefinedScale(new UserDefinedMinMaxGroup(this._group, this._group.Configuration.ScaleConfiguration)));
        default:
          throw new ArgumentException("Group has unknown scale assigned");
      }
    }

    /// <summary>
    /// Pairs the group's index and log entries with its scaling configuration, for
    /// UserDefinedScale.
    /// </summary>
    private class UserDefinedMinMaxGroup : IUserDefinedMinMaxGroup
    {
      private readonly IIndexedLogEntriesGroup _group;
      private readonly ScalingConfiguration _configuration;

      public int Index
      {
        get { return this._group.Index; }
      }

      public LogEntryCollection LogEntries
      {
        get { return this._group.LogEntries; }
      }

      public ScalingConfiguration ScalingConfiguration
      {
        get { return this._configuration; }
      }

      public UserDefinedMinMaxGroup(IIndexedLogEntriesGroup group, ScalingConfiguration configuration)
      {
        if (group == null) throw new ArgumentNullException("group");
        if (configuration == null) throw new ArgumentNullException("configuration");
        this._group = group;
        this._configuration = configuration;
      }
    }

    private IScaleMode CreateDefaultScale()
    {
      return new AutomaticScale(_group);
    }

    /// <summary>
    /// Applies the scale only if it accepts the group's log entries; otherwise it runs the optional
    /// fallback, which may be null.
    /// </summary>
    private void TryChangeScaleMode(IScaleMode scale, Action fallbackAction = null)
    {
      if (!scale.IsApplicableToData(_group.LogEntries))
      {
        if (fallbackAction != null) fallbackAction();
        return;
      }
      SetScale(scale);
    }

    /// <summary>
    /// Order matters here. The old scale is unbound first, which empties the series list and zeroes
    /// the count, so the new series are not counted twice. The series controllers are read after
    /// Init, and each visible series is counted and subscribed before the first render.
    /// </summary>
    private void SetScale(IScaleMode mode)
    {
      if (mode == null) throw new ArgumentNullException("mode");
      UnbindCurrentScaleIfAny();
      this._scale = mode;
      Scale.ParametersChanged += ScaleParametersChanged;
      Scale.Init(_configuration.TrendingConfiguration, _scalarValueProviders, _area);
      _series.AddRange(Scale.SeriesControllers);
      Scale.PrepareYAxis();
      foreach (var series in _series.Select(series => series.ControlledSeries))
      {
        if (series.IsVisible)
          _visibleSeriesCount++;
        series.VisiblityChanged += SeriaVisibleChanged;
      }
      RenderArea();
    }

    public void RenderArea()
    {
      // Renders the current scale over the x-axis range as it is at the time of the call.
      Scale.Renderer.Render(_xAxis.Range);
    }

    /// <summary>
    /// If the new parameters make the scale inapplicable, it switches to AutomaticScale with no
    /// further fallback; otherwise it refreshes the y-axis and re-renders.
    /// </summary>
    private void ScaleParametersChanged(object sender, ParametersChangedEventArgs e)
    {
      if (!_scale.IsApplicableToData(_group.LogEntries))
      {
        TryChangeScaleMode(CreateDefaultScale());
        return;
      }
      Scale.PrepareYAxis();
      RenderArea();
    }

    /// <summary>
    /// Visibility is recomputed and VisibleChanged raised only when the count reaches or leaves
    /// zero. For example, 0→1 fires (before is 0), 2→1 does not, and 1→0 fires.
    /// </summary>
    private void SeriaVisibleChanged(object sender, EventArgs e)
    {
      var series = (ISeries) sender;
      var before = this._visibleSeriesCount;
      this._visibleSeriesCount += series.IsVisible ? 1 : -1;
      if (this._visibleSeriesCount == 0 || before == 0)
      {
        this.UpdateAreaVisibility();
        this.OnVisibleChanged();
      }
    }

    #region Unbinding

    /// <summary>
    /// Each series handler is detached before its controller is unbound, and then the list and
    /// count are reset together.
    /// </summary>
    private void RemoveSeriesControllers()
    {
      foreach (var seriesController in _series)
      {
        seriesController.ControlledSeries.VisiblityChanged -= SeriaVisibleChanged;
        seriesController.Unbind();
      }
      this._series.Clear();
      this._visibleSeriesCount = 0;
    }

    private void UnbindCurrentScaleIfAny()
    {
      // Nothing is detached before the first scale is installed.
      if (Scale == null) return;
      Scale.ParametersChanged -= ScaleParametersChanged;
      Scale.Unbind();
      RemoveSeriesControllers();
      this._area.RemoveAllSeries();
    }

    /// <summary>
    /// Detaches the scale and its series before dropping the configuration subscriptions that
    /// Prepare added.
    /// </summary>
    public void Unbind()
    {
      UnbindCurrentScaleIfAny();
      this._group.Configuration.ScaleChanged -= this.ConfigurationScaleChanged;
      this._group.Configuration.EnabledChanged -= this.ConfigurationEnabledChanged;
    }
    #endregion Unbinding
  }
}
