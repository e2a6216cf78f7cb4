namespace RENLEZA.Core.OfflineDataProcessing.Consumers
{
    using System;
    using System.IO;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Core.Util;
    using RENLEZA.Devices.Services.TransientRecorder;
    using RENLEZA.Util.Logs;

    /// <summary>
    /// Writes each transient recorder log as a log group file into "Transient Recorder" of the temp folder, where the
    /// offline device's recorder service loads them from. As the program's own recorder saves do, the log is saved as a
    /// <see cref="TrecLogGroupInfo"/> (recorder name, sampling interval and trigger time, which the Transient Recorder tab
    /// charts the log around), named after its recorder and trigger time.
    /// </summary>
    internal class SingleTrecLogConsumer : IConsumer<TrecLogGroup>
    {
        private readonly ITrecManager _trecService;
        private readonly IDeviceInformation _deviceInformation;
        private readonly string _folder;

        public SingleTrecLogConsumer(ITrecManager trecService, IDeviceInformation deviceInformation, string tempFolder)
        {
            if (trecService == null)
            {
                throw new ArgumentNullException("trecService");
            }

            _trecService = trecService;
            _deviceInformation = deviceInformation;
            _folder = Path.Combine(tempFolder, "Transient Recorder");
        }

        public void Consume(TrecLogGroup result)
        {
            ITransientRecorder recorder = _trecService.GetRecorders()[result.LogInformation.RecorderId];
            string name = string.Format("{0} {1}", recorder.Name, result.LogInformation.TriggerTime.ToString("dd.MM.yyyy HH:mm:ss.fffffff"));
            string groupFolder = Path.Combine(_folder, FileUtil.RemoveInvalidChars(name, "_"));
            Directory.CreateDirectory(groupFolder);
            var groupFile = new FileInfo(Path.Combine(groupFolder, LogGroupInfo.CreateFileName(name)));
            new LogSerializer().SaveLogGroup(new TrecLogGroupInfo(recorder, result, _deviceInformation) { Name = name, GroupFile = groupFile });
        }
    }
}
