using System.Collections.Generic;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public interface ITicketsStore
    {
        IEnumerable<Ticket> ListTickets(Credentials credentials);
    }
}
