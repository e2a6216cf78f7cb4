using System;
using System.Collections.Generic;
using System.Linq;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Grants access to a resource when the user holds any of the resource's roles that belong to the context
    /// (e.g. the "view parameter values" levels); a resource that requires none of the context's roles is open.
    /// </summary>
    public class AnyRoleContextualAccessAssessor<T> : IResourceAccessAssessor<T> where T : IRolesRequiringResource
    {
        private readonly IUserManager _userManager;
        private readonly ICollection<string> _contextRoles;

        public AnyRoleContextualAccessAssessor(IUserManager userManager, IEnumerable<string> contextRoles)
        {
            if (userManager == null) throw new ArgumentNullException("userManager");
            if (contextRoles == null) throw new ArgumentNullException("contextRoles");
            _userManager = userManager;
            _contextRoles = new HashSet<string>(contextRoles);
        }

        public bool CanAccess(T resource)
        {
            var required = (resource.Roles ?? new string[0]).Where(_contextRoles.Contains).ToList();
            return required.Count == 0 || required.Any(_userManager.IsAdminOrInRole);
        }
    }
}
