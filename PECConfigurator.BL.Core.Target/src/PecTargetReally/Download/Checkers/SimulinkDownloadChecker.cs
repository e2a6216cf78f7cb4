using System;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins.Validators;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
    /// <summary>Checks a Simulink download: the archive holds a Simulink application built for the controller's release.</summary>
    internal class SimulinkDownloadChecker : IChecker
    {
        private readonly IPecTargetAccess _pec;
        private readonly IPecTargetAccess _archive;
        private readonly ICTLog _logger;

        public SimulinkDownloadChecker(IPecTargetAccess pec, IPecTargetAccess archive, ICTLog logger)
        {
            if (pec == null) throw new ArgumentNullException("pec");
            if (archive == null) throw new ArgumentNullException("archive");
            _pec = pec;
            _archive = archive;
            _logger = logger;
        }

        public ValidationResult Check()
        {
            string message = null;
            if (_archive.ReleaseInfo == null || _archive.ReleaseInfo.Equals(MsReleaseInfo.Undefined))
                message = "The archive contains no Simulink application.";
            else if (_archive.Release != _pec.Release)
                message = string.Format("The Simulink application of the archive is built for release {0}, the controller runs release {1}.", _archive.Release, _pec.Release);

            if (message == null)
                return ValidationResult.NoErrors;
            _logger.Log(message);
            return new ValidationResult(message);
        }
    }
}
