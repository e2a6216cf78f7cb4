/*
 * Keeps .chm help files in a per-version folder under the configuration folder, resolved once in
 * the constructor. It writes a descriptor's stream to a new file, deletes files by name, and lists
 * the names on disk with extensions stripped so they compare to descriptor names. A
 * ClearAllManuals setting wipes the folder on the next listing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;
using DRAVEVIO.CT.HelpManager.Properties;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.HelpManager.Generators
{
	public class ChmUserManualGenerator : IUserManualGenerator
	{
		private readonly Uri _manualUri;

		public ChmUserManualGenerator()
		{
			_manualUri = GetBaseUri();	
		}

		#region IUserManualGenerator Members

		public Uri ManualUri
		{
			get
			{
				return _manualUri;
			}
		}

		public void Add(IManualPartDescriptor descriptor)
		{
			var path = GetManualFilePath(descriptor.Name);
			var input = descriptor.GetManualPart();
			// CreateNew throws IOException if the file already exists, so callers must add only
			// names not already listed on disk.
			using (var output = new FileStream(Uri.UnescapeDataString(path), FileMode.CreateNew, FileAccess.Write, FileShare.None))
			{
				input.CopyTo(output);
			}
		}

		public void Remove(string manualName)
		{
			var path = GetManualFilePath(manualName);

			//Remember that throwing exceptions is odd and slow:)
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		public IEnumerable<string> GetExistingManualNames()
		{
			var manuals = Directory.GetFiles(_manualUri.LocalPath, "*.chm");
			if (Settings.Default.ClearAllManuals)
			{
				try
				{
					// The flag is cleared before deleting and set again if a delete fails, so a
					// failed wipe is retried on the next start; Save runs either way.
					Settings.Default.ClearAllManuals = false;
					foreach (var m in manuals)
					{
						File.Delete(m);
					}
				}
				catch (IOException)
				{
					Settings.Default.ClearAllManuals = true;
					return Directory.GetFiles(_manualUri.LocalPath, "*.chm").Select(Path.GetFileNameWithoutExtension);
				}
				finally
				{
					Settings.Default.Save();
				}

				// Reporting no files makes the caller re-add every supplied manual.
				return new List<string>();
			}

			return manuals.Select(Path.GetFileNameWithoutExtension);
		}
		#endregion

		private static Uri GetBaseUri()
		{
			string manualPath = Path.Combine(FileUtil.GetConfigurationFolder(), "help");
			if (!Directory.Exists(manualPath))
			{
				Directory.CreateDirectory(manualPath);
			}
			// Each product version gets its own subfolder, for example help/1.2.3, so files
			// written under another version are never picked up.
			manualPath = Path.Combine(manualPath, GetAssemblyVersionNumber());
			if (!Directory.Exists(manualPath))
			{
				Directory.CreateDirectory(manualPath);
			}
			return new Uri(manualPath);
		}

		private string GetManualFilePath(string manualPartName)
		{
			return Path.Combine(_manualUri.LocalPath, manualPartName + ".chm");
		}

		private static string GetAssemblyVersionNumber()
		{
			var assembly = System.Reflection.Assembly.GetExecutingAssembly();
			var fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
			return fvi.ProductVersion;
		}
	}
}
