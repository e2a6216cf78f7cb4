using System;
using Evolve.Security.Users;

namespace DRAVEVIO.CT.Security.PecTool
{
    /// <summary>
    ///     Implements <see cref="IUserManager" /> by granting the requesting process
    ///     administrator authorization.
    /// </summary>
    public partial class UserManager : IUserManager
    {
        /// <summary>
        ///     Event raised when a failed login occurs.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> FailedLogin;

        /// <summary>
        ///     Event raised when the user's authentication status changes.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged;

        /// <summary>
        ///     Indicates whether the current process owner is an administrator.
        /// </summary>
        /// <value>The current user always is an administrator; <see langword="true" />.</value>
        public bool IsAdmin
        {
            get { return true; }
        }

        /// <summary>
        ///     Returns a fixed placeholder role.
        /// </summary>
        public string[] TryGetUserRoles()
        {
            return new string[]{"some role"};
        }

        /// <summary>
        ///     Determines if the current process owner is in a specific role.
        /// </summary>
        /// <param name="roleName">The role name.</param>
        /// <returns>Always <see langword="true" />.</returns>
        public bool IsAdminOrInRole(string roleName)
        {
            return true;
        }

        /// <summary>
        ///     Determines if the current process owner is in a specific role.
        /// </summary>
        /// <param name="roleName">The role name.</param>
        /// <returns>Always <see langword="false" />.</returns>
        public bool IsInRole(string roleName)
        {
            return false;
        }
    }
}
