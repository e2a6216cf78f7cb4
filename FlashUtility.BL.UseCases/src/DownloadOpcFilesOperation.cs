/*
 * Stages the application download on the controller and copies it. PreDownload must run first: it
 * sets _compactFlashFolder, which both download-directory helpers combine with, so
 * DownloadApplication alone would pass null to Path.Combine and throw. PreDownload makes sure both
 * controller directories exist and copies the local PcConfImg files through FileSystemAccess
 * rooted at the conf download folder. It then checks that the new image fits. DownloadApplication
 * checks space again and copies the run then conf download folders to the controller.
 */
using System;
using System.IO;
using DRAVEVIO.CT.PecTool.Core.Target;
using LansaLin.DA.PeldaTra;

namespace FlashUtility.BL.UseCases
{
	public class DownloadOpcFilesOperation : FlashUtilityOperation
	{
		private string _compactFlashFolder;

		public DownloadOpcFilesOperation(IOnlineCombinedPecTarget combinedPecTarget)
			: base(combinedPecTarget)
		{
		}

		#region PreDownload

		public void PreDownload()
		{
			_compactFlashFolder = FlashUtilityHelper.GetCompactFlashFolder();

			// The controller directories are created if absent so later copies have a destination.
			if (!PecTargetAccess.IsDirectory(FlashUtilityConstants.CitDirPecConfimg))
				PecTargetAccess.CreateDirectory(FlashUtilityConstants.CitDirPecConfimg);

			if (!PecTargetAccess.IsDirectory(FlashUtilityConstants.CitDirPecRunImg))
				PecTargetAccess.CreateDirectory(FlashUtilityConstants.CitDirPecRunImg);

			var fileSystem = new FileSystemAccess(GetPcConfDownloadDirectory());
			try
			{
				fileSystem.Open();

				var fileNames = Directory.GetFiles(FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.CitDirPcConfImg));

				var usePec10 = CompressedDownload();

				foreach (var fileName in fileNames)
				{
					fileSystem.CopyFileToTarget(fileName, Path.GetFileName(fileName), usePec10, true);
				}
			}
			finally
			{
				// Disposed in finally, so the handle is released even when Open or a copy throws.
				fileSystem.Dispose();
			}

			PreDownloadSpaceCheck();
		}

		/// <summary>
		/// Old image sizes are credited because the new image replaces them. Example: free 2000 KB,
		/// old 500 KB, reserved 300 KB gives a limit of 2200 KB, so a new image of 2200 KB or more
		/// throws.
		/// </summary>
		private void PreDownloadSpaceCheck()
		{
			var newConfSize = new DirectoryInfo(GetPcConfDownloadDirectory()).DirSize();
			newConfSize += new DirectoryInfo(GetPcRunDownloadDirectory()).DirSize();

			long freeSpace = PecTargetAccess.GetDiscInfo().FreeSize;
			var oldConfSize = PecTargetAccess.GetDirectorySize(FlashUtilityConstants.CitDirPecConfimg, true);
			oldConfSize += PecTargetAccess.GetDirectorySize(FlashUtilityConstants.CitDirPecRunImg, true);

			if (newConfSize >= freeSpace + oldConfSize - FlashUtilityConstants.ReservedFlashSpace)
			{
				var ex = new IOException("Not enough free space on flash.");
				
				// The summary travels in Data under "stringInfo"; sizes are bytes divided by 1024
				// with integer division, so fractions of a KB are dropped.
				var strInfo = "New application:  " + newConfSize / 1024 + " KB" +
				"\nOld application:  " + oldConfSize / 1024 + " KB" + 
				"\nReserved flash space:  " + FlashUtilityConstants.ReservedFlashSpace / 1024 + " KB" + 
				"\nFree flash space:  " + freeSpace / 1024 + " KB";
				
				ex.Data.Add("stringInfo", strInfo);
				throw ex;
			}
		}

		private string GetPcConfDownloadDirectory()
		{
			return Path.Combine(_compactFlashFolder, FlashUtilityConstants.CitDirPcConfDownload);
		}

		private string GetPcRunDownloadDirectory()
		{
			return Path.Combine(_compactFlashFolder, FlashUtilityConstants.CitDirPcRunDownload);
		}

		/// <summary>
		/// Returns the flag passed to CopyFileToTarget. Releases below 5 throw; "5.0.0…" returns
		/// false and any later 5.x or higher returns true, for example "5.1.0".
		/// </summary>
		private bool CompressedDownload()
		{
			if (PecTargetAccess.MajorRelease < 5)
			{
				throw new NotSupportedException("Releases prior 5 are not supported");
			}

			return !PecTargetAccess.Release.StartsWith("5.0.0", StringComparison.Ordinal);
		}

		#endregion


		#region MoveBuildToTarget

		public void DownloadApplication()
		{
			DownloadSpaceCheck();

			CopyDirectoryToTarget(GetPcRunDownloadDirectory(), FlashUtilityConstants.CitDirPecRunImg);
			CopyDirectoryToTarget(GetPcConfDownloadDirectory(), FlashUtilityConstants.CitDirPecConfimg);
		}

		/// <summary>
		/// Unlike PreDownloadSpaceCheck, no old image size is credited, so the new image must fit
		/// in the current free space minus the reserve.
		/// </summary>
		private void DownloadSpaceCheck()
		{
			var newConfSize = new DirectoryInfo(GetPcConfDownloadDirectory()).DirSize();
			newConfSize += new DirectoryInfo(GetPcRunDownloadDirectory()).DirSize();

			var freeSpace = PecTargetAccess.GetDiscInfo().FreeSize;

			if (newConfSize >= freeSpace - FlashUtilityConstants.ReservedFlashSpace)
			{
				var ex = new IOException("Not enough free space on flash.");

				var strInfo = "New application:  " + newConfSize / 1024 + " KB" +
				"\nReserved flash space:  " + FlashUtilityConstants.ReservedFlashSpace / 1024 + " KB" +
				"\nFree flash space:  " + freeSpace / 1024 + " KB";
				
				ex.Data.Add("stringInfo", strInfo);
				throw ex;
			}
		}

		/// <summary>
		/// Only top-level files are copied; subfolders of the source are ignored.
		/// </summary>
		private void CopyDirectoryToTarget(string sourceDirectory, string targetDirectory)
		{
			var fileNames = Directory.GetFiles(sourceDirectory);
			foreach (var fileName in fileNames)
			{
				// Controller paths are joined with '/' rather than Path.Combine, which would use
				// the local separator.
				string tdir = string.Concat(targetDirectory, '/', Path.GetFileName(fileName));
				PecTargetAccess.CopyFileToTarget(fileName, tdir, false, true);
			}
		}

		#endregion
	}
}
