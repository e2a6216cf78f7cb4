/*
 * A step that fetches the tickets for the given credentials from a ticket store and lets the user
 * choose which ones to pass on. Tickets are loaded in the constructor, so the store is called
 * once, at construction. Every ticket starts checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class SelectTicketsViewModel : IInstallationStep
    {
        private readonly IEnumerable<TicketViewModel> _tickets;

        private readonly ITicketsStore _ticketsStore;

        private readonly Action<IEnumerable<Ticket>> _ticketsSink;

        public SelectTicketsViewModel(ITicketsStore ticketsStore, Action<IEnumerable<Ticket>> ticketsSink, Credentials credentials)
        {
            if (ticketsStore == null) throw new ArgumentNullException("ticketsStore");
            if (ticketsSink == null) throw new ArgumentNullException("ticketsSink");
            _ticketsStore = ticketsStore;
            _ticketsSink = ticketsSink;
            // Credentials are not null-checked here and go straight to the store. ToArray keeps
            // the same TicketViewModel instances, so check states persist.
            _tickets = ticketsStore.ListTickets(credentials).Select(t => new TicketViewModel(t)).ToArray();
        }

        public IEnumerable<TicketViewModel> Tickets
        {
            get { return _tickets; }
        }

        public IEnumerable<Ticket> SelectedTickets
        {
            // This is recomputed on every read, so IsValid and Execute see the current IsChecked
            // values.
            get { return _tickets.Where(t => t.IsChecked).Select(vm => vm.Ticket); }
        }

        public bool IsValid()
        {
            return SelectedTickets.Any();
        }

        public bool Execute()
        {
            // The sink gets a deferred sequence, which reflects check states at the time the sink
            // enumerates it.
            _ticketsSink.Invoke(SelectedTickets);
            return true;
        }
    }
}
