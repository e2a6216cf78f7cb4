/*
 * Builds folders under the "Batch Projects" subfolder of the application export folder, either
 * that folder itself or one subfolder per device. Both methods create the path only when it is
 * missing and return it, so repeated calls with the same name reuse the existing folder. The
 * per-device variant first checks that the name cannot point outside the batch projects folder.
 */
using System;
using System.IO;
using RENLEZA.Framework.Plugins.Environment;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    internal class BatchProjectDirectoryHelper
    {
        private const string BatchProjectsFolderName = "Batch Projects";
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettingsProvider;

        public BatchProjectDirectoryHelper(AppEnvironmentSettingsProvider appEnvironmentSettingsProvider)
        {
            _appEnvironmentSettingsProvider = appEnvironmentSettingsProvider;
        }

        /// <summary>
        /// Create directory in path
        /// {File: PecToolExportFolder}\Batch Projects
        /// </summary>
        public string CreateTargetDirectory()
        {
            string root = Path.Combine(_appEnvironmentSettingsProvider.GetExportFolder(), BatchProjectsFolderName);
            CreateDirectoryIfNotExists(root);
            return root;
        }

        private static void CreateDirectoryIfNotExists(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Create directory in path
        /// {File: PecToolExportFolder}\Batch Projects\{DeviceName}
        /// </summary>
        public string CreateTargetDirectory(string deviceName)
        {

            string baseFolder = Path.Combine(_appEnvironmentSettingsProvider.GetExportFolder(), BatchProjectsFolderName);
            string root = Path.Combine(baseFolder, deviceName);
            // Both paths are made absolute, and the base gets exactly one trailing separator. This
            // way "Batch ProjectsX" cannot pass as a prefix match.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullRoot = Path.GetFullPath(root);
            // A name such as "..\Other" or a rooted path resolves outside the base and throws. An
            // empty name resolves to the base itself, which lacks the trailing separator, so it is
            // rejected as well. The comparison ignores case.
            if (!fullRoot.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Device name must denote a folder inside the batch projects folder.", "deviceName");
            CreateDirectoryIfNotExists(root);
            return root;
        }
    }
}
