using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Provide method definition for class that will build datapoint meta data provider.
    /// </summary>
    internal interface IDataPointMetaDataProviderBuilder
    {
        /// <summary>
        /// Constructs an instance of desired type implementing <see cref="IDataPointMetaDataProvider"/> interface.
        /// </summary>
        /// <returns>Datapoint meta data provider.</returns>
        IDataPointMetaDataProvider Build();
    }
}
