/*
 * Declares two ways to build a zip save operation: a full export, and a system-memory export with
 * a stop event and log cache.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System.Threading;

    using PECConfigurator.BL.Core;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.TransientRecorder;

    public interface IOfflineDataProcessing
    {
        IOperation CreateSaveOfflineDataOperation(IDeviceManager device, string targetPathZipFile);

        IOperation CreateSaveSystemMemoryDataOperation(IDeviceManager device, string targetPathZipFile, EventWaitHandle stoppedEvent, ITrecDescriptorsContainer cache);
    }
}
