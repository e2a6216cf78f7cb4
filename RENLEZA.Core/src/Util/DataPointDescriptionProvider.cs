using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Plugins;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Implentation of <see cref="IDataPointDescriptionProvider"/> which wraps 
    /// a data point meta data provider, and is registered in the RENLEZA plugin service.
    /// </summary>
    public class DataPointDescriptionProvider : IDataPointDescriptionProvider
    {
        private readonly IDataPointMetaDataProvider _dataPointMetaDataProvider;

        /// <summary>
        /// Constructs the wrapper around an underlying meta data provider.
        /// </summary>
        /// <param name="dataPointMetaDataProvider">
        /// Should provide any pre-conditions required to return a descriptive string.  For example,
        /// many of these providers cache data at first standup as a matter of performance.
        /// Once the cache is populated it is unable to populate it again without a constructor call.
        /// This class, being registered by plugins is constructed at PluginActivationState.PluginsActivating
        /// so in general these previously stated constructor conditions should be met.
        /// </param>
        public DataPointDescriptionProvider(IDataPointMetaDataProvider dataPointMetaDataProvider)
        {
            if (dataPointMetaDataProvider == null)
                throw new ArgumentNullException("dataPointMetaDataProvider");

            _dataPointMetaDataProvider = dataPointMetaDataProvider;
        }

        /// <summary>
        /// Gets the associated data point description
        /// </summary>
        /// <param name="descriptor">Descriptor of data point for which description is to be returned.</param>
        /// <returns>Associated data point description (if any)</returns>
        public string GetDataPointDescription(IDataPointDescriptor descriptor)
        {
            return _dataPointMetaDataProvider.GetDataPointDescription(descriptor);
        }

        /// <summary>
        /// Empty data point description provider.
        /// </summary>
        public static IDataPointDescriptionProvider Empty = new EmptyDataPointDescriptionProvider();

        private class EmptyDataPointDescriptionProvider : IDataPointDescriptionProvider
        {
            public string GetDataPointDescription(IDataPointDescriptor descriptor)
            {
                return string.Empty;
            }
        }
    }
}
