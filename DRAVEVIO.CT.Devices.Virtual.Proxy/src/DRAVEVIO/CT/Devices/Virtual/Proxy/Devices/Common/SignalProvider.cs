/*
 * Serves signals by id from a sorted dictionary supplied by a model provider, reading the
 * provider's ModelInstance on each call instead of keeping its own copy. The constructor's count
 * splits the id-ordered entries into input signals, which come first, and the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class SignalProvider : ISignalProvider
    {
        private readonly int _inputSignalsCount;
        /// <summary>
        /// SortedDictionary enumerates in ascending id order, which the Take/Skip split in
        /// GetAllSignals relies on.
        /// </summary>
        private readonly IModelProvider<SortedDictionary<uint, ISignal>> _signals;
        public SignalProvider(IModelProvider<SortedDictionary<uint, ISignal>> signals, int inputSignalsCount)
        {
            if (signals == null)
            {
                throw new ArgumentNullException("signals");
            }

            _signals = signals;
            _inputSignalsCount = inputSignalsCount;
        }

        public ISignal GetSignal(uint id)
        {
            ISignal result;
            // A missing id raises SignalUnavailable rather than returning null.
            if (_signals.ModelInstance.TryGetValue(id, out result))
            {
                return result;
            }

            throw new SignalUnavailable(id);
        }

        public ISignal GetSignal(uint id, bool coldRetain)
        {
            return GetSignal(id);
        }

        public SignalsInfo GetAllSignals(bool sigInputSignals, uint sigStartSignalId)
        {
            var startIndex = 0;
            // With startIndex 0 the split count is just _inputSignalsCount: given 3 and five
            // entries, true yields the three lowest ids, false the other two.
            var stopIndex = _inputSignalsCount;

            var signals = sigInputSignals ?
                    _signals.ModelInstance.Take(stopIndex - startIndex).Select(pair => pair.Value) :
                    _signals.ModelInstance.Skip(stopIndex - startIndex).Select(pair => pair.Value);

            return new SignalsInfo(signals, false);
        }

        public void Initialize()
        {
        }

        public void Reload()
        {
        }

        public IEnumerable<ISignal> Signals
        {
            // Yields the current ModelInstance's signals in ascending id order.
            get { return _signals.ModelInstance.Values; }
        }
    }
}
