/*
 * Links one chart series to one value provider. Rendering fetches the provider's values for the
 * requested time range and adds them to the series.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers
{
    internal class SingleSeriesRenderer : ILogRenderer
    {
        public ISeries Series
        {
            get
            {
                return _series;
            }
        }

        public IDataPointValueItemsProvider ValuesProvider
        {
            get
            {
                return _valuesProvider;
            }
        }

        public SingleSeriesRenderer(ISeries series, IDataPointValueItemsProvider valuesProvider)
        {
            _series = series;
            _valuesProvider = valuesProvider;
        }

        public void Render(IRange<DateTime> range)
        {
            // A hidden series returns before the provider is queried, so no values are fetched for
            // it.
            if (!_series.IsVisible)
            {
                return;
            }
            ICollection<IDataPointValueItem> dataPointValueItems = ValuesProvider.GetValues(range);
            // When the range holds no values, the series is left untouched.
            if (dataPointValueItems.Count == 0)
            {
                return;
            }
            // Points are added, not replaced; clearing earlier points is left to callers such as
            // ClearingSeriesRenderer.
            _series.AddPoints(dataPointValueItems);
        }

        private readonly ISeries _series;
        private readonly IDataPointValueItemsProvider _valuesProvider;
    }
}
