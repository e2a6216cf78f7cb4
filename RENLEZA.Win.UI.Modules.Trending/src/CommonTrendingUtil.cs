/*
 * Provides static helpers for saving a log group, exporting a chart image and building file names.
 * SaveLogsCtFormat runs the whole save. It gets a target from the export dialog and refuses to
 * save over the group's own file. An existing target folder is cleared on confirmation; otherwise
 * the user is asked again. It then writes the group, optionally writes the chart formatting next
 * to it, and records the path in the file history.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Plugins.Editors;
using DialogResult = System.Windows.Forms.DialogResult;

namespace RENLEZA.Win.UI.Modules.Trending
{
    /// <summary>
    /// Not only common, but public.
    /// </summary>
    public class CommonTrendingUtil
    {
        public static string GetValidFileName(string fileName)
        {
            return FileUtil.RemoveInvalidChars(fileName, "_");
        }

        public static bool SaveLogsCtFormat(string defaultFolder, string fileName, LogGroupInfo logInfo, XTrendConfiguration trendConfiguration, bool omitData, bool showDialogs, IEditorProvider editorProvider, IHistoryProvider<string> fileHistory)
        {
            // A null history falls back to a provider that is created here, so the later Read and
            // Store calls need no null checks.
            fileHistory = fileHistory ?? new DummyHistoryProvider<string>();

            var history = fileHistory.Read();

            var logGroup = logInfo.Data;

            fileName = GetValidFileName(fileName);
            var preselect = Path.Combine(defaultFolder, fileName);
            string logDirName;
            string path;
            using (var ediaLogsDialog = editorProvider.GetExportLogsDialog(preselect, logInfo.Description))
            {
                // The omitData flag only retitles the dialog here; it is also passed to the
                // serializer below.
                if (omitData)
                {
                    ediaLogsDialog.Text = Resources.ExportConfigurationDialogTitle;
                }

                ediaLogsDialog.Mru = history.ToArray();

                // When showDialogs is false, the dialog's prefilled values are used as they are.
                if (showDialogs && ediaLogsDialog.ShowExportDialog() != DialogResult.OK)
                {
                    return false;
                }

                // Each group gets its own folder named after the file. For example, folder F and
                // file "run1.ext" give folder F\run1 and path F\run1\run1.ext.
                logDirName = Path.Combine(ediaLogsDialog.FolderName, Path.GetFileNameWithoutExtension(ediaLogsDialog.FileName));

                path = Path.Combine(logDirName, ediaLogsDialog.FileName);
                logInfo.Description = ediaLogsDialog.Remarks;
            }

            // Overwriting the file the group was loaded from is refused, and the check runs only
            // when dialogs are shown.
            if (showDialogs && logInfo.GroupFile != null && logInfo.GroupFile.FullName == path)
            {
                var message = Resources.ExportTargetSameAsSource;
                message = String.Format(message, path);
                Dialogs.ShowWarning(message);

                return false;
            }

            if (File.Exists(logDirName) || !FileUtil.IsEmptyFolder(logDirName, false))
            {

                var message = Resources.AskForLogGroupOverwrite;
                message = string.Format(message, logDirName);
                // Without dialogs the existing target is treated as Yes and is replaced.
                var result = showDialogs ? Dialogs.ShowYesNoCancel(null, message, MessageBoxIcon.Warning) : DialogResult.Yes;

                switch (result)
                {
                    case DialogResult.Yes:
                        if (File.Exists(logDirName))
                        {
                            File.Delete(logDirName);
                        }
                        if (Directory.Exists(logDirName))
                        {
                            // Deletes the existing folder with all its contents.
                            Directory.Delete(logDirName, true);
                        }
                        break;

                    case DialogResult.No:
                        // Renames the group and calls this method again, so the dialog reopens
                        // proposing the group's name.
                        logGroup.Name = Path.GetFileNameWithoutExtension(path);
                        return SaveLogsCtFormat(defaultFolder, logInfo.Data.Name, logInfo, trendConfiguration, omitData, showDialogs, editorProvider, fileHistory);
                    case DialogResult.Cancel:
                        return false;
                }
            }

            logGroup.Name = Path.GetFileNameWithoutExtension(path);
            Directory.CreateDirectory(logDirName);

            // Refreshes the group info before its file is reassigned and it is serialized.
            logInfo.Refresh();
            logInfo.GroupFile = new FileInfo(path);

            new LogSerializer().SaveLogGroup(logInfo, omitData);

            if (trendConfiguration != null)
            {
                SaveFormatting(logDirName, trendConfiguration);
            }

            history.AddToHistory(path);
            fileHistory.Store(history);

            return true;
        }

        /// <summary>
        /// Stamps the configuration with the executing assembly's version before writing
        /// Formatting.xml into the group folder.
        /// </summary>
        private static void SaveFormatting(string rootFolder, XTrendConfiguration configuration)
        {
            var path = Path.Combine(rootFolder, "Formatting.xml");

            configuration.Version = Assembly.GetExecutingAssembly().GetName().Version;
            configuration.Element.Save(path);
        }

        public static void ExportChartImage(TrendingChart chart, IChartExportSettings settings, string keyFilePath, bool makeWhiteBackground = false)
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            // The image goes next to the key file, with its extension replaced by png.
            var path = Path.ChangeExtension(keyFilePath, "png");
            new ChartExporter(chart, settings).ExportChart(path, makeWhiteBackground);
        }

        public static string GetLogFileNameWithTimestamp(string deviceName)
        {
            // Formats the time with the invariant locale and replaces characters that are invalid
            // in file names with "-".
            var nowDateString = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            nowDateString = FileUtil.RemoveInvalidChars(nowDateString, "-");
            return String.Format("{0} @ {1}", deviceName, nowDateString);
        }
    }
}
