using System.Collections.Generic;
using System.Linq;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Implements an empty ISerializableDataPointMetaDataProvider.
    /// </summary>
    public class EmptySerializableDataPointMetaDataProvider : ISerializableDataPointMetaDataProvider
    {
        /// <summary>
        /// Retrieves the provider's description of a given datapoint
        /// </summary>
        /// <param name="dataPointDescriptor">The data point descriptor</param>
        /// <returns>The provider's description of the specified data point</returns>
        public string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor)
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets all the user-defined columns asssociated with the specified
        /// device.
        /// </summary>
        /// <param name="dataPointDescriptor">Point to retrieve user-defined columns for.</param>
        /// <param name="deserializer">
        /// User-defined columns may be stored as strings; <paramref name="deserializer"/> may be provided
        /// to convert these into the format to be returned, that is a collection of <see cref="IRelatedItem"/>s.
        /// </param>
        /// <returns>The user-defined columns for the specified datapoint</returns>
        public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor, IUserDefinedColumnsDeserializer deserializer)
        {
            return Enumerable.Empty<IRelatedItem>();
        }

        public string GetUserColumns(IDataPointDescriptor dataPointDescriptor)
        {
            return string.Empty;
        }
    }
}
