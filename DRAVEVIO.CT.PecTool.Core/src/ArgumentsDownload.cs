/*
 * Holds the choices for one download: the archive to send, the controller it goes to, and flags
 * for rebooting, taking the IP configuration from the archive, non-secure transfer and stopping
 * the application. The values are set in the constructor and are read-only to other code.
 */
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace DRAVEVIO.CT.PecTool.Core
{
    public class ArgumentsDownload
    {
        public IZipPecTarget SelectedArchive { get; private set; }

        public IFtpPecTarget SelectedPec { get; private set; }

        public bool Reboot { get; private set; }

        public bool IpFromArchive { get; private set; }// restore IP address configuration

        public bool NonSecure { get; private set; }

        public bool StopApplication { get; private set; }

        public ArgumentsDownload(IZipPecTarget selectedArchive, IFtpPecTarget selectedPec, bool reboot, bool ipFromArchive, bool nonSecure, bool stopApplication)
        {
            SelectedArchive = selectedArchive;
            SelectedPec = selectedPec;
            Reboot = reboot;
            IpFromArchive = ipFromArchive;
            NonSecure = nonSecure;
            StopApplication = stopApplication;
        }
    }
}
