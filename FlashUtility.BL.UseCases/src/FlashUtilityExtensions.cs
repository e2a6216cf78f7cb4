/*
 * Adds DirSize, the total file length in bytes of a folder and all its subfolders.
 */
using System.IO;
using System.Linq;

namespace FlashUtility.BL.UseCases
{
	public static class FlashUtilityExtensions
	{
		public static long DirSize(this DirectoryInfo d)
		{
			var fis = d.GetFiles();
			var size = fis.Sum(fi => fi.Length);
			var dis = d.GetDirectories();
			size += dis.Sum(di => di.DirSize());
			return size;
		}
	}
}
