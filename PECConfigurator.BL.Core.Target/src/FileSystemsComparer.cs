/*
 * Reads the filesystem value from an archive target and from a live PEC target and returns both as
 * text in one CompareData row labelled "Filesystem", with a flag saying whether they are equal.
 */
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target
{
    public class FileSystemsComparer
    {
        public CompareData Compare(IZipPecTarget archive, PecTargetReally.IFtpPecTarget pec)
        {
            Filesystem archiveFileSystem = archive.TargetAccess.GetFilesystem();
            Filesystem pecFileSystem = pec.TargetAccess.GetFilesystem();

            var compareData = new CompareData
                {
                    ItemToCompare = "Filesystem",
                    ArchiveValue = archiveFileSystem.ToString(),
                    TargetValue = pecFileSystem.ToString(),
                    EqualArchive = archiveFileSystem == pecFileSystem
                };
            return compareData;
        }
    }
}
