using Evolve.Security.Users;

namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Grants access when the user does not hold the role (e.g. "may write snapshots, but not edit").
    /// </summary>
    public class UserNotInRoleAccessAssessor<T> : IResourceAccessAssessor<T>
    {
        private readonly IUserManager _userManager;
        private readonly string _role;

        public UserNotInRoleAccessAssessor(IUserManager userManager, string role)
        {
            _userManager = userManager;
            _role = role;
        }

        public bool CanAccess(T resource)
        {
            return !_userManager.IsAdminOrInRole(_role);
        }
    }
}
