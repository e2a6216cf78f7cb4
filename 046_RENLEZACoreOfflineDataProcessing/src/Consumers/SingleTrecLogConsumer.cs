namespace RENLEZA.Core.OfflineDataProcessing.Consumers
{
    using System;
    using System.IO;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.TransientRecorder;
    using RENLEZA.Util.Logs;

    /// <summary>
    /// Writes each transient recorder log as a log group file into "Transient Recorder" of the temp folder, where the
    /// offline device's recorder service loads them from.
    /// </summary>
    internal class SingleTrecLogConsumer : IConsumer<TrecLogGroup>
    {
        private readonly IDeviceInformation _deviceInformation;
        private readonly string _folder;

        public SingleTrecLogConsumer(ITrecManager trecService, IDeviceInformation deviceInformation, string tempFolder)
        {
            if (trecService == null)
            {
                throw new ArgumentNullException("trecService");
            }

            _deviceInformation = deviceInformation;
            _folder = Path.Combine(tempFolder, "Transient Recorder");
        }

        public void Consume(TrecLogGroup result)
        {
            string groupFolder = Path.Combine(_folder, result.Name ?? result.Id.ToString());
            Directory.CreateDirectory(groupFolder);
            var groupFile = new FileInfo(Path.Combine(groupFolder, LogGroupInfo.CreateFileName(result.Name ?? result.Id.ToString())));
            new LogSerializer().SaveLogGroup(new LogGroupInfo(groupFile, result, _deviceInformation));
        }
    }
}
