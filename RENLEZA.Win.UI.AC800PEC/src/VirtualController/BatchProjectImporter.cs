/*
 * Imports a batch project file chosen by the user and registers one virtual device for each device
 * name the project lists. Execute opens the file twice. The first read collects the device names
 * and stops if any of them is already registered. The second read extracts the project into the
 * batch projects folder. Only after both succeed is each device added to the registry handler and
 * configured with the two fixed file names in its own folder. Reader, directory helper and device
 * registry are Lazy, so they are first created when used, which does not happen if the dialog is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    internal class BatchProjectImporter
    {
        /*
		 * Fields
		 */

        private readonly Lazy<BatchProjectDirectoryHelper> _batchProjectDirectoryHelper;
        private readonly Lazy<IDeviceRegistry> _deviceRegistry;
        private readonly IDialogsService _dialogsService;
        private readonly Lazy<IBatchProjectReader> _reader;
        private readonly RegistryHandler<IVirtualCombinedPecTarget> _registryHandler;

        /*
		 * Constructor
		 */

        public BatchProjectImporter(RegistryHandler<IVirtualCombinedPecTarget> registryHandler,
            Lazy<IBatchProjectReader> reader,
            Lazy<BatchProjectDirectoryHelper> batchProjectDirectoryHelper,
            Lazy<IDeviceRegistry> deviceRegistry,
            IDialogsService dialogsService
            )
        {
            if (registryHandler == null)
            {
                throw new ArgumentNullException("registryHandler");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (batchProjectDirectoryHelper == null)
            {
                throw new ArgumentNullException("batchProjectDirectoryHelper");
            }
            if (deviceRegistry == null)
            {
                throw new ArgumentNullException("deviceRegistry");
            }
            if (dialogsService == null)
            {
                throw new ArgumentNullException("dialogsService");
            }
            _registryHandler = registryHandler;
            _reader = reader;
            _batchProjectDirectoryHelper = batchProjectDirectoryHelper;
            _deviceRegistry = deviceRegistry;
            _dialogsService = dialogsService;
        }

        /*
         * Public Methods
         */

        public void Execute()
        {
            // The filter and default extension both resolve to "*.PecToolBatchProject", and
            // CheckFileExists limits the choice to existing files.
            var dialog = new OpenFileDialog
            {
                Title = Resources.Select_source_project_file,
                CheckFileExists = true,
                DefaultExt = "*." + "PecToolBatchProject",
                Filter = Resources.ZipFiles + "|*." + "PecToolBatchProject"
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            IEnumerable<string> deviceNames;
            // The first stream is used only to read the names and is closed before the second
            // open, so extraction starts from a fresh stream at position 0.
            using (var batchProjectFile = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
            {
                IEnumerable<string> devicesInProject = _reader.Value.GetDevicesNamseFromProject(batchProjectFile);
                // The reader signals an unreadable project with null. Nothing is imported in that
                // case.
                if (devicesInProject == null)
                {
                    _dialogsService.ShowError(Resources.Unable_to_import_Batch_Project);
                    return;
                }
                // ToList fixes the names so that the final loop, which runs after both streams are
                // closed, does not re-enumerate the reader's sequence.
                deviceNames = devicesInProject.ToList();
                List<string> currentDevices = deviceNames.Where(deviceName => _deviceRegistry.Value.ContainsDevice(deviceName)).ToList();
                // The import is all or nothing. One name that is already registered stops the
                // whole import, and the message lists the names as "A, B, " with a newline as the
                // second format argument.
                if (currentDevices.Any())
                {
                    var sb = new StringBuilder(currentDevices.Count);
                    foreach (string currentDevice in currentDevices)
                    {
                        sb.AppendFormat("{0}, ", currentDevice);
                    }
                    _dialogsService.ShowInformation(string.Format(currentDevices.Count > 1 ?
                        Resources.DevicesAreAlreadyAdded :
                        Resources.DeviceIsAlreadyAdded,
                        sb, Environment.NewLine));
                    return;
                }
            }
            using (var batchProjectFile = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
            {
                // The project is extracted into the shared Batch Projects folder. On false, the
                // user is informed and no device is registered.
                if (!_reader.Value.OpenBatchProject(batchProjectFile, _batchProjectDirectoryHelper.Value.CreateTargetDirectory()))
                {
                    _dialogsService.ShowInformation(Resources.Unable_to_import_Batch_Project);
                    return;
                }
            }
            foreach (string deviceName in deviceNames)
            {
                // This throws for a name that resolves outside the batch projects folder, after
                // any earlier devices in the loop were already added.
                string targetDirecotry = _batchProjectDirectoryHelper.Value.CreateTargetDirectory(deviceName);
                IVirtualCombinedPecTarget target = _registryHandler.Add(deviceName);
                // Both files use fixed names inside each device folder and are not checked for
                // existence before Configure.
                string parametersFileName = Path.Combine(targetDirecotry, "dataModel.snapshot");
                string trecFileName = Path.Combine(targetDirecotry, "transientRecorders.trecmodel");
                target.Configure(parametersFileName, trecFileName);
            }
        }
    }
}
