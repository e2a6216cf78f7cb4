using System;

namespace Evolve.Security.Users
{
    /// <summary>
    /// The signed-in user and the roles that gate the program's functions.
    /// </summary>
    public interface IUserManager
    {
        event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged;

        bool IsAdminOrInRole(string roleName);
    }
}
