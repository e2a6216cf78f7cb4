using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Valtatra;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    /// <summary>
    /// File work of the trend tabs: saving a tab's logs (or only their descriptors) with its
    /// formatting, exporting them as CSV, VALTATRA or a chart image, and opening saved log groups
    /// in the log browser.
    /// </summary>
    public static class TrendingUtil
    {
        public static void SaveLogs(IWin32Window owner, string defaultFolder, string fileName, TrendConfiguration configuration, TrendingChart chart, IEditorProvider editorProvider)
        {
            configuration.StoreChartConfiguration(chart.Configuration);
            CommonTrendingUtil.SaveLogsCtFormat(defaultFolder, fileName, (LogGroupInfo)configuration.LogInfo, configuration, false, true, editorProvider, null);
        }

        public static void SaveLogsDescriptorsWithDialogs(string defaultFolder, string fileName, TrendConfiguration configuration, TrendingChart chart, IEditorProvider editorProvider)
        {
            configuration.StoreChartConfiguration(chart.Configuration);
            CommonTrendingUtil.SaveLogsCtFormat(defaultFolder, fileName, (LogGroupInfo)configuration.LogInfo, configuration, true, true, editorProvider, null);
        }

        public static void ExportLogsFromFastRecorder(string defaultFolder, string fileName, ILogGroupInfo logInfo, IEditorProvider editorProvider, IHistoryProvider<string> fileHistoryProvider)
        {
            CommonTrendingUtil.SaveLogsCtFormat(defaultFolder, fileName, (LogGroupInfo)logInfo, null, false, true, editorProvider, fileHistoryProvider);
        }

        /// <summary>
        /// Exports the tab's logs as one CSV file (no format given) or as VALTATRA files of the
        /// given format; returns the folder written to, or null when the user cancels.
        /// </summary>
        public static DirectoryInfo ExportLogs(IWin32Window owner, string defaultFolder, string fileName, TrendConfiguration configuration, TrendingChart chart, DataFileType? outputFormat)
        {
            var path = AskForFile(owner, defaultFolder, fileName, outputFormat == null ? "CSV (*.csv)|*.csv" : "VALTATRA (*.dat)|*.dat");
            if (path == null)
                return null;
            var logInfo = (LogGroupInfo)configuration.LogInfo;
            if (outputFormat == null)
            {
                var groupFile = logInfo.GroupFile;
                logInfo.GroupFile = new FileInfo(path);
                try
                {
                    new CsvSerializer().Serialize(logInfo);
                }
                finally
                {
                    logInfo.GroupFile = groupFile;
                }
            }
            else
            {
                new ValtatraSerializerTmp(outputFormat.Value, Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)).Serialize(logInfo);
            }
            return new DirectoryInfo(Path.GetDirectoryName(path));
        }

        public static void ExportLogsImage(IWin32Window owner, string defaultFolder, string fileName, TrendingChart chart)
        {
            var path = AskForFile(owner, defaultFolder, fileName, "PNG (*.png)|*.png");
            if (path != null)
                CommonTrendingUtil.ExportChartImage(chart, new ChartExportSettings { DrawGrid = true, DrawLegend = true, LabelsStyle = LabelStyle.Unknown }, path);
        }

        /// <summary>
        /// Lets the user pick a saved log group (a list, for several tabs); its logs are read.
        /// </summary>
        public static bool LoadFromDisk(DirectoryInfo rootFolder, out IList<LogGroupInfo> logInfos, ILogInfoControlProvider logInfoControlProvider)
        {
            LogGroupInfo logInfo;
            logInfos = LoadFromDisk(rootFolder, out logInfo, false, logInfoControlProvider) ? new List<LogGroupInfo> { logInfo } : null;
            return logInfos != null;
        }

        /// <summary>
        /// Lets the user pick a saved log group; with <paramref name="descriptorOnly"/> its logs are
        /// not read (a saved configuration has none).
        /// </summary>
        public static bool LoadFromDisk(DirectoryInfo rootFolder, out LogGroupInfo logInfo, bool descriptorOnly, ILogInfoControlProvider logInfoControlProvider)
        {
            bool merge;
            logInfo = Browse(rootFolder, false, out merge, logInfoControlProvider);
            if (logInfo != null && !descriptorOnly)
                LogDeserializer.ReadLogs(logInfo);
            return logInfo != null;
        }

        /// <summary>
        /// Lets the user pick a saved log group, offering to merge it with the shown one when
        /// <paramref name="canMerge"/>; <paramref name="merge"/> tells whether the user asked to.
        /// </summary>
        public static bool LoadFromDisk(DirectoryInfo rootFolder, out ILogGroupInfo logInfo, out bool merge, bool canMerge, ILogInfoControlProvider logInfoControlProvider)
        {
            var info = Browse(rootFolder, canMerge, out merge, logInfoControlProvider);
            if (info != null)
                LogDeserializer.ReadLogs(info);
            logInfo = info;
            return info != null;
        }

        private static LogGroupInfo Browse(DirectoryInfo rootFolder, bool canMerge, out bool merge, ILogInfoControlProvider logInfoControlProvider)
        {
            rootFolder.Create();
            using (var dialog = new LogBrowserDialog(logInfoControlProvider) { RootFolder = rootFolder, CanMerge = canMerge })
            {
                dialog.BindItems(LogDeserializer.BrowseForLogs(rootFolder, 1));
                var ok = dialog.ShowDialog() == DialogResult.OK && dialog.Result != null;
                merge = ok && dialog.Merge;
                return ok ? dialog.Result : null;
            }
        }

        private static string AskForFile(IWin32Window owner, string defaultFolder, string fileName, string filter)
        {
            Directory.CreateDirectory(defaultFolder);
            using (var dialog = new SaveFileDialog { InitialDirectory = defaultFolder, FileName = CommonTrendingUtil.GetValidFileName(fileName), Filter = filter })
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
        }
    }
}
