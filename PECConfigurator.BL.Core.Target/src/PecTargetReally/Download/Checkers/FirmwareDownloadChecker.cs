using System;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.Services;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
    /// <summary>Checks a base firmware download: the archive's release must be the controller's (only the revision may differ).</summary>
    internal class FirmwareDownloadChecker : IChecker
    {
        private readonly IDownloadService _downloadService;
        private readonly IZipPecTarget _archive;
        private readonly string _pecIdentification;
        private readonly ICTLog _logger;

        public FirmwareDownloadChecker(IDownloadService downloadService, IZipPecTarget archive, string pecIdentification, ICTLog logger)
        {
            if (downloadService == null) throw new ArgumentNullException("downloadService");
            if (archive == null) throw new ArgumentNullException("archive");
            _downloadService = downloadService;
            _archive = archive;
            _pecIdentification = pecIdentification;
            _logger = logger;
        }

        public ValidationResult Check()
        {
            if (_downloadService.CheckSameRelease(_archive))
                return ValidationResult.NoErrors;

            var message = "The release of the controller " + _pecIdentification + " and the release of the archive " + _archive.Identification +
                          " must be same for a base firmware download. Only the revision may differ.";
            _logger.Log(_pecIdentification, message);
            return new ValidationResult(message);
        }
    }
}
