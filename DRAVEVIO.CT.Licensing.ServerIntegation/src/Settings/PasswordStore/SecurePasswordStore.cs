using System;
using System.Security.Cryptography;
using System.Text;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings.PasswordStore
{
    /// <summary>
    ///     A class that can store and retrieve secure text data (typically username/password credentials),
    ///     based on Isolated Storage and the Data Protection API.
    /// </summary>
    internal class SecurePasswordStore : ISecurePasswordStore
    {
        private readonly byte[] _entropy = new byte[]
        {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

        private readonly Lazy<IsolatedStorage> _store = new Lazy<IsolatedStorage>();

        /// <summary>
        ///     Get a user password from storage.
        /// </summary>
        /// <param name="userName">An user name.</param>
        /// <param name="userPassword">The user password.</param>
        /// <returns>True if the password is found, otherwise false.</returns>
        public bool TryGet(string userName, out string userPassword)
        {
            var passwordProtected = _store.Value[userName];
            if (passwordProtected == null)
            {
                userPassword = null;
                return false;
            }
            var passwordUnProtected = ProtectedData.Unprotect(passwordProtected, _entropy, DataProtectionScope.CurrentUser);
            userPassword = Encoding.UTF8.GetString(passwordUnProtected);
            return true;
        }

        /// <summary>
        ///     Store a user password in an encrypted manner.
        /// </summary>
        /// <remarks>
        ///     This method uses data protection to encrypt the password before storing.
        ///     This means that only the same user can decrypt it and only on the same machine.
        /// </remarks>
        /// <param name="userName">An user name.</param>
        /// <param name="userPassword">The user password.</param>
        public void Store(string userName, string userPassword)
        {
            var passwordUnProtected = Encoding.UTF8.GetBytes(userPassword);
            var passwordProtected = ProtectedData.Protect(passwordUnProtected, _entropy, DataProtectionScope.CurrentUser);
            _store.Value[userName] = passwordProtected;
        }
    }
}
