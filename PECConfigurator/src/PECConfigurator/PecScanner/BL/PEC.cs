/*
 * Wraps a scan result as a device that accepts commands, and builds the text commands it sends.
 * The data properties read straight through to the scan result. Each command formats a "V=1.0
 * DEST=<MAC> CMD=..." line and hands it to the channel given at construction, so the MAC in DEST
 * picks the device. PecScannerBroadcastSocketData pairs a bound socket with its broadcast
 * destination for the network classes.
 */
using System;
using System.Linq;
using RENLEZA.Core.Log;

namespace PECConfigurator.PecScanner.BL
{
    internal class Pec : IPec
    {
        private readonly PecScanResult _scanResult;
        private readonly IPecScannerEx _netAccess;

        public string Hardware
        {
            get { return _scanResult.Hardware; }
        }

        public string ProtocolVersion
        {
            get { return _scanResult.ProtocolVersion; }
        }

        public PecNetInterface[] NetInterfaces
        {
            get { return _scanResult.NetInterfaces; }
        }

        public PecNetInterface ActiveNetInterface
        {
            get { return _scanResult.ActiveNetInterface; }
        }

        public Pec(PecScanResult scanResult, IPecScannerEx netAccess)
        {
            if (scanResult == null)
                throw new ArgumentNullException("scanResult");

            if (netAccess == null)
                throw new ArgumentNullException("netAccess");
            
            _scanResult = scanResult;
            _netAccess = netAccess;
        }

        public void UpdateNetSettings(bool checkIpAddress)
        {
            // Null entries are skipped, and each remaining interface gets its own message, so a
            // device with two interfaces receives two NEWCFG commands.
            foreach (var connection in NetInterfaces.Where(p => p != null))
            {
                // With checking on, an address that already answers a ping is not sent; the skip
                // is logged and the loop moves on to the next interface.
                if(checkIpAddress && _netAccess.IpAddressExists(connection.IpAddress))
                {
                    CTLog.Instance.Log("IP Address \"" + connection.IpAddress + "\" already exists.");
                    continue;
                }

                var message = "V=1.0 ";
                // A null field formats as empty text; for example, a missing gateway leaves "GW="
                // at the end of the message.
                message += String.Format("DEST={0} CMD=NEWCFG IP={1} NM={2} GW={3}",
                                         connection.MacAddress, connection.IpAddress,
                                         connection.Netmask, connection.Gateway);

                _netAccess.SendMessageToPec(message);
            }
        }

        public void LetBlinkLed()
        {
            var message = "V=1.0 ";
            // Requires a non-null ActiveNetInterface, which is null only when the scan result held
            // no non-null interface.
            message += String.Format("DEST={0} CMD=BLINK", ActiveNetInterface.MacAddress);

            _netAccess.SendMessageToPec(message);
        }

        public void Reboot()
        {
            var message = "V=1.0 ";
            message += String.Format("DEST={0} CMD=REBOOT", ActiveNetInterface.MacAddress);

            _netAccess.SendMessageToPec(message);
        }
    }

    internal class PecScannerBroadcastSocketData
    {
        public System.Net.Sockets.Socket SenderSocket { get; set; }

        public System.Net.IPEndPoint DestinationEndpoint { get; set; }
    }
}
