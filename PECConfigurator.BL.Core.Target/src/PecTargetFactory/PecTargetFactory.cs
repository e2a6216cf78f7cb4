using System;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using LansaLin.Util.Common.CommonSettings;

namespace PECConfigurator.BL.Core.Target.PecTargetFactory
{
    /// <summary>
    /// Factory for creating and initializing the various supported PEC targets.
    /// </summary>
    public static class PecTargetFactory
    {
        private static readonly string User = SettingsManager.Username;
        private static readonly string Password = SettingsManager.Password;

        public static IZipPecTarget CreateZipPecTarget(String filename, bool newArchive = false)
        {
            return new ZipPecTarget(filename, newArchive);
        }

        /// <summary>
        /// Creates and initializes a PEC target for interaction using TELNET and FTP.
        /// </summary>
        /// <param name="ipAddress">The IP address of the target.</param>
        /// <returns>A fully functioning PEC target supporting both FTP, SOAP and TELNET.</returns>
        public static IFtpPecTarget CreateFullFtpPecTarget(string ipAddress)
        {
            return CreateFtpPecTargetInternal(ipAddress, false);
        }

        /// <summary>
        /// Creates and initializes a PEC target for interaction using FTP only.
        /// </summary>
        /// <param name="ipAddress">The IP address of the target.</param>
        /// <returns>A PEC target only providing the capabilities of FTP.</returns>
        public static IFtpPecTarget CreateFtpOnlyPecTarget(string ipAddress)
        {
            return CreateFtpPecTargetInternal(ipAddress, true);
        }

        private static IFtpPecTarget CreateFtpPecTargetInternal(string ipAddress, bool ftpOnly)
        {
            var ftpPecTarget = new FtpPecTargetReally(ipAddress, User, Password, ftpOnly);
            return ftpPecTarget;
        }
    }
}
