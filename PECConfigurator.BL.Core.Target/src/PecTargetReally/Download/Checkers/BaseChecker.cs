using System;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.Services;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
    /// <summary>Checks every download: archive integrity, equal filesystems and equal controller types.</summary>
    internal class BaseChecker : IChecker
    {
        private readonly IZipPecTarget _archive;
        private readonly IFtpPecTarget _pec;
        private readonly IDownloadService _downloadService;
        private readonly ICTLog _logger;

        public BaseChecker(IZipPecTarget archive, IFtpPecTarget pec, IDownloadService downloadService, ICTLog logger)
        {
            if (archive == null) throw new ArgumentNullException("archive");
            if (pec == null) throw new ArgumentNullException("pec");
            if (downloadService == null) throw new ArgumentNullException("downloadService");
            _archive = archive;
            _pec = pec;
            _downloadService = downloadService;
            _logger = logger;
        }

        public ValidationResult Check()
        {
            if (!_archive.CheckIntegrity())
                return Refuse("vxWorks[R].out and/or vxWorks_recovery[R].out are not at the appropriate storage position in archive: " + _archive.Identification);

            var filesystems = new FileSystemsComparer().Compare(_archive, _pec);
            if (!filesystems.EqualArchive)
                return Refuse(string.Format("Archive's ({0}) and controller's ({1}) filesystems are different", filesystems.ArchiveValue, filesystems.TargetValue));

            if (!_downloadService.CheckControllerTypes(_archive))
                return Refuse("Controller type of selected Archive: " + _archive.Identification + " does not match selected controller: " + _pec.Identification);

            return ValidationResult.NoErrors;
        }

        private ValidationResult Refuse(string message)
        {
            _logger.Log(_pec.Identification, message);
            return new ValidationResult(message);
        }
    }
}
