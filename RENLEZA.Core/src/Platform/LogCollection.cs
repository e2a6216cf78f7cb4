using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Collection of <see cref="IDataPointLog"/> that are keyed with <see cref="IDataPointLog.LogIndex"/> property
    /// </summary>
    public class LogCollection : NumericallyKeyedCollection<IDataPointLog>
    {
        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <returns>
        /// The key for the specified element.
        /// </returns>
        protected override int GetKeyForItem(IDataPointLog item)
        {
            return item.LogIndex;
        }
    }
}
