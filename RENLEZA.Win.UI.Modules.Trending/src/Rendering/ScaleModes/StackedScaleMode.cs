/*
 * Scale mode that shows every entry as its own on/off trace on the bitwise Y axis. It runs the
 * per-entry base setup, marks each series descriptor bitwise with its name visible, and wraps each
 * provider so values become 0 or 1.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;


namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class StackedScaleMode : MultipleLogsScale<IIndexedLogEntriesGroup>
    {
        public override string Name
        {
            get 
            { 
                return Resources.StackedScaleModeName; 
            }
        }
        
        public StackedScaleMode(IIndexedLogEntriesGroup group) 
            : base(group)
        {
        }

        protected override void AssignSeriesControllersAndRenderer(IList<IDataPointValueItemsProvider> scalarValueProviders)
        {
            // Must run first, because SeriesControllers is only filled by the base setup.
            base.AssignSeriesControllersAndRenderer(scalarValueProviders);
            foreach(var series in SeriesControllers.Select(s => s.ControlledSeries))
            {
                series.Descriptor.IsBitwise = true;
                series.Descriptor.NameVisible = true;
            }
        }

        protected override IDataPointValueItemsProvider CreateProvider(IDataPointValueItemsProvider valuesProvider)
        {
            // Calls the base hook before wrapping, so any provider change made there is kept.
            return new StackedValuesProvider(base.CreateProvider(valuesProvider));
        }

        public override bool IsApplicableToData(LogEntryCollection entries)
        {
            // Any value can be reduced to 0 or 1, so the mode applies to every selection.
            return true;
        }

        public override void PrepareYAxis()
        {
            Area.SetBitwiseYAxis();
        }

        /// <summary>
        /// Decorator that maps each value to 1 when its magnitude exceeds one half and to 0
        /// otherwise.
        /// </summary>
        private class StackedValuesProvider : ValuesProviderDecorator
        {
            public StackedValuesProvider(IDataPointValueItemsProvider baseProvider) : base(baseProvider) { }
            public override ICollection<IDataPointValueItem> GetValues(RENLEZA.Core.Util.IRange<System.DateTime> range)
            {
                return BaseProvider.GetValues(range).Select(value => new DataPointValueItem(!(System.Math.Abs(System.Convert.ToDouble(value.Value)) > 0.5) ? 0 : 1, value.Timestamp)).Cast<IDataPointValueItem>().ToList();
            }
        }
    }
}
