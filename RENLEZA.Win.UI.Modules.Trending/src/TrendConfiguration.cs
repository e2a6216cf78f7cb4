using System;
using System.Linq;
using System.Xml.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;

namespace RENLEZA.Win.UI.Modules.Trending
{
    /// <summary>
    /// One trend tab of a device: its logs, state and cursor, over the formatting kept in the
    /// XML of <see cref="XTrendConfiguration"/> (saved as Formatting.xml next to the logs).
    /// </summary>
    public class TrendConfiguration : XTrendConfiguration, ICloneable
    {
        public static readonly TrendConfiguration Dummy = new TrendConfiguration(string.Empty, -1);

        private TrendState _trendState;

        public TrendConfiguration(string deviceId, int index)
            : this(deviceId, index, new XElement(RootElementName, new XAttribute("Version", "1.0")))
        {
        }

        public TrendConfiguration(string deviceId, int index, XElement formatSettings) : base(formatSettings)
        {
            DeviceId = deviceId;
            Index = index;
            CursorRange = new Range<DateTime>();
        }

        public static TrendConfiguration CreateConfiguration(IDeviceInformation deviceInfo, int index, XElement formatSettings, ILogGroupInfo logInfo)
        {
            var configuration = formatSettings == null ? new TrendConfiguration(deviceInfo.DeviceId, index) : new TrendConfiguration(deviceInfo.DeviceId, index, formatSettings);
            configuration.LogInfo = logInfo;
            return configuration;
        }

        public string DeviceId { get; private set; }

        public int Index { get; private set; }

        public ILogGroupInfo LogInfo { get; set; }

        public ISubscriptionGroup Subscriptions { get; set; }

        public TrendState TrendState
        {
            get { return _trendState; }
            set
            {
                _trendState = value;
                OnPropertyChanged("TrendState");
            }
        }

        /// <summary>Recording goes on, shown live or frozen.</summary>
        public bool IsRecording
        {
            get { return TrendState == TrendState.Recording || TrendState == TrendState.Freeze; }
        }

        public bool DisplaysLiveData
        {
            get { return TrendState == TrendState.Recording; }
        }

        public CursorMode CursorMode { get; set; }

        public Range<DateTime> CursorRange { get; private set; }

        public DateTime CursorPosition
        {
            get { return ChartSettings.CursorPosition; }
            set { ChartSettings.CursorPosition = value; }
        }

        public XLegendSettings LegendConfiguration
        {
            get { return LegendSettings; }
        }

        public XAnnotations Annotations
        {
            get { return ChartSettings.Annotations; }
        }

        public ChartMode ChartMode
        {
            get { return ChartSettings.ChartMode; }
            set
            {
                if (ChartSettings.ChartMode == value) return;
                ChartSettings.ChartMode = value;
                ChartModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ChartModeChanged;

        public bool ShowMarkers
        {
            get { return ChartSettings.ShowMarkers; }
            set
            {
                if (ChartSettings.ShowMarkers == value) return;
                ChartSettings.ShowMarkers = value;
                MarkersVisibilityChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler MarkersVisibilityChanged;

        /// <summary>Above this many visible points a series is drawn without markers.</summary>
        public int MaxPointsWithMarkers
        {
            get { return 500; }
        }

        public DateTime FirstVisibleTimestamp
        {
            get { return ChartSettings.FirstVisibleTimestamp; }
        }

        public DateTime LastVisibleTimestamp
        {
            get { return ChartSettings.LastVisibleTimestamp; }
        }

        public int VisibleRangeInMiliseconds
        {
            get { return (int)(LastVisibleTimestamp - FirstVisibleTimestamp).TotalMilliseconds; }
        }

        public event EventHandler VisibleRangeChanged;

        public void SetTimeStampsRange(DateTime first, DateTime last)
        {
            ChartSettings.FirstVisibleTimestamp = first;
            ChartSettings.LastVisibleTimestamp = last;
            VisibleRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Keeps the range the chart shows now.</summary>
        public void StoreChartConfiguration(ChartConfiguration chartConfiguration)
        {
            SetTimeStampsRange(chartConfiguration.MinDisplayedTimestamp, chartConfiguration.MaxDisplayedTimestamp);
        }

        /// <summary>
        /// Takes the chart mode, markers, cursor mode and legend of <paramref name="source"/>; with
        /// <paramref name="includeTimeRange"/> its visible range, with <paramref name="includeAnnotations"/> its labels.
        /// </summary>
        public void UpdateUiSettings(TrendConfiguration source, bool includeTimeRange, bool includeAnnotations = false)
        {
            ChartMode = source.ChartMode;
            ShowMarkers = source.ShowMarkers;
            CursorMode = source.CursorMode;
            LegendSettings = new XLegendSettings(ReplaceChild(source.LegendSettings.Element));
            if (includeTimeRange)
            {
                SetTimeStampsRange(source.FirstVisibleTimestamp, source.LastVisibleTimestamp);
            }
            if (includeAnnotations)
            {
                var chart = ReplaceChild(source.ChartSettings.Element);
                ChartSettings = new XChartSettings(chart);
            }
        }

        /// <summary>Takes the groups and signal formatting of settings loaded from disk.</summary>
        public void UpdateConfigurationToLoadedSettings(TrendConfiguration loaded)
        {
            Groups = new XTrendGroups(ReplaceChild(loaded.Groups.Element));
            foreach (var signal in loaded.SignalConfigurations.ToList())
            {
                SetSignalConfiguration(signal);
            }
        }

        private XElement ReplaceChild(XElement source)
        {
            var copy = new XElement(source);
            var own = Element.Element(source.Name);
            if (own == null) Element.Add(copy); else own.ReplaceWith(copy);
            return copy;
        }

        public object Clone()
        {
            return new TrendConfiguration(DeviceId, Index, new XElement(Element))
            {
                LogInfo = LogInfo,
                TrendState = TrendState,
                CursorMode = CursorMode,
                CursorRange = (Range<DateTime>)CursorRange.Clone()
            };
        }
    }
}
