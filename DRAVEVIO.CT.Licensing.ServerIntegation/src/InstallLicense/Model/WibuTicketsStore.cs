/*
 * Ticket source that returns the same five fixed tickets for any non-null credentials without
 * reading their values. CheckCredentials fails only when ListTickets throws, so with this store it
 * passes for every non-null credentials object.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class WibuTicketsStore : ITicketsStore
    {
        public IEnumerable<Ticket> ListTickets(Credentials credentials)
        {
            if (credentials == null) throw new ArgumentNullException("credentials");
            return new[]
                       {
                           new Ticket("XXXXX-XXXXX-XXXXX-XXXXX-XXXX0"),
                           new Ticket("XXXXX-XXXXX-XXXXX-XXXXX-XXXX1"),
                           new Ticket("XXXXX-XXXXX-XXXXX-XXXXX-XXXX2"),
                           new Ticket("XXXXX-XXXXX-XXXXX-XXXXX-XXXX3"),
                           new Ticket("XXXXX-XXXXX-XXXXX-XXXXX-XXXX4"),
                       };
        }
    }
}
