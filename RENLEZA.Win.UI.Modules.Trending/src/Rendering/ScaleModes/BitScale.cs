/*
 * Renders a single signal as one on/off sub-series per configured bit. Init rejects anything but
 * exactly one value provider. AssignSeriesControllersAndRenderer then builds a master series for
 * the signal. A master controller adds a sub-series for each bit configuration, and a renderer per
 * sub-series feeds it that bit's state from the shared provider. When the signal's bit
 * configuration changes, the master controller updates sub-series names and visibility and raises
 * BitConfigurationChanged, which the scale turns into OnParametersChanged. Unbind detaches the
 * scale and its controller from all these events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class BitScale : TrendingChartScale<IIndexedLogEntriesGroup>
    {
        /// <summary>
        /// Kept after assignment so the controller can be unbound and its event handler removed
        /// when series are rebuilt or the scale is unbound.
        /// </summary>
        private MasterBitSeriesController _seriesController;

        /// <summary>
        /// The first entry of the group; the mode is meant for a one-signal group, as Init and
        /// IsApplicableToData check.
        /// </summary>
        private LogEntry Signal
        {
            get
            {
                return Group.LogEntries.GetByIndex(0);
            }
        }

        public override string Name
        {
            get 
            { 
                return Resources.BitScaleName; 
            }
        }

        public BitScale(IIndexedLogEntriesGroup group)
            : base(group)
        {
        }

        public override void Init(TrendConfiguration configuration, IList<IDataPointValueItemsProvider> scalarValueProviders, IChartArea area)
        {
            // Checked before base.Init so nothing is initialized when, for example, zero or two
            // providers are passed.
            if (scalarValueProviders.Count != 1)
            {
                throw new ArgumentException("Bitwise rendering mode requires exactly one signal", "scalarValueProviders");
            }
                
            base.Init(configuration, scalarValueProviders, area);
        }

        protected override void AssignSeriesControllersAndRenderer(IList<IDataPointValueItemsProvider> scalarValueProviders)
        {
            // Releases any controller from an earlier assignment, so its handlers don't keep
            // firing alongside the new one.
            UnbindController();

            ISeries series = Area.CreateSeries(CreateDataPointSeriesDescriptor(Signal));
            _seriesController = new MasterBitSeriesController(series, Configuration, Group, Signal);
            _seriesController.CreateSeries();
            _seriesController.BitConfigurationChanged += SeriesControllerBitConfigurationChanged;

            SeriesControllers = new[] { _seriesController };

            // Sub-series are paired with bit indices by position: sub-series i reads bit i. This
            // relies on CreateSeries adding them in bit-configuration order. Single() throws
            // unless there is exactly one provider, which Init has ensured.
            Renderer = new ClearingSeriesRenderer(_seriesController.ControlledSeries.SubSeries.Select((serie, index) =>
                    new SingleSeriesRenderer(serie, new BitValuesProvider(scalarValueProviders.Single(), index))));
        }

        private void SeriesControllerBitConfigurationChanged(object sender, EventArgs e)
        {
            // Relays bit name or visibility edits as a general parameter change of the scale.
            OnParametersChanged();
        }

        public override bool IsApplicableToData(LogEntryCollection entries)
        {
            // Only a single-entry selection can be shown bitwise.
            return entries.Count == 1;
        }

        public override void PrepareYAxis()
        {
            Area.SetBitwiseYAxis();
        }
        
        private void UnbindController()
        {
            // Nothing to release before the first assignment.
            if (_seriesController == null)
            {
                return;
            }
            _seriesController.Unbind();
            _seriesController.BitConfigurationChanged -= SeriesControllerBitConfigurationChanged;
        }

        public override void Unbind()
        {
            // The base is unbound first, then the master controller and its bit controllers.
            base.Unbind();
            UnbindController();
        }

        /// <summary>
        /// Decorator that turns each value of the signal into a boolean for one bit index.
        /// </summary>
        private class BitValuesProvider : ValuesProviderDecorator
        {
            private readonly int _bitIndex;
            
            public BitValuesProvider(IDataPointValueItemsProvider baseProvider, int bitIndex)
                : base(baseProvider)
            {
                if (baseProvider == null)
                {
                    throw new ArgumentNullException("baseProvider");
                }
                
                _bitIndex = bitIndex;
            }

            public override ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range)
            {
                // Each value goes through Convert.ToInt64, which rounds fractional doubles to the
                // nearest integer (2.5 gives 2, 3.7 gives 4). It is true only when GetBitValue
                // returns 1 for _bitIndex. Timestamps are kept, and the result is a materialized
                // list.
                return BaseProvider.GetValues(range).Select(value => new DataPointValueItem(BinaryValueFormatter.GetBitValue((Convert.ToInt64(value.Value)), _bitIndex) == 1, value.Timestamp)).Cast<IDataPointValueItem>().ToList();
            }
        }
        
        /// <summary>
        /// Signal controller that owns one sub-series and child controller per configured bit and
        /// keeps them in step with the signal configuration.
        /// </summary>
        private class MasterBitSeriesController : SignalSeriesController
        {
            private readonly XSignalConfiguration _signalConfiguration;
            /// <summary>
            /// Position in this list matches the index in the signal's bit configuration list.
            /// </summary>
            private readonly List<SeriesControllerBase> _bitSeriesControllers = new List<SeriesControllerBase>();
            
            public event EventHandler BitConfigurationChanged;

            private void OnBitConfigurationChanged()
            {
                // Copied to a local so a handler removed between the null check and the call
                // cannot cause a null invocation.
                EventHandler handler = BitConfigurationChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

            public MasterBitSeriesController(ISeries underlyingSeries, TrendConfiguration configuration, IIndexedLogEntriesGroup group, LogEntry entry)
                : base(underlyingSeries, configuration, group, entry)
            {
                // Subscribed here and removed again in Unbind, so each controller must be unbound
                // to stop reacting to configuration edits.
                _signalConfiguration = configuration.GetOrCreateSignalConfiguration(entry, true);
                _signalConfiguration.BitsConfigurationChanged += SignalConfigurationBitsConfigurationChanged;
            }

            public void CreateSeries()
            {
                var bitConfigurations = _signalConfiguration.BitConfigurations;
                // Creates one sub-series per bit configuration that exists at this moment, each
                // with a plain controller and the configured initial visibility.
                for (int bitIdx = 0; bitIdx < bitConfigurations.Count; bitIdx++)
                {
                    var bit = ControlledSeries.CreateSubSeries(CreateDescriptor(bitIdx, bitConfigurations));
                    var bitController = new SeriesControllerBase(bit, Configuration);
                    bit.IsVisible = bitConfigurations[bitIdx].Visible;
                    _bitSeriesControllers.Add(bitController);
                }
            }

            private static void SetNameForSeries(ISeriesDescriptor descriptor, ITrendingBit bitConfig)
            {
                // An unnamed bit shows its index instead, so bit 3 with an empty name is labelled
                // "3".
                descriptor.Name = String.IsNullOrEmpty(bitConfig.Name) ? bitConfig.Index.ToString() : bitConfig.Name;
            }

            private ISeriesDescriptor CreateDescriptor(int bitIndex, IList<ITrendingBit> bitConfigurations)
            {
                var seriesDescriptor = CreateDataPointSeriesDescriptor(Entry);
                // Bit sub-series are drawn bitwise, stay out of the legend and show their name on
                // the chart instead.
                seriesDescriptor.IsBitwise = true;
                seriesDescriptor.IsVisibleInLegend = false;
                seriesDescriptor.NameVisible = true;
                SetNameForSeries(seriesDescriptor, bitConfigurations[bitIndex]);
                return seriesDescriptor;
            }

            private void SignalConfigurationBitsConfigurationChanged(object sender, BitsConfigurationChangedEventArgs e)
            {
                var bitConfigurations = _signalConfiguration.BitConfigurations;
                // Only the sub-series created in CreateSeries are updated. It needs the
                // configuration list to still hold at least that many entries, and bits added
                // later get no sub-series here.
                for (int i = 0; i < _bitSeriesControllers.Count; i++)
                {
                    var bit = _bitSeriesControllers[i];
                    SetNameForSeries(bit.ControlledSeries.Descriptor, bitConfigurations[i]);
                    bit.ControlledSeries.IsVisible = bitConfigurations[i].Visible;
                }
                
                // Raised once, after every sub-series has been updated.
                OnBitConfigurationChanged();
            }
            
            public override void Unbind()
            {
                base.Unbind();
                _signalConfiguration.BitsConfigurationChanged -= SignalConfigurationBitsConfigurationChanged;
                // Each per-bit controller is unbound too, since they were created and are owned by
                // this controller.
                foreach (var seriesController in _bitSeriesControllers)
                {
                    seriesController.Unbind();
                }
            }
        }
    }
}
