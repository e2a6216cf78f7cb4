using System;

namespace Evolve.Security.Users
{
    /// <summary>
    /// Data of a change of the user's authentication status.
    /// </summary>
    public class AuthenticationEventArgs : EventArgs
    {
    }
}
