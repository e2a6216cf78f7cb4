/*
 * Mutable login data shared by reference between the credentials step, the context and ticket
 * lookups.
 */
using System;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class Credentials
    {
        public String UserName { get; set; }

        public String UserPassword { get; set; }

        public String CustomerName { get; set; }
    }
}
