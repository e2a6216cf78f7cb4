/*
 * Builds save operations that collect device data into a fresh temporary folder and then hand the
 * tasks, folder and zip target to SaveRuntimeDataOperation. Both public methods throw
 * NotSupportedException if the device has no transient recorder service. The full export keeps
 * every log, adds a parameter snapshot and passes a new unsignalled stop event. The system-memory
 * export uses the caller's stop event, skips logs already in the cache and wraps the consumer
 * together with that cache.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System.IO;
    using System.Linq;
    using System.Threading;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using PECConfigurator.BL.Core;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.TransientRecorder;
    using RENLEZA.Core.OfflineDataProcessing.Consumers;

    public class OfflineDataProcessing : IOfflineDataProcessing
    {
        public IOperation CreateSaveOfflineDataOperation(IDeviceManager device, string targetPathZipFile)
        {
            ITrecManager trecService = device.ServiceProvider.TryGetDeviceService<ITrecManager>();
            if (trecService == null)
            {
                throw new System.NotSupportedException();
            }

            // A new GUID per call gives each operation its own temporary folder, so two operations
            // never write to the same one.
            string tempFolder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            // The filter accepts every log, so all transient recorder logs are collected.
            var creator = new ExportRuntimeDataTaskCreator(tempFolder, device, CreateTrecConsumer(trecService, device, tempFolder), _ => true);

            // Each call creates its own ManualResetEvent, which starts unsignalled.
            return CreateOperation(tempFolder, device, targetPathZipFile, new ManualResetEvent(false), creator);
        }

        public IOperation CreateSaveSystemMemoryDataOperation(IDeviceManager device, string targetPathZipFile, EventWaitHandle stoppedEvent, ITrecDescriptorsContainer cache)
        {
            ITrecManager trecService = device.ServiceProvider.TryGetDeviceService<ITrecManager>();
            if (trecService == null)
            {
                throw new System.NotSupportedException();
            }

            string tempFolder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            var trecConsumer = new LogInfoCacheAwareConsumer(CreateTrecConsumer(trecService, device, tempFolder), cache);
            // The plain TasksCreator adds no parameter snapshot task. The filter passes only logs
            // that the cache does not yet contain.
            var creator = new TasksCreator(tempFolder, device, trecConsumer, logInfo => !cache.Contains(logInfo));

            return CreateOperation(tempFolder, device, targetPathZipFile, stoppedEvent, creator);
        }

        private static IOperation CreateOperation(string tempFolder, IDeviceManager device, string targetPathZipFile, EventWaitHandle stoppedEvent, TasksCreator tasksCreator)
        {
            // ToArray builds all tasks here, so the device service lookups happen when the
            // operation is created, not when it runs.
            var tasks = tasksCreator.CreateTasks().ToArray();

            return new SaveRuntimeDataOperation(device.DeviceId, targetPathZipFile, tasks, stoppedEvent, tempFolder);
        }

        /// <summary>
        /// One consumer instance is shared by all transient recorder log groups of an operation,
        /// and it is given the same temporary folder as the other tasks.
        /// </summary>
        private static IConsumer<TrecLogGroup> CreateTrecConsumer(ITrecManager trecService, IDeviceManager device, string tempFolder)
        {
            var converter = new SingleTrecLogConsumer(trecService, device.GetDeviceInformation(), tempFolder);
            return converter;
        }
    }
}
