/*
 * Wraps a Ticket for display in a selectable list and shows the full ticket text as its name.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class TicketViewModel : ViewModelBase
    {
        private readonly Ticket _ticket;

        public TicketViewModel(Ticket ticket)
        {
            if (ticket == null) throw new ArgumentNullException("ticket");
            _ticket = ticket;
            // Tickets start selected, so a ticket list becomes valid as soon as at least one
            // ticket is loaded.
            IsChecked = true;
        }

        public Ticket Ticket
        {
            get { return _ticket; }
        }

        /// <summary>
        /// An auto-property, so changes raise no property-change notification.
        /// </summary>
        public bool IsChecked { get; set; }

        public string Name
        {
            get { return _ticket.TicketText; }
        }
    }
}
