/*
 * A Windows Forms control that plots logged data points over a time axis and keeps one chart area
 * controller per plotted group. SetLogs builds one value provider per log, then RecreateChartAreas
 * groups the log entries according to ChartMode (all merged, one per log, or per virtual group)
 * and builds, prepares and renders one controller for each group. Axis range changes flow through
 * SetTimeRange into the shared ChartConfiguration and trigger a re-render. Adding, moving or
 * removing entries in a virtual group, or swapping the trending configuration, rebuilds the areas.
 * The zoom and cursor methods compute a new visible window from the configuration and the log
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Win.UI.Plugins.Editors;
using Image = System.Drawing.Image;
using XAxis = RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes.NAutoGraphXAxis;

namespace RENLEZA.Win.UI.Modules.Trending
{
	public partial class TrendingChart : UserControl
	{
		/// <summary>
		/// Holds the trending settings and the visible time window; created once in the constructor
		/// and shared with every area controller.
		/// </summary>
		private readonly ChartConfiguration _configuration;
		private readonly List<ChartAreaController> _areaControllers = new List<ChartAreaController>();
		/// <summary>
		/// One provider per data point log, filled by SetLogs; CreateController hands each area the
		/// providers whose entry index belongs to that area's group.
		/// </summary>
		private readonly List<IDataPointValueItemsProvider> _valueProviders = new List<IDataPointValueItemsProvider>();
		/// <summary>
		/// Starts as an empty LogGroupInfo until SetLogs replaces it.
		/// </summary>
		private ILogGroupInfo _logInfo = new LogGroupInfo();
		private readonly IChart _chartWrapper;
		public IChart ChartWrapper
		{
			get { return _chartWrapper; }
		}

		internal IEnumerable<IChartAreaController> AreaControllers
		{
			get { return _areaControllers; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ChartConfiguration Configuration
		{
			get { return _configuration; }
		}

		public bool ShowMarkers {
			get {
				return Configuration.TrendingConfiguration.ShowMarkers;
			}
			set {
				Configuration.TrendingConfiguration.ShowMarkers = value;
			}
		}

		public ChartMode ChartMode
		{
			get { return _configuration.TrendingConfiguration.ChartMode; }
			set
			{
				// Setting the same mode, or any mode in the designer, does nothing; otherwise the
				// areas are rebuilt before ChartModeChanged is raised, so handlers already see the
				// new layout.
				if (_configuration.TrendingConfiguration.ChartMode == value || DesignMode)
					return;

				_configuration.TrendingConfiguration.ChartMode = value;
				RecreateChartAreas();
				OnChartModeChanged();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public LogGroup Logs
		{
			get
			{
				return _logInfo != null ? _logInfo.Data : null;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VirtualLogGroupCollection VirtualGroups
		{
			get
			{
				return _logInfo != null ? _logInfo.VirtualGroups : null;
			}
		}

		public event EventHandler ChartModeChanged;

		public DateTime CursorPosition
		{
			// Returns DateTime.MinValue while the chart is empty or the cursor is hidden.
			get { return !this.IsEmpty && MainCursor.IsVisible ? MainCursor.Position : DateTime.MinValue; }
		}

		private IXAxisCursor MainCursor
		{
			get { return ChartWrapper.XAxis.Cursor; }
		}

		public bool IsEmpty
		{
			get
			{
				// True if any of these holds: no log info, no data, zero logs, no chart areas, or
				// a zero visible range. Rendering, cursor updates and zooming all return early on
				// it.
				return _logInfo == null || _logInfo.Data == null || _logInfo.Data.Count == 0 || ChartWrapper.ChartAreas.Count == 0 || Configuration.VisibleRange == 0;
			}
		}

		public ILogGroupInfo LogInfo
		{
			get { return _logInfo; }
		}

		private void OnChartModeChanged()
		{
			var handler = ChartModeChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public TrendingChart(IEditorProvider editorProvider):this(new NAutoGraphChart(new XAxis(), editorProvider)){}

		/// <summary>
		/// InitializeComponent must run first because it creates dataPointChart, which chart.Init
		/// receives. The cursor and axis subscriptions are made only after Init.
		/// </summary>
		public TrendingChart(NAutoGraphChart chart)
		{
			InitializeComponent();
			this._chartWrapper = chart;
			this._configuration = new ChartConfiguration();

			this._configuration.TrendingConfigurationChanged += ConfigurationTrendingConfigurationChanged;
			chart.Init(this.dataPointChart);

			MainCursor.SelectedRange.Changed += SelectedRangeChanged;

			IXAxis xAxis = chart.XAxis;
			xAxis.Range.Changed += RangeChanged;
		}

		public IEnumerable<CTDataType> GetSupportedTypes()
		{
			var unsupportedFixedSizeTypes = new[] { CTDataType.Struct };
			// Every type with a fixed size qualifies except Struct.
			return DpValueTypeExtensions.GetAllTypes().Where(type => type.HasFixedSize() && !unsupportedFixedSizeTypes.Contains(type));
		}

		private void RangeChanged(object sender, EventArgs e)
		{
			// Feeds the axis range back through SetTimeRange so the configuration matches the axis
			// and the chart is re-rendered.
			IRange<DateTime> range = ChartWrapper.XAxis.Range;
			SetTimeRange(range.Start, range.End, true);
		}

		private void SelectedRangeChanged(object sender, EventArgs e)
		{
			// The stored cursor position is the start of the selected range.
			_configuration.TrendingConfiguration.CursorPosition = MainCursor.SelectedRange.Start;
			_configuration.TrendingConfiguration.CursorRange.Update(MainCursor.SelectedRange);
		}

		private void ConfigurationTrendingConfigurationChanged(object sender, TrendingConfigurationChangedEventArgs e)
		{
			// Handlers are removed from the replaced configuration and attached to the one the
			// chart now holds.
			if (e.OldConfiguration != null)
				UnbindLogEntryEvents(e.OldConfiguration);
			if (e.NewConfiguration == null)
				return;
			BindLogEntryEvents(_configuration.TrendingConfiguration);
		}

		/// <summary>
		/// Skipped when the configuration or its log info is null; otherwise subscribes to property
		/// changes and to entry add, move and remove on every virtual group.
		/// </summary>
		private void BindLogEntryEvents(TrendConfiguration configuration)
		{
			if (configuration == null || configuration.LogInfo == null)
				return;
			configuration.PropertyChanged += TrendingConfigurationPropertyChanged;
			foreach (VirtualLogGroup virtualGroup in configuration.LogInfo.VirtualGroups)
			{
				virtualGroup.LogEntryMoved += GroupLogEntryMoved;
				virtualGroup.LogEntryAdded += GroupLogEntryAdded;
				virtualGroup.LogEntryRemoved += GroupLogEntryRemoved;
			}
		}

		private void UnbindLogEntryEvents(TrendConfiguration configuration)
		{
			if (configuration == null || configuration.LogInfo == null)
				return;
			configuration.PropertyChanged -= TrendingConfigurationPropertyChanged;
			foreach (VirtualLogGroup virtualGroup in configuration.LogInfo.VirtualGroups)
			{
				virtualGroup.LogEntryMoved -= GroupLogEntryMoved;
				virtualGroup.LogEntryAdded -= GroupLogEntryAdded;
				virtualGroup.LogEntryRemoved -= GroupLogEntryRemoved;
			}
		}

		public void RefreshLogEntryEventsBinding()
		{
			// Unbinding first keeps handlers from being attached twice, which would rebuild the
			// areas twice per event.
			UnbindLogEntryEvents(_configuration.TrendingConfiguration);
			BindLogEntryEvents(_configuration.TrendingConfiguration);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches from configuration and group events through CleanUp so those objects
				// stop calling into a disposed control.
				dataPointChart.Dispose();
				CleanUp();
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		public void CleanUp()
		{
			if (_configuration == null || _configuration.TrendingConfiguration == null)
				return;
			UnbindLogEntryEvents(_configuration.TrendingConfiguration);
		}

		/// <summary>
		/// Any change to a group's entries discards and rebuilds all areas rather than patching
		/// one.
		/// </summary>
		private void GroupLogEntryRemoved(object sender, LogEntryEventArgs e)
		{
			RecreateChartAreas();
		}

		private void GroupLogEntryAdded(object sender, LogEntryAddedEventArgs e)
		{
			RecreateChartAreas();
		}

		private void GroupLogEntryMoved(object sender, LogEntryMovedEventArgs e)
		{
			RecreateChartAreas();
		}

		private void TrendingConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only CursorMode is acted on; other property names are ignored.
			switch (e.PropertyName)
			{
				case "CursorMode":
					UpdateCursor();
					break;
			}
		}

		private void UpdateCursor()
		{
			if (IsEmpty)
				return;
			// Range selection on the cursor is enabled only in Range cursor mode.
			MainCursor.IsSelectingEnabled = _configuration.TrendingConfiguration.CursorMode == CursorMode.Range;
		}

		public virtual void RenderChart(bool invalidate)
		{
			if (IsEmpty)
				return;

			// Every area is rendered inside one PerformBigOperation call.
			ChartWrapper.PerformBigOperation(() => {
				foreach (IChartAreaController chartAreaController in _areaControllers)
					chartAreaController.RenderArea();
			});
		}

		public virtual void SetLogs(ILogGroupInfo renderedLogs)
		{
			_logInfo = renderedLogs;

			// Old controllers and providers are cleared before new ones are added. If Data is
			// null, no providers are built and RecreateChartAreas returns early because Logs is
			// null.
			ClearChart();

			if (renderedLogs.Data != null)
			{
				foreach (IDataPointLog dpLog in Logs)
					_valueProviders.Add(new LimitedGreedyBufferValueProvider(dpLog, renderedLogs.LogEntries[dpLog.LogIndex]));
			}

			RecreateChartAreas();
		}

		public void SetTimeRange(DateTime minDate, DateTime maxDate, bool renderChart)
		{
			// The span is truncated to whole milliseconds, e.g. 1.5 s gives 1500.
			int range = (int)(maxDate.Subtract(minDate).TotalMilliseconds);
			SetTimeRange(minDate, range, renderChart);
		}

		public void SetTimeRange(DateTime minDate, int range, bool renderChart)
		{
			Configuration.SetTimeRange(minDate, range);
			// The axis end is derived from the range the configuration holds after the call, not
			// from the argument.
			range = Configuration.VisibleRange;
			DateTime maxDate = minDate.AddMilliseconds(range);
			ChartWrapper.XAxis.Range.Update(minDate, maxDate);
			if (!renderChart)
				return;
			RenderChart(true);
		}

		public void ClearChart()
		{
			// Also empties the providers, so areas can only be rebuilt after SetLogs refills them.
			foreach (ChartAreaController chartAreaController in _areaControllers)
				chartAreaController.Unbind();
			_areaControllers.Clear();
			_valueProviders.Clear();
			ChartWrapper.Clear();
		}
		private void RecreateChartAreas()
		{
			if(Logs == null)
				return;
			// Group events may arrive on another thread, so the rebuild is re-posted to the UI
			// thread.
			if(InvokeRequired)
			{
				BeginInvoke((MethodInvoker)RecreateChartAreas);
				return;
			}
			// ChartWrapper.Clear is followed by restoring the saved cursor visibility.
			bool cursorIsVisible = ChartWrapper.XAxis.Cursor.IsVisible;

			RemoveAreasControllers();
			ChartWrapper.Clear();
			ChartWrapper.XAxis.Cursor.IsVisible = cursorIsVisible;

			// Order matters: controllers are prepared and rendered, the areas are arranged, and
			// labels are prepared last, after arranging.
			_areaControllers.AddRange(CreateControllers());
			foreach (var controller in _areaControllers)
			{
				controller.Prepare();
				controller.VisibleChanged += ControllerVisibleChanged;
			}
			UpdateCursor();
			RenderChart(true);
			ChartWrapper.ArrangeChartAreas();
			foreach (var controller in _areaControllers)
				controller.PrepareLabels();
		}

		private void ControllerVisibleChanged(object sender, EventArgs e)
		{
			ChartWrapper.ArrangeChartAreas();
			// Layout is updated on every visibility change, but only a newly shown area triggers
			// rendering.
			if(((ChartAreaController)sender).Area.IsVisible)
				RenderChart(false);
		}

		private void RemoveAreasControllers()
		{
			foreach (var controller in _areaControllers)
			{
				controller.Unbind();
				controller.VisibleChanged -= ControllerVisibleChanged;
			}
			_areaControllers.Clear();
		}

		private IEnumerable<IVirtualGroup> CreateSplitGroups()
		{
			var groups = new List<IVirtualGroup>();
			// One group per provider, keyed by that provider's log index and holding only that
			// log's entry.
			foreach (var provider in _valueProviders)
			{
				var index = provider.Log.LogIndex;
				IVirtualGroup group = VirtualGroups.CreateDefaultConfigurationGroup(index); 
				group.LogEntries.Add(_logInfo.LogEntries[index]);
				groups.Add(group);
			}
			return groups;
		}

		private IVirtualGroup CreateMergedGroup()
		{
			// A single group at index 0 holding every log entry.
			IVirtualGroup group = VirtualGroups.CreateDefaultConfigurationGroup(0);
			foreach (var entry in _logInfo.LogEntries)
				group.LogEntries.Add(entry);
			return group;
		}

		private ChartAreaController CreateController(IVirtualGroup group)
		{
			IChartArea area = CreateArea();
			// Keeps the providers whose entry index matches any entry index in the group.
			var providers = _valueProviders.Where(provider => group.LogEntries.Select(entry => entry.Index).Contains(provider.Entry.Index)).ToList();
			var areaController = new ChartAreaController(group, area, ChartWrapper.XAxis, providers, Configuration);
			return areaController;
		}

		private IEnumerable<ChartAreaController> CreateControllers()
		{
			ChartMode chartMode = _configuration.TrendingConfiguration.ChartMode;
			switch (chartMode)
			{
				case ChartMode.Merged:
					return new[] { CreateControllerForMerged() };
				case ChartMode.Splitted:
					IEnumerable<IVirtualGroup> splitGroups = CreateSplitGroups();
					return CreateControllers(splitGroups);
				case ChartMode.Groups:
					// Groups mode falls back to a single merged area when no virtual group is
					// enabled.
					if (!VirtualGroups.ContainsEnabledGroups)
						return new[] {CreateControllerForMerged()};
					return CreateControllers(VirtualGroups);
			}
			throw new Exception("unknown chart mode");
		}

		private ChartAreaController CreateControllerForMerged()
		{
			return CreateController(CreateMergedGroup());
		}

		private ICollection<ChartAreaController> CreateControllers(IEnumerable<IVirtualGroup> groups)
		{
			return groups.Select(CreateController).ToList();
		}

		private IChartArea CreateArea()
		{
			return ChartWrapper.CreateArea();
		}

		/// <summary>
		/// Halves the visible range. With VRange 10000 and minimum 1000, nextH is 5000; Centered
		/// moves the start by 2500 so the middle stays put, while other modes move it by 5000 and
		/// keep the right half. If half would drop below the minimum, e.g. VRange 1500, the start
		/// moves by (1500-1000)/2 = 250 and the range becomes exactly 1000. Returns whether another
		/// zoom-in is possible.
		/// </summary>
		public virtual bool ZoomIn(ZoomMode zoomMode)
		{
			if (IsEmpty)
				return false;
			int VRange = Configuration.VisibleRange;
			int minVRange = Configuration.MinimumRange;
			int nextH = VRange / 2;
			int moveAmount = zoomMode == ZoomMode.Centered ? VRange / 4 : nextH;
			if (VRange == minVRange)
				return false;
			if (nextH < minVRange)
			{
				int halfRange = Math.Max(0,(VRange-minVRange)/2);
				DateTime minDisplayedTime = Configuration.MinDisplayedTimestamp.AddMilliseconds(halfRange);
				SetTimeRange(minDisplayedTime, minVRange, true);
			}
			else
			{
				var newMinTime = Configuration.MinDisplayedTimestamp.AddMilliseconds(moveAmount);
				SetTimeRange(newMinTime, nextH, true);
			}
			return Configuration.VisibleRange > minVRange;
		}

		/// <summary>
		/// Doubles the range, capped at MaximumRange, widening equally on both sides and then
		/// shifting back inside the first and last log timestamps. With range 4000 each side grows
		/// by 2000; if the start overshoots the first timestamp by 500, it is clamped and the end
		/// is pushed 500 further. Returns whether another zoom-out is possible.
		/// </summary>
		public virtual bool ZoomOut()
		{
			if (IsEmpty)
				return false;
			int range = Configuration.VisibleRange;
			DateTime minTime = Logs.GetFirstTimestamp();
			DateTime maxTime = Logs.GetLastTimestamp();
			double maxPossibleVRange = maxTime.Subtract(minTime).TotalMilliseconds;
			// Stops once the window already covers the whole log span or is within 1 ms of
			// MaximumRange.
			if (range >= maxPossibleVRange || range >= _configuration.MaximumRange - 1)
				return false;
			int destinationV = Math.Min(2 * range, _configuration.MaximumRange);
			double halfRange = (destinationV - range)/2.0;
			DateTime minDisplayedTime = Configuration.MinDisplayedTimestamp;
			DateTime newMinTime = minDisplayedTime.AddMilliseconds(halfRange*-1);
			DateTime maxDisplayedTime = Configuration.MaxDisplayedTimestamp;
			DateTime newMaxTime = maxDisplayedTime.AddMilliseconds(halfRange);
			if (newMinTime < minTime)
			{
				TimeSpan left = minTime.Subtract(newMinTime);
				newMinTime = minTime;
				newMaxTime = newMaxTime.Add(left);
			}

			if (newMaxTime > maxTime)
			{
				TimeSpan right = newMaxTime.Subtract(maxTime);
				newMaxTime = maxTime;
				newMinTime = newMinTime.Subtract(right);
				// A window wider than the log span is clamped at both ends.
				if (newMinTime < minTime)
					newMinTime = minTime;
			}
			range = (int)(newMaxTime.Subtract(newMinTime).TotalMilliseconds);
			range = Math.Min(range, _configuration.MaximumRange);
			SetTimeRange(newMinTime, range, true);
			return range < _configuration.MaximumRange - 1 && range < maxPossibleVRange;
		}

		/// <summary>
		/// Does nothing when there is no data or the cursor is already at the edge. A hidden cursor
		/// that lies outside the axis range is first shown at the given timestamp, and then
		/// moveAction runs.
		/// </summary>
		private void MoveCursor(Func<bool> isCursorTooFar, DateTime invisibleCursorTimestamp, Action moveAction)
		{
			if (Logs.HasNoData || isCursorTooFar.Invoke())
				return;
			if (!ChartWrapper.XAxis.Range.Contains(MainCursor.Position) && !MainCursor.IsVisible)
			{
				MainCursor.IsVisible = true;
				MainCursor.Position = invisibleCursorTimestamp;
			}
			moveAction.Invoke();
		}

		public void MoveCursorLeft()
		{
			// A hidden cursor is placed at the right edge before moving left.
			MoveCursor(() => MainCursor.Position <= Configuration.MinDisplayedTimestamp,
				Configuration.MaxDisplayedTimestamp, MainCursor.MoveLeft);
		}

		public void MoveCursorRight()
		{
			// A hidden cursor is placed at the left edge before moving right.
			MoveCursor(() => MainCursor.Position >= Configuration.MaxDisplayedTimestamp,
				Configuration.MinDisplayedTimestamp, MainCursor.MoveRight);
		}
	}
}
