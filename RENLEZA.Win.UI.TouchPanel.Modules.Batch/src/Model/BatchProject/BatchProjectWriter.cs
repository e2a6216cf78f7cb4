/*
 * Copies each device's data model and transient recorder model from its batch service into a files
 * store, giving each device a subfolder named after it. SaveBatchProject checks both arguments
 * first, then for each device creates the subfolder, gets the IBatchService and streams both
 * models into files with fixed names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Services;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject
{
    public partial class BatchProjectWriter
    {
        /// <summary>
        /// Devices are handled in enumeration order, and an empty sequence writes nothing to the
        /// store.
        /// </summary>
        public void SaveBatchProject(IEnumerable<IDeviceManager> devices, IFilesStore filesStore)
        {
            if (devices == null)
            {
                throw new ArgumentNullException("devices");
            }

            if (filesStore == null)
            {
                throw new ArgumentNullException("filesStore");
            }

            foreach (IDeviceManager deviceManager in devices)
            {
                IFolderInStore zipFolder = filesStore.Root.CreateSubfolder(deviceManager.DeviceName);

                IBatchService batchService = deviceManager.ServiceProvider.GetDeviceService<IBatchService>();

                // Each pair of streams is disposed before the next copy opens, so at most one
                // input and one output are open at once.
                using (Stream dataModelInput = batchService.OpenDataModelStream())
                using (Stream dataModelOutput = zipFolder.CreateNewFile("dataModel.snapshot"))
                {
                    dataModelInput.CopyTo(dataModelOutput);
                }

                using (Stream trecModelInput = batchService.OpenTransientRecordersModelStream())
                using (Stream trecModelOutput = zipFolder.CreateNewFile("transientRecorders.trecmodel"))
                {
                    trecModelInput.CopyTo(trecModelOutput);
                }
            }
        }
    }
}
