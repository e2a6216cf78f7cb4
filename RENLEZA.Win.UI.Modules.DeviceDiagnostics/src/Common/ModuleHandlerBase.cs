/*
 * Base for a diagnostics tab handler that saves, loads and exports the data of one device service
 * type. UpdateCombinedPecTarget reads the current target from the Tag of the provider's module
 * control and caches it, calling the subclass hook only when the target changes. Save relies on
 * that cached target for the device name. ExportCsv instead works from a target passed in and
 * fetches its own service. Subclasses supply the export subfolder and the file name patterns, and
 * they set Service and LastUpdateTime.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.MainTabs;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common
{
    public abstract class ModuleHandlerBase<TProvider, TService> 
        where TProvider : IDeviceDiagnosticsTabProvider
        where TService : class, IDeviceService, IToSingleFileSerializer
    {
        /// <summary>
        /// Starts at construction time, and only subclasses can move it forward through the
        /// protected setter.
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;

        private readonly TProvider _moduleProvider;
        private readonly IAppEnvironmentSettings _appEnvironmentSettings;

        private ICtCombinedPecTarget _combinedPecTarget;
        private TService _service;

        /// <summary>
        /// Only the settings are null-checked, so a null provider fails later, when
        /// UpdateCombinedPecTarget calls GetModule.
        /// </summary>
        protected ModuleHandlerBase(TProvider moduleProvider, IAppEnvironmentSettings appEnvironmentSettings)
        {
            if (appEnvironmentSettings == null) 
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }

            _moduleProvider = moduleProvider;
            _appEnvironmentSettings = appEnvironmentSettings;
        }

        protected abstract string DefaultExportFolder { get; }

        /// <summary>
        /// This and DefaultCsvFilename are format strings whose {0} slot receives the current date,
        /// formatted for the invariant locale.
        /// </summary>
        protected abstract string DefaultFilename { get; }

        protected abstract string DefaultCsvFilename { get; }

        protected abstract void UpdateCombinedPecTargetInternal();

        public void UpdateCombinedPecTarget()
        {
            // The module must be a Control whose Tag holds the target or null, and any other Tag
            // type makes the cast throw.
            var control = (Control) ModuleProvider.GetModule();
            var combPecTarget = (ICtCombinedPecTarget) control.Tag;
            if (combPecTarget == null)
            {
                // A missing target leaves the previously cached one in place rather than clearing
                // it.
                return;
            }

            // Equal targets skip the subclass hook, so UpdateCombinedPecTargetInternal runs only
            // when the target actually changes.
            if (combPecTarget.Equals(_combinedPecTarget))
            {
                return;
            }

            _combinedPecTarget = combPecTarget;
            UpdateCombinedPecTargetInternal();
        }

        public DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            protected set { _lastUpdateTime = value; }
        }

        protected TService Service
        {
            get { return _service; }
            set { _service = value; }
        }

        protected IDeviceManager DevManager
        {
            // Valid only after UpdateCombinedPecTarget has cached a target, and before that it
            // throws NullReferenceException.
            get { return _combinedPecTarget.DeviceManager; }
        }

        protected TProvider ModuleProvider
        {
            get { return _moduleProvider; }
        }

        public void Load()
        {
            var path = Path.Combine(_appEnvironmentSettings.GetExportFolder(), DefaultExportFolder);
            // Service must also implement IDeserializableDeviceService or the cast throws
            // InvalidCastException. The cached target is not refreshed here.
            ImportExportModuleUtil.Load(path, (IDeserializableDeviceService) Service);
        }

        public void Save()
        {
            // Refreshing first makes DevManager below read the tab's current device, and the null
            // check guards that property.
            UpdateCombinedPecTarget();
            if (_combinedPecTarget == null)
            {
                return;
            }

            var formattedDatestring =
                DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            // Example: a pattern "Diag {0}.bin" with date text D becomes "Diag D.bin". With the
            // device name prefixed it becomes "Name Diag D.bin", and then any invalid file name
            // characters are replaced by "-".
            var fileName = string.Format(DefaultFilename, formattedDatestring);
            fileName = DevManager.GetDeviceInformation().DeviceName + " " + fileName;
            fileName = FileUtil.RemoveInvalidChars(fileName, "-");
            var outputPath = Path.Combine(_appEnvironmentSettings.GetExportFolder(), DefaultExportFolder);

            // The folder is created before the dialog opens, so the dialog can start in it.
            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }

            var path = Path.Combine(outputPath, fileName);
            path = ImportExportModuleUtil.Save(path, Service);
            if (path == null)
            {
                return;
            }
            // A null path means the user cancelled, so the file manager opens only after a
            // completed save.
            FileUtil.OpenInFileManager(Path.GetDirectoryName(path));
        }

        public void ExportCsv(ICtCombinedPecTarget combinedPecTarget)
        {
            var formattedDatestring =
                DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            var fileName = string.Format(DefaultCsvFilename, formattedDatestring);

            IDeviceManager deviceManager = combinedPecTarget == null ? null : combinedPecTarget.DeviceManager;
            if (deviceManager == null)
            {
                return;
            }

            // This service comes from the passed target's device manager, not from the Service
            // property, so a CSV export can cover a device other than the cached one.
            TService service = deviceManager.ServiceProvider.GetDeviceService<TService>();

            // The prefix here is the service's DeviceId, not the device name that Save uses.
            fileName = service.DeviceId + " " + fileName;
            fileName = FileUtil.RemoveInvalidChars(fileName, "-");

            var outputPath = Path.Combine(_appEnvironmentSettings.GetExportFolder(), DefaultExportFolder);
            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }

            fileName = Path.Combine(outputPath, fileName);

            fileName = ImportExportModuleUtil.ExportCsv(fileName, service);
            if (fileName == null)
            {
                return;
            }

            FileUtil.OpenInFileManager(Path.GetDirectoryName(fileName));
        }
    }
}
