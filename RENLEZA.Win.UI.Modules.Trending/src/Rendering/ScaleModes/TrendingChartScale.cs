/*
 * Base for a chart scale mode bound to one indexed log-entry group. Subclasses supply the name,
 * the data applicability check, y-axis preparation, and the choice of series controllers and
 * renderer. Init must run before Configuration or Area are read. It checks its arguments, stores
 * the configuration and area, names the area after the scale, and then calls the subclass hook
 * that fills SeriesControllers and Renderer.
 */
#region

using System;
using System.Collections.Generic;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;

#endregion

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
  internal abstract class TrendingChartScale<TGroup> : IScaleMode
    where TGroup : class, IIndexedLogEntriesGroup
  {
    #region State

    private TrendConfiguration _configuration;

    /// <summary>
    /// Set once by the constructor, which rejects null.
    /// </summary>
    protected readonly TGroup Group;
    private IChartArea _area;

    #endregion State

    #region Abstract members

    public abstract string Name { get; }

    protected abstract void AssignSeriesControllersAndRenderer(IList<IDataPointValueItemsProvider> scalarValueProviders);

    #endregion

    #region 'Virtual' scale members

    public abstract bool IsApplicableToData(LogEntryCollection entries);

    public abstract void PrepareYAxis();
    
    #endregion

    #region State publishers

    protected TrendConfiguration Configuration
    {
      get { return _configuration; }
    }

    /// <summary>
    /// Stays null until a subclass assigns it, normally during AssignSeriesControllersAndRenderer.
    /// </summary>
    public IEnumerable<ISeriesController> SeriesControllers { get; protected set; }

    public ILogRenderer Renderer { get; protected set; }

    #endregion

    #region IScaleMode

    protected IChartArea Area
    {
      get { return _area; }
    }

    protected TrendingChartScale(TGroup group)
    {
      if (group == null) throw new ArgumentNullException("group");
      Group = group;
    }

    public virtual void Init(TrendConfiguration configuration, IList<IDataPointValueItemsProvider> scalarValueProviders,
                             IChartArea area)
    {
      if (configuration == null) throw new ArgumentNullException("configuration");
      if (scalarValueProviders == null) throw new ArgumentNullException("scalarValueProviders");
      if (area == null) throw new ArgumentNullException("area");
      // The area must be stored before UpdateAreaTitle, which writes its Name. The subclass hook
      // runs last, so it can already read Configuration and Area.
      this._configuration = configuration;
      this._area = area;
      UpdateAreaTitle();
      AssignSeriesControllersAndRenderer(scalarValueProviders);
    }

    /// <summary>
    /// Needs Init first, because until then _area is null.
    /// </summary>
    protected void UpdateAreaTitle()
    {
      _area.Name = Name;
    }
    
    /// <summary>
    /// The color follows the signal's Index and the style mode follows its MergeIndex.
    /// </summary>
    protected static ISeriesDescriptor CreateDataPointSeriesDescriptor(LogEntry signal)
    {
      return new SeriesDescriptor
               {
                 Color = ChannelColors.GetColor(signal.Index),
                 StyleMode = signal.MergeIndex,
                 IsBitwise = false,
                 IsVisibleInLegend = true,
                 Name = SeriesUtil.GetShortSeriesName(signal),
                 NameVisible = true
               };
    }

    /// <summary>
    /// Does nothing in the base class.
    /// </summary>
    public virtual void Unbind()
    {
    }

    public event EventHandler<ParametersChangedEventArgs> ParametersChanged;

    protected virtual void OnParametersChanged()
    {
      // Copying the handler keeps it from turning null if the last subscriber leaves between the
      // check and the call.
      var handler = ParametersChanged;
      if (handler != null) handler(this, new ParametersChangedEventArgs());
    }

    #endregion IScaleMode
  }
}
