using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using System;
using System.IO;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    /// <summary>
    /// TouchPanel-specific fast Trending utility class.
    /// </summary>
    public static class FastTrendingUtil
    {
        #region fields

        /// <summary>
        /// Name of the fast trending folder.
        /// </summary>
        public static string FastTrendingFolder = "Fast Trending";

        #endregion

        #region methods

        /// <summary>
        /// Exports fast trending logs.
        /// </summary>
        /// <param name="owner">Owner of the exporting form.</param>
        /// <param name="settings">Application environment settings.</param>
        /// <param name="recorder">Current instance of the <see cref="IFastTrendingRecorder"/>.</param>
        /// <param name="editorProvider">Editor provider.</param>
        /// <param name="fileHistoryProvider">A file history provider.</param>
        /// <exception cref="ArgumentNullException">Thrown in the event that parameter <paramref name="recorder"/>
        /// or <paramref name="fileHistoryProvider"/> is null.</exception>
        public static void ExportLogs(IWin32Window owner, AppEnvironmentSettingsProvider settings,
            IFastTrendingRecorder recorder, IEditorProvider editorProvider, Common.IHistoryProvider<string> fileHistoryProvider)
        {
            if (recorder == null)
                throw new ArgumentNullException("recorder");

            if (fileHistoryProvider == null)
                throw new ArgumentNullException("fileHistoryProvider");

            if (settings == null)
                throw new ArgumentNullException("settings");

            var logs = recorder.GetRecordedData();

            if (logs == null || logs.HasNoData)
            {
                var message = Resources.Error_NoRecordedDataAvailable;
                Common.Dialogs.ShowError(message);
                return;
            }

            string exportPath = GetFastTrendingDataFolder(settings, false);

            recorder.LockLogsCollection(() =>
            {
                ILogGroupInfo info = new LogGroupInfo(logs, recorder.GetDeviceInformation());
                SetFastTrendingProperties(info, recorder);
                string groupName = info.Data.Name;

                TrendingUtil.ExportLogsFromFastRecorder(exportPath, groupName, info,
                    editorProvider, fileHistoryProvider);
            });
        }

        /// <summary>
        /// Sets the fast trending properties.
        /// </summary>
        /// <param name="info">Log group info.</param>
        /// <param name="recorder">Current instance of the <see cref="IFastTrendingRecorder"/>.</param>
        public static void SetFastTrendingProperties(
            ILogGroupInfo info, IFastTrendingRecorder recorder)
        {
            var cfg = recorder.GetCurrentConfigurationClone();

            info.GroupProperties.UpdateOrCreate(
                "sampling-interval", cfg.SamplingInterval);
            info.GroupProperties.UpdateOrCreate(
                "refresh-interval", cfg.RefreshInterval);
            info.GroupProperties.UpdateOrCreate(
                "min-sampling-interval", recorder.MinSamplingInterval);
            info.GroupProperties.UpdateOrCreate(
                "max-buffered-samples", recorder.MaxBufferSize);

            var recorderName = recorder.Name;
            info.GroupProperties.UpdateOrCreate(
                "recorder-name", recorderName);
        }

        /// <summary>
        /// Gets fast trending data folder.
        /// </summary>
        /// <param name="settings">Application environment settings.</param>
        /// <param name="getExport">Flag indicating whether the folder is for export or not.</param>
        /// <returns>Trending data folder path.</returns>
        public static string GetFastTrendingDataFolder(AppEnvironmentSettingsProvider settings, bool getExport)
        {
            string rootDataFolder = getExport ? settings.GetExportFolder() : settings.GetAppDataFolder();

            return GetFastTrendingFolder(rootDataFolder);
        }

        /// <summary>
        /// Gets fast trending temp folder
        /// </summary>
        /// <param name="settings">Application environment settings.</param>
        /// <returns>Temp data folder path.</returns>
        public static string GetFastTrendingTempFolder(AppEnvironmentSettingsProvider settings)
        {
            return GetFastTrendingFolder(settings.GetTempDataFolder());
        }

        private static string GetFastTrendingFolder(string root)
        {
            root = Path.Combine(root, FastTrendingFolder);
            var di = new DirectoryInfo(root);
            if (!di.Exists)
                di.Create();

            return di.FullName;
        }

        #endregion
    }
}
