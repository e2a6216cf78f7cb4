/*
 * Asks a license gateway, through JsonCall, what a ticket offers, sending the ticket text and the
 * stored gateway address. It keeps only licenses that can be activated and whose first licensing
 * system matches the configured firm code, and wraps each one in a License that points back to its
 * ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WibuLcGatewayApi;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class WibuLicenseStore : ILicenseStore
    {
        private readonly string _gatewayAddress;
        private readonly UInt32 _firmCode;

        public WibuLicenseStore(string gatewayAddress, UInt32 firmCode)
        {
            if (gatewayAddress == null) throw new ArgumentNullException("gatewayAddress");
            _gatewayAddress = gatewayAddress;
            _firmCode = firmCode;
        }

        public IEnumerable<License> ListLicenses(Ticket ticket)
        {
            if (ticket == null) throw new ArgumentNullException("ticket");
            var ticketText = ticket.TicketText;
            JsonGetTicketInformation information;
            var returnType = JsonCall.GetTicketInformation(ticketText, _gatewayAddress, out information);
            // Any non-Ok return gives an empty sequence rather than an exception, so callers see a
            // gateway failure the same way as a ticket with no matching licenses.
            if (returnType != JsonReturnType.Ok)
            {
                return Enumerable.Empty<License>();
            }
            // Only licensingSystem[0] is compared with the firm code. ToArray runs the query once
            // here, so the result is not re-evaluated later.
            return information.Result
                .ticketLicense
                .Where(jsonTicketLicense => jsonTicketLicense.canBeActivated && jsonTicketLicense.licensingSystem[0].firmCode == _firmCode)
                .Select(
                    jsonTicketLicense =>
                        new License
                        (
                            ticket,
                            jsonTicketLicense.name,
                            jsonTicketLicense.ticketLicenseId,
                            jsonTicketLicense.licensingSystem[0].firmCode,
                            jsonTicketLicense.activationType,
                            jsonTicketLicense.itemIdentification
                        )
                )
                .ToArray();
        }
    }
}
