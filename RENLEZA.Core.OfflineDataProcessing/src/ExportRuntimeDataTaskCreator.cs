/*
 * Extends the standard set of device collection tasks with one more task, which saves the device's
 * parameter snapshot as XML into a Parameters subfolder of the temporary folder. CreateTasks takes
 * the tasks the base creator builds and appends the snapshot task, reusing the base's Device and
 * TempFolder.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.TransientRecorder;
    using RENLEZA.Framework.Plugins.Snapshots;
    using RENLEZA.Core.OfflineDataProcessing.Consumers;

    internal class ExportRuntimeDataTaskCreator : TasksCreator
    {
        public ExportRuntimeDataTaskCreator(string tempFolder, IDeviceManager device, IConsumer<TrecLogGroup> trecConsumer, Func<ITrecLogInformation, bool> trecFilter)
            : base(tempFolder, device, trecConsumer, trecFilter)
        {
        }

        public override System.Collections.Generic.IEnumerable<ICollectionTask> CreateTasks()
        {
            // The array, and so the snapshot task, is built when this method runs. The snapshot
            // task always comes after every task the base creator returns.
            return base.CreateTasks().Concat(new[] 
                                                    { 
                                                        CreateParametersSnapshotCollectionTask(Device, TempFolder) 
                                                    });
        }
        
        private static ICollectionTask CreateParametersSnapshotCollectionTask(IDeviceManager device, string tempFolder)
        {
            return new ParametersSnapshotCollectionTask(device, tempFolder);
        }

        /// <summary>
        /// Writes to a fixed file name, so running it twice with the same output directory
        /// overwrites the earlier snapshot.
        /// </summary>
        private class ParametersSnapshotCollectionTask : OfflineDataProcessingTask
		{
            private const string DefaultExportFolder = "Parameters";
            private const string DefaultOfflineFilename = "Parameters.snapshot";
            private readonly IDeviceManager _deviceManager;

            public ParametersSnapshotCollectionTask(IDeviceManager device, string outputDirectory)
                : base(outputDirectory)
            {
                // A null device is rejected when the task is built, not later when it runs.
                if (device == null)
                {
                    throw new ArgumentNullException("device");
                }

                _deviceManager = device;
            }

            /// <summary>
            /// The name matches the subfolder the task writes into.
            /// </summary>
            public override string Name
            {
                get
                {
                    return DefaultExportFolder;
                }
            }

            protected override void RunInternal(string outputDirectory)
            {
                string exportFolder = Path.Combine(outputDirectory, DefaultExportFolder);
                // For example, an output directory "out" gives
                // "out/Parameters/Parameters.snapshot".
                string path = Path.Combine(exportFolder, DefaultOfflineFilename);

                // The subfolder must exist before the data provider writes the snapshot file into
                // it.
                if (!Directory.Exists(exportFolder))
                {
                    Directory.CreateDirectory(exportFolder);
                }

                _deviceManager.DataProvider.SaveSnapshotToXml(path);
            }
		}
    }
}
