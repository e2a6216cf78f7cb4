/*
 * Holds an archive's FLS addresses in a StatefulSet and copies the set's change state into
 * HasChanged from the configuration base. ReadInternal loads the addresses through the accessor,
 * ClearInternal empties them, and WriteInternal writes the current set back. A load or a clear
 * replaces the set with a new instance instead of editing the existing one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace PECConfigurator.BL.Core.Target.Zip
{
    /// <summary>
    /// Configuration of the floating license server addresses.
    /// </summary>
    internal class FlsConfiguration : PecConfigurationBase, IFlsConfiguration, IFlsIpAddressesContainer
    {
        private readonly IArchiveFlsAccessor _accessor;
        private StatefulSet<string> _ipAddresses;

        public FlsConfiguration(IArchiveFlsAccessor accessor)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            _accessor = accessor;
            // An initial set is created so that _ipAddresses is not null when ReplaceIpAddresses
            // unsubscribes from it during construction.
            _ipAddresses = new StatefulSet<string>((IEnumerable<string>)null);
            ReplaceIpAddresses(Enumerable.Empty<string>());
        }

        protected override void ReadInternal()
        {
            ReplaceIpAddresses(_accessor.ReadAll());
        }

        protected override void ClearInternal()
        {
            ReplaceIpAddresses(Enumerable.Empty<string>());
        }

        /// <summary>
        /// The Changed handler moves from the old set to the new one, so a discarded set can no
        /// longer update HasChanged.
        /// </summary>
        private void ReplaceIpAddresses(IEnumerable<string> ipAddresses)
        {
            _ipAddresses.Changed -= IpAddressesChanged;
            _ipAddresses = new StatefulSet<string>(ipAddresses);
            _ipAddresses.Changed += IpAddressesChanged;
        }

        private void IpAddressesChanged(object sender, EventArgs e)
        {
            // HasChanged is copied from the set rather than forced to true, so it follows whatever
            // the set reports after each change.
            HasChanged = _ipAddresses.HasChanged;
        }

        protected override void WriteInternal()
        {
            // The whole current set goes to the accessor, so the written file lists every
            // registered address, not only those added since the last read.
            _accessor.WriteAll(_ipAddresses);
        }

        public IEnumerable<string> GetAddresses()
        {
            return _ipAddresses;
        }

        public void Unregister(string floatingLicenseServerAddress)
        {
            // Edits apply to the current set. After a ReadInternal or ClearInternal they go to the
            // new set, because the old one has been replaced.
            _ipAddresses.Remove(floatingLicenseServerAddress);
        }

        public void Register(string floatingLicenseServerAddress)
        {
            _ipAddresses.Add(floatingLicenseServerAddress);
        }
    }
}
