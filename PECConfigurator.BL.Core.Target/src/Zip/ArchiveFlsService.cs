/*
 * Offers an archive's floating license server addresses as a service whose supported and available
 * flags follow the archive's status. Each status event except a sync status change re-evaluates
 * the target, and address reads and changes are passed on to the FLS configuration held by the
 * ZipPecTarget.
 */
using System.Collections.Generic;
using PECConfigurator.BL.Core.Target.Services;

namespace PECConfigurator.BL.Core.Target.Zip
{
    /// <summary>
    /// Gives access to the floating license servers configured in an archive.
    /// </summary>
    internal class ArchiveFlsService : PecServiceBase<ZipPecTarget>, IFloatingLicenseServersService, IFlsIpAddressesContainer
    {
        private readonly object _pecStatusLock = new object();

        private IFlsConfiguration Config
        {
            get { return PecTarget.FlsConfig; }
        }

        protected override void PecTargetStatusChanged(IPecTarget pecTarget, PecTargetEventType pecTargetEventType)
        {
            lock (_pecStatusLock)
            {
                // Sync status changes are ignored. Every other event sets both flags under the
                // lock, so concurrent notifications leave them consistent.
                if (pecTargetEventType == PecTargetEventType.SyncStatusChanged)
                    return;

                var available = IsFlsAvailable(pecTarget);
                IsSupported = available;
                IsAvailable = available;
            }
        }

        /// <summary>
        /// The target must be idle, online, with a known error status and a loaded FLS
        /// configuration. Config stays null until the target's configuration exists and provides an
        /// FLS part.
        /// </summary>
        private bool IsFlsAvailable(IPecTarget pecTarget)
        {
            return pecTarget.State == State.Idle
                && pecTarget.OnlineStatus == OnlineStatus.Online
                && pecTarget.ErrorStatus != ErrorStatus.Unknown
                && Config != null;
        }

        public IEnumerable<string> GetAddresses()
        {
            // These calls are only meaningful while IsAvailable is true, because Config can be
            // null otherwise.
            return ((IFlsIpAddressesContainer)Config).GetAddresses();
        }

        public void Unregister(string floatingLicenseServerAddress)
        {
            ((IFlsIpAddressesContainer)Config).Unregister(floatingLicenseServerAddress);
        }

        public void Register(string floatingLicenseServerAddress)
        {
            ((IFlsIpAddressesContainer)Config).Register(floatingLicenseServerAddress);
        }
    }
}
