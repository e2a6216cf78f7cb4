namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils {
    /// <summary>
    /// Generates values in sequence.
    /// </summary>
    /// <remarks>
    /// This class is used for event numbers generation in device emulator.
    /// </remarks>
    [System.Serializable]
    public class SequenceGenerator : IGenerator<int> {
        private int _currentId;

        /// <summary>
        /// Returns next number based on current counter.
        /// </summary>
        public int Next() {
            return _currentId++;
        }
    }
}
