/*
 * Resets the local staging folders: the conf download, run download and OpcData folders are
 * deleted with their contents and created again empty.
 */
using System.IO;

namespace FlashUtility.BL.UseCases
{
	public class LocalDataPreparer
	{
		public void PrepareLocalData()
		{
			var dirConfDwn = FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.CitDirPcConfDownload);
			var dirRunDwn = FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.CitDirPcRunDownload);
			// All three paths are resolved before anything is deleted, so an invalid root throws
			// while every folder is still intact.
			var dirRunOpc = FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.OpcDataFolder);

			// Delete old content of download directories
			if (Directory.Exists(dirConfDwn))
			{
				Directory.Delete(dirConfDwn, true);
			}

			if (Directory.Exists(dirRunDwn))
			{
				Directory.Delete(dirRunDwn, true);
			}

			// Delete old content of OpcData directory
			if (Directory.Exists(dirRunOpc))
			{
				Directory.Delete(dirRunOpc, true);
			}

			// Create empty download directories
			Directory.CreateDirectory(dirConfDwn);
			Directory.CreateDirectory(dirRunDwn);
			// HandleOpcData copies into OpcData without creating it, so this must run first; an
			// empty folder also means every OPC file is copied and zipped afresh.
			Directory.CreateDirectory(dirRunOpc);
		}
	}
}
