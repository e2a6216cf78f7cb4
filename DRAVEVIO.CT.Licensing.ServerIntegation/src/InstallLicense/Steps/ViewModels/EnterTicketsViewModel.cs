/*
 * Step where tickets are typed as text, one per line. Only lines that the ticket validator accepts
 * become tickets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class EnterTicketsViewModel : ViewModelBase, IInstallationStep
    {
        private readonly Action<IEnumerable<Ticket>> _ticketsSink;

        public EnterTicketsViewModel(Action<IEnumerable<Ticket>> ticketsSink)
        {
            if (ticketsSink == null) throw new ArgumentNullException("ticketsSink");
            _ticketsSink = ticketsSink;
        }

        public String TicketsText { get; set; }

        public bool IsValid()
        {
            return GetTickets().Any();
        }

        public IEnumerable<Ticket> GetTickets()
        {
            String ticketsText = TicketsText ?? String.Empty;
            ticketsText = ticketsText.Trim();
            // Only the whole text is trimmed, so inner lines keep their spaces. Empty lines
            // between tickets are dropped, but a line of spaces is passed on to the validator.
            string[] ticketStrings = ticketsText.Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
            TicketValidator validator = new TicketValidator();
            return from candidate in ticketStrings
                   where validator.Validate(candidate).IsValid
                   select new Ticket(candidate);
        }

        public bool Execute()
        {
            // The query is lazy, so the sink receives a sequence that re-reads TicketsText each
            // time the context's Tickets is enumerated.
            _ticketsSink(GetTickets());
            return true;
        }
    }
}
