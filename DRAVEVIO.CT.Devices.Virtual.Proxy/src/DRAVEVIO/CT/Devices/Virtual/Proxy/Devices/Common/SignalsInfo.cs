using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common {
    /// <summary>
    /// Information about signals.
    /// </summary>
    public class SignalsInfo {
        /// <summary>
        /// Creates <see cref="SignalsInfo"/> instance.
        /// </summary>
        /// <param name="signals">Supported signals.</param>
        /// <param name="moreSignalsAvailable"><code>true</code> if there are more signals which were not in <paramref name="signals"/> parameter.</param>
        public SignalsInfo(IEnumerable<ISignal> signals, bool moreSignalsAvailable) {
            Signals = signals;
            MoreSignalsAvailable = moreSignalsAvailable;
        }

        /// <summary>
        /// Gets the supported signals.
        /// </summary>
        public IEnumerable<ISignal> Signals { get; protected set; }

        /// <summary>
        /// Gets whether there are more available signals which have not been returned via <see cref="Signals"/>.
        /// </summary>
        public bool MoreSignalsAvailable { get; protected set; }
    }
}
