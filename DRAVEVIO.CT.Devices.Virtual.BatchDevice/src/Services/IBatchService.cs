using RENLEZA.Core.Platform.Devices;
using System.IO;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Services
{
    /// <summary>
    /// Batch service interface
    /// </summary>
	public interface IBatchService : IDeviceService
    {
        /// <summary>
        /// Open devices TransientRecordersModel file stream
        /// </summary>
        /// <returns>Stream object</returns>
        Stream OpenTransientRecordersModelStream();

        /// <summary>
        /// Open devices DataModel file stream
        /// </summary>
        /// <returns>Stream object</returns>
        Stream OpenDataModelStream();
    }
}
