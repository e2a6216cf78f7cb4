/*
 * Adds file handling to the base device-load presenter and records when the last snapshot arrived.
 * Load reads from a subfolder of the application's export folder, and Save and ExportCsv write to
 * that same subfolder. Both writers go through SaveInternal, which builds a name from the device
 * name and the current date and hands the full path to a supplied save function.
 * IsPresenterWorkingOnValidDevice reports whether the device manager is disconnected, and the
 * provider uses that result to decide whether to replace this presenter.
 */
using System;
using System.IO;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad
{
    internal class PecToolDeviceLoadPresenter : DeviceLoadPresenter
    {
        private const string InvalidCharacterToRemove = "-";
        /// <summary>
        /// Puts the device name first, then the resource-formatted name, separated by a space.
        /// </summary>
        private const string FileNameFormatPattern = "{0} {1}";
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

        public PecToolDeviceLoadPresenter(IDeviceManager deviceManager, AppEnvironmentSettingsProvider appEnvironmentSettings) : base(deviceManager)
        {
            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException(nameof(appEnvironmentSettings));
            }

            _appEnvironmentSettings = appEnvironmentSettings;
        }

        public void Load()
        {
            var importFolder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Resources.DefaultExportFolder);

            ImportExportModuleUtil.Load(importFolder, (IDeserializableDeviceService)Service);
        }

        public void Save()
        {
            SaveInternal(Resources.SaveFileName, ImportExportModuleUtil.Save);
        }

        public void SaveInternal(string fileNamePattern, Func<string, IDeviceLoadProvider, string> saveFile)
        {
            // Formatted with TargetLocale.Invariant and inserted at placeholder {0} of the
            // resource pattern.
            var date = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);

            var fileName = string.Format(fileNamePattern, date);

            // Without a service nothing is written and no folder is created.
            if (Service == null)
            {
                return;
            }

            // For example, device name "A" and resource result "B" give "A B".
            fileName = string.Format(FileNameFormatPattern, DeviceManager.GetDeviceInformation().DeviceName, fileName);

            fileName = FileUtil.RemoveInvalidChars(fileName, InvalidCharacterToRemove);

            var path = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Resources.DefaultExportFolder);

            // The folder is created when missing, so the save function always gets an existing
            // directory.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            fileName = Path.Combine(path, fileName);

            // The save function returns the path it wrote, or null, which ends the method here.
            fileName = saveFile(fileName, Service);

            if (fileName == null)
            {
                return;
            }

            // Uses the folder of the returned path rather than the proposed one, since the save
            // function may change it.
            FileUtil.OpenInFileManager(Path.GetDirectoryName(fileName));
        }

        public void ExportCsv()
        {
            SaveInternal(Resources.CsvExportFileName, ImportExportModuleUtil.ExportCsv);
        }

        protected override void SnapshotRetrived(DeviceLoadSnapshot deviceLoadSnapshot)
        {
            base.SnapshotRetrived(deviceLoadSnapshot);
            // Runs after the base handling and records local time, which the provider's
            // GetLastUpdateTime reads.
            LastUpdateTime = DateTime.Now;
        }

        public DateTime LastUpdateTime { get; private set; }

        public bool IsPresenterWorkingOnValidDevice()
        {
            // True only when the device manager is not connected.
            return DeviceManager.IsConnected == false;
        }
    }
}
