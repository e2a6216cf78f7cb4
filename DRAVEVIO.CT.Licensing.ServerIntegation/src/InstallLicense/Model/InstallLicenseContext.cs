/*
 * Shared, mutable state of one wizard run. It holds the chosen workflow, a fixed credentials
 * object edited in place, and the tickets and licenses that earlier steps store for later ones.
 * Tickets and Licenses stay null until a step sets them.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class InstallLicenseContext
    {
        private readonly Credentials _credentials;

        public InstallLicenseContext(Credentials credentials)
        {
            if (credentials == null) throw new ArgumentNullException("credentials");
            _credentials = credentials;
        }

        public WorkflowType WorkflowType { get; set; }

        public Credentials Credentials { get { return _credentials; } }

        public IEnumerable<Ticket> Tickets { get; set; }

        public IEnumerable<License> Licenses { get; set; }
    }
}
