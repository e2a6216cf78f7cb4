/*
 * Builds timestamped output file paths under a base folder, nested into year, month and day
 * folders that BuildSavePath creates when missing. Each public builder reads the clock once, so
 * folder and file name describe the same moment.
 */
using System;
using System.Globalization;
using System.IO;

using RENLEZA.Core.Util;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    internal static class PathsBuilder
    {
        private const string DeviceReportingFileEnding = "_DeviceReporting.xml";

        private static string BuildSavePath(DateTime now, string basePath)
        {
            basePath = Path.Combine(basePath, now.ToString("yyyy", CultureInfo.InvariantCulture));
            // MM-MMM yields the month number plus its invariant abbreviation, such as 03-Mar, so
            // folders sort numerically yet stay readable.
            basePath = Path.Combine(basePath, now.ToString("MM-MMM", CultureInfo.InvariantCulture));
            basePath = Path.Combine(basePath, now.ToString("dd", CultureInfo.InvariantCulture));
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }
            return basePath;
        }

        public static string BuildDeviceReportingFileName(string baseFolder)
        {
            var now = DateTime.Now;
            var path = BuildSavePath(now, baseFolder);

            // Unlike the folder names, this timestamp uses the current culture.
            string timestamp = now.ToString("yyyy.MM.dd_HH.mm.ss") + DeviceReportingFileEnding;
            timestamp = FileUtil.RemoveInvalidChars(timestamp, ".");
            return Path.Combine(path, timestamp);
        }

        public static string BuildOfflineDataFileName(string controller, string baseFolder)
        {
            var now = DateTime.Now;
            var path = BuildSavePath(now, baseFolder);
            // Each controller gets its own subfolder, sanitized separately from the file name
            // below.
            path = Path.Combine(path, FileUtil.RemoveInvalidChars(controller, "."));

            string timestamp = now.ToString("yyyy.MM.dd_HH.mm.ss") + "_" + controller + ".zip";
            timestamp = FileUtil.RemoveInvalidChars(timestamp, ".");
            return Path.Combine(path, timestamp);
        }
    }
}
