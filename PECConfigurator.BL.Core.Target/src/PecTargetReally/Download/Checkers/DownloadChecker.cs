using System;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.Services;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
    /// <summary>Checks a full download: unless non-secure, the archive must pass the secure-download check.</summary>
    internal class DownloadChecker : IChecker
    {
        private readonly IDownloadService _downloadService;
        private readonly IZipPecTarget _archive;
        private readonly bool _nonSecure;
        private readonly ICTLog _logger;

        public DownloadChecker(IDownloadService downloadService, IZipPecTarget archive, bool nonSecure, ICTLog logger)
        {
            if (downloadService == null) throw new ArgumentNullException("downloadService");
            if (archive == null) throw new ArgumentNullException("archive");
            _downloadService = downloadService;
            _archive = archive;
            _nonSecure = nonSecure;
            _logger = logger;
        }

        public ValidationResult Check()
        {
            if (_nonSecure)
                return ValidationResult.NoErrors;

            string warning = null, error = null;
            if (_downloadService.CheckSecureDownload(_archive, ref warning, ref error))
                return ValidationResult.NoErrors;

            var message = error ?? warning;
            _logger.Log(_archive.Identification, message);
            return new ValidationResult(message);
        }
    }
}
