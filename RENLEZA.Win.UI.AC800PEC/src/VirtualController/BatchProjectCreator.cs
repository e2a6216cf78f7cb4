/*
 * Exports a connected device into its own batch project folder and registers a virtual device
 * built from that export. Execute runs fixed steps in order: it adds the status entries, creates
 * the device folder, writes the transient recorder model file, saves the parameter snapshot, then
 * adds a virtual device named "V" plus the device name and configures it with both files. If the
 * model file cannot be created or the device is not connected, an error is shown, the status entry
 * is removed and Execute stops before the later steps. Every status event uses the same
 * identification string built in the constructor, so add, update and remove refer to one entry.
 */
using System;
using System.IO;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    internal class BatchProjectCreator : Operation
    {
        private readonly BatchProjectDirectoryHelper _batchProjectDirectoryHelper;
        private readonly ITransientRecorderModelFileCreator _transientRecorderModelFileCreator;
        private readonly CtRegistryHandler<IVirtualCombinedPecTarget> _virtualDevicesRegistryHandler;
        private readonly IOnlineCombinedPecTarget _combinedPecTarget;
        private readonly IDialogsService _dialogsService;

        /// <summary>
        /// Shared key for all status events, for example device "PEC1" gives "PEC1-&gt; " followed
        /// by the BatchProject resource text.
        /// </summary>
        private readonly string _operationIndentyfication;

        public BatchProjectCreator(BatchProjectDirectoryHelper batchProjectDirectoryHelper,
            ITransientRecorderModelFileCreator transientRecorderModelFileCreator,
            CtRegistryHandler<IVirtualCombinedPecTarget> virtualDevicesRegistryHandler,
            IOnlineCombinedPecTarget combinedPecTarget,
            IDialogsService dialogsService)
        {
            if (batchProjectDirectoryHelper == null)
                throw new ArgumentNullException("batchProjectDirectoryHelper");

            if (transientRecorderModelFileCreator == null)
                throw new ArgumentNullException("transientRecorderModelFileCreator");

            if (virtualDevicesRegistryHandler == null)
                throw new ArgumentNullException("virtualDevicesRegistryHandler");

            if (combinedPecTarget == null)
                throw new ArgumentNullException("combinedPecTarget");

            if (dialogsService == null)
                throw new ArgumentNullException("dialogsService");

            _batchProjectDirectoryHelper = batchProjectDirectoryHelper;
            _transientRecorderModelFileCreator = transientRecorderModelFileCreator;
            _virtualDevicesRegistryHandler = virtualDevicesRegistryHandler;
            _combinedPecTarget = combinedPecTarget;
            _dialogsService = dialogsService;
            _operationIndentyfication = string.Format("{0}-> {1}", _combinedPecTarget.DeviceManager.DeviceName,
                Resources.
                    BatchProject);
        }

        /// <summary>
        /// Fills the resource format with the device name, today's short date in the current
        /// culture and "trecmodel". It then passes the result through FileUtil.RemoveInvalidChars
        /// with "_" as the replacement, so the name can be used as a file name in the device
        /// folder.
        /// </summary>
        private string DefaultTrecModelFileName(IDeviceManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            string candidate = Resources.DefaultTrecModelFileName;
            string pormptedDate = DateTime.Now.ToShortDateString();
            candidate = string.Format(candidate, manager.DeviceName, pormptedDate, "trecmodel");
            candidate = FileUtil.RemoveInvalidChars(candidate, "_");
            return candidate;
        }

        /// <summary>
        /// Raises an Update for the shared entry with progress 0, so only the message text changes
        /// between steps.
        /// </summary>
        private void UpdateStatus(string messsage)
        {
            if (messsage == null)
            {
                throw new ArgumentNullException("messsage");
            }
            RaiseStatusControlEvent(StatusControlEventType.Update, _operationIndentyfication, 0, messsage, string.Empty,
                false);
        }

        public override void Execute()
        {
            // The Add events are raised before any step, so the later Update and Remove events
            // follow them for the same identification.
            PrepareOperationNotifications();
            IDeviceManager manager = _combinedPecTarget.DeviceManager;
            // An ArgumentException for a device name that resolves outside the batch projects
            // folder propagates out of Execute from here.
            string targetDirecotry = _batchProjectDirectoryHelper.CreateTargetDirectory(manager.DeviceName);
            UpdateStatus(Resources.SavingTrecsConfiguration);
            string trecFileName;
            // The out value is the full path of the written model file, which AddNewDevice later
            // passes to Configure.
            if (!TryCopyTrecModelFile(targetDirecotry, manager, out trecFileName))
                return;
            UpdateStatus(Resources.SavingParametersConfiguration);
            // Reached only after the model file was written. Returning false here means the device
            // was not connected.
            if (!TryCopyParameters(manager, targetDirecotry))
                return;
            UpdateStatus(Resources.AddingNewDevice);
            // AddNewDevice removes the status entry in its finally block, so the entry is cleared
            // whether or not adding succeeds.
            AddNewDevice(manager, targetDirecotry, trecFileName);
        }

        private void AddNewDevice(IDeviceManager manager, string folder, string trecFileName)
        {
            try
            {
                // The virtual device id is "V" plus the device name, for example "PEC1" becomes
                // "VPEC1". An ArgumentException from Add or Configure is logged and shown instead
                // of propagating.
                IVirtualCombinedPecTarget target = _virtualDevicesRegistryHandler.Add(string.Format("{0}{1}", "V",
                    manager.DeviceName));
                // This path must match the one TryCopyParameters writes:
                // folder\Parameters\Parameters.snapshot.
                target.Configure(Path.Combine(folder, "Parameters", "Parameters.snapshot"), trecFileName);
            }
            catch (ArgumentException exception)
            {
                CTLog.Instance.Log(exception);
                _dialogsService.ShowError(Resources.BatchDeviceExportingError);
            }
            finally
            {
                RemoveStatus();
            }
        }

        private bool TryCopyParameters(IDeviceManager manager, string rootPath)
        {
            // The snapshot is read from the live device, so it is saved only while the device is
            // connected.
            if (manager.IsConnected)
            {
                string parametersPath = Path.Combine(rootPath, "Parameters");
                string parametersFileName = Path.Combine(parametersPath, "Parameters.snapshot");
                // Creates the Parameters subfolder so that SaveSnapshotToXml has a directory to
                // write into.
                if (!Directory.Exists(parametersPath))
                    Directory.CreateDirectory(parametersPath);
                manager.DataProvider.SaveSnapshotToXml(parametersFileName);
                return true;
            }
            _dialogsService.ShowError(Resources.BatchDeviceExportingError);
            RemoveStatus();
            return false;
        }

        private bool TryCopyTrecModelFile(string folder, IDeviceManager manager, out string trecFileName)
        {
            trecFileName = Path.Combine(folder, DefaultTrecModelFileName(manager));
            // OpenOrCreate followed by SetLength(0) empties any earlier file with the same name,
            // such as one from the same device on the same day. Without it, a shorter new model
            // would leave stale trailing bytes.
            using (Stream stream = new FileStream(trecFileName, FileMode.OpenOrCreate))
            {
                stream.SetLength(0);
                stream.Flush();
                // When CanCreate refuses, the user is told and false stops Execute before the
                // parameters are saved.
                if (!_transientRecorderModelFileCreator.CanCreate(manager, stream))
                {
                    ShowCreationFailMessage();
                    return false;
                }
                // The model is written into the stream, and the using block closes the file before
                // its path is handed to Configure.
                _transientRecorderModelFileCreator.Create(manager, stream);
            }
            return true;
        }

        private void ShowCreationFailMessage()
        {
            _dialogsService.ShowError(Resources.TransientRecordersModelFileCreationFail);
            RemoveStatus();
        }

        private void PrepareOperationNotifications()
        {
            RaiseStatusControlEvent(StatusControlEventType.Add, _operationIndentyfication, 0,
                Resources.BatchProjectCreationStarted,
                string.Empty, false);
            RaiseStatusControlEvent(StatusControlEventType.Add, _operationIndentyfication, 0x04,
                Resources.BatchProjectCreationStarted,
                string.Empty, false);
        }

        private void RemoveStatus()
        {
            // Clears the shared status entry. It is called on each handled failure and once
            // AddNewDevice ends.
            RaiseStatusControlEvent(StatusControlEventType.Remove, _operationIndentyfication, 0,
                Resources.TransientRecordersModelFileCreationFinishedSuccessfully, string.Empty, false);
        }
    }
}
