/*
 * Collects the controller's OPC description files, copies them into the local OpcData folder, then
 * zips that folder into the run download folder. HandleOpcData drives the flow: GetOpcFiles scans
 * PcRunImg recursively for .rrsXml, .cdoXml and .ctdXml files, CopyFilesIfNewer flattens them into
 * OpcData, and FastZip packs the result. If any PcRunImg file fails IsValidOpcFile, every file is
 * replaced by same-named files found under ControlBuilderProjectPath. That property must be set
 * before HandleOpcData reaches that step, and the project folder must hold a *.prj file. Every
 * folder path is resolved through FlashUtilityHelper, so a missing root throws before any copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using RENLEZA.Core.Log;
using FlashUtility.BL.UseCases.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace FlashUtility.BL.UseCases
{
	public class AutomaticOpcDataHandler : IOpcDataHandler
	{
		/// <summary>
		/// Read once from application settings; the zip's file name inside the run download folder.
		/// </summary>
		private static readonly string OpcZipFile = Settings.Default.OPCZipFile;

		/// <summary>
		/// Root of the Control Builder project, searched only when the PcRunImg files are rejected;
		/// a null or missing path then throws DirectoryNotFoundException.
		/// </summary>
		public string ControlBuilderProjectPath
		{
			get;
			set;
		}

		/// <summary>
		/// Files are placed by file name only, so same-named files from different subfolders land
		/// on one destination; a later one replaces an earlier one only if its write time is
		/// strictly later.
		/// </summary>
		private static void CopyFilesIfNewer(string destDir, IEnumerable<FileInfo> files)
		{
			CTLog.Instance.Log(string.Format(CultureInfo.CurrentCulture, "Copying OPC files to: {0}. Number of files: {1}", destDir, files.Count()));

			foreach (var sourceFilePath in files.Select(f => f.FullName))
			{
				var destFilePath = Path.Combine(destDir, Path.GetFileName(sourceFilePath));

				if (File.Exists(destFilePath))
				{
					// Example: source written 10:05, copy 10:00, so CompareTo gives a positive
					// value and the file is replaced; equal times leave the copy as it is.
					if (File.GetLastWriteTime(sourceFilePath).CompareTo(File.GetLastWriteTime(destFilePath)) > 0)
					{
						File.Copy(sourceFilePath, destFilePath, true);
						// Stamping the copy with the source's write time makes the next run
						// compare against the source time, not the time of copying.
						File.SetLastWriteTime(destFilePath, File.GetLastWriteTime(sourceFilePath));
					}
				}
				else
				{
					File.Copy(sourceFilePath, destFilePath);
					File.SetLastWriteTime(destFilePath, File.GetLastWriteTime(sourceFilePath));
				}
			}
		}

		public void HandleOpcData()
		{
			CTLog.Instance.Log("Handling OPC data started");

			// first get OPC file list
			var opcFiles = GetOpcFiles();

			// GetOpcFiles already throws when PcRunImg holds no OPC files, so this is reached when
			// the project fallback finds no files with matching names.
			if (!opcFiles.Any())
			{
				throw new FileNotFoundException("Control Builder project path does not contain valid OPC files.\n\nMake sure that correct Controller in Control Builder project was \"Compact Flashed\" \nbefore triggering the Download in FlashUtility.\n\n");
			}

			// get OpcData folder
			var dirRunOpc = FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.OpcDataFolder);

			CTLog.Instance.Log(string.Format(CultureInfo.CurrentCulture, "DirRunOpc directory: {0}", dirRunOpc));

			// copy new data dir files, replace if new 
			CopyFilesIfNewer(dirRunOpc, opcFiles);

			// create zip from OPC data folder
			var fileZipper = new FastZip();

			// GetCompactFlashSubDir does not create the folder; the zip is written into the run
			// download folder, which LocalDataPreparer creates.
			var opcZipFile = Path.Combine(FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.CitDirPcRunDownload), OpcZipFile);

			CTLog.Instance.Log(string.Format(CultureInfo.CurrentCulture, "Creating zip file: {0}. Directory that serves as the source for the zip file: {1}", opcZipFile, dirRunOpc));

			// Recursion is off and the filter is null, so only top-level files of OpcData are
			// zipped; CopyFilesIfNewer has flattened every copied file to that level.
			fileZipper.CreateZip(opcZipFile, dirRunOpc, false, null);

			CTLog.Instance.Log("Handling OPC data finished");
		}

		private static bool IsValidOpcFile(FileInfo opcFile)
		{
			// Do not allow 10KB files because it indicates that FlashUtility created
			// 10KB PcRunImg.rrcX files because a connection to the controller was made
			// but its targetstate was Setup (which it gets after an erase or firmware update)
			return opcFile.Length != 10000L; // bytes
		}

		private IEnumerable<FileInfo> GetOpcFiles()
		{
			var pcRunImgFolder = FlashUtilityHelper.GetCompactFlashSubDir(FlashUtilityConstants.CitDirPcRunImg);

			if (pcRunImgFolder == null || !Directory.Exists(pcRunImgFolder))
			{
				throw new DirectoryNotFoundException(
					string.Format(CultureInfo.CurrentCulture, "PcRunImg ({0}) directory not provided or does not exist.", pcRunImgFolder));
			}

			var opcFiles = ScanDirectory(
				pcRunImgFolder,
				"PcRunImg",
				new DirectoryScanner(),
				file =>
				{
					var opcExtensions = new[]{
						".rrsXml",
						".cdoXml",
						".ctdXml"
					};

					// Extension match ignores case, so ".RRSXML" is also accepted.
					return opcExtensions.Any(ext => ext.Equals(file.Extension, StringComparison.InvariantCultureIgnoreCase));
				});

			if (!opcFiles.Any())
			{
				throw new FileNotFoundException(
					string.Format(CultureInfo.CurrentCulture,
								  "PcRunImg ({0}) directory does not have any OPC files. Unable to proceed.",
								  pcRunImgFolder));
			}

			LogMessage("Validating OPC files in PcRunImg directory...");

			// Takes the PcRunImg files only if none of them has the rejected length.
			if (opcFiles.All(IsValidOpcFile))
			{
				LogMessage("All OPC files in PcRunImg directory are valid. Using PcRunImg directory as source");
				return opcFiles;
			}

			ListFiles("At least one OPC file was invalid: ", opcFiles.Where(file => !IsValidOpcFile(file)));
			LogMessage("All found files are considered to be invalid. Lookup in Control Builder project advancing for name matches...");

			// Files found in the project are not size-checked; matching is by file name alone,
			// ignoring case and folder.
			var projectFiles = ScanDirectory(
				ControlBuilderProjectPath,
				"Control Builder project",
				new ProjectBuilderDirectoryScanner(),
				file => opcFiles.Any(f => f.Name.Equals(file.Name, StringComparison.InvariantCultureIgnoreCase)));
			return projectFiles;
		}

		/// <summary>
		/// The scanner chooses the validation: the base class only walks the tree, while
		/// ProjectBuilderDirectoryScanner first checks for a project file. A scan that finds
		/// nothing returns an empty array, so callers can test Any() without a null check.
		/// </summary>
		private static IEnumerable<FileInfo> ScanDirectory(
			string directory,
			string directoryDescription,
			DirectoryScanner scanner,
			Predicate<FileInfo> fileSelector)
		{
			LogFormattedMessage("Scanning {0} directory for OPC files: {1}", directoryDescription, directory);

			var files = scanner.GetFilesRecursively(directory, fileSelector);
			var fileCount = files.Count();

			if (fileCount > 0)
			{
				ListFiles(string.Format(CultureInfo.CurrentCulture, "{0} directory scan completed. {1} file(s) found.", directoryDescription, fileCount), files);
				return new List<FileInfo>(files);
			}

			LogFormattedMessage("{0} directory scan completed. No OPC files found.", directoryDescription);
			return new FileInfo[0];
		}

		private static void ListFiles(string message, IEnumerable<FileInfo> files)
		{
			LogFormattedMessage("{0}{1}{2}", message, Environment.NewLine, CreateFilesList(files));
		}

		private static string CreateFilesList(IEnumerable<FileInfo> files)
		{
			var filesList = new StringBuilder();

			foreach (var file in files)
			{
				filesList.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0} (size: {1} bytes)", file.FullName, file.Length));
			}

			return filesList.ToString();
		}

		private static void LogFormattedMessage(string format, params object[] args)
		{
			LogMessage(string.Format(CultureInfo.CurrentCulture, format, args));
		}

		private static void LogMessage(string message)
		{
			CTLog.Instance.Log(message);
		}

		/// <summary>
		/// Depth-first walk: each folder's matching files come before those of its subfolders. A
		/// missing start folder makes GetFiles throw.
		/// </summary>
		private class DirectoryScanner
		{
			public virtual IEnumerable<FileInfo> GetFilesRecursively(string directoryToSearchIn, Predicate<FileInfo> fileSelector)
			{
				return GetFilesRecursivelyInternal(new DirectoryInfo(directoryToSearchIn), fileSelector);
			}

			private static IEnumerable<FileInfo> GetFilesRecursivelyInternal(DirectoryInfo directory, Predicate<FileInfo> fileSelector)
			{
				var files = new List<FileInfo>(directory.GetFiles().Where(f => fileSelector(f)));

				foreach (var subdir in directory.GetDirectories())
				{
					files.AddRange(GetFilesRecursivelyInternal(subdir, fileSelector));
				}

				return files;
			}
		}

		/// <summary>
		/// Requires a *.prj file directly in the start folder; subfolders are not searched for it.
		/// </summary>
		private class ProjectBuilderDirectoryScanner : DirectoryScanner
		{
			private static void ValidateDirectory(string directory)
			{
				if (directory == null || !Directory.Exists(directory))
				{
					throw new DirectoryNotFoundException("Path to Control Builder project does not exist.");
				}

				var dirInfo = new DirectoryInfo(directory);
				if (!dirInfo.GetFiles("*.prj").Any())
				{
					throw new FileNotFoundException("Folder does not contain a Control Builder project (*.prj). ");
				}
			}

			public override IEnumerable<FileInfo> GetFilesRecursively(string directoryToSearchIn, Predicate<FileInfo> fileSelector)
			{
				ValidateDirectory(directoryToSearchIn);
				return base.GetFilesRecursively(directoryToSearchIn, fileSelector);
			}
		}
	}
}
