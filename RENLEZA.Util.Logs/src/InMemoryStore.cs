/*
 * Provides an IFilesStore whose folders and files exist only in memory: each subfolder request
 * returns a new empty folder and each file request a new MemoryStream, so names are ignored and
 * the store keeps nothing that is written.
 */
using System;
using System.IO;
using RENLEZA.Util.Logs.Serialization;

namespace RENLEZA.Util.Logs
{
	internal class InMemoryStore : IFilesStore
	{
		#region IFilesStore Members

		public IFolderInStore Root
		{
			get
			{
				return _root;
			}
		}

		public bool CanHandleMultipleOpenedFiles
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	
		#region private members

		private readonly InMemoryFolder _root = new InMemoryFolder();

		private class InMemoryFolder : IFolderInStore
		{
		#region IFolderInStore Members

			public IFolderInStore CreateSubfolder(string subfolderName)
			{
				return new InMemoryFolder();
			}

			public Stream CreateNewFile(string fileName)
			{
				return new MemoryStream();
			}

		#endregion
		}

		#endregion
	}
}
