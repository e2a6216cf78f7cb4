/*
 * Holds a ticket's raw text and splits it on hyphens into segments that callers read by position.
 * A null text throws.
 */
using System;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class Ticket
    {
        private readonly string[] _parts;
        private readonly string _ticketText;

        public Ticket(string ticketText)
        {
            _ticketText = ticketText;
            if (ticketText == null) throw new ArgumentNullException("ticketText");
            // Empty segments are dropped, so "ABCDE--FGHIJ" yields two parts. Each PartN indexes
            // without a length check and throws IndexOutOfRangeException when there are fewer than
            // N segments.
            _parts = ticketText.Split(new[] {'-'}, StringSplitOptions.RemoveEmptyEntries);
        }

        public string TicketText
        {
            get { return _ticketText; }
        }

        public string Part1
        {
            get { return _parts[0]; }
        }

        public string Part2
        {
            get { return _parts[1]; }
        }

        public string Part3
        {
            get { return _parts[2]; }
        }

        public string Part4
        {
            get { return _parts[3]; }
        }

        public string Part5
        {
            get { return _parts[4]; }
        }
    }
}
