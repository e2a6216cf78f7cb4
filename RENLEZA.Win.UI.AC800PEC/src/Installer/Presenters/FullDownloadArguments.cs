/*
 * Adds the choice to take IP configuration from the archive.
 */
namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters
{
    internal class FullDownloadArguments : DownloadArgumentsBase
    {
        public bool IpFromArchive { get; set; }
    }
}
