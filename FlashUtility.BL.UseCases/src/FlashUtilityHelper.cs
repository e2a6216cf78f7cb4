/*
 * Resolves the local compact flash folder from the environment variable named in settings and
 * builds subfolder paths under it. Every call reads and validates again, so a folder removed
 * mid-run makes the next call throw.
 */
using System;
using System.Globalization;
using System.IO;

namespace FlashUtility.BL.UseCases
{
	public static class FlashUtilityHelper
	{
		public static string GetCompactFlashFolder()
		{
			var rootFolder = Environment.GetEnvironmentVariable(FlashUtilityConstants.EnvVar);

			if (rootFolder == null)
			{
				throw new ArgumentNullException(string.Format(CultureInfo.CurrentCulture,
					"Environment variable {0} does not exist!",
					FlashUtilityConstants.EnvVar));
			}

			// GetFullPath turns a relative value into an absolute one, resolved against the
			// process's current directory.
			var compactFlashFolder = Path.GetFullPath(rootFolder);

			if (!Directory.Exists(compactFlashFolder))
			{
				throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
					"Directory {0} configured in Environment variable {1} does not exist!",
					compactFlashFolder,
					FlashUtilityConstants.EnvVar));
			}

			// Both image folders must exist, or the folder is not treated as holding a Control
			// Builder application.
			if (!Directory.Exists(Path.Combine(compactFlashFolder, FlashUtilityConstants.CitDirPcConfImg)) ||
				!Directory.Exists(Path.Combine(compactFlashFolder, FlashUtilityConstants.CitDirPcRunImg)))
			{
				throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
					"In Directory {0} no Control Builder application exists! "
					+ "Probably the controller was not yet Compact Flashed in Control Builder.", compactFlashFolder));
			}

			return compactFlashFolder;
		}

		internal static string GetCompactFlashSubDir(string subDirName)
		{
			// Only the root is validated; the returned subfolder may not exist yet.
			return (Path.Combine(GetCompactFlashFolder(), subDirName));
		}
	}
}
