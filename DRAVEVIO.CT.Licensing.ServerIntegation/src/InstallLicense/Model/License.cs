/*
 * Describes one license offered under a ticket. It is immutable except for the InstallationFailed
 * flag, which the install service sets when the gateway call for its ticket fails.
 */
using System;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class License
    {
        private readonly string _name;
        private readonly Ticket _ticket;
        private readonly int _ticketLicenseId;
        private readonly String _activationType;
        private readonly String _itemIdentification;
        private readonly uint _firmCode;

        public string ActivationType
        {
            get { return _activationType; }
        }

        public string ItemIdentification
        {
            get { return _itemIdentification; }
        }

        public License(Ticket ticket, string name, int ticketLicenseId, long firmCode, string activationType, string itemIdentification)
        {
            // Only ticket and name are checked; the other strings may be null.
            if (ticket == null) throw new ArgumentNullException("ticket");
            if (name == null) throw new ArgumentNullException("name");
            _ticket = ticket;
            _name = name;
            _ticketLicenseId = ticketLicenseId;
            _activationType = activationType;
            _itemIdentification = itemIdentification;
            // In the default unchecked context only the low 32 bits survive, so a firmCode of
            // 4294967297 becomes 1.
            _firmCode = (uint)firmCode;
        }

        public uint FirmCode { get { return _firmCode; } }

        public Ticket Ticket { get { return _ticket; } }

        public string Name { get { return _name; } }

        /// <summary>
        /// This is the ticket license id that the install service joins into its gateway request.
        /// </summary>
        public int Id { get { return _ticketLicenseId; } }

        public bool InstallationFailed { get; set; }
    }
}
