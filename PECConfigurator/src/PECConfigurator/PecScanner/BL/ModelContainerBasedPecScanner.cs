/*
 * Implements scanning, device creation and device messaging on top of an interface provider held
 * in a model container. The provider is read from the container on every call, so switching it
 * takes effect on the next scan or send without rebuilding this object. Devices created here
 * receive this object as their messaging channel, so their commands go out on whichever interfaces
 * are currently selected.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Framework.Plugins;

namespace PECConfigurator.PecScanner.BL
{
    public class ModelContainerBasedPecScanner : IPecScanner, IPecCreator, IPecScannerEx
    {
        private readonly IModelContainer<INetworkInterfacesProvider> _pecScannerModelSettings;
        private INetworkInterfacesProvider CurrentProvider
        {
            get { return _pecScannerModelSettings.Model; }
        }

        private readonly PecScannerNetAccess _netAccess = new PecScannerNetAccess();

        public ModelContainerBasedPecScanner(IModelContainer<INetworkInterfacesProvider> pecScannerModelSettings)
        {
            if (pecScannerModelSettings == null)
                throw new ArgumentNullException("pecScannerModelSettings");

            _pecScannerModelSettings = pecScannerModelSettings;
        }

        public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout)
        {
            var scanner = new PecScanner(CurrentProvider, _netAccess);

            return scanner.ScanForPecs(timeout);
        }

        public void SendMessageToPec(string message)
        {
            _netAccess.SendMessageToPec(message, CurrentProvider.GetInterfaces());
        }

        public bool IpAddressExists(string ipAddress)
        {
            // The check pings the address and does not depend on which interfaces the provider has
            // selected.
            return _netAccess.IpExists(ipAddress);
        }

        public IPec CreateFor(PecScanResult scanResult)
        {
            return new Pec(scanResult, this);
        }
    }
}
