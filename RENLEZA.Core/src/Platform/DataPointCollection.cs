using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// This base class provides a strong typed collection of data points which are integer
    /// ID based lists.
    /// </summary>
    public class DataPointCollection : NumericallyKeyedCollection<IDataPoint>
    {
        /// <inheritdoc cref="NumericallyKeyedCollection{T}.GetKeyNotFoundMessage"/>
        protected override string GetKeyNotFoundMessage(int key)
        {
            return string.Format(CoreExceptions.InvalidDataPointId, key);
        }

        protected override int GetKeyForItem(IDataPoint item)
        {
            return item.DataPointId;
        }
    }
}
