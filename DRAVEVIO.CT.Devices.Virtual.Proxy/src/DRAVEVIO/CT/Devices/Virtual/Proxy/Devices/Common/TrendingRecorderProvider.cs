/*
 * Gives access to trending recorders, keyed by uint id, in a dictionary held by an injected model
 * provider. Initialize and Reload pass through to that provider. Each lookup reads the provider's
 * current ModelInstance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class TrendingRecorderProvider : ITrendingRecorderProvider
    {
        private readonly IModelProvider<Dictionary<UInt32, ITrendingRecorder>> _modelProvider;

        public TrendingRecorderProvider(IModelProvider<Dictionary<UInt32, ITrendingRecorder>> modelProvider)
        {
            if (modelProvider == null) throw new ArgumentNullException("modelProvider");
            _modelProvider = modelProvider;
        }

        public void Initialize()
        {
            _modelProvider.Initialize();
        }

        public void Reload()
        {
            _modelProvider.Reload();
        }

        public IEnumerable<ITrendingRecorder> TrendingRecoders
        {
            // A live view of the current dictionary's values, not a copy.
            get { return _modelProvider.ModelInstance.Values; }
        }

        public ITrendingRecorder GetTrendingRecoder(UInt32 id)
        {
            ITrendingRecorder recorder;
            // An unknown id throws TrendingRecorderUnavailable carrying the id as invariant text.
            if (!_modelProvider.ModelInstance.TryGetValue(id, out recorder))
                throw new TrendingRecorderUnavailable(id.ToString(CultureInfo.InvariantCulture));

            return recorder;
        }
    }
}
