using System; 
using System.Linq;
using PeldaTra = LansaLin.DA.PeldaTra;
using PecTargetReally = PECConfigurator.BL.Core.Target.PecTargetReally;
using System.IO;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    /// <summary>
    /// Restores Wibu's license files.
    /// </summary>
    class LicenseRestoreService : PecServiceBase<PecTargetReally.IFtpPecTargetInternal>, ILicenseRestoreService
    {
        /// <summary>
        /// A Wibu license file as returned by <see cref="PeldaTra.ITargetAccess.ListFiles(string)"/>.
        /// I.e. <tt>xxx.wbb</tt>.
        /// </summary>
        const string LicenseFileExtension = ".wbb";

        /// <summary>
        /// Directory containing Wibu license files.
        /// </summary>
        const string LicenseDirectoryPath = "/flash/sys/config/licensing/cmact_licenses/";

        private PeldaTra.FtpPecTarget _ftpPecTarget;
        private bool? _isPec3WithLicensing;

        public bool Validate(PeldaTra.IPecTargetAccess pecTargetAccess)
        {
            try
            {
                if (!_isPec3WithLicensing.HasValue)
                {
                    _isPec3WithLicensing = new LicensingMechanismValidator(_ftpPecTarget).IsValid();
                }
                return _isPec3WithLicensing.Value;
            }
            catch (TargetFileNotAvailableException)
            {
                // PEC3 without flash and PEC2 do not have a ..../config/licensing/cmact_licenses/directory, and will throw this exception.
                // In this case we just return 'not valid'
                return false;
            }
        }

        public void RestoreLicense(PeldaTra.IPecTargetAccess pecTargetAccess)
        {
            // Which files do we have lying around?
            var licenseFiles = pecTargetAccess.ListFiles(LicenseDirectoryPath, LicenseFileExtension);
            if (licenseFiles.Any() == false)
            {
                var exceptionMessage = string.Format("Source does not contain any '{0}' files in the '{1}' directory", LicenseFileExtension, LicenseDirectoryPath);
                throw new InvalidOperationException(exceptionMessage);
            }

            foreach (var file in licenseFiles)
            {
                // Read the license from the archive into a memory stream.
                using (var licenseStream = new MemoryStream())
                {
                    try
                    {
                        var absolutePath = Path.Combine(LicenseDirectoryPath, file);
                        pecTargetAccess.CopyFileFromTarget(absolutePath, licenseStream, false);
                        licenseStream.Seek(0, SeekOrigin.Begin);

                        _ftpPecTarget.Open(); // connects to the target even if closed before.
                        _ftpPecTarget.CopyFileToTarget(licenseStream, absolutePath, false, true);
                    }
                    finally
                    {
                        _ftpPecTarget.Dispose();
                    }
                }
            }
        }

        public override void Init(PecTargetReally.IFtpPecTargetInternal pecTarget)
        {
            if (pecTarget == null)
                throw new ArgumentNullException("pecTarget");

            _ftpPecTarget = (PeldaTra.FtpPecTarget)pecTarget.TargetAccess;

            // If we need to be dependent on software features, you can here use a call to ValidateNullProperties after 
            // setting this.IsSupported and this.IsAvailable however, it should be enough to look at successful reading
            // of necessary files during RestoreLicense, and it might not be desirable to limit functionality.
            this.IsSupported = true;
            this.IsAvailable = true;
            
            // Connecting to the target takes place in RestoreLicense.

            base.Init(pecTarget);
        }
    }
}
