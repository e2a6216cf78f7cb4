/*
 * Creates a virtual device from a form where the user gives an IP address, a data model file and a
 * transient recorder model file. After the form is confirmed and valid, it registers a device
 * named "V" plus the address and copies both files into that id's batch project folder. It then
 * configures the device with the copied paths. Registration happens before the copies, and a
 * failed copy shows a message and skips Configure.
 */
using System;
using System.IO;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    internal class CreateNewVirtualController
    {
        private readonly Lazy<BatchProjectDirectoryHelper> _directoryHelper;
        private readonly RegistryHandler<IVirtualCombinedPecTarget> _registryHandler;
        private readonly IDialogsService _dialogsService;

        public CreateNewVirtualController(RegistryHandler<IVirtualCombinedPecTarget> registryHandler, Lazy<BatchProjectDirectoryHelper> directoryHelper, IDialogsService dialogsService)
        {
            if (registryHandler == null)
            {
                throw new ArgumentNullException("registryHandler");
            }
            if (directoryHelper == null)
            {
                throw new ArgumentNullException("directoryHelper");
            }
            if (dialogsService == null)
            {
                throw new ArgumentNullException("dialogsService");
            }
            _registryHandler = registryHandler;
            _directoryHelper = directoryHelper;
            _dialogsService = dialogsService;
        }

        /*
		 * Public Methods
		 */

        public void Execute()
        {
            var descriptor = new VirtualControllerDescriptor();
            var form = new VirtualControllerForm(descriptor);
            bool? dialogResult = form.ShowDialog();
            // A null result (closed without a choice), false or an invalid descriptor returns
            // before anything is registered or copied.
            if (DialogIsCanceledOrVirtualControllerIsIncorrect(dialogResult, descriptor)) return;
            string deviceId = string.Format("{0}{1}", "V", descriptor.IpAddress);
            IVirtualCombinedPecTarget virtualDevice = _registryHandler.Add(deviceId);

            // Both copies are attempted even when the first fails, and both land in the same
            // device folder.
            string dataModelFile = CopyFile(descriptor.DataModelFile, deviceId);
            string trecModelFile = CopyFile(descriptor.TransientRecorderModelFile, deviceId);

            if (dataModelFile == null || trecModelFile == null)
            {
                ShowUnableToCopyFilesMessage();
                return;
            }
            virtualDevice.Configure(dataModelFile, trecModelFile);
        }

        private void ShowUnableToCopyFilesMessage()
        {
            _dialogsService.ShowInformation(Resources.Unable_to_copy_selected_files_);
        }

        private string CopyFile(string sourceFile, string deviceId)
        {
            string directory = _directoryHelper.Value.CreateTargetDirectory(deviceId);
            string fileName = Path.GetFileName(sourceFile);
            // Path.GetFileName returns null only for a null path, and null is this method's
            // failure signal.
            if (fileName == null)
            {
                return null;
            }
            string destFile = Path.Combine(directory, fileName);
            try
            {
                // File.Copy without overwrite throws IOException when the destination exists, for
                // example when the same file is copied again for the same address. That case is
                // caught below and returns null.
                File.Copy(sourceFile, destFile);
            }
            catch (UnauthorizedAccessException uaex)
            {
                CTLog.Instance.Log(uaex);
                return null;
            }
            catch (FileNotFoundException fnex)
            {
                CTLog.Instance.Log(fnex);
                return null;
            }
            catch (IOException ioex)
            {
                CTLog.Instance.Log(ioex);
                return null;
            }

            return destFile;
        }

        private static bool DialogIsCanceledOrVirtualControllerIsIncorrect(bool? dialogResult,
            VirtualControllerDescriptor virtualController)
        {
            // Short-circuit evaluation means IsValid runs only after the dialog returned true.
            return !dialogResult.HasValue || !dialogResult.Value || !virtualController.IsValid();
        }
    }
}
