namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a trending recorder functionality.
    /// </summary>
    public interface ITrendingRecorder
    {
        /// <summary>
        /// Sets the configuration for the trend recorder.
        /// </summary>
        /// <param name="config">The configuration to be applied.</param>
        void Configure(TrendRecConfig config);

        /// <summary>
        /// Gets the trend recorder content starting from the buffer number set by the caller.
        /// </summary>
        /// <param name="prevBufferNumber">The number of the previous buffer that the calling can acknowledged that the trendng recorders can be recycled.</param>
        TrendRecRecord ReadTrendingRecords(uint prevBufferNumber);

        /// <summary>
        /// The identifier for this recorder.
        /// </summary>
        uint Id { get; }

        /// <summary>
        /// Gets the instance to the transient recorder configuration data model.
        /// </summary>
        /// <remarks>
        /// This property is intended to be used only for unit testing because ideally no other aspect of the application indeed from any other module should ever see the internal data model which drives the code/logic.
        /// </remarks>
        TrendRec TrendingRecorderConfiguration { get; }

        /// <summary>
        /// Called to clear the trending recorder.
        /// </summary>
        void ClearTrendingRecorder();
    }
}
