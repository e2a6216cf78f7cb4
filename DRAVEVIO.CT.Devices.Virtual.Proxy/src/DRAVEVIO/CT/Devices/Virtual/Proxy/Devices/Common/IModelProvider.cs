namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a data model provider.
    /// </summary>
    /// <typeparam name="TDataModel">the data model type.</typeparam>
    public interface IModelProvider<out TDataModel>
    {
        /// <summary>
        /// Gets the instance to the data model.
        /// </summary>
        TDataModel ModelInstance { get; }

        /// <summary>
        /// Called to initialize the data model provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called to reload the data model from its storage.
        /// </summary>
        void Reload();

        /// <summary>
        /// Called so that the data model provider persists to the storage any modifications on the data model instance.
        /// </summary>
        void Update();
    }
}
