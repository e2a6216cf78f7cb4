using System.Collections.Generic;

namespace RENLEZA.Win.UI.AC800PEC.Settings
{
    /// <summary>
    /// Relation of one zip archive to the controllers (IP addresses) it belongs to.
    /// </summary>
    public class ArchivePecRelation
    {
        public ArchivePecRelation(string archiveIdentification, IEnumerable<string> pecList)
        {
            ArchiveIdentification = archiveIdentification;
            PecList = new List<string>(pecList);
        }

        public string ArchiveIdentification { get; private set; }

        public List<string> PecList { get; private set; }
    }
}
