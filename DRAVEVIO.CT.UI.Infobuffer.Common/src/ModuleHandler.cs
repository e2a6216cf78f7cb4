/*
 * Connects one infobuffer view to the infobuffer service of the current device manager. It moves
 * the LoggedEntriesAvailable subscription when the manager changes, passes each batch of entries
 * to the view and keeps the batch's update time. Reading, clearing, loading, saving and exporting
 * all go through that service, and ValidateCommandAvailability sets the view's command flags from
 * it. ReadEventLog and the save paths do nothing until UpdateCombinedPecTarget has set a service.
 * CleanUp detaches the handler and disposes the view it was given.
 */
using System;
using DRAVEVIO.CT.UI.Infobuffer.Common.Properties;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;

namespace DRAVEVIO.CT.UI.Infobuffer.Common
{
    public class ModuleHandler
    {
        public DateTime LastUpdateTime { get; private set; }

        public ModuleHandler(IInfobufferUI module)
        {
            // Set at construction so it has a value before any entries arrive; afterwards each
            // event supplies its own time.
            LastUpdateTime = DateTime.Now;
            _module = module;
        }

        /// <summary>
        /// Cleans this up.
        /// </summary>
        public void CleanUp()
        {
            if (_service != null)
            {
                // Unsubscribing before dropping the reference stops the service from calling into
                // the view after it is disposed.
                _service.LoggedEntriesAvailable -= ServiceLoggedEntriesAvailable;
                _service = null;
            }
            _module.Dispose();
        }

        /// <summary>
        /// Updates the combined pec target.
        /// </summary>
        /// <param name="newDevManager">The active dev manager.</param>
        /// <param name="oldDevManager">The _old target</param>
        public void UpdateCombinedPecTarget(IDeviceManager newDevManager,
            IDeviceManager oldDevManager)
        {
            if (newDevManager == null)
            {
                return;
            }

            // Passing the same manager again keeps the current subscription, so the handler is not
            // attached twice.
            if (newDevManager.Equals(oldDevManager))
            {
                return;
            }

            if (_service != null)
            {
                // Detach from the old service first; otherwise the old device's entries would keep
                // reaching the view.
                _service.LoggedEntriesAvailable -= ServiceLoggedEntriesAvailable;
            }

            // Can be null when the manager offers no infobuffer service; then no entries arrive
            // and ValidateCommandAvailability turns all three commands off.
            _service = newDevManager.ServiceProvider.GetDeviceService<IDeviceInfobufferService>();

            if (_service != null)
            {
                _service.LoggedEntriesAvailable += ServiceLoggedEntriesAvailable;
            }
        }

        /// <summary>
        /// Clears the buffer.
        /// </summary>
        public void ClearBuffer()
        {
            var message = Resources.Warning_ConfirmClearBuffer;

            // Any answer other than Yes leaves the buffer untouched.
            if (Dialogs.ShowYesNo(message, 
                System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            _service.ClearBuffer();
        }

        /// <summary>
        /// Reads the event log.
        /// </summary>
        public void ReadEventLog()
        {
            if (_service == null)
            {
                return;
            }
            _service.ReadTargetBuffer();
        }

        private void ServiceLoggedEntriesAvailable(object sender, InfobufferEventArgs e)
        {
            _module.ListEntriesAndRefresh(e.Entries);
            LastUpdateTime = e.LastUpdateTime;
        }

        public void ValidateCommandAvailability()
        {
            if (_service == null)
            {
                _module.ClearInfobufferEnabled = false;
                _module.OpenInfobufferFileEnabled = false;
                _module.RefreshEnabled = false;
                return;
            }
            // True only when the device manager id equals this literal id. In that case only
            // opening a file is enabled and clear and refresh are off; otherwise clear also needs
            // AllowClearBuffer.
            bool online = _service.DeviceInformation.DeviceManagerId ==
                "AC800-PEC-OFFLINE";
            _module.OpenInfobufferFileEnabled = online;
            _module.ClearInfobufferEnabled = !online && _service.AllowClearBuffer;
            _module.RefreshEnabled = !online;
        }

        public void ExportToCsv()
        {
            var saveName = Resources.CsvExportFileName;
            // ExportToCsv and SaveInfobuffer share Save and differ only in the file name format
            // and the writer delegate.
            Func<string, IDeviceInfobufferService, string> func = ModuleUtil.ExportCsv;
            Save(saveName, func);
        }

        public void LoadInfobuffer()
        {
            var settings = CTEnvironmentPlugin.Instance.Resolve<AppEnvironmentSettingsProvider>();
            var suggestedPath =
                System.IO.Path.Combine(settings.GetExportFolder(), Resources.DefaultExportFolder);

            ModuleUtil.LoadInfobuffer(suggestedPath, _service);
        }

        /// <summary>
        /// Saves the infobuffer.
        /// </summary>
        public void SaveInfobuffer()
        {
            var saveName = Resources.SaveFileName;
            Func<string, IDeviceInfobufferService, string> func = ModuleUtil.SaveInfobuffer;
            Save(saveName, func);
        }

        private void Save(string saveFileName,
            Func<string, IDeviceInfobufferService, string> func)
        {
            if (_service == null)
            {
                return;
            }

            string now = DateTimeUtil.FormatDateTimeString(DateTime.Now, 
                TargetLocale.Invariant);

            // The resource format receives the invariant timestamp as argument 0.
            string defaultName = string.Format(saveFileName, now);

            defaultName = _service.DeviceInformation.DeviceName + " " + defaultName;
            // The device name and timestamp may contain characters not allowed in file names, so
            // each is replaced with "-".
            defaultName = FileUtil.RemoveInvalidChars(defaultName, "-");
            var settings = CTEnvironmentPlugin.Instance.Resolve<AppEnvironmentSettingsProvider>();
            var suggestedPath =
                System.IO.Path.Combine(settings.GetExportFolder(), Resources.DefaultExportFolder);

            if (!System.IO.Directory.Exists(suggestedPath))
            {
                System.IO.Directory.CreateDirectory(suggestedPath);
            }

            defaultName = System.IO.Path.Combine(suggestedPath, defaultName);

            // The delegate gets the suggested full path and returns a path, or null, which ends
            // the method without opening a folder.
            defaultName = func.Invoke(defaultName, _service);

            if (defaultName == null)
            {
                return;
            }

            // Opens the folder that holds the returned file.
            FileUtil.OpenInFileManager(System.IO.Path.GetDirectoryName(defaultName));
        }

        private readonly IInfobufferUI _module;
        private IDeviceInfobufferService _service;
    }
}
