/*
 * Uploads the controller to an archive at the given path through the maintenance service, then
 * reports that same path as a FileInfo result.
 */
using System;
using System.IO;
using DRAVEVIO.CT.Plugins.TasksCore;
using DRAVEVIO.CT.Devices.Services.MaintenanceServices;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection
{

    public class UploadOperation : SynchronousOperation<FileInfo>
    {
        private readonly IUploadControllerToArchiveService _service;
        private readonly string _pathToArchive;

        public UploadOperation(IUploadControllerToArchiveService service, string pathToArchive)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            _service = service;
            _pathToArchive = pathToArchive;
        }

        protected override SynchronousOperationResult<FileInfo> ExecuteInternal()
        {
            _service.Upload(this._pathToArchive);
            // The FileInfo only wraps the path. If Upload throws, no result is returned and the
            // exception leaves this method.
            return Success(new FileInfo(this._pathToArchive));
        }
    }
}
