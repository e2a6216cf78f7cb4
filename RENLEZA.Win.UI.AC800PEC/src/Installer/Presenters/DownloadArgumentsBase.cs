/*
 * Holds the target controller, the archive and the stop-and-reboot choice for one download.
 * Invalidate clears CanBePerformed, which starts true and has no way back to true.
 */
namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters
{
    internal class DownloadArgumentsBase
    {
        public PECConfigurator.BL.Core.Target.PecTargetReally.IFtpPecTarget SelectedPec { get; set; }
        public PECConfigurator.BL.Core.Target.IZipPecTarget SelectedArchive { get; set; }
        private bool _canBePerformed = true;
        public bool CanBePerformed
        { get { return _canBePerformed; } }
        public bool StopAndReboot { get; set; }

        public void Invalidate()
        {
            _canBePerformed = false;
        }
    }
}
