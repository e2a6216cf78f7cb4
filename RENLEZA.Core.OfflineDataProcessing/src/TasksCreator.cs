/*
 * Builds the collection tasks for one device. It asks the device's service provider for each
 * optional service and adds a task only for the services the device offers. All tasks write under
 * one temporary folder. Transient recorder logs go through a collector, together with the consumer
 * and filter supplied by the caller. Subclasses append tasks by overriding CreateTasks and using
 * the TempFolder and Device accessors.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.CitLog;
    using RENLEZA.Devices.Services.ComponentInformation;
    using RENLEZA.Devices.Services.Infobuffer;
    using RENLEZA.Devices.Services.DeviceLoad;
    using RENLEZA.Devices.Services.ReadLog;
    using RENLEZA.Devices.Services.ResourceInfo;
    using RENLEZA.Devices.Services.TransientRecorder;
    using RENLEZA.Core.OfflineDataProcessing.Consumers;
    using RENLEZA.Devices.Services.DeviceEvents;

    internal class TasksCreator
    {
        private readonly string _tempFolder;
        private readonly IDeviceManager _device;
        private readonly IConsumer<TrecLogGroup> _trecConsumer;
        private readonly Func<ITrecLogInformation, bool> _trecFilter;

        /// <summary>
        /// All four arguments are required. A null argument throws ArgumentNullException naming
        /// that parameter.
        /// </summary>
        public TasksCreator(string tempFolder, IDeviceManager device, IConsumer<TrecLogGroup> trecConsumer, Func<ITrecLogInformation, bool> trecFilter)
        {
            if (tempFolder == null)
            {
                throw new ArgumentNullException("tempFolder");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (trecConsumer == null)
            {
                throw new ArgumentNullException("trecConsumer");
            }

            if (trecFilter == null)
            {
                throw new ArgumentNullException("trecFilter");
            }

            _tempFolder = tempFolder;
            _device = device;
            _trecConsumer = trecConsumer;
            _trecFilter = trecFilter;
        }

        /// <summary>
        /// Exposed to subclasses so that added tasks write under the same folder as the standard
        /// ones.
        /// </summary>
        protected string TempFolder
        {
            get
            {
                return _tempFolder;
            }
        }

        protected IDeviceManager Device
        {
            get
            {
                return _device;
            }
        }

        /// <summary>
        /// Each call builds a new list of new task objects, so calling it twice yields separate,
        /// duplicate tasks.
        /// </summary>
        public virtual IEnumerable<ICollectionTask> CreateTasks()
        {
            return CreateCollectionTasks(_tempFolder, _device, _trecConsumer, _trecFilter);
        }

        /// <summary>
        /// The list order follows the probing order: load monitoring, CIT log, read log, transient
        /// recorder, component information, infobuffer, resource information, then device events. A
        /// device offering none of these services yields an empty list.
        /// </summary>
        private static IEnumerable<ICollectionTask> CreateCollectionTasks(string tempFolder, IDeviceManager device, IConsumer<TrecLogGroup> trecConsumer, Func<ITrecLogInformation, bool> trecFilter)
        {
            var collectionTasks = new List<ICollectionTask>();

            // TryGetDeviceService returning null means the device lacks that service, and its task
            // is skipped.
            var loadService = device.ServiceProvider.TryGetDeviceService<IDeviceLoadProvider>();
            if (loadService != null)
            {
                var task = new GetLoadMonitoringDataOperation(loadService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            var citService = device.ServiceProvider.TryGetDeviceService<ICitLogProvider>();
            if (citService != null)
            {
                var task = new GetCitDataOperation(citService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            var readService = device.ServiceProvider.TryGetDeviceService<IReadLogProvider>();
            if (readService != null)
            {
                var task = new GetReadOperation(readService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            // Unlike the other services, the transient recorder is not turned into a task through
            // CreateTask. It is wrapped in a TrecCollector and a SnapshotTrecTask that receives
            // the caller's consumer and filter.
            var trecService = device.ServiceProvider.TryGetDeviceService<ITrecManager>();
            if (trecService != null)
            {
                var collector = new TrecCollector(trecService, device.GetDeviceInformation());
                var task = new SnapshotTrecTask(collector, trecConsumer, trecFilter, tempFolder);
                collectionTasks.Add(task);
            }
            
            var componentInformationService = device.ServiceProvider.TryGetDeviceService<IComponentInformationProvider>();
            if (componentInformationService != null)
            {
                var task = new GetComponentInformationOperation(componentInformationService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            var infobufferService = device.ServiceProvider.TryGetDeviceService<IDeviceInfobufferService>();
            if (infobufferService != null)
            {
                var task = new GetInfobufferDataOperation(infobufferService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            var resourceService = device.ServiceProvider.TryGetDeviceService<IResourceInfoProvider>();
            if (resourceService != null)
            {
                var task = new GetResourceInfoOperation(resourceService, tempFolder).CreateTask();
                collectionTasks.Add(task);
            }

            var deviceEventsService = device.ServiceProvider.TryGetDeviceService<IDeviceEventService>();
            if (deviceEventsService != null)
            {
                // Events go to a fixed path under the temporary folder, for example "Alarms and
                // Events/Events.bin" inside it. The file name is set here, while the other tasks
                // get only the folder.
                var task = new SaveDeviceEventsTask(new GetEventsOperation(deviceEventsService), Path.Combine(tempFolder, "Alarms and Events", "Events.bin"));
                collectionTasks.Add(task);
            }

            return collectionTasks;
        }
    }
}
