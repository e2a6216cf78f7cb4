/*
 * Wraps Directory.Exists behind IDirectoryWrapper so the existence check can be substituted.
 */
using System.IO;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    internal class DirectoryWrapper : IDirectoryWrapper
    {
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }
    }
}
