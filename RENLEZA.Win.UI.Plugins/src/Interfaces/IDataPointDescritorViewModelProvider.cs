namespace RENLEZA.Win.UI.Plugins.Interfaces
{
    using RENLEZA.Core.Platform;
    /// <summary>
    /// Defines and interface for a clsss that provides a cached view for a data point
    /// </summary>
    public interface IDataPointDescritorViewModelProvider
    {
        /// <summary>
        /// Creates a IDataPointDescriptorViewModel for a given IDataPointDescriptor
        /// </summary>
        /// <param name="dataPointDescriptor">The data piont to create a cache for</param>
        /// <returns></returns>
        IDataPointDescritorViewModel Create(IDataPointDescriptor dataPointDescriptor);

        /// <summary>
        /// Returns the previous IDataPointDescriptorViewModel in the chain.
        /// </summary>
        /// <returns></returns>
        IDataPointDescritorViewModel MoveBack();

        /// <summary>
        /// Determines whether the service provider can move back, 
        /// so when the UI is loaded, it doesn't have to show the back button
        /// </summary>
        /// <returns></returns>
        bool CanMoveBack();

        /// <summary>
        /// Saves the changes made to the view-model and stored in the provider.
        /// </summary>
        void Save();
    }

}
