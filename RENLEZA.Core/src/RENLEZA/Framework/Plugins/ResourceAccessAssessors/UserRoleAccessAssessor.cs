using Evolve.Security.Users;

namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Grants access when the user is an administrator or holds the role.
    /// </summary>
    public class UserRoleAccessAssessor<T> : IResourceAccessAssessor<T>
    {
        private readonly IUserManager _userManager;
        private readonly string _role;

        public UserRoleAccessAssessor(IUserManager userManager, string role)
        {
            _userManager = userManager;
            _role = role;
        }

        public bool CanAccess(T resource)
        {
            return _userManager.IsAdminOrInRole(_role);
        }
    }
}
