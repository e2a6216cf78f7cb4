/*
 * Base for scale modes that give every log entry in the group its own series. For each entry it
 * creates a series in the chart area and pairs it with the provider whose Entry is that same
 * object. It wraps the pair in a renderer and a SignalSeriesController. Subclasses can substitute
 * the provider through CreateProvider.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Win.UI.Modules.Trending.Configuration;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal abstract class MultipleLogsScale<TGroup> : TrendingChartScale<TGroup>
        where TGroup : class, IIndexedLogEntriesGroup
    {
        protected MultipleLogsScale(TGroup group)
            : base(group)
        {
        }

        protected override void AssignSeriesControllersAndRenderer(IList<IDataPointValueItemsProvider> scalarValueProviders)
        {
            // Single throws unless exactly one provider refers to the entry by reference, so
            // providers must carry the group's own entry objects. ToList makes the series be
            // created once, even though the renderers are enumerated again below.
            var renderers = Group.LogEntries.Select(entry => new SingleSeriesRenderer(
                Area.CreateSeries(CreateDataPointSeriesDescriptor(entry)),
                CreateProvider(scalarValueProviders.Single(entry2 => ReferenceEquals(entry2.Entry, entry)))))
                .ToList();

            Renderer = new ClearingSeriesRenderer(renderers);

            // Controllers reuse the renderers' series and entries, so both lists stay in group
            // order.
            SeriesControllers = renderers.Select(renderer => new SignalSeriesController(renderer.Series, Configuration, Group, renderer.ValuesProvider.Entry))
                    .ToList();
        }

        /// <summary>
        /// Hook for subclasses to wrap the matched provider; by default it is used unchanged.
        /// </summary>
        protected virtual IDataPointValueItemsProvider CreateProvider(IDataPointValueItemsProvider valuesProvider)
        {
            return valuesProvider;
        }

    }
}
