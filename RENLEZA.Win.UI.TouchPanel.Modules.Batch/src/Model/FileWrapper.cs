/*
 * Wraps File.Exists behind IFileWrapper so the file existence check can be substituted.
 */
using System.IO;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    internal class FileWrapper : IFileWrapper
    {
        public bool Exists(string fileName)
        {
            return File.Exists(fileName);
        }
    }
}
