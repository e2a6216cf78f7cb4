namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    /// <summary>
    /// Represents a data retriever.
    /// </summary>
    /// <typeparam name="TStorageDescription">The data description / in-cascade reference.</typeparam>
    /// <typeparam name="TDataType">The retrieved data type.</typeparam>
    public interface IDataRetriever<in TStorageDescription, out TDataType>
    {
        /// <summary>
        /// Retrieves data from the storage identified based on the given data description / identifier.
        /// </summary>
        /// <param name="dataId">The data identifier/desc.</param>
        /// <returns>The requested data.</returns>
        TDataType Retrieve(TStorageDescription dataId);
    }

    /// <summary>
    /// Represents a data storage.
    /// </summary>
    /// <typeparam name="TStorageDescription">The data identifier/desc type.</typeparam>
    /// <typeparam name="TDataType">The stored/retrieved data type.</typeparam>
    public interface IDataStorage<in TStorageDescription, TDataType> : IDataStore<TStorageDescription, TDataType>, IDataRetriever<TStorageDescription, TDataType>
    {
        /// <summary>
        /// Deletes data identified by the given data description.
        /// </summary>
        /// <param name="dataDescription">The data description.</param>
        void Delete(TStorageDescription dataDescription);
    }

    /// <summary>
    /// Represents a data store.
    /// </summary>
    /// <typeparam name="TStorageDescription">The data identifier/desc/reference type.</typeparam>
    /// <typeparam name="TDataType">The data type to store.</typeparam>
    public interface IDataStore<in TStorageDescription, in TDataType>
    {
        /// <summary>
        /// Stores the given data identifiable by the given identifier/desc/in-cascade reference.
        /// </summary>
        /// <param name="dataId">The data identifier/desc.</param>
        /// <param name="data">the data to store.</param>
        void Store(TStorageDescription dataId, TDataType data);
    }
}
